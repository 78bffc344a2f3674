using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Aktion "In Datei schreiben" (Einstellungen: Demo.FileWriterSettings); der Printer
    /// schreibt unter diesem Namen ins Log.
    /// </summary>
    public class FileWriter
    {
        private readonly ILog logger;
        private Demo.FileWriterSettings _settings;
        // Aktionen gleichzeitiger Telegramme schreiben nacheinander: die Datei ist beim Schreiben
        // für andere gesperrt.
        private static readonly object _schreiben = new object();

        public FileWriter(Demo.FileWriterSettings s)
        {
            logger = LogManager.GetLogger(typeof(FileWriter));
            _settings = s;
        }

        /// <summary>
        /// Schreibt den Text mit ersetzten Platzhaltern als eine Zeile in die Datei (Name ebenfalls
        /// mit Platzhaltern); ohne Append wird die Datei überschrieben.
        /// </summary>
        public bool Write(Dictionary<string, string> wildCards, out string error)
        {
            error = "";
            if (string.IsNullOrEmpty(_settings.FileName))
            {
                error = "Es wurde keine Datei angegeben.";
                return false;
            }
            string file = _settings.FileName;
            string text = _settings.Text ?? "";
            if (wildCards != null)
            {
                foreach (var pair in wildCards)
                {
                    file = file.Replace(pair.Key, pair.Value ?? "");
                    text = text.Replace(pair.Key, pair.Value ?? "");
                }
            }
            try
            {
                lock (_schreiben)
                {
                    if (_settings.Append)
                        File.AppendAllText(file, text + Environment.NewLine, Encoding.UTF8);
                    else
                        File.WriteAllText(file, text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                error = ex.Message;
                return false;
            }
            return true;
        }
    }
}
