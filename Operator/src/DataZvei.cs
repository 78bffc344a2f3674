using System;
using System.Collections.Generic;
using ExtensionMethods;

namespace Operator
{
    /// <summary>
    /// Ein ZVEI-Ruf (5-Ton-Folge) und sein Name aus den Daten.
    /// </summary>
    public class DataZvei : DataFunk
    {
        public string Nr { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Liest eine ZVEI-Zeile des Programms s; null für Zeilen anderer Art, eine
        /// FormatException für eine Folge, die nicht aus fünf Ziffern (oder R) besteht.
        /// FMS32:    "ZVEI\tFolge\t0\t0"
        /// monitord: "300:Zeit:Kanal:Folge:Weckton:Text hexadezimal"
        /// Crusader, POC32: "Datum#![]!#Zeit#![]!#Folge#![]!#16#![]!#..."
        /// </summary>
        public static DataZvei Parse(sourcetype s, string line)
        {
            DataZvei z = new DataZvei();
            if (s == sourcetype.FMS32)
            {
                string[] p = line.Split('\t');
                if (p[0] != "ZVEI")
                    return null;
                z.Nr = p[1];
            }
            else if (s == sourcetype.Monitord)
            {
                string[] p = line.Split(':');
                if (p[0] != "300")
                    return null;
                z.Nr = p[3];
            }
            else if (s == sourcetype.Crusader || s == sourcetype.POC32)
            {
                string[] p = z.SplitCrusader(line);
                if (p.Length < 4 || p[3] != "16")
                    return null;
                z.Nr = p[2];
            }
            else
            {
                return null;
            }
            if (!z.Nr.IsZVEI())
            {
                throw new FormatException("Keine gültige ZVEI-Folge: " + line);
            }
            return z;
        }

        /// <summary>
        /// Keys are the placeholders of the message templates (WildCardDialog of the admin, ZVEI).
        /// </summary>
        public Dictionary<string, string> GetDict()
        {
            Dictionary<string, string> dict = GetDateDict();
            dict.Add("{Folge}", Nr);
            dict.Add("{Bezeichnung}", !string.IsNullOrEmpty(Name) ? Name : Nr);
            return dict;
        }

        public override string ToString()
        {
            return Nr;
        }
    }
}
