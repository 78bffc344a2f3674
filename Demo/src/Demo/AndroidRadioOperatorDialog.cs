namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Radio Operator Push" an die Android-App.
    /// </summary>
    public class AndroidRadioOperatorDialog : SettingsForm
    {
        public AndroidPush androidsettings { get; private set; }

        public AndroidRadioOperatorDialog(AndroidPush a) : base("Radio Operator Push Einstellungen")
        {
            androidsettings = a ?? new AndroidPush();
            Bind(androidsettings, "Keys", "Geräte-Keys:");
            Bind(androidsettings, "Event", "Ereignis:", wildcards: true);
            Bind(androidsettings, "Desc", "Text:", wildcards: true, multiline: true);
            Bind(androidsettings, "Prio", "Priorität:");
            Bind(androidsettings, "IsExpressAlarm", "Express-Alarm");
            Bind(androidsettings, "ExpressAlarmRic", "RIC für Express-Alarm:");
        }
    }
}
