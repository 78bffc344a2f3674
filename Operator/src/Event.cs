/*
 * XML-serializable record of one event: each property maps to a lowercase element, and repeated
 * "user" elements, which have no wrapping element, are gathered into the Users list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Operator
{
    public class Event
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("address")]
        public string Address { get; set; }

        [XmlElement("timestamp")]
        public string Timestamp { get; set; }

        [XmlElement("user")]
        public List<string> Users { get; set; }

        [XmlElement("shortdescription")]
        public string Shortdescription { get; set; }

        [XmlElement("longdescription")]
        public string Longdescription { get; set; }
    }
}
