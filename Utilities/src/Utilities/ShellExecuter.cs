/*
 * Runs a configured command line after inserting wildcard values, and waits for it to finish. Run
 * passes each wildcard through InsertWildCard, which quotes and backslash-escapes the value so
 * that Windows command-line parsing reads it back as one argument. The result is split at the
 * first space into program and arguments, but only when the program's folder exists. A failure to
 * start is logged and reported as false.
 */
using log4net;
using log4net.Config;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Utilities {
    
    // ****************************************************************
    public class ShellExecuter {

        // ********************************************************
        // internal private member(s)
        // ********************************************************
        //

        private readonly ILog logger;
        private string _path;
        private bool _hidden; // if hidden == true => no commandprompt
        private Dictionary<string, string> _wildCardDict;

        // ********************************************************
        // c'tor
        // ********************************************************
        //
        public ShellExecuter(string path, bool hidden, Dictionary<string, string> wildCardDict) {
            logger = LogManager.GetLogger(typeof(ShellExecuter));
            XmlConfigurator.Configure();
            _path = path;
            _hidden = hidden;
            _wildCardDict = wildCardDict;
        } // ShellExecuter()

        public bool Run() {
            logger.InfoFormat("Executing #1 {0}: {1}", _hidden ? "hidden" : "visible", _path);
            string pathWithWildcards = _path;
            // Null values are inserted as empty text.
            if (_wildCardDict != null && _wildCardDict.Count > 0) {
                foreach (var pair in _wildCardDict) {
                    pathWithWildcards = InsertWildCard(pathWithWildcards, pair.Key, pair.Value ?? "");
                }
            }
            logger.InfoFormat("Executing #2 {0}: {1}", _hidden ? "hidden" : "visible", pathWithWildcards);

            // Wandle einen string in einen Prozess um.
            ProcessStartInfo p = new ProcessStartInfo();
            
            p.CreateNoWindow = _hidden;
            p.UseShellExecute = false;
            p.FileName = pathWithWildcards;
            if (pathWithWildcards.Contains(" ")) {
                // 'C:\Tools\run.exe -a x' yields program 'C:\Tools\run.exe', working directory
                // 'C:\Tools' and arguments '-a x'.
                string program = pathWithWildcards.Substring(0, pathWithWildcards.IndexOf(" "));
                string wdPath = Path.GetDirectoryName(program);
                // The split is used only when that prefix has an existing directory; otherwise the
                // whole text stays one file name.
                if (Directory.Exists(wdPath)) {
                    p.WorkingDirectory = wdPath;
                    p.FileName = program;
                    p.Arguments = pathWithWildcards.Substring(pathWithWildcards.IndexOf(" ") + 1) + "";
                }
            }
            if (_hidden) {
                p.WindowStyle = ProcessWindowStyle.Hidden;
            }

            try {
                using (Process proc = Process.Start(p)) {
                    // Blocks the calling thread until the started process exits.
                    proc.WaitForExit();
                }
            } catch (Exception e) {
                logger.Error(e.Message);
                logger.Debug(e.StackTrace);
                return false;
            }
            return true;
        } // Run()

        private static string InsertWildCard(string text, string key, string value) {
            // An empty key would match at every index without advancing i, so the text is returned
            // unchanged.
            if (string.IsNullOrEmpty(key)) return text;
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            int slashes = 0;
            int i = 0;
            while (i < text.Length) {
                if (i + key.Length <= text.Length && string.CompareOrdinal(text, i, key, 0, key.Length) == 0) {
                    // Outside quotes, a value containing a space, tab or quote is wrapped in
                    // quotes, so key {F} with value a b turns run.exe {F} into run.exe "a b".
                    // Inside quotes the value is only escaped.
                    bool wrap = !quoted && value.IndexOfAny(new[] { ' ', '\t', '"' }) >= 0;
                    // The value's trailing backslashes must be doubled whenever a quote follows it
                    // directly, whether that is the added wrapping quote or one already in the
                    // text.
                    bool quoteFollows = wrap || (i + key.Length < text.Length && text[i + key.Length] == '"');
                    string escaped = EscapeArgument(value, quoteFollows);
                    sb.Append(wrap ? "\"" + escaped + "\"" : escaped);
                    // Inserted text is not scanned for quote state, and the backslash count
                    // restarts after it.
                    slashes = 0;
                    i += key.Length;
                    continue;
                }
                char c = text[i];
                // A quote toggles the quoted state only after an even number of backslashes,
                // because an odd run escapes it.
                if (c == '"' && slashes % 2 == 0) quoted = !quoted;
                slashes = c == '\\' ? slashes + 1 : 0;
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        } // InsertWildCard()

        /// <summary>
        /// Counts runs of backslashes. Before a quote, a run is doubled plus one, so a\"b becomes
        /// a\\\"b. Elsewhere a run stays as it is. A trailing run is doubled only when quoteFollows
        /// is set, so C:\dir\ becomes C:\dir\\.
        /// </summary>
        private static string EscapeArgument(string value, bool quoteFollows) {
            StringBuilder sb = new StringBuilder();
            int backslashes = 0;
            foreach (char c in value) {
                if (c == '\\') {
                    backslashes++;
                    continue;
                }
                if (c == '"') {
                    sb.Append('\\', backslashes * 2 + 1);
                } else {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', quoteFollows ? backslashes * 2 : backslashes);
            return sb.ToString();
        } // EscapeArgument()
    } // class ShellExecuter
    // ****************************************************************
}
