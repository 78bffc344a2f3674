/*
 * Turns a POCSAG call into an XML-serialisable alarm event named POCSAG, with the sub-RIC as an
 * extra element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Operator
{
    [XmlRoot("event")]
    public class EventPocsag : Event
    {
        public EventPocsag()
        {
            Name = "POCSAG";
        }

        [XmlElement("subric")]
        public string SubRic { get; set; }

        /// <summary>
        /// Fills this alarm from a POCSAG call: RIC, sub-RIC and message.
        /// </summary>
        public void Parse(DataPoc p)
        {
            Address = p.Ric;
            SubRic = p.SubRic;
            // Both descriptions get the same message text; the timestamp is stored as DateTime
            // ticks in a string.
            Shortdescription = p.Message;
            Longdescription = p.Message;
            Timestamp = p.Time.Ticks.ToString();
            Users = new List<string> { p.Ric };
        }
    }
}
