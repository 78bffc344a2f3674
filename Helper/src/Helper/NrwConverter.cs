/*
 * Converts an 8-character identifier into a "bereich, base type, vehicle number" string using two
 * lookup tables loaded lazily from nrw.dat beside the assembly. Init fills _fahrzeug1 and
 * _fahrzeug2 from the file and then adds fixed ranges of type codes that share a base type.
 * ConvertTyp calls Init on first use, parses the identifier, finds the base type and renumbers
 * vehicles inside those ranges. Each failure it catches is logged, and the input is returned
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using log4net;

namespace Helper
{
    public static class NrwConverter
    {
        /// <summary>
        /// Maps a type code to a base type, filled from the second file column and the fixed
        /// ranges; a hit here keeps the slot number as it is.
        /// </summary>
        private static Dictionary<string, string> _fahrzeug1;
        /// <summary>
        /// Filled from the third file column; a hit here shifts the vehicle number up by 4.
        /// </summary>
        private static Dictionary<string, string> _fahrzeug2;

        private static bool Init()
        {
            ILog logger = LogManager.GetLogger(typeof(NrwConverter));

            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "nrw.dat");

            // When the file is missing the tables are left as they were, null on first use, so
            // each later ConvertTyp call tries Init again.
            if (!File.Exists(path))
            {
                logger.Error(path + " was not found");
                return false;
            }

            _fahrzeug1 = new Dictionary<string, string>();
            _fahrzeug2 = new Dictionary<string, string>();

            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Each line needs at least three comma-separated columns (the value, the
                        // key for _fahrzeug1 and the key for _fahrzeug2); fewer columns throw and
                        // fail the whole load.
                        var columns = line.Split(',');

                        string existing;

                        var valueExistOrEmpty = ModifyColumn(columns[0]);
                        var firstKey = ModifyColumn(columns[1]);
                        var secondKey = ModifyColumn(columns[2]);

                        // The first line that uses a key wins, and later lines with the same key
                        // are ignored.
                        if (!_fahrzeug1.TryGetValue(firstKey, out existing))
                        {
                            _fahrzeug1.Add(firstKey, valueExistOrEmpty);
                        }

                        if (!_fahrzeug2.TryGetValue(secondKey, out existing))
                        {
                            _fahrzeug2.Add(secondKey, valueExistOrEmpty);
                        }

                        
                    }


                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("NRW Converter Init failure: '{0}'", ex.Message);
                logger.DebugFormat("StackTrace: '{0}'", ex.StackTrace);
                // Both tables are reset to null so that the next call retries from scratch instead
                // of using a partial load.
                _fahrzeug1 = _fahrzeug2 = null;
                return false;
            }

            // Fixed ranges follow: each block of type codes maps to one base type, which
            // ConvertTyp uses to number vehicles within the block.
            _fahrzeug1.Add("08", "08");
            _fahrzeug1.Add("09", "08");

            for (int i = 21; i <= 26; i++)
            {
                _fahrzeug1.Add(i.ToString(), "21");
            }

            for (int i = 41; i <= 46; i++)
            {
                _fahrzeug1.Add(i.ToString(), "41");
            }

            for (int i = 51; i <= 56; i++)
            {
                _fahrzeug1.Add(i.ToString(), "47");
            }

            for (int i = 81; i <= 86; i++)
            {
                _fahrzeug1.Add(i.ToString(), "85");
            }

            for (int i = 61; i <= 65; i++)
            {
                _fahrzeug1.Add(i.ToString(), "83");
            }

            for (int i = 31; i <= 34; i++)
            {
                _fahrzeug1.Add(i.ToString(), "44");
            }

            // The "00" format keeps single-digit codes two characters wide, so 5 becomes "05" and
            // matches the codes padded by ModifyColumn.
            for (int i = 5; i <= 7; i++)
            {
                _fahrzeug1.Add(i.ToString("00"), "05");
            }

            for (int i = 2; i <= 4; i++)
            {
                _fahrzeug1.Add(i.ToString("00"), "65");
            }

            return true;
        }

        /// <summary>
        /// Strips double quotes and pads a single character with a leading zero, so "5" becomes
        /// "05"; empty and longer values are kept as they are.
        /// </summary>
        private static string ModifyColumn(string p)
        {
           p = p.Replace("\"", "");
              
           
           if (p.Length == 1)
           {
               p = "0" + p;
           }
           

            return p;
        }

        public static string ConvertTyp(string fmsKomplett, bool nullen, string seperator)
        {
            return ConvertTyp(fmsKomplett, nullen, seperator, false);
        }

        public static string ConvertTyp(string fmsKomplett, bool nullen, string seperator, bool onlyTyp)
        {
            // Characters 3–4 are the organisation and 5–8 the vehicle part; shorter input leaves
            // both empty, which ends at the empty check below.
            string organisation = fmsKomplett.Length < 8 ? string.Empty : fmsKomplett.Substring(2, 2); // org (3.+4. Stelle)
            string fahrzeug = fmsKomplett.Length < 8 ? string.Empty : fmsKomplett.Substring(4, 4);  // fahrzeug (5.+6.+7.+8. Stelle)

            ILog logger = LogManager.GetLogger(typeof(NrwConverter));

            if (_fahrzeug1 == null || _fahrzeug2 == null)
            {
                if (!Init())
                {
                    logger.Error("NRW Converter init failed (nrw.dat)");
                    return fmsKomplett;
                }
            }

            if (fahrzeug == string.Empty)
            {
                logger.Error("Invalid empty FMS param");
                return fmsKomplett;
            }

            int bereichUndNr = 0;

            try
            {
                string bereichUndNrText = fahrzeug.Substring(0, 2);
                // The first two vehicle characters are read as decimal and only as hex when that
                // fails, so "17" gives 17 and "1A" gives 26; a pair that is not hex throws into
                // the catch.
                if (!int.TryParse(bereichUndNrText, out bereichUndNr))
                {
                    // HEX FMS Stati'den
                    bereichUndNr = int.Parse(bereichUndNrText, System.Globalization.NumberStyles.HexNumber);
                }


                // Four slots per bereich: 17 gives bereich 4 and slot 2 (17 % 4 + 1).
                int bereich = bereichUndNr / 4;
                int fahrzeugNr = (bereichUndNr % 4) + 1;
                string typCode = fahrzeug.Substring(2, 2);
                int basisTypNr = 0;
                string basisTyp = "";

                // This organisation and code pair is fixed to base type "72" without a table
                // lookup; basisTypNr stays 0, so no range renumbering applies.
                if (organisation == "41" && typCode == "7A")
                {
                    basisTyp = "72";
                }
                else if (_fahrzeug1.TryGetValue(typCode, out basisTyp))
                {
                    // A table value that is not numeric makes Convert.ToInt32 throw, and the catch
                    // returns the input.
                    basisTypNr = Convert.ToInt32(basisTyp);
                }
                else if (_fahrzeug2.TryGetValue(typCode, out basisTyp))
                {
                    basisTypNr = Convert.ToInt32(basisTyp);
                    fahrzeugNr += 4;
                }
                else
                {
                    // An unknown type code gives base type "00" and keeps the slot number.
                    basisTyp = "00";
                }

                if (basisTypNr == 21)
                {
                    // Inside a range the number becomes block times range size plus offset, e.g.
                    // slot 2 and type code 23 gives (2-1)*6+3 = 9.
                    fahrzeugNr = (fahrzeugNr - 1) * 6 + (Convert.ToInt32(typCode) - 20);
                }
                if (basisTypNr == 41)
                {
                    // Codes 41–46 in blocks of six: slot 1 with code 44 gives 0*6+4 = 4.
                    fahrzeugNr = (fahrzeugNr - 1) * 6 + (Convert.ToInt32(typCode) - 40);
                }
                if (basisTypNr == 47)
                {
                    fahrzeugNr = (fahrzeugNr - 1) * 6 + (Convert.ToInt32(typCode) - 50);
                }
                if (basisTypNr == 85)
                {
                    fahrzeugNr = (fahrzeugNr - 1) * 6 + (Convert.ToInt32(typCode) - 80);
                }
                if (basisTypNr == 83)
                {
                    // Codes 61–65 in blocks of five: slot 3 with code 62 gives 2*5+2 = 12.
                    fahrzeugNr = (fahrzeugNr - 1) * 5 + (Convert.ToInt32(typCode) - 60);
                }
                if (basisTypNr == 44)
                {
                    // Codes 31–34 in blocks of four: slot 2 with code 33 gives 1*4+3 = 7.
                    fahrzeugNr = (fahrzeugNr - 1) * 4 + (Convert.ToInt32(typCode) - 30);
                }
                if (basisTypNr == 5)
                {
                    // Codes 05–07 in blocks of three: slot 2 with code 06 gives 1*3+2 = 5.
                    fahrzeugNr = (fahrzeugNr - 1) * 3 + (Convert.ToInt32(typCode) - 4);
                }
                if (basisTypNr == 65)
                {
                    // Codes 02–04 in blocks of three: slot 1 with code 04 gives 0*3+3 = 3.
                    fahrzeugNr = (fahrzeugNr - 1) * 3 + (Convert.ToInt32(typCode) - 1);
                }

                // The "00" format pads both numbers to two digits, while an empty format leaves
                // them unpadded.
                string nullenText = nullen ? "00" : "";

                if (onlyTyp)
                {
                    // nur Typ, kein Kennzeichen
                    return basisTyp;
                }
              
                // For "94410524" with nullen true and separator "-", the value 05 gives bereich 1
                // and slot 2, and code 24 gives base "21" and (2-1)*6+4 = 10, so the result is
                // "01-21-10".
                return string.Format("{0}" + seperator + "{1}" + seperator + "{2}", bereich.ToString(nullenText), basisTyp, fahrzeugNr.ToString(nullenText));
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("NRW Converter ConvertTyp failure: '{0}'", ex.Message);
                logger.DebugFormat("StackTrace: '{0}'", ex.StackTrace);
                return fmsKomplett;
            }
        }
    }
}
