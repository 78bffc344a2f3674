/*
 * Dialog that edits a FileWriterSettings object by binding its file name, text and append flag to
 * labelled inputs of the base settings form.
 */
namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "in Datei speichern".
    /// </summary>
    public class FileWriterDialog : SettingsForm
    {
        public FileWriterSettings FWS { get; private set; }

        public FileWriterDialog(FileWriterSettings f) : base("Datei Einstellungen")
        {
            // A null argument gets a new settings object, so FWS is never null for the Bind calls.
            FWS = f ?? new FileWriterSettings();
            Bind(FWS, "FileName", "Datei:", wildcards: true);
            Bind(FWS, "Text", "Text:", wildcards: true, multiline: true);
            Bind(FWS, "Append", "An die Datei anhängen (sonst überschreiben)");
        }
    }
}
