namespace ClassLibrary1.Ruling.ActionSettings
{
    /// <summary>
    /// Einstellungen der Aktion "Alarmtool": das Telegramm geht an das Alarmtool.
    /// </summary>
    public class Alarmtool
    {
        public bool IsExpressAlarm { get; set; }
    }
}
