/*
 * Counts pushes sent per local calendar day in a dictionary keyed by the date string. Entries for
 * past days are kept, and a new instance starts at zero.
 */
using System;
using System.Collections.Generic;

namespace Operator
{
    public class PushesPerDay
    {
        private const string FORMAT = "dd/MM/yyyy";

        public int GetTodaysNumberOfSendPushed()
        {
            string todayStr = DateTime.Now.ToString(FORMAT);

            if (_dict.ContainsKey(todayStr))
            {
                return _dict[todayStr];
            }
            return 0;
        }

        /// <summary>
        /// The first push of a day stores 1 and each later call adds one, so three calls give 3.
        /// </summary>
        public void IncreaseNumberOfPushesForToday()
        {
            string todayStr = DateTime.Now.ToString(FORMAT);

            if (!_dict.ContainsKey(todayStr))
            {
                _dict.Add(todayStr, 1);
            }
            else
            {
                _dict[todayStr] = _dict[todayStr] + 1;
            }
        }

        private Dictionary<string, int> _dict = new Dictionary<string, int>();
    }
}
