namespace GpsMicSerial
{
    /// <summary>
    /// Aufzählungen der GPS-Mic-Meldungen.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Anlass einer Meldung: regelmäßiger Bericht, Antwort auf GETPOS, Panik und deren
        /// Rücksetzen (Antwort auf RSTPANIC), Batterie, Auto-Report an/aus, Gefahr.
        /// </summary>
        public enum MethodType { Report, GetPos, Panic, RstPanic, LowBatt, AutoReportON, AutoReportOFF, DANGER, DANGER_SILENT }

        public enum MessageType { Status, Position, Alarm }
    }
}
