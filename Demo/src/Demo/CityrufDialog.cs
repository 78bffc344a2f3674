namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Cityruf Pager" (e*Message).
    /// </summary>
    public class CityrufDialog : SettingsForm
    {
        public Cityruf cityRufSettings { get; private set; }

        public CityrufDialog(Cityruf c) : base("Cityruf Einstellungen")
        {
            cityRufSettings = c ?? new Cityruf();
            Bind(cityRufSettings, "To", "Pager-Nummern:");
            Bind(cityRufSettings, "Message", "Text (max. 80 Zeichen):", wildcards: true, multiline: true);
        }
    }
}
