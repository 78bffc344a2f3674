using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace Helper
{
    public static class Utils
    {
        /// <summary>
        /// Reads "#RRGGBB" and colour names (ColorTranslator.ToHtml writes names for known
        /// colours). Empty or unreadable text gives Color.Empty.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            try
            {
                return ColorTranslator.FromHtml(hex);
            }
            catch
            {
                return Color.Empty;
            }
        }

        public static string ColorToHex(Color c)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }

        /// <summary>
        /// Black on light, white on dark backgrounds (perceived brightness of the colour).
        /// </summary>
        public static Color GetReadableForeColor(Color back)
        {
            int brightness = (back.R * 299 + back.G * 587 + back.B * 114) / 1000;
            return brightness >= 128 ? Color.Black : Color.White;
        }

        /// <summary>
        /// "a;b;" gives a and b; empty parts are dropped, null gives an empty list.
        /// </summary>
        public static List<string> StringToList(string s)
        {
            if (s == null)
            {
                return new List<string>();
            }
            return s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Reads a table file of the lookup dialog: every child of the root is a row, its first
        /// element the number, its second the text, e.g.
        /// &lt;Table&gt;&lt;Row&gt;&lt;Nummer&gt;3&lt;/Nummer&gt;&lt;Klartext&gt;Einsatz&lt;/Klartext&gt;&lt;/Row&gt;&lt;/Table&gt;.
        /// The key is prefix + number; rows with fewer than two elements are skipped.
        /// </summary>
        public static Dictionary<string, string> XmlToDict(string file, string prefix)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (XElement row in XDocument.Load(file).Root.Elements())
            {
                List<XElement> cells = row.Elements().ToList();
                if (cells.Count >= 2)
                {
                    dict[prefix + cells[0].Value.Trim()] = cells[1].Value;
                }
            }
            return dict;
        }

        /// <summary>
        /// Splits a filter built as "^a$|^b$" back into a and b.
        /// </summary>
        public static List<string> SplitRegex(string regex)
        {
            return regex.Split('|').Select(r => r.TrimStart('^').TrimEnd('$')).ToList();
        }
    }
}
