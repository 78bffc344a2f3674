using System;
using System.Collections.Generic;
using System.Globalization;
using ExtensionMethods;

namespace Operator
{
    /// <summary>
    /// Ein POCSAG-Ruf: RIC (7 Ziffern), Sub-RIC (A-D) und Meldungstext.
    /// </summary>
    public class DataPoc : DataFunk
    {
        public string Ric { get; set; }
        public string SubRic { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Anzeigename aus den Daten
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Liest eine POCSAG-Zeile des Programms s; null für Zeilen anderer Art, eine
        /// FormatException, wenn die RIC nicht aus Ziffern besteht oder die Sub-RIC nicht A-D ist.
        /// FMS32:    "POC\tRIC\tSub-RIC 1-4\tText\t0\t0"
        /// monitord: "320:Zeit:Kanal:RIC:Sub-RIC 0-3:Text hexadezimal"
        /// Crusader, POC32: "Datum#![]!#Zeit#![]!#RIC[Sub-RIC]#![]!#17#![]!#...", der Text im 12. Feld
        /// Seriell: vier Zeilen des Empfängers, von SerialOutput mit "|" verbunden: Datum und
        ///          Uhrzeit, RIC, Sub-RIC, Text. Eine leere RIC (nicht in der Tabelle des
        ///          Empfängers) wird "0000000".
        /// </summary>
        public static DataPoc Parse(sourcetype s, string line)
        {
            DataPoc p = new DataPoc();
            string sub;
            if (s == sourcetype.FMS32)
            {
                string[] f = line.Split('\t');
                if (f[0] != "POC")
                    return null;
                p.Ric = f[1];
                sub = f[2];
                p.Message = f[3];
            }
            else if (s == sourcetype.Monitord)
            {
                string[] f = line.Split(':');
                if (f[0] != "320")
                    return null;
                p.Ric = f[3];
                sub = (int.Parse(f[4]) + 1).ToString();
                p.Message = f.Length > 5 ? FromHex(f[5]) : string.Empty;
            }
            else if (s == sourcetype.Crusader || s == sourcetype.POC32)
            {
                string[] f = p.SplitCrusader(line);
                if (f.Length < 4 || f[3] != "17")
                    return null;
                p.Ric = f[2].Length > 7 ? f[2].Substring(0, 7) : f[2];
                sub = f[2].Length > 7 ? f[2].Substring(7) : "A";
                p.Message = f.Length > 11 ? f[11] : string.Empty;
            }
            else if (s == sourcetype.Serial)
            {
                string[] f = line.Split('|');
                DateTime t;
                if (DateTime.TryParseExact(f[0].Trim(), "dd.MM.yy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                {
                    p.Time = t;
                }
                p.Ric = f[1].Trim().PadLeft(7, '0');
                sub = f[2].Trim();
                p.Message = f[3].Trim();
            }
            else
            {
                return null;
            }
            p.SubRic = ToSubRic(sub);
            if (!p.Ric.IsRIC() || p.SubRic == null)
            {
                throw new FormatException("Kein gültiger POCSAG-Ruf: " + line);
            }
            return p;
        }

        /// <summary>
        /// Sub-RIC als Buchstabe: "1"-"4" (Funktion) und "a"-"d" werden "A"-"D", sonst null.
        /// </summary>
        private static string ToSubRic(string sub)
        {
            if (sub.Length != 1)
                return null;
            char c = char.ToUpper(sub[0]);
            if (c >= '1' && c <= '4')
                c = (char)('A' + (c - '1'));
            return c >= 'A' && c <= 'D' ? c.ToString() : null;
        }

        /// <summary>
        /// Keys are the placeholders of the message templates (WildCardDialog of the admin, POCSAG).
        /// </summary>
        public Dictionary<string, string> GetDict()
        {
            Dictionary<string, string> dict = GetDateDict();
            dict.Add("{RIC}", Ric);
            dict.Add("{Sub-RIC}", SubRic);
            dict.Add("{Bezeichnung}", !string.IsNullOrEmpty(Name) ? Name : Ric);
            dict.Add("{Meldung}", Message);
            return dict;
        }

        public override string ToString()
        {
            return string.Join(";", new string[] { Ric, SubRic, Message });
        }
    }
}
