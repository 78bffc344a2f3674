using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace Demo
{
    public static class Extensions
    {
        /// <summary>
        /// Swaps the node with its previous sibling and returns its new index. A node already
        /// first, or one without a parent, stays where it is and its current index is returned.
        /// </summary>
        public static int MoveUp(this TreeNode node)
        {
            TreeNode parent = node.Parent;

            if (parent != null)
            {
                TreeNodeCollection siblings = parent.Nodes;
                int index = siblings.IndexOf(node);
                
                if (index > 0)
                {
                    // The node must be removed before it is inserted at index - 1. Otherwise the
                    // collection would hold it twice and the indices would shift.
                    siblings.RemoveAt(index);
                    siblings.Insert(index - 1, node);
                    return index - 1;
                }
                else
                {
                    return index;
                }
            }
            else
            {
                return node.Index; // Can't move up
            }
        }

        /// <summary>
        /// Swaps the node with its next sibling and returns its new index. A node already last, or
        /// one without a parent, stays put and its current index is returned.
        /// </summary>
        public static int MoveDown(this TreeNode node)
        {
            TreeNode parent = node.Parent;

            if (parent != null)
            {
                TreeNodeCollection siblings = parent.Nodes;
                int index = siblings.IndexOf(node);

                if (index < parent.Nodes.Count - 1)
                {
                    siblings.RemoveAt(index);
                    siblings.Insert(index + 1, node);
                    return index + 1;
                }
                else
                {
                    return index;
                }
            }
            else
            {
                return node.Index;  // Can't move down
            }
        }

        #region Extened methods for strings
        /// <summary>
        /// Method to check a string is a numeric or not..
        /// </summary>
        public static bool IsNumeric(this string Expression)
        {
            bool isNum;
            double retNum;
            // NumberStyles.Any with the invariant culture also accepts signs, a decimal point,
            // group separators, exponents, currency symbols and surrounding whitespace.
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }
        /// <summary>
        /// Method to check a string is a ZVEI or not
        /// </summary>
        public static bool IsZVEI(this string Expression)
        {
            bool ok = false;
            // Only exactly 5 characters can pass. An empty string or any other length returns
            // false because ok starts false.
            if (Expression.Length == 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Each character is parsed on its own, so it passes only if it is a single
                    // digit or 'R'.
                    ok = IsNumeric(Expression[i].ToString()) || Expression[i] == 'R'; //We also support ZVEi on 5 but with reverse
                    if (!ok)
                        break;
                }
            }
            return ok;
        }
        /// <summary>
        /// Method to check string is RIC or not
        /// </summary>
        public static bool IsRIC(this string Expression)
        {
            bool ok = false;
            if (Expression.Length == 7)
                for (int i = 0; i < 7; i++)
                {
                    ok = IsNumeric(Expression[i].ToString());
                    if (!ok)
                        break;
                }

            return ok;
        }
        /// <summary>
        /// Method to check the string is FMS or not..
        /// </summary>
        public static bool IsFMS(this string Expression)
        {
            bool ok = false;
            int parsed = 0;
            // Needs exactly 8 characters, each one a hex digit, in either case. For example
            // "12AB34cd" passes.
            if (Expression.Length == 8)
            {
                for (int i = 0; i < 8; i++)
                {
                    // A character that is not hex leaves ok false and stops the loop.
                    if (int.TryParse(Expression[i].ToString(), System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out parsed))
                    {
                        ok = parsed >= 0 && parsed <= 15;
                        if (!ok)
                            break;
                    }
                    else
                        break;
                }
            }

            return ok;
        }
        /// <summary>
        /// Method to check tType is issi or not..
        /// </summary>
        public static bool IsISSI(this string Expression)
        {
            // The whole 7-character string is parsed as one number, so this is looser than IsRIC's
            // digit-by-digit check.
            return Expression.Length == 7 && IsNumeric(Expression);
        }
        /// <summary>
        /// Method to cut the wast of string after ( 
        /// </summary>
        public static string CutBraces(this string Name)
        {
            //information like gruppe name and so on is contained in this format = GROUP (short name)
            //for the log we just need the short name. so we clean it up
            if (Name.Contains("("))
                Name = Name.Substring(0, Name.IndexOf("("));

            // For example "GROUP (short name)" becomes "GROUP".
            return Name.Trim();
        }
        #endregion

        /// <summary>
        /// Method to copy a instance to Another Instance
        /// </summary>
        public static void CopyTo(this object obj, object T)
        {
            foreach (var Mine in obj.GetType().GetProperties())
            {
                foreach (var Other in T.GetType().GetProperties())
                {
                    if (Other.Name == Mine.Name)
                    {
                        // Every target property with the same name as a source property gets the
                        // source's value. The getter and setter must be public, and the value must
                        // fit the target property's type.
                        Other.GetSetMethod().Invoke(T, new object[] { Mine.GetGetMethod().Invoke(obj, null)});
                    }
                }
            }
        }
    }
}
