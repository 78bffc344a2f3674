/*
 * Edits the settings of one SMS action by calling SettingsForm.Bind once per member name of SMS,
 * starting from the passed object or from a new one when it is null.
 */
namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "SMS schicken" über das SMS-Gateway.
    /// </summary>
    public class SmsSettingsDialog : SettingsForm
    {
        public SMS Smssettings { get; private set; }

        public SmsSettingsDialog(SMS s) : base("SMS Einstellungen")
        {
            // A null argument gets a fresh SMS, so callers always read a non-null Smssettings. A
            // non-null argument is used as the caller's own instance.
            Smssettings = s ?? new SMS();
            Bind(Smssettings, "username", "Benutzer:");
            Bind(Smssettings, "password", "Passwort:", password: true);
            Bind(Smssettings, "key", "API-Key (statt Passwort):", password: true);
            Bind(Smssettings, "type", "SMS-Typ:");
            Bind(Smssettings, "from", "Absender:");
            Bind(Smssettings, "to", "Empfänger:");
            Bind(Smssettings, "text", "Text:", wildcards: true, multiline: true);
            // The 180 s appears only in the label text; no interval is set here.
            Bind(Smssettings, "noReload", "Gleiche SMS nicht innerhalb von 180 s erneut senden");
            Bind(Smssettings, "IsExpressAlarm", "Express-Alarm");
        }
    }
}
