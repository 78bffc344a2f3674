/*
 * Edits the Twitter action through SettingsForm.Bind: the four credential members and the status
 * text, each bound by its member name.
 */
namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Twitter Status setzen": Zugangsdaten der Twitter-App und Text.
    /// </summary>
    public class TwitterDialog : SettingsForm
    {
        public Twitter twittersettings { get; private set; }

        public TwitterDialog(Twitter t) : base("Twitter Einstellungen")
        {
            // Null becomes a new Twitter; otherwise the property refers to the caller's instance
            // itself.
            twittersettings = t ?? new Twitter();
            Bind(twittersettings, "ConsumerKey", "Consumer Key:");
            Bind(twittersettings, "ConsumerSecret", "Consumer Secret:", password: true);
            Bind(twittersettings, "AccessToken", "Access Token:");
            Bind(twittersettings, "AccessTokenSecret", "Access Token Secret:", password: true);
            Bind(twittersettings, "Message", "Status:", wildcards: true, multiline: true);
        }
    }
}
