using System.Collections.Generic;
using System.Xml.Serialization;

namespace Operator
{
    [XmlRoot("event")]
    public class EventFms : Event
    {
        public EventFms()
        {
            Name = "FMS";
        }

        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// Fills this alarm from an FMS telegram: vehicle id, status, name and the text sent.
        /// </summary>
        public void Parse(DataFms f)
        {
            Address = f.Kennung;
            Status = f.Status;
            Shortdescription = f.Name;
            Longdescription = f.Text;
            Timestamp = f.Time.Ticks.ToString();
            Users = new List<string> { f.Kennung };
        }
    }
}
