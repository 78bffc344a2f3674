/*
 * Maps the English names of GPS-Mic message types and methods, given as strings, to German display
 * texts; a name not in a table comes back unchanged.
 */
using System.Collections.Generic;

namespace Operator
{
    /// <summary>
    /// Anzeigetexte der GPS-Mic-Meldungen für die Listen; unbekannte Werte bleiben wie sie sind.
    /// </summary>
    public static class MicStatics
    {
        private static readonly Dictionary<string, string> _typen = new Dictionary<string, string> {
            { "Status", "Status" },
            { "Position", "Standort" },
            { "Alarm", "Alarm" }
        };

        /// <summary>
        /// The keys spell the Enums.MethodType members, so MethodType.RstPanic.ToString() finds
        /// "Panik zurückgesetzt".
        /// </summary>
        private static readonly Dictionary<string, string> _methoden = new Dictionary<string, string> {
            { "Report", "Positionsbericht" },
            { "GetPos", "Standortabfrage" },
            { "Panic", "Panik" },
            { "RstPanic", "Panik zurückgesetzt" },
            { "LowBatt", "Batterie schwach" },
            { "AutoReportON", "Auto-Report an" },
            { "AutoReportOFF", "Auto-Report aus" },
            { "DANGER", "Gefahr" },
            { "DANGER_SILENT", "Gefahr (still)" }
        };

        /// <summary>
        /// Lookup is case-sensitive: for example, "Position" gives "Standort", while "position" or
        /// "Foo" come back as they are.
        /// </summary>
        public static string GetTyp(string s)
        {
            string text;
            return _typen.TryGetValue(s, out text) ? text : s;
        }

        public static string GetMethod(string s)
        {
            string text;
            return _methoden.TryGetValue(s, out text) ? text : s;
        }
    }
}
