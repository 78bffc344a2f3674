using System;

namespace TetraControl
{
    // Nachrichten des Web-Sockets ws://host:port/live.json von TetraControl (JSON, ein Objekt je
    // Nachricht, das Feld "type" nennt die Art); Zeiten kommen als "/Date(ms)/" in UTC.

    /// <summary>
    /// "type": "sds" - Kurznachricht
    /// </summary>
    public class WSsds
    {
        public DateTime ts;
        public string text, srcSSI, destSSI;
    }

    /// <summary>
    /// "type": "radio" - Einzel- oder Gruppenruf
    /// </summary>
    public class WScall
    {
        public DateTime tsStart, tsEnd;
        public string srcSSI, destSSI;
    }

    /// <summary>
    /// "type": "status" - Status eines Teilnehmers
    /// </summary>
    public class WSstatus
    {
        public DateTime ts;
        public string statusText, srcSSI, destSSI, status;
    }

    /// <summary>
    /// "type": "pos" - Position eines Teilnehmers
    /// </summary>
    public class WSpos
    {
        public DateTime ts;
        public double Lat, Lon;
        public string srcSSI;
    }
}
