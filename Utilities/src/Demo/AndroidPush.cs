/*
 * Serializable settings record holding event text, priority, proxy, SSL and alarm options plus a
 * key list. GetActiveKeys returns the Key strings of entries whose Active flag is set, in list
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Demo
{
    [Serializable]

    public class AndroidPush
    {
        public string AppKey { get; set; }
        public List<AppKey> Keys { get; set; }
        public string Event { get; set; }
        public string Desc { get; set; }
        public int Prio { get; set; }
        public Proxy ProxySettings { get; set; }
        public int Version { get; set; }
        public bool UseSSL { get; set; }
        public bool IsExpressAlarm { get; set; }
        public string ExpressAlarmRic { get; set; }

        public string[] GetActiveKeys()
        {
            // An empty Keys list yields an empty array, while a null Keys makes Where throw
            // ArgumentNullException.
            return Keys.Where(x => x.Active).Select(i => i.Key).ToArray();
        }
    }
}
