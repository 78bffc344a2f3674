/*
 * Keeps one process-wide map from place keys to place names. AddToDict fills the map and
 * GetOrtsname reads it, trying a generic key before an organisation-specific one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

using System.Globalization;

namespace Helper
{
    public sealed class OrteStatic
    {
        /// <summary>
        /// Keys are land+ort for places shared by all organisations and orga+land+ort for
        /// organisation-specific places.
        /// </summary>
        public Dictionary<string, string> _dict = new Dictionary<string, string>();

        #region Singleton

        private static volatile OrteStatic instance = null;
        private static object m_lock = new Object();
        private OrteStatic() { }

        /// <summary>
        /// Double-checked locking on a volatile field creates the single instance only once, even
        /// when the first calls are concurrent.
        /// </summary>
        public static OrteStatic GetInstance()
        {
            if (instance == null)
            {
                lock (m_lock)
                {
                    if (instance == null)
                    {
                        instance = new OrteStatic();
                    }
                }
            }
            return instance;
        }
        #endregion

        public void AddToDict(Dictionary<string, string> dict)
        {
            // Builds a new dictionary from the old and the new entries; a key already present
            // makes ToDictionary throw, and _dict is then left unchanged.
            _dict = _dict.Concat(dict).ToDictionary(x => x.Key, x => x.Value);
        }

        public string GetOrtsname(string land, string ort, string orga)
        {
            string value = "";

            // Testen ob direkt gibt, generische Orte (fuer alle Orga)
            string key = land + ort;

            if (_dict.TryGetValue(key, out value))
            {
                return value;
            }

            // Orga 8 bis D zusammenfassen

            int orgaNr = int.Parse(orga, System.Globalization.NumberStyles.HexNumber);

            // This is reached only when the generic key misses, and an orga that is not hex throws
            // here. Orga values 8 to D share entries under "8", so land "3", ort "12" and orga "A"
            // try "312" and then "8312".
            if (orgaNr >= 8 && orgaNr <= 13)
            {
                orga = "8";
            }

            key = orga + land + ort;

            if (_dict.TryGetValue(key, out value))
            {
                return value;
            }

            return ""; // Echter Ort-Name nicht gefunden
        }

    }

}
