/*
 * Stateless extension helpers: text tests for numbers and three fixed-length code formats, word
 * counting and regex splitting, date parsing from dotted or slashed text, German wording for time
 * spans, dictionary merging, running actions on a control's UI thread and copying list-view rows.
 * The helpers share no state, so they can be called in any order. IsZVEI and IsRIC test each
 * character through IsNumeric, while IsFMS parses each character as hex.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace ExtensionMethods
{
    public static class MyExtensions
    {
        public static int WordCount(this String str)
        {
            // Runs of separators collapse because empty pieces are dropped, so "Hi.  Yo!" counts 2
            // and an empty string counts 0; tabs, newlines and commas are not separators.
            return str.Split(new char[] { ' ', '.', '?', '!' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        public static string[] SplitByString(this string input,string seperator)
        {
            // The separator is a regular expression, not literal text, so "." splits at every
            // character; metacharacters must be escaped.
            return Regex.Split(input, seperator);
        }
        public static void ExecuteThreadSafe(this System.Windows.Forms.Control control, System.Action action)
        {
            // Invoke blocks the calling thread until the action has run on the control's UI
            // thread.
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
        public static T MergeLeft<T, K, V>(this T me, params IDictionary<K, V>[] others)
    where T : IDictionary<K, V>, new()
        {
            T newMap = new T();
            foreach (IDictionary<K, V> src in
                (new List<IDictionary<K, V>> { me }).Concat(others))
            {
                // dictionaries listed at the beginning are overridden
                // by dictionaries with the same key in the tail
                foreach (KeyValuePair<K, V> p in src)
                {
                    newMap[p.Key] = p.Value;
                }
            }
            return newMap;
        }

        public static bool IsNumeric(this string Expression)
        {
            return double.TryParse(Expression, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out _);
        }

        public static bool IsZVEI(this string Expression)
        {
            bool isZVEI = false;

            if (Expression.Length == 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Each character is tested alone, so "12R45" passes. Any length other than 5
                    // returns false.
                    isZVEI = IsNumeric(Expression[i].ToString()) || Expression[i] ==  'R' ;
                    if (isZVEI == false)
                        break; 
                }
            }

            return isZVEI;
        }

        public static bool IsRIC(this string Expression)
        {
            bool isRIC = false;

            if (Expression.Length == 7)
            {
                for (int i = 0; i < 7; i++)
                {
			        // Seven characters, each parsed as a number on its own; any other length
			        // returns false.
			        isRIC = IsNumeric(Expression[i].ToString());
			        if (isRIC == false)
				        break; 
			    }
		    }

		    return isRIC;
	    }

	    public static bool IsFMS(this string Expression)
	    {
		    bool isFMS = false;

		    if (Expression.Length == 8)
		    {
                for (int i = 0; i < 8; i++)
                {
			        int a;
			        // A single character that parses as hex is always in 0 to 15, so "1A2B3C4D"
			        // passes and "1A2B3C4G" fails at its last character.
			        isFMS = int.TryParse(Expression[i].ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out a) && a >= 0 && a <= 15;
			        if (isFMS == false)
				        break; 
			    }
		    }

		    return isFMS;
	    }

        /// <summary>
        /// A copy of a list entry for another list. Mono's ListViewItem.Clone leaves the copy's
        /// sub items with the original entry, so that the copy is drawn in the original's row.
        /// </summary>
        public static ListViewItem CopyItem(this ListViewItem item)
        {
            // The first subitem holds the item's own text. Building fresh subitems from their
            // texts gives the copy its own row. Tag is copied as a reference, so both items share
            // it.
            ListViewItem copy = new ListViewItem(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray(), item.ImageIndex);
            copy.BackColor = item.BackColor;
            copy.ForeColor = item.ForeColor;
            copy.Font = item.Font;
            copy.Tag = item.Tag;
            return copy;
        }

        public static int CountOccurencesOfChar(this String instance, char c)
        {
            int count = 0;
            foreach(char chr in instance)
            {
                if (c == chr)
                    count++;
            }

            return count;
        }

        public static DateTime ParseToDate(this string myString)
        {
            if (myString.Contains('.'))
            {
                DateTime result;
                // The strict two-digit dotted form is tried first. The single-digit form then
                // throws FormatException when that also fails.
                if (DateTime.TryParseExact(myString, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    return result;
                }
                else
                {
                    return DateTime.ParseExact(myString, "d.M.yyyy", null);
                }
            }
            else
            {
                // Without a slash at index 1 or 2 the text is read as year first, otherwise as
                // month first. Text shorter than three characters makes Substring throw.
                if (myString.Substring(1, 1) != "/" && myString.Substring(2, 1) != "/")
                {
                    return DateTime.ParseExact(myString, "yyyy'/'M'/'d", null);
                }
                else
                {
                    return DateTime.ParseExact(myString, "M'/'d'/'yyyy", null);
                }
            }
        }

        public static string ConvertToReadable(this TimeSpan timeSpan)
        {
            // Zero days or hours leave empty pieces that still add spaces, and minutes always
            // appear. For example, 0 days, 2 hours and 5 minutes trims to "2 Stunden 5 Minuten",
            // while 1 day, 0 hours and 3 minutes gives "1 Tag   3 Minuten" with three inner
            // spaces.
            var readable = $"{(timeSpan.Days == 0 ? "" : timeSpan.Days.ToString())} " +
                           $"{(timeSpan.Days > 1 ? "Tage" : timeSpan.Days == 1 ? "Tag" : "")} " +
                           $"{(timeSpan.Hours == 0 ? "" : timeSpan.Hours.ToString())} " +
                           $"{(timeSpan.Hours > 1 ? "Stunden" : timeSpan.Hours == 1 ? "Stunde" : "")} " +
                           $"{timeSpan.Minutes} " +
                           $"{(timeSpan.Minutes != 1 ? "Minuten" : timeSpan.Minutes == 1 ? "Minute" : "")}";


            return readable.TrimStart(' ');

        }
    }
}
