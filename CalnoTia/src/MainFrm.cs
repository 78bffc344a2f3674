/*
 * Drives the updater dialog: on load it asks Program for the installed and the newest version,
 * shows both, and offers a download only when the new version string is non-empty. A download
 * click first shuts down RadioOperator (leaving a closeupdate.bool marker file) and kills helper
 * processes, then fetches the setup asynchronously into the temp folder. The completion handler
 * checks the file against Program.signature with an embedded RSA public key, runs the setup
 * silently through cmd.exe only when the check passes, and exits the updater either way. temp_path
 * is the state shared between the download handler and check_signature.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Org.BouncyCastle;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;

namespace CalnoTia
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Set in button_download_Click before the download starts; check_signature reads the file
        /// from this path, so it has no value before a download has been started.
        /// </summary>
        string temp_path;
        log4net.ILog _logger;


        public MainFrm()
        {
            InitializeComponent();
            _logger = Globals.GetLogger();
        }

        private void MainFrm_Load(object sender, EventArgs e)
        {
            _logger.Debug("MainFrm_Load");
            // Show and Update paint the form before the version lookup below, which blocks the UI
            // thread, so the waiting text and animation are visible meanwhile.
            Show();
            Update();

            // In quiet mode no lookup happens here; the code below uses whatever
            // Program.cur_version and Program.new_version already hold.
            if (Program.quiet)
            {
                _logger.Debug("Bring to Front");
                BringToFront();
            }
            else
            {
                try
                {
                    // Order matters: GetNewVersion takes the current version as its input.
                    Program.cur_version = Program.GetCurrentVersion();
                    _logger.DebugFormat("Current Version is: {0}", Program.cur_version);

                    Program.new_version = Program.GetNewVersion(Program.cur_version);
                    _logger.DebugFormat("New Version is: {0}", Program.new_version);
                }
                catch (Exception ex1)
                {
                    _logger.ErrorFormat("Excption in MainFrm_Load: {0}", ex1.Message);
                    _logger.DebugFormat("StackTrace: {0}", ex1.StackTrace);

                    MessageBox.Show(ex1.Message, Application.ProductName);
                    Application.Exit();
                }
            }

            // display current version
            label_cur_version.Text = String.Format("Installierte Version: {0}", Program.cur_version);
            Update();

            // An empty new_version means no update is available; any other value, e.g. "1.2", is
            // shown and makes the download button visible.
            if (Program.new_version == "")
            {
                label_status.Text = "Keine neue Version verfügbar";
                btnShowChangelog.Location = new Point(12, 126);
                btnShowChangelog.Visible = false;
            }
            else
            {
                // show info in interface
                label_status.Text = String.Format("Neue Version gefunden: {0}", Program.new_version);
                button_download.Show();
            }
            // Runs after both branches, so the changelog button ends up visible whether or not an
            // update exists, and the wait animation is removed.
            btnShowChangelog.Visible = true;
            pbWait.Hide();
        }

        private void btnShowChangelog_Click(object sender, EventArgs e)
        {
            ChangelogFrm c = new ChangelogFrm();
            c.ShowDialog();
        }
        

        private void button_download_Click(object sender, EventArgs e)
        {
            // kill current ro process
            KillCurrent();
           
            _logger.Debug("Starting download");
            label_status.Text = "Lade Update herunter...";  
            progressBar1.Show();
            // Disabled so a second click cannot start another download into the same temp file
            // while this one runs.
            button_download.Enabled = false;

            try
            {
                WebClient client = new WebClient();
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                // Path.GetTempPath ends with a directory separator, so plain concatenation gives a
                // full file path.
                temp_path = Path.GetTempPath() + "RadioOperator-setup.exe";
                // DownloadFileAsync returns at once; the catch only sees errors raised while
                // starting, such as an invalid download_url, while the end of the transfer is
                // reported to client_DownloadFileCompleted.
                client.DownloadFileAsync(new Uri(Program.download_url), temp_path);
            }
            catch (Exception ex1)
            {
                _logger.ErrorFormat("Excption in button_download_Click: {0}", ex1.Message);
                _logger.DebugFormat("StackTrace: {0}", ex1.StackTrace);

                MessageBox.Show("Fehler beim Herunterladen.", Application.ProductName);
            }
        }

        // kills currently running processes that updater needs to kill
        private void KillCurrent()
        {
            _logger.Debug("Attempting to kill currently running processes");
            // RadioOperator is asked to close its window before the helper processes are
            // force-killed.
            ExitRO();
            Kill("RadioOperatorAdmin");
            Kill("decoder");
            _logger.Debug("All proccesses that were needed to be killed are dead");
        }

        private void ExitRO()
        {
            _logger.Debug("Check if RO is running");
            if (Globals.IsProcessRunning("RadioOperator"))
            {
                _logger.Debug("RO is running");
                // Create closeupdate file
                _logger.Debug("creating closeupdate.bool");
                // The marker file is created empty and closed at once, before the window close
                // request is sent.
                String path = Path.Combine(Globals.GetUserDataPath(), "closeupdate.bool");
                FileStream fs = null;
                fs = File.Create(path);
                fs.Close();

                // Close main window of process
                _logger.Debug("Attempting to Close Window of Process RadioOperator");
                CloseWindowOfProcess("RadioOperator");
                _logger.Debug("Closed Window of Process RadioOperator");
            }
        }

        private void CloseWindowOfProcess(String name)
        {
            foreach (Process clsProcess in Process.GetProcessesByName(name))
            {
                _logger.Debug("CloseWindowOfProcess - PID: " + clsProcess.Id.ToString());
                // CloseMainWindow only posts a close request to the main window and does not wait
                // for the process to end; Close releases the Process handle, not the process.
                Process p2 = Process.GetProcessById(clsProcess.Id);
                p2.CloseMainWindow();
                p2.Close();
            }
        }

        private void Kill(string processName)
        {
            string error = "";
            bool killed = false;
            _logger.Debug("Attempting to kill " + processName);
            // KillProcess reports failure through its return value with the message in error, and
            // through killed whether a running process was found.
            if (!Globals.KillProcess(processName, ref error, ref killed))
            {
                _logger.ErrorFormat("Error during closing: {0}", error);
                return;
            }
            if (killed)
            {
                _logger.Debug("Killed " + processName);
            }
            else
            {
                _logger.Debug("No need to kill" + processName + "'cause it was not running");
            }
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // calculate percentage and update progress bar
            Double bytesIn = Double.Parse(e.BytesReceived.ToString());
            Double totalBytes = Double.Parse(e.TotalBytesToReceive.ToString());
            // Example: 512000 of 2048000 bytes gives 25. When the size is unknown WebClient
            // reports -1, and the guard then shows 0 instead of a negative value.
            Double percentage = totalBytes > 0 ? Math.Round((bytesIn / totalBytes * 100)) : 0;
            progressBar1.Value = (int)percentage;
            label_status.Text = string.Format("Lade Update herunter... ({0}%)", percentage);
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            _logger.Debug("client_DownloadFileCompleted");

            // enable button
            button_download.Enabled = true;
            button_download.Hide();
            btnShowChangelog.Hide();

            label_status.Text = "Überprüfe heruntergeladene Datei...";
            if (check_signature())
            {
                _logger.Debug("Sig valid");
                label_status.Text = "Überprüfung erfolgreich.";

                // cmd.exe expands %TEMP% when it runs; the outer quotes make the command "cmd /c
                // ""path" /SILENT"" so cmd's quote stripping leaves the quoted setup path intact.
                string setupPath = @"%TEMP%\RadioOperator-setup.exe";
                _logger.DebugFormat("Setup Path: {0}", setupPath);
                string callString = string.Format("/c \"\"{0}\" /SILENT\"", setupPath);
                _logger.DebugFormat("Call: {0}", callString);

                var si = new ProcessStartInfo("cmd.exe", callString);
                // The setup is not awaited; Application.Exit below ends the updater right after
                // starting it.
                Process.Start(si);

            }
            else
            {
                _logger.Debug("Sig INVALID");
                MessageBox.Show("Überprüfung fehlgeschlagen", Application.ProductName);
            }

            // Reached after both outcomes, so a failed check also closes the updater once the
            // message is dismissed.
            Application.Exit();
        }

        private bool check_signature()
        {
            try
            {
                byte[] setup_file = File.ReadAllBytes(temp_path);

                // The embedded public key decides which signatures are accepted; it is parsed on
                // every check.
                RsaKeyParameters rsaKeyParameters = PublicKeyFactory.CreateKey(Convert.FromBase64String("MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDt/4T7nfLnD/wfjgXH/iZDz9bnZOZT0Pg6V6vK5RvVP0WpsCuRYNG4ja9u1Fj9fqvEHJHFopIzTUe7lF8TJKrVdSZ6fTF4gyEe7/NhYGZNOTz3HFvl4Nq2ZpHy2xT3WVrtiQ80qA+pcZ5GI9ijFyz9U8HxS29gxmLxr+IQz2AyUQIDAQAB")) as RsaKeyParameters;
                // An empty signature is rejected before any verification work.
                if (Program.signature == String.Empty) return false;
                byte[] file_signature = Convert.FromBase64String(Program.signature);
                // Verifies a SHA-1 digest of the whole file with RSA PKCS#1; Init(false, ...)
                // selects verification mode.
                ISigner sig = SignerUtilities.GetSigner("SHA1WithRSAEncryption");
                sig.Init(false, rsaKeyParameters);
                sig.BlockUpdate(setup_file, 0, setup_file.Length);
                return sig.VerifySignature(file_signature);
            }
            catch (Exception ex1)
            {
                _logger.ErrorFormat("Excption in check_signature: {0}", ex1.Message);
                _logger.DebugFormat("StackTrace: {0}", ex1.StackTrace);
            }
            // Any exception, such as a missing file or malformed base64, ends here with false, so
            // the setup is never started after an error.
            return false;
        }

        private void button_quit_Click(object sender, EventArgs e)
        {
            _logger.Debug("button_quit_Click by user");
            Application.Exit();
        }
    }
}
