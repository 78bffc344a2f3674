/*
 * Four process-wide lookup tables, each a lazily created singleton holding a string dictionary
 * that AddToDict fills. Status and Typen build their keys by concatenating organisation, direction
 * or region, and status or type, with organisations 8 to 13 folded into 8. StatusTetra looks up a
 * number directly. A miss returns an empty string, except in StatusTetra, which returns its input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;


namespace Helper
{
    public sealed class Status
    {
        public Dictionary<string, string> _dict = new Dictionary<string, string>();

        #region Singleton

        private static volatile Status instance = null;
        private static object m_lock = new Object();
        private Status() { }

        public static Status GetInstance()
        {
            if (instance == null)
            {
                lock (m_lock)
                {
                    if (instance == null)
                    {
                        instance = new Status();
                    }
                }
            }
            return instance;
        }
        #endregion

        public void AddToDict(Dictionary<string, string> dict)
        {
            // Like the other concatenating loaders, a key that is already present makes
            // ToDictionary throw.
            _dict = _dict.Concat(dict).ToDictionary(x => x.Key, x => x.Value);
        }

        public string GetStatusText(int orga, int dir, int status)
        {
            string text;

            if (orga >= 8 && orga <= 13)
            {
                orga = 8;
            }

            // The key is the decimal digits joined without a separator, so orga 10, dir 1 and
            // status 3 give "813".
            string key = orga.ToString() + dir.ToString() + status.ToString();

            if (_dict.TryGetValue(key, out text))
            {
                return text;
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Type names keyed by orga+bundesland+typ; unlike the other tables, loading keeps the entries
    /// that already exist.
    /// </summary>
    public sealed class Typen
    {
        public Dictionary<string, string> _dict = new Dictionary<string, string>();

        /**
         * Diese Klasse arbeitet im Singleton und steht über 
         * GetInstance ();
         *
         **/

        #region Singleton

        private static volatile Typen instance = null;
        private static object m_lock = new Object();
        private Typen() { }

        public static Typen GetInstance()
        {
            if (instance == null)
            {
                lock (m_lock)
                {
                    if (instance == null)
                    {
                        instance = new Typen();
                    }
                }
            }

            return instance;
        }
        #endregion

        /**
         * ADDS Dictionary, duplicates will be ignored
         **/
        public void AddToDict(Dictionary<string, string> dict)
        {
            // Only keys not yet present are kept, so entries loaded first win and a later
            // overlapping load does not throw.
            Dictionary<string, string> real = new Dictionary<string, string>();

            foreach (var k in dict)
            {
                if (!_dict.ContainsKey(k.Key))
                {
                    real.Add(k.Key, k.Value);
                }
            }

            _dict = _dict.Concat(real).ToDictionary(x => x.Key, x => x.Value);
        }

        public string GetTyp(string bundesland, string orga, string typ)
        {
            string bezeichnung;

            // orga is a hex digit string in either letter case, and any value from 8 to 13 becomes
            // "8"; a value that is not hex throws.
            int orgaNr = int.Parse(orga, System.Globalization.NumberStyles.HexNumber);
            if (orgaNr >= 8 && orgaNr <= 13)
            {
                orga = "8";
            }

            // For bundesland "3", orga "6" and typ "23" the key is "6323".
            string key = orga + bundesland + typ;

            if (_dict.TryGetValue(key, out bezeichnung))
            {
                return bezeichnung;
            }
            else
            {
                return "";
            }
        }
    }

    public sealed class StatusTetra
    {
        public Dictionary<string, string> _dict = new Dictionary<string, string>();

        #region Singleton

        private static volatile StatusTetra instance = null;
        private static object m_lock = new Object();
        private StatusTetra() { }

        public static StatusTetra GetInstance()
        {
            if (instance == null)
            {
                lock (m_lock)
                {
                    if (instance == null)
                    {
                        instance = new StatusTetra();
                    }
                }
            }
            return instance;
        }
        #endregion

        public void AddToDict(Dictionary<string, string> dict)
        {
            _dict = _dict.Concat(dict).ToDictionary(x => x.Key, x => x.Value);
        }

        public string GetStatusText(string number)
        {

            string text = string.Empty;
            // NUL characters are removed before the lookup so that padded numbers still match; on
            // a miss the original number is returned with its NULs.
            string trimmed = number.Replace("\0", string.Empty);
            if (_dict.TryGetValue(trimmed, out text))
            {
                return text;
            }
            return number;
        }
    }
}
