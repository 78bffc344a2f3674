/*
 * Maps an 8-character vehicle identifier to a vehicle type name. The first hex digit is read as
 * orga and the second as land. Their combination decides which characters form the type code, and
 * land 9 is handed to NrwConverter instead. The code is then looked up through Typen.GetTyp. Any
 * other length, or a non-hex first or second character, returns an empty string.
 */
using log4net;
using System.Globalization;

namespace Helper
{
    public static class Laender
    {
        /// <summary>
        /// Gibt den Fahrzeugtyp (ELW,DLK...) aus dem FMS Stati-Konformes Kennung zurück
        /// </summary>
        /// <param name="nr">Die Fahrzeugkennung mit 8 Zeichen</param>
        /// <returns>Den Fahrzeugtyp</returns>
        public static string GetFahrzeugTypByKennung(string nr, bool nullen, string seperator)
        {
            if (nr.Length == 8)
            {
                string fz_typ = "";

                string orgaHex = nr.Substring(0, 1);
                string landHex = nr.Substring(1, 1);
                int orgaNr, landNr;

                if (!int.TryParse(orgaHex, NumberStyles.HexNumber, new CultureInfo("de-DE"), out orgaNr))
                {
                    return "";
                }

                if (!int.TryParse(landHex, NumberStyles.HexNumber, new CultureInfo("de-DE"), out landNr))
                {
                    return "";
                }

                // The flags test numeric ranges of the parsed digits, so orga "A" parses to 10 and
                // falls in 8 to 13.
                bool isOrga6 = orgaNr == 6;
                bool isOrga6To7 = orgaNr >= 6 && orgaNr <= 7;
                bool isOrga8To13 = orgaNr >= 8 && orgaNr <= 13;
                bool isOrga6To13 = orgaNr >= 6 && orgaNr <= 13;

                bool isLand3Or13 = landNr == 3 || landNr == 13;
                bool isLand4 = landNr == 4;
                bool isLand11 = landNr == 11;
                bool isLand8 = landNr == 8;
                bool isLand9 = landNr == 9;
                bool isLand7 = landNr == 7;

                // The branches are tried in order and the first match decides; "63001234" has orga
                // 6 and land 3, so the characters at index 5 and 6 give "23".
                if (isLand3Or13 && isOrga6To7 != false)
                {
                    fz_typ = nr.Substring(5, 2);
                }
                else if (isLand3Or13 && isOrga8To13 != false)
                {
                    fz_typ = nr.Substring(4, 2);
                }
                else if (isLand4 && isOrga6 != false)
                {
                    fz_typ = nr.Substring(6, 2);
                }
                else if (isLand11 && isOrga6To13 != false)
                {
                    // Land 11 (hex "B") takes only one character as the type code.
                    fz_typ = nr.Substring(6, 1);
                }
                else if (isLand7 && isOrga6To13 != false)
                {
                    fz_typ = nr.Substring(6, 2);
                }
                else if (isLand8 && isOrga6To13 != false)
                {
                    fz_typ = nr.Substring(6, 2);
                }
                else if (isLand9 && isOrga6To13 != false)
                {
                    // NRW Konverter
                    if (seperator == "")
                    {
                        seperator = "-";
                    }
                    // With onlyTyp true the converter returns only the base type, so the separator
                    // never appears in fz_typ; if the converter fails, the whole identifier comes
                    // back and becomes the lookup code.
                    fz_typ = NrwConverter.ConvertTyp(nr, nullen, seperator, true);
                }
                else
                {
                    // default                    
                    fz_typ = nr.Substring(4, 2);
                }

                // The key is built from the original characters, so for land the letter case of a
                // hex digit is part of the key.
                return Typen.GetInstance().GetTyp(landHex, orgaHex, fz_typ);

            }
            else
            {
                return "";
            }
        }
    }
}
