/*
 * Lets the user edit the SMS gateway access data of a GeneralSMS through one Bind call per member
 * of the SettingsForm base. A null argument edits a fresh GeneralSMS, and the caller reads the
 * edited object back from Smssettings.
 */
namespace Demo
{
    /// <summary>
    /// Zugang zum SMS-Gateway für die Unwetterwarnungen (PageWetter); die Nummern stehen bei den
    /// Personen.
    /// </summary>
    public class GeneralSmsSettingsDialog : SettingsForm
    {
        public GeneralSMS Smssettings { get; private set; }

        public GeneralSmsSettingsDialog(GeneralSMS s) : base("SMS Einstellungen")
        {
            Smssettings = s ?? new GeneralSMS();
            Bind(Smssettings, "username", "Benutzer:");
            Bind(Smssettings, "password", "Passwort:", password: true);
            Bind(Smssettings, "key", "API-Key (statt Passwort):", password: true);
            Bind(Smssettings, "type", "SMS-Typ:");
            Bind(Smssettings, "Sender", "Absender:");
            Bind(Smssettings, "noReload", "Gleiche SMS nicht innerhalb von 180 s erneut senden");
        }
    }
}
