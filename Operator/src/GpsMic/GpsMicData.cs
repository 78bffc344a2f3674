using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using GpsMicSerial;

namespace GpsMicData
{
    /// <summary>
    /// Meldung eines GPS-Mics, wie sie die Basisstation weitergibt: eine Zeile XML je Meldung,
    /// Wurzel MicMessage oder (mit Position) MicGpsReport. Befehle an die Basisstation gehen als
    /// Kommentarzeile "&lt;!--!BEFEHL;UID=...--&gt;" zurück (siehe DummyMicEinheitenList).
    /// </summary>
    public class MicMessage
    {
        private static readonly XmlSerializer _message = new XmlSerializer(typeof(MicMessage));
        private static readonly XmlSerializer _report = new XmlSerializer(typeof(MicGpsReport));

        public Enums.MethodType Method { get; set; }
        public Enums.MessageType Type { get; set; }
        public string UID { get; set; }
        public DateTime Time { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public bool ACK_Required { get; set; }
        public bool ToGroup { get; set; }

        /// <summary>
        /// Liest eine Zeile der Basisstation; wirft bei einer Zeile, die keine Meldung ist.
        /// </summary>
        public static MicMessage Parse(string line)
        {
            XmlSerializer serializer = line.TrimStart().StartsWith("<MicGpsReport") ? _report : _message;
            using (StringReader reader = new StringReader(line))
            {
                return (MicMessage)serializer.Deserialize(reader);
            }
        }
    }

    public class MicGpsReport : MicMessage
    {
        public GpsPos GPS { get; set; }
    }

    public class GpsPos
    {
        public double Lat { get; set; }
        public double Long { get; set; }

        public string ToShortString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.00000}, {1:0.00000}", Lat, Long);
        }
    }
}
