namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Android Push (NMA)".
    /// </summary>
    public class AndroidDialog : SettingsForm
    {
        public AndroidPush androidsettings { get; private set; }

        public AndroidDialog(AndroidPush a) : base("Android Push Einstellungen")
        {
            androidsettings = a ?? new AndroidPush();
            Bind(androidsettings, "Keys", "API-Keys:");
            Bind(androidsettings, "Event", "Ereignis:", wildcards: true);
            Bind(androidsettings, "Desc", "Text:", wildcards: true, multiline: true);
            Bind(androidsettings, "Prio", "Priorität (-2 bis 2):");
            Bind(androidsettings, "UseSSL", "SSL verwenden");
            Bind(androidsettings, "IsExpressAlarm", "Express-Alarm");
        }
    }
}
