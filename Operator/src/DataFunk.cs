using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Operator
{
    /// <summary>
    /// Programme und Empfänger, deren Zeilen die Parser der Telegramme lesen.
    /// </summary>
    public enum sourcetype
    {
        Serial,
        Lardis,
        FMS32,
        Crusader,
        Monitord,
        POC32,
        TetraControl
    }

    /// <summary>
    /// Gemeinsamer Teil aller Telegramme (FMS, ZVEI, POCSAG, TETRA): die Empfangszeit.
    /// </summary>
    public class DataFunk
    {
        /// <summary>
        /// Trennzeichen der Felder bei Crusader (und POC32, das wie Crusader sendet).
        /// </summary>
        protected const string CrusaderSeparator = "#![]!#";

        public DateTime Time { get; set; }

        public DataFunk()
        {
            Time = DateTime.Now;
        }

        /// <summary>
        /// Die Felder einer Crusader-Zeile; die erste Zeile beginnt mit Datum und Uhrzeit
        /// ("23.07.08#![]!#22:19:36#![]!#..."), die dann die Empfangszeit sind.
        /// </summary>
        protected string[] SplitCrusader(string line)
        {
            string[] fields = line.Split(new string[] { CrusaderSeparator }, StringSplitOptions.None);
            DateTime t;
            if (fields.Length > 1 && DateTime.TryParseExact(fields[0] + " " + fields[1], "dd.MM.yy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
            {
                Time = t;
            }
            return fields;
        }

        /// <summary>
        /// monitord überträgt Texte hexadezimal ("48616C6C6F" ist "Hallo").
        /// </summary>
        protected static string FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber);
            }
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// Platzhalter für Datum und Uhrzeit wie bei DataTetra.GetDict.
        /// </summary>
        protected Dictionary<string, string> GetDateDict()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("{Uhrzeit}", DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            dict.Add("{Datum}", DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture));
            dict.Add("{Datum-hyphen}", DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture).Replace('.', '-'));
            return dict;
        }
    }
}
