namespace Demo.AktionSettingsDialogs
{
    /// <summary>
    /// Einstellungen der Aktion "WindowsPhone Toasty".
    /// </summary>
    public class ToastyDialog : SettingsForm
    {
        public Toasty Settings { get; private set; }

        public ToastyDialog(Toasty t) : base("Toasty Einstellungen")
        {
            Settings = t ?? new Toasty();
            Bind(Settings, "Keys", "Geräte-IDs:");
            Bind(Settings, "Sender", "Absender:");
            Bind(Settings, "Title", "Titel:", wildcards: true);
            Bind(Settings, "Text", "Text:", wildcards: true, multiline: true);
        }
    }
}
