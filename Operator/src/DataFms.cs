using System;
using System.Collections.Generic;
using System.Globalization;
using ExtensionMethods;

namespace Operator
{
    /// <summary>
    /// Ein FMS-Telegramm: Kennung des Fahrzeugs, Status (hexadezimal 0-F), Richtung (0 vom
    /// Fahrzeug, 1 von der Leitstelle) und ein übertragener Text.
    /// </summary>
    public class DataFms : DataFunk
    {
        public string Kennung { get; set; }
        public string Status { get; set; }
        public int Richtung { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Anzeigename aus den Daten
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Liest eine FMS-Zeile des Programms s. Gibt null für Zeilen anderer Art (ZVEI, POCSAG,
        /// Begrüßung); eine FMS-Zeile mit ungültiger Kennung oder ungültigem Status wirft eine
        /// FormatException.
        /// FMS32:    "FMSTlg\tKennung\tBOS\tLand\tBOS+Land+Ort\tKfz\tStatus dezimal\tBaustufe\tRichtung\tTKI\t...\tText\t..."
        /// monitord: "310:Zeit:Kanal:Kennung:Status:Baustufe:Richtung:TKI[:Text hexadezimal]"
        /// Crusader, POC32: "Datum#![]!#Zeit#![]!#Kennung#![]!#Status#![]!#Baustufe#![]!#Richtung#![]!#..."
        /// mit Baustufe und Richtung als "true"/"false"; Status 16 (ZVEI) und 17 (POCSAG) sind
        /// kein FMS.
        /// </summary>
        public static DataFms Parse(sourcetype s, string line)
        {
            DataFms f = new DataFms();
            if (s == sourcetype.FMS32)
            {
                string[] p = line.Split('\t');
                if (p[0] != "FMSTlg")
                    return null;
                f.Kennung = p[1];
                f.Status = int.Parse(p[6]).ToString("X");
                f.Richtung = int.Parse(p[8]);
                f.Text = p.Length > 13 ? p[13] : string.Empty;
            }
            else if (s == sourcetype.Monitord)
            {
                string[] p = line.Split(':');
                if (p[0] != "310")
                    return null;
                f.Kennung = p[3];
                f.Status = p[4];
                f.Richtung = int.Parse(p[6]);
                f.Text = p.Length > 8 ? FromHex(p[8]) : string.Empty;
            }
            else if (s == sourcetype.Crusader || s == sourcetype.POC32)
            {
                string[] p = f.SplitCrusader(line);
                if (p.Length < 6 || p[3] == "16" || p[3] == "17")
                    return null;
                f.Kennung = p[2];
                f.Status = p[3];
                f.Richtung = p[5] == "true" ? 1 : 0;
                f.Text = string.Empty;
            }
            else
            {
                return null;
            }
            int status;
            if (!f.Kennung.IsFMS() || !int.TryParse(f.Status, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out status) || status > 15 || (f.Richtung != 0 && f.Richtung != 1))
            {
                throw new FormatException("Kein gültiges FMS-Telegramm: " + line);
            }
            f.Kennung = f.Kennung.ToUpper();
            f.Status = status.ToString("X");
            return f;
        }

        /// <summary>
        /// Status als Zahl (Status "A" ist 10)
        /// </summary>
        public int GetStatusNumber()
        {
            return int.Parse(Status, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Keys are the placeholders of the message templates (WildCardDialog of the admin, FMS).
        /// </summary>
        public Dictionary<string, string> GetDict()
        {
            Dictionary<string, string> dict = GetDateDict();
            dict.Add("{Kennung}", Kennung);
            dict.Add("{Status}", Status);
            dict.Add("{Bezeichnung}", !string.IsNullOrEmpty(Name) ? Name : Kennung);
            dict.Add("{Meldung}", Text);
            return dict;
        }

        public override string ToString()
        {
            return string.Join(";", new string[] { Kennung, Status, Richtung.ToString(), Text });
        }
    }
}
