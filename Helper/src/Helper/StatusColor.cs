/*
 * Keeps configurable colours for status values in two tables, one per direction, and converts them
 * to Color values. Direction 0 reads _dictFrzColors, which has presets for statuses 0–9, and
 * direction 1 reads _dictLstColors, which has presets for 0–15. Every preset is White.
 */
using System.Collections.Generic;
using log4net;

using System.Drawing;

namespace Helper
{
    public static class StatusColor
    {

        private static Dictionary<int, string> _dictFrzColors =
       new Dictionary<int, string>() { { 0, "White" }, { 1, "White" }, { 2, "White" }, { 3, "White" }, { 4, "White" }, { 5, "White" }, { 6, "White" }, { 7, "White" }, { 8, "White" }, { 9, "White" } };

        private static Dictionary<int, string> _dictLstColors =
       new Dictionary<int, string>() { { 0, "White" }, { 1, "White" }, { 2, "White" }, { 3, "White" }, { 4, "White" }, { 5, "White" }, { 6, "White" }, { 7, "White" }, { 8, "White" }, { 9, "White" }, { 10, "White" }, { 11, "White" }, { 12, "White" }, { 13, "White" }, { 14, "White" }, { 15, "White" } };

        public static void SetFrzColors(int status, string hexOrName)
        {
            // Index assignment overwrites or adds an entry, so statuses outside the preset range
            // can be configured too.
            _dictFrzColors[status] = hexOrName;
        }

        public static void SetLstColors(int status, string hexOrName)
        {
            _dictLstColors[status] = hexOrName;
        }

        public static Color GetColor(int status, int dir)
        {
            string c = "";

            // A status missing from the chosen table falls back to White; a dir other than 0 or 1
            // leaves c empty.
            if (dir == 0)
            {
                if (!_dictFrzColors.TryGetValue(status, out c))
                {
                    c = "White";
                }
            }
            else if (dir == 1)
            {
                if (!_dictLstColors.TryGetValue(status, out c))
                {
                    c = "White";
                }
            }

            // FromHtml accepts a "#RRGGBB" hex value or a known colour name, as set through
            // SetFrzColors and SetLstColors.
            return ColorTranslator.FromHtml(c);
        }
    }
}
