/*
 * Lets the user edit the settings of a Prowl push action through SettingsForm Bind calls, starting
 * from a fresh Prowling when null is passed.
 */
namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "iPhone Push (Prowl)".
    /// </summary>
    public class ProwlDialog : SettingsForm
    {
        public Prowling prowlsettings { get; private set; }

        public ProwlDialog(Prowling p) : base("Prowl Einstellungen")
        {
            prowlsettings = p ?? new Prowling();
            Bind(prowlsettings, "Keys", "API-Keys:");
            Bind(prowlsettings, "Event", "Ereignis:", wildcards: true);
            Bind(prowlsettings, "Desc", "Text:", wildcards: true, multiline: true);
            // The label gives the accepted priority range, -2 to 2.
            Bind(prowlsettings, "Prio", "Priorität (-2 bis 2):");
            Bind(prowlsettings, "Smartwatch", "Kurzform für Smartwatch");
            Bind(prowlsettings, "IsExpressAlarm", "Express-Alarm");
        }
    }
}
