/*
 * Keeps one shared Crypto object, created on first request under a lock, which gathers key strings
 * in a list that callers fill through AddKey after calling GetInstance.
 */
using System.Collections.Generic;

namespace IdeaPocsag
{
    public sealed class Crypto
    {
        /// <summary>
        /// Volatile so a thread passing the unlocked check sees a fully built object.
        /// </summary>
        private static volatile Crypto instance = null;
        private static object m_lock = new object();
        private List<string> _keys = new List<string>();

        private Crypto() 
        {
        }

        public static Crypto GetInstance()
        { 
            if (instance == null)
            { 
                lock (m_lock)  
                {
                    // Rechecked inside the lock because two threads can both pass the first check.
                    if (instance == null)
                    {
                        instance = new Crypto();
                    }
                }               
            }         
            return instance;      
        }

        public void AddKey(string key)
        {
            _keys.Add(key);
        }

        public string Decrypt(string input)
        {
            string decMessage = input;
            return decMessage;
        }
    }
}
