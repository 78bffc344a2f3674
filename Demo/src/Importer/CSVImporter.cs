using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Demo;
using System.IO;

namespace Importer
{
    class CSVImporter
    {
        string _file = null;
        string _firstline = null;
        char[] _seperator = null;
        List<string> _lines = new List<string>();
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="file">Datei des CSV-Imprts</param>
        /// <param name="seperator">Zeichen des Seperators -> sehr varable in CSV-Dateien</param>
        public CSVImporter(string file, char[] seperator)
        {
            _file = file;
            _seperator = seperator;
        }
        /// <summary>
        /// Einlesen der Importdatei
        /// </summary>
        /// <returns>Erfolg des Einlesens</returns>
        public bool ReadIn()
        {
            try
            {
                // Encoding.Default is the system ANSI code page, so files saved as UTF-8 without a
                // byte order mark may read umlauts wrongly.
                using (StreamReader sr = new StreamReader(_file, System.Text.Encoding.Default))
                {
                    string line;
                    bool first = true;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // The first line is kept apart as the header; every later line, including
                        // blank ones, goes to _lines.
                        if (first)
                        {
                            _firstline = line;
                            first = false;
                        }
                        else
                        {
                            _lines.Add(line);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Spaltennamen der Datei
        /// </summary>
        /// <returns>Spaltennamen</returns>
        public string[] GetFieldlist()
        {
            // Empty header fields are kept, so header positions match the positions Split gives
            // for data lines, which keep empty fields.
            string[] fields = _firstline.Split(_seperator, StringSplitOptions.None); //viele CSV-Dateien haben leidier ein leeres "Dummyfeld" am Anfang!
            for (int i = 0; i < fields.Length; i++)
                fields[i] = fields[i].Trim().Replace("\"", "").Replace("*", "");
            //leere Felder werden durch # ersetzt
            List<string> l1 = new List<string>();
            string append;
            foreach (string f1 in fields)
            {
                append = f1;
                // A field can be empty, or blank after cleaning, for example a field of only
                // spaces, quotes or asterisks.
                if (append.Trim() == string.Empty)
                    append = "#";
                l1.Add(append);
            }
            return l1.ToArray();
        }

        #region Einlesewerkzeuge je nach FME, DME, FMS, Tetra
        /// <summary>
        /// FME-Daten godem Importer zuführen
        /// </summary>
        /// <param name="FolgeIndex">Spalten-Nr. für die Folgekennung</param>
        /// <param name="BezIndex">Spalten-Nr. für die Schleifenbezeichnung</param>
        /// <returns></returns>
        public List<FME> GetFMEs(int FolgeIndex, int BezIndex)
        {
            List<FME> l1 = new List<FME>();
            string[] t1;
            FME f1;
            foreach (string l in _lines)
            {
                // A line with fewer fields than FolgeIndex or BezIndex, such as a blank line, is
                // skipped.
                t1 = l.Split(_seperator);
                if (t1.Length <= Math.Max(FolgeIndex, BezIndex)) continue;
                f1 = new FME();
                f1.Folge = t1[FolgeIndex].Trim().Replace("\"", "").Replace("*", "");
                f1.Bezeichnung = t1[BezIndex].Trim().Replace("\"", "").Replace("*", "");
                l1.Add(f1);
            }
            return l1;
        }
        /// <summary>
        /// DME-Daten godem Importer zuführen
        /// </summary>
        /// <param name="RicIndex">Spalten-Nr. für die RIC</param>
        /// <param name="BezIndex">Spalten-Nr. für die Gruppenbezeichnung</param>
        /// <returns></returns>
        public List<DME> GetDMEs(int RicIndex, int BezIndex)
        {
            List<DME> l1 = new List<DME>();
            string[] t1;
            DME d1;
            string tBgColor;
            foreach (string l in _lines)
            {
                t1 = l.Split(_seperator);
                // A line with fewer fields than RicIndex or BezIndex, such as a blank line, is skipped.
                if (t1.Length <= Math.Max(RicIndex, BezIndex)) continue;
                d1 = new DME();
                d1.RIC = t1[RicIndex].Trim().Replace("\"", "").Replace("*", "");
                d1.Bezeichnung = t1[BezIndex].Trim().Replace("\"", "").Replace("*", "");
                // Sub addresses and colour are read from fixed columns 2 to 6, regardless of
                // RicIndex and BezIndex.
                if (Operator.Globals.IsProVersion())
                {
                    // Sub addresses need all four columns 2 to 5; a line with only five fields
                    // sets none of them.
                    if (t1.Length >= 6)
                    {
                        d1.SubA = t1[ 2].Trim();
                        d1.SubB = t1[3].Trim();
                        d1.SubC = t1[4].Trim();
                        d1.SubD = t1[5].Trim();
                    }
                    if (t1.Length >= 7)
                    {
                        tBgColor = t1[6].Trim();
                        // An empty colour field leaves BgColor at its default.
                        if (!string.IsNullOrEmpty(tBgColor))
                            d1.BgColor = GetColorById(tBgColor);
                    }
                }
                l1.Add(d1);
            }
            return l1;
        }

        private System.Drawing.Color GetColorById(string colorcode)
        {
            System.Drawing.Color color1 = System.Drawing.Color.White;
            // A seven-character value starting with '#' is taken as an HTML hex colour, for
            // example "#FF0000".
            if (colorcode.Length == 7 && colorcode.StartsWith("#"))
                return System.Drawing.ColorTranslator.FromHtml(colorcode);

            // A leading zero is dropped from two-digit codes, so "05" becomes "5"; int.Parse would
            // accept either form.
            if (colorcode.Length == 2 && colorcode[0] == '0')
                colorcode = colorcode[1].ToString();

            // A value that is not a number and not a '#' colour gives code 0, so white.
            int code;
            int.TryParse(colorcode, out code);
            switch (code)
            {
                //0 gibt keine Färbung
                case 1:
                case 6:
                case 11:
                    color1 = System.Drawing.Color.Red;
                    break;
                case 2:
                case 7:
                case 12:
                    color1 = System.Drawing.Color.Blue;
                    break;
                case 3:
                case 8:
                case 13:
                    color1 = System.Drawing.Color.Yellow;
                    break;
                case 4:
                case 9:
                case 14:
                    color1 = System.Drawing.Color.Green;
                    break;
                case 5:
                case 10:
                case 15:
                    color1 = System.Drawing.Color.Orange;
                    break;
                default:
                    color1 = System.Drawing.Color.White;
                    break;
            }
            return color1;
        }
        /// <summary>
        /// FMS-Daten godem Importer zuführen
        /// </summary>
        /// <param name="KennIndex">Spalten-Nr. für die Statuskennung</param>
        /// <param name="BezIndex">Spalten-Nr. für die Statusbezeichnung</param>
        /// <param name="InfoIndex">Spalten-Nr. für die Statusinformation</param>
        /// <param name="OptaIndex">-1: keine Daten! >=0: Spalten-Nr. für die Statusoptativa </param>
        /// <param name="TypIndex">-1: keine Daten! >=0: Spalten-Nr. für den Status-Typ</param>
        /// <returns></returns>
        public List<FMS> GetFMSs(int KennIndex, int BezIndex, int InfoIndex, int OptaIndex = -1, int TypIndex = -1)
        {
            List<FMS> l1 = new List<FMS>();
            string[] t1;
            FMS f1;
            foreach (string l in _lines)
            {
                t1 = l.Split(_seperator);
                //"0";"STAT-NR.";"STATUS BEZEICHNUNG";"AKTIV-KENNUNG";"Alarmierung";"ALARMIERUNG-KENNUNG";"FMS-KENNUNG"
                //"2";"Status 2";"Ziel erreicht";"";"0";"0";""
                f1 = new FMS();
                // Each index is checked against the field count, so -1 or a column missing from a
                // short line leaves that property unset.
                if (KennIndex >= 0 && KennIndex < t1.Length)
                    f1.Kennung = t1[KennIndex].Trim().Replace("\"", "").Replace("*", "");
                if (BezIndex >= 0 && BezIndex < t1.Length)
                    f1.Bezeichnung = t1[BezIndex].Trim().Replace("\"", "");
                if (InfoIndex >= 0 && InfoIndex < t1.Length)
                    f1.Info = t1[InfoIndex].Trim().Replace("\"", "").Replace("*", "");
                if (OptaIndex >= 0 && OptaIndex < t1.Length)
                    f1.Opta = t1[OptaIndex].Trim().Replace("\"", "").Replace("*", "");
                if (TypIndex >= 0 && TypIndex < t1.Length)
                    f1.Typ = t1[TypIndex].Trim().Replace("\"", "").Replace("*", "");
                l1.Add(f1);
            }
            return l1;
        }
        /// <summary>
        /// TETRA-Daten godem Importer zuführen (dient auch zum Verwalten von TMO-Adhoc-Gesprächsgruppen)
        /// </summary>
        /// <param name="IssiIndex">Spalten-Nr. für die ISSI</param>
        /// <param name="BezIndex">Spalten-Nr. für die Bezeichnung</param>
        /// <param name="OptaIndex">Spalten-Nr. für die Optativa</param>
        /// <returns></returns>
        public List<Tetra> GetTetraFugs(int IssiIndex, int BezIndex, int OptaIndex)
        {
            List<Tetra> l1 = new List<Tetra>();
            string[] t1;
            Tetra f1;
            foreach (string tl in _lines)
            {
                t1 = tl.Split(_seperator);
                f1 = new Tetra();
                // Bounds checks as in GetFMSs; out-of-range or negative indices leave the property
                // unset.
                if (IssiIndex >= 0 && IssiIndex < t1.Length)
                    f1.ID = t1[IssiIndex].Trim().Replace("\"", "").Replace("*", "");
                if (BezIndex >= 0 && BezIndex < t1.Length)
                    f1.Bezeichnung = t1[BezIndex].Trim().Replace("\"", "");
                if (OptaIndex >= 0 && OptaIndex < t1.Length)
                    f1.Opta = t1[OptaIndex].Trim().Replace("\"", "").Replace("*", "");
                l1.Add(f1);
            }
            return l1;
        }
        #endregion
    }
}
