/*
 * Turns an Event into an XML string using XmlSerializer for its runtime type, with no namespace
 * declarations and without the first line.
 */
namespace Operator
{
    using System;
    using System.Xml.Serialization;
    using System.IO;
    using System.Windows.Forms;

    public static class EventSerializer
    {
        public static string Serialize(Event ev)
        {
            System.Xml.Serialization.XmlSerializerNamespaces namespaces = 
                new System.Xml.Serialization.XmlSerializerNamespaces();
            namespaces.Add("", "");

            var s = new System.Xml.Serialization.XmlSerializer(ev.GetType());
            var w = new System.IO.StringWriter();
            s.Serialize(w, ev, namespaces);
            string value = w.ToString();
            // Drops everything up to the first newline, which is the XML declaration that the
            // serializer writes first.
            value = value.Substring(value.IndexOf('\n') + 1);

            return value;
        }
    }
}
