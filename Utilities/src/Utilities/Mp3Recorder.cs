/*
 * Starts an external MP3 recording using the settings in a Demo.Rec. Record builds a file name
 * from a template and substitutes the caller's wildcards. It adds a millisecond suffix unless
 * {NoTimestamp} is present, then strips leftover default placeholders and unwanted characters. It
 * then launches radio-recorder.exe from the application folder with device, line, directory,
 * quality and duration arguments, and returns once the process has started, without waiting for
 * the recording.
 */
using log4net;
using log4net.Config;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Utilities {
    
    
    // ****************************************************************
    public class Mp3Recorder {
        
        // ********************************************************
        // internal private member(s)
        // ********************************************************
        //

        private readonly ILog logger;
        private Demo.Rec _recSettings;

        // ********************************************************
        // c'tor
        // ********************************************************
        // 

        public Mp3Recorder(Demo.Rec r) {
            logger = LogManager.GetLogger(typeof(Mp3Recorder));
            XmlConfigurator.Configure();
            if(logger.IsDebugEnabled) {
                ObjectDumperManager.ObjectDumper.DumpObject(r, "Rec", true);
            }
            _recSettings = r;
        } // Mp3Recorder()


        /// <summary>
        /// Startet die Aufnahme.
        /// </summary>
        /// <param name="wildCards">A List of WildCards for the Filename</param>
        /// <param name="error">Description for the error</param>
        /// <returns>success</returns>
        public bool Record(Dictionary<string, string> wildCards, out string error) {
            error = "";
            // Settings are required because the recorder arguments below are read from them.
            if (_recSettings == null) {
                error = "Erforderliche Einstellungen wurden nicht gemacht.";
                return false;
            }
            
            // Der Dateiname kann frei gewählt werden. {WildCards} können benutzt werden.
            string fileName = "{Kennung}{Folge}{RIC}{Sub-RIC}({Bezeichnung})_{Datum}_{Uhrzeit}";
            // A non-empty FileNameFormat replaces the built-in template.
            if(!string.IsNullOrEmpty(_recSettings.FileNameFormat)) {
                fileName = _recSettings.FileNameFormat;
            }
            // Wildcards die aus der Regeln stammen werden Ersetzt => {Datum}
            if (wildCards != null && wildCards.Count >0) {
                foreach (KeyValuePair<string, string> pair in wildCards) {
                    fileName = fileName.Replace(pair.Key, pair.Value);
                }
            }
            // {NoTimestamp} verhindert, dass bei gleichen Dateinamen immer ein zusätzlicher Zahlenwert am Namensende eingefügt wird. Sehr sinnvoll in Verbindung mit {CounterXX}-Wildcard !
            if (!fileName.Contains("{NoTimestamp}")) {
                // Millisekunden anhängen
                fileName += "-" + DateTime.Now.Millisecond + ".mp3";
            } else {
                // Without the marker, a '-', the current millisecond (0 to 999) and '.mp3' are
                // appended, so 'Alarm' becomes something like 'Alarm-437.mp3'. With the marker, it
                // is removed and the result is 'Alarm.mp3', so equal names are not made distinct.
                fileName = fileName.Replace("{NoTimestamp}", string.Empty) + ".mp3";
            }
            string[] defaultWildCards = { 
                "{Kennung}", "{Folge}", "{RIC}", "{Sub-RIC}"
            };

            // Default placeholders the caller did not supply are dropped; any other unreplaced
            // braced text stays in the name.
            foreach(string s in defaultWildCards) {
                fileName = fileName.Replace(s, "");
            }
            // Colons become dashes, so '12:30:05' turns into '12-30-05'. Double quotes are removed
            // because the name is passed inside a quoted argument.
            fileName = fileName.Replace(':', '-');
            fileName = fileName.Replace("\"", "");
            // Doubles any run of trailing backslashes so that it is not read as escaping the
            // closing quote of -filename.
            fileName = fileName + new string('\\', fileName.Length - fileName.TrimEnd('\\').Length);
            

            // ****************************************************
            // Ermittele den absoluten Pfad zum Aufnahmeprogramm
            // ****************************************************
            //
            try {
                // The recorder executable is expected in the application's startup folder.
                String process = Path.Combine(Application.StartupPath, "radio-recorder.exe");
                logger.DebugFormat("exe: {0}", process);

                // Build the parameters
                string param = string.Format("\"-device={0}\" \"-line={1}\" \"-dir={2}\" -sr={3} -br={4} -v={5} \"-filename={6}\" -duration={7}",
                    _recSettings.DeviceName,
                    _recSettings.Line.Replace('?', 'ä').Replace('„', 'ä'),
                    _recSettings.TargetDir,
                    _recSettings.Samplerate,
                    _recSettings.Bitrate,
                    _recSettings.Volume,
                    fileName,
                    _recSettings.Duration / 1000
                    );
                // In param, '?' and '„' in Line become 'ä', and Duration is integer-divided by
                // 1000, so 2500 becomes 2.
                logger.DebugFormat("param: {0}", param);
                
                Process proc = new Process();
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.FileName = process;
                proc.StartInfo.Arguments = param;
                // Start does not wait, so true only means the process was launched.
                proc.Start();
            } catch (Exception x) {
                // Launch failures, such as a missing executable, are returned as the error text.
                error = x.Message;
                return false;
            }
            return true;
        } // Record()
    } // class Mp3-recorder
    
    
    // ****************************************************************
} // namespace Utilities
