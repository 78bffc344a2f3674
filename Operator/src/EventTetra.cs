using System.Collections.Generic;
using System.Xml.Serialization;

namespace Operator
{
    [XmlRoot("event")]
    public class EventTetra : Event
    {
        public EventTetra()
        {
            Name = "TETRA";
        }

        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// Fills this alarm from a TETRA telegram: sending ISSI, status and text.
        /// </summary>
        public void Parse(DataTetra t)
        {
            Address = t.Sender;
            Status = t.Status;
            Shortdescription = t.Name;
            Longdescription = t.Text;
            Timestamp = t.Time.Ticks.ToString();
            Users = new List<string> { t.Sender };
        }
    }
}
