namespace Demo.AktionSettingsDialogs
{
    /// <summary>
    /// Einstellungen der Aktion "XMPP Nachricht".
    /// </summary>
    public class XmppDialog : SettingsForm
    {
        public Xmpp Settings { get; private set; }

        public XmppDialog(Xmpp x) : base("XMPP Einstellungen")
        {
            Settings = x ?? new Xmpp();
            Bind(Settings, "Server", "Server:");
            Bind(Settings, "From", "Benutzer:");
            Bind(Settings, "Password", "Passwort:", password: true);
            Bind(Settings, "To", "Empfänger (JID):");
            Bind(Settings, "Message", "Nachricht:", wildcards: true, multiline: true);
        }
    }
}
