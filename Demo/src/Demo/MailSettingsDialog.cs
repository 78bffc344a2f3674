/*
 * Lets the user edit the settings of a Mail action through one SettingsForm Bind call per member,
 * starting from a fresh Mail when null is passed. Subject and text are bound with wildcards
 * enabled, and the text field is multiline.
 */
namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Mail schicken".
    /// </summary>
    public class MailSettingsDialog : SettingsForm
    {
        public Mail mailsettings { get; private set; }

        public MailSettingsDialog(Mail m) : base("Mail Einstellungen")
        {
            mailsettings = m ?? new Mail();
            Bind(mailsettings, "SmtpServer", "SMTP-Server:");
            // The label tells the user that 0 stands for the SMTP default port 25.
            Bind(mailsettings, "Port", "Port (0 = 25):");
            Bind(mailsettings, "Ssl", "SSL verwenden");
            Bind(mailsettings, "User", "Benutzer:");
            Bind(mailsettings, "Pass", "Passwort:", password: true);
            Bind(mailsettings, "From", "Absender:");
            Bind(mailsettings, "To", "Empfänger:");
            Bind(mailsettings, "Subject", "Betreff:", wildcards: true);
            Bind(mailsettings, "Content", "Text:", wildcards: true, multiline: true);
            Bind(mailsettings, "IsExpressAlarm", "Express-Alarm");
        }
    }
}
