/*
 * Edits the mail sender settings; each Bind adds a row in call order, and values reach the object
 * only on OK.
 */
namespace Demo
{
    /// <summary>
    /// Absender der Unwetterwarnungen per Mail (PageWetter); die Empfänger stehen bei den Personen.
    /// </summary>
    public class GeneralMailSettingsDialog : SettingsForm
    {
        public GeneralMail mailsettings { get; private set; }

        public GeneralMailSettingsDialog(GeneralMail m) : base("Mail Einstellungen")
        {
            // A passed object is edited in place; null gives a new one.
            mailsettings = m ?? new GeneralMail();
            Bind(mailsettings, "SmtpServer", "SMTP-Server:");
            Bind(mailsettings, "Port", "Port (0 = 25):");
            Bind(mailsettings, "Ssl", "SSL verwenden");
            Bind(mailsettings, "User", "Benutzer:");
            Bind(mailsettings, "Pass", "Passwort:", password: true);
            Bind(mailsettings, "From", "Absender:");
        }
    }
}
