/*
 * Holds serializable notification settings: an application key string, a list of AppKey entries
 * with an active flag, event, description and priority values, proxy settings, and two boolean
 * options.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Demo
{
	[Serializable]
	public class Prowling
	{
        public string AppKey {
            get;
            set;
            
        }

        public List<AppKey> Keys {
            get;
            set;
        }

        public string[] GetActiveKeys ()
        {
                 // Inactive entries are dropped before each entry's Key is taken, so an empty or
                 // all-inactive list yields an empty array; Keys must not be null.
                 return  Keys.Where(x => x.Active == true).Select(i => i.Key).ToArray();
        }

		public string Event {
			get;
			set;
		}
		
		public string Desc {
			get;
			set;
		}
		
		public int Prio {
			get;
			set;
		}

        public Proxy ProxySettings
        {
            get;
            set;
        }

        public bool IsExpressAlarm
        {
            get;
            set;
        }

        public bool Smartwatch
        {
            get;
            set;
        }
		
	}
}
