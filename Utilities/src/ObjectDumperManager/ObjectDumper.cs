/*
 * Writes a readable tree of an object to the debug log: DumpObject builds the text in a
 * StringBuilder, and Dump walks the object recursively, indenting two spaces per level. Simple
 * values print as name = value, everything else as name (type), followed by dictionary entries,
 * sequence items or public readable properties. The list of objects on the current path stops the
 * walk at back references, and deep decides whether anything below the first level is opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;

namespace ObjectDumperManager
{
    /// <summary>
    /// Schreibt ein Objekt mit seinen öffentlichen Eigenschaften ins Debug-Log.
    /// </summary>
    public static class ObjectDumper
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(ObjectDumper));

        /// <param name="o">Objekt</param>
        /// <param name="name">Name, unter dem es im Log steht</param>
        /// <param name="deep">auch die Objekte in den Eigenschaften und Listen aufführen</param>
        public static void DumpObject(object o, string name, bool deep)
        {
            StringBuilder sb = new StringBuilder();
            // Starts at level 0 with an empty path; TrimEnd drops the final newline.
            Dump(sb, o, name, deep, 0, new List<object>());
            logger.Debug(sb.ToString().TrimEnd());
        }

        private static void Dump(StringBuilder sb, object o, string name, bool deep, int level, List<object> path)
        {
            string indent = new string(' ', level * 2);
            // Strings and these value types are leaves, so a string is never split into its
            // characters even though it is enumerable.
            if (o == null || o is string || o.GetType().IsPrimitive || o is Enum || o is DateTime || o is Guid || o is decimal)
            {
                sb.AppendFormat("{0}{1} = {2}\n", indent, name, o == null ? "null" : o.ToString());
                return;
            }
            sb.AppendFormat("{0}{1} ({2})\n", indent, name, o.GetType().Name);
            // Beim Zurückverweisen auf ein Objekt weiter oben ist Schluss.
            if (level > 0 && (!deep || path.Contains(o)))
                return;
            // The object stays on path only while its children are dumped; it is removed at the
            // end, so the same object reached again through a sibling branch is printed again, and
            // only ancestors count as a cycle.
            path.Add(o);
            // Dictionaries are checked before IEnumerable because they also enumerate; their
            // entries print as [key].
            if (o is IDictionary)
            {
                foreach (DictionaryEntry e in (IDictionary)o)
                    Dump(sb, e.Value, "[" + e.Key + "]", deep, level + 1, path);
            }
            else if (o is IEnumerable)
            {
                int i = 0;
                foreach (object item in (IEnumerable)o)
                    Dump(sb, item, "[" + i++ + "]", deep, level + 1, path);
            }
            else
            {
                foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Indexers and write-only properties are skipped.
                    if (p.GetIndexParameters().Length > 0 || !p.CanRead)
                        continue;
                    object value;
                    try
                    {
                        value = p.GetValue(o, null);
                    }
                    catch (Exception ex)
                    {
                        // A throwing getter is dumped as its innermost exception message instead
                        // of stopping the dump; masking still applies to it.
                        value = ex.GetBaseException().Message;
                    }
                    // Passwörter kommen nicht ins Log.
                    if (value != null && p.Name.IndexOf("pass", StringComparison.OrdinalIgnoreCase) >= 0)
                        value = "***";
                    Dump(sb, value, p.Name, deep, level + 1, path);
                }
            }
            path.Remove(o);
        }
    }
}
