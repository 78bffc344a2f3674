/*
 * Maps short keys, a digit or a letter, to call names through one static dictionary shared across
 * the process. Callers can read a single name, enumerate all pairs, or overwrite the value of a
 * key that already exists.
 */
using System.Collections.Generic;
using System;

namespace Demo
{
    class RufnamenStatic
    {
        private static Dictionary<string, string> _dictRufname = new Dictionary<string, string> {
            {"1"  ,  "Jura"},
            {"4"  ,  "Kater/Leopold/Hydra"},
            {"6"  ,  "Florian"},
            {"7"  ,  "Heros"},
            {"8"  ,  "Sama"},
            {"9"  ,  "Rotkreuz"},
            {"A"  ,  "Akkon"},
            {"B"  ,  "Johannes"},
            {"C"  ,  "Pelikan"},
            {"D"  ,  "Rettung"}
        };

        public static void SetRufname(String key, String value)
        {
            // Only keys already in the table are updated, so no entries are ever added. Once a
            // value has been set to null, that key can no longer be changed.
            if (_dictRufname.ContainsKey(key) && _dictRufname[key] != null) _dictRufname[key] = value;
        }

        /// <summary>
        /// All entries, key (organisation) and call name, e.g. for RufnameLookupDialog.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetRufnamen()
        {
            // This returns the live dictionary rather than a copy, so later SetRufname calls show
            // up in any enumeration.
            return _dictRufname;
        }

        //--------------------------------------------------------------------------
        /// <param name="s">alpha or numeric</param>
        public static string GetRufname(string s)
        {
            string ru;
            if (_dictRufname.TryGetValue(s, out ru))
            {
                return ru;
            }

            // An unknown key yields an empty string: "C" gives "Pelikan", while "X" gives "".
            return "";
        }
    }


}
