/*
 * Shows a modal Windows Forms dialog for editing a Rec recording setup. The constructor runs
 * radio-recorder.exe with -devices to list sound cards. Selecting a card runs the tool again with
 * -device=name to list that card's inputs. Both lists come from the tool's standard output, one
 * entry per line. A Rec passed in is applied after the lists are filled, and OK copies the checked
 * choices into recsettings before closing with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Operator;
using System.IO;
using System.Diagnostics;

namespace Demo
{
    public class RecordSettingsDialog : Form
    {
        private IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label lblCard;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private ComboBox cbDevice;
        private ComboBox cbLine;
        private ComboBox cbSamplerate;
        private ComboBox cbBitrate;
        private TrackBar tbVolume;
        private Button btnChooseDir;
        private TextBox txtDir;
        private FolderBrowserDialog folderBrowserDialog1;
        private TextBox txtFileNameFormat;
        private Label label6;

        /// <summary>
        /// Fields are filled only when OK passes validation; otherwise they keep the defaults of a
        /// new Rec.
        /// </summary>
        public Rec recsettings { get; protected set; }
        
        /// <summary>
        /// Passing null opens the dialog with the designer defaults and the first device, with
        /// nothing preselected from an earlier Rec.
        /// </summary>
        public RecordSettingsDialog() : this(null) { }
        public RecordSettingsDialog(Rec r)
        {
            InitializeComponent();
            cbDevice.Items.AddRange(GetSoundcardNames());
            // Raises cbDevice_SelectedIndexChanged, which runs the recorder to fill cbLine.
            // Requires the list to hold at least one entry.
            cbDevice.SelectedIndex = 0;

            // Each list holds a single entry, so the FindStringExact calls below match only
            // "32000" and "32". A stored rate such as 44100 gives -1, leaves nothing selected, and
            // makes OK refuse the settings.
            cbSamplerate.Items.Add("32000");
            cbSamplerate.SelectedIndex = 0;
            cbBitrate.Items.Add("32");
            // Count - 1 selects the last entry, which is index 0 while the list has one item.
            cbBitrate.SelectedIndex = cbBitrate.Items.Count - 1;
            // A fresh Rec is created even when r is given, so r itself is never written. The
            // caller reads any accepted changes from recsettings.
            recsettings = new Rec();
            if (r != null)
            {
                // Setting the device refills cbLine through cbDevice_SelectedIndexChanged, so the
                // line must be chosen after it. A name not found gives -1 and leaves nothing
                // selected.
                cbDevice.SelectedIndex = cbDevice.FindStringExact(r.DeviceName);
                cbLine.SelectedIndex = cbLine.FindStringExact(r.Line);

                cbSamplerate.SelectedIndex = cbSamplerate.FindStringExact(r.Samplerate.ToString());
                cbBitrate.SelectedIndex = cbBitrate.FindStringExact(r.Bitrate.ToString());
                // TrackBar throws if r.Volume lies outside 0 to 100.
                tbVolume.Value = r.Volume;
                txtDir.Text = r.TargetDir;
                // An empty stored format falls back to the same default text that
                // InitializeComponent puts into the box.
                txtFileNameFormat.Text = String.IsNullOrEmpty(r.FileNameFormat) ? "{Kennung}{Folge}{RIC}{Sub-RIC}({Bezeichnung})_{Datum}_{Uhrzeit}" : r.FileNameFormat;
            }

            // Falls back to the user's Music folder when no directory is set.
            if (txtDir.Text.Trim() == String.Empty)
                txtDir.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only valid settings close the form with OK; the dialog stays open for correction.
            // (A DialogResult on btnSave would close it under Mono before this handler runs.)
            if (cbDevice.SelectedIndex == -1 || cbLine.SelectedIndex == -1)
            {
                MessageBox.Show("Es muss ein Eingang an der Soundkarte ausgewählt werden.");
            }
            else if (txtDir.Text.Trim() == String.Empty || !Directory.Exists(txtDir.Text.Trim()))
            {
                MessageBox.Show("Es muss ein gültiges Verzeichnis zum Speichern der Dateien angegeben werden.");
            }
            else if (cbSamplerate.SelectedIndex == -1 || cbBitrate.SelectedIndex == -1)
            {
                MessageBox.Show("Es müssen Samplerate und Bitrate ausgewählt werden.");
            }
            else
            {
                // SelectedItem cannot be null here because every index was checked above.
                // Convert.ToInt32 parses the item strings, so "32000" becomes 32000.
                recsettings.DeviceName = cbDevice.SelectedItem.ToString();
                recsettings.Line = cbLine.SelectedItem.ToString();
                recsettings.Samplerate = Convert.ToInt32(cbSamplerate.SelectedItem);
                recsettings.Bitrate = Convert.ToInt32(cbBitrate.SelectedItem);
                recsettings.Volume = tbVolume.Value;
                recsettings.TargetDir = txtDir.Text.Trim();
                recsettings.FileNameFormat = txtFileNameFormat.Text;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, so ShowDialog returns Cancel and recsettings
        /// keeps the values of a new Rec.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnChooseDir_Click(object sender, EventArgs e)
        {
            // Only an OK from the folder picker replaces the text, so cancelling it keeps a path
            // the user typed.
            DialogResult res = folderBrowserDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                txtDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void cbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first drops the inputs of the previously selected card. If no card is
            // selected, the list stays empty and OK is blocked.
            cbLine.Items.Clear();
            if (cbDevice.SelectedIndex >= 0)
            {
                string dev = cbDevice.SelectedItem.ToString();
                cbLine.Items.AddRange(GetLinesFromSoundcard(dev));
                // Proposes the first input reported for the newly selected card.
                cbLine.SelectedIndex = 0;
            }
        }

        private string[] GetLinesFromSoundcard(string dev)
        {
            // The tool is looked up next to the application, in the directory returned by
            // Globals.GetAppDir. Without it, the input list gets one empty entry.
            string cmd = Path.Combine(Operator.Globals.GetAppDir(), "radio-recorder.exe");
            if (!File.Exists(cmd))
            {
                return new string[] {""};
            }
            // Quotes inside the name are escaped with a backslash: Mic "A" becomes -device="Mic
            // \"A\"".
            string str = ExecuteWithOutput(cmd, String.Format("-device=\"{0}\"", (dev ?? "").Replace("\"", "\\\"")));

            // Output without a line break, even a single line, yields one empty entry.
            if (str.Contains("\n"))
            {
                // Splitting on both '\r' and '\n' leaves empty pieces inside each CRLF pair;
                // RemoveEmptyEntries drops them.
                return str.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            }
            return new string[] {""};            
        }

        private string[] GetSoundcardNames()
        {
            string cmd = Path.Combine(Operator.Globals.GetAppDir(), "radio-recorder.exe");
            // Without the tool the list still gets one empty entry, so index 0 can be selected.
            if (File.Exists(cmd))
            {
                string str = ExecuteWithOutput(cmd, "-devices");

                if (str.Contains("\n"))
                {
                    // Each output line becomes one device name. On Windows, where NewLine is CRLF,
                    // the output "Card A\r\nCard B\r\n" gives two entries.
                    return str.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
                return new string[] { "" };
            }
            return new string[] { "" };
        }

        /// <summary>
        /// Runs the command without a window and blocks until it exits, returning everything it
        /// wrote to standard output; standard error is not captured. It is called from the UI
        /// thread, so the dialog does not respond while the tool runs.
        /// </summary>
        private string ExecuteWithOutput(string command, string parameter)
        {
            Process p = new Process();
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.CreateNoWindow = true;
            // Redirecting standard output requires UseShellExecute to be false.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.FileName = command;
            p.StartInfo.Arguments = parameter;
            // The callers check File.Exists before calling, but Start still throws if the file
            // cannot be launched.
            p.Start();
            //Hier muss ReadToEnd vor WaitForExit aufgerufen werden,
            //sonst gibt es einen Deadlock mit dem der Ausführende Prozess wartet,
            //dass die Operationssystempipe referenziert (nocht nicht vollständig ausgelesen wurde)
            //wird. Diese wird aber erst nach ende des Ausführenden Prozesses freigegeben
            String res = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Close();
            return res;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, places them and wires their handlers. It must run before the
        /// constructor fills the combo boxes. Enter triggers btnSave through AcceptButton and
        /// Escape triggers btnCancel through CancelButton. The volume track bar runs from its
        /// default minimum of 0 to 100 and starts at 80.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave = new Button();
            btnCancel = new Button();
            lblCard = new Label();
            label2 = new Label();
            label1 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            cbDevice = new ComboBox();
            cbLine = new ComboBox();
            cbSamplerate = new ComboBox();
            cbBitrate = new ComboBox();
            tbVolume = new TrackBar();
            btnChooseDir = new Button();
            txtDir = new TextBox();
            folderBrowserDialog1 = new FolderBrowserDialog();
            txtFileNameFormat = new TextBox();
            label6 = new Label();
            ((ISupportInitialize)tbVolume).BeginInit();
            this.SuspendLayout();
            // btnSave
            btnSave.Location = new Point(100, 226);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 11;
            btnSave.Text = "&OK";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(181, 226);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Abbre&chen";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // lblCard
            lblCard.AutoSize = true;
            lblCard.Location = new Point(12, 15);
            lblCard.Name = "lblCard";
            lblCard.Size = new Size(35, 13);
            lblCard.TabIndex = 14;
            lblCard.Text = "Karte:";
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(12, 40);
            label2.Name = "label2";
            label2.Size = new Size(49, 13);
            label2.TabIndex = 16;
            label2.Text = "Eingang:";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 65);
            label1.Name = "label1";
            label1.Size = new Size(63, 13);
            label1.TabIndex = 17;
            label1.Text = "Samplerate:";
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(12, 90);
            label3.Name = "label3";
            label3.Size = new Size(40, 13);
            label3.TabIndex = 18;
            label3.Text = "Bitrate:";
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(12, 128);
            label4.Name = "label4";
            label4.Size = new Size(45, 13);
            label4.TabIndex = 19;
            label4.Text = "Volume:";
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(11, 162);
            label5.Name = "label5";
            label5.Size = new Size(64, 13);
            label5.TabIndex = 20;
            label5.Text = "Speicherort:";
            // cbDevice
            cbDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDevice.FormattingEnabled = true;
            cbDevice.Location = new Point(86, 10);
            cbDevice.Name = "cbDevice";
            cbDevice.Size = new Size(170, 21);
            cbDevice.TabIndex = 21;
            cbDevice.SelectedIndexChanged += new EventHandler(cbDevice_SelectedIndexChanged);
            // cbLine
            cbLine.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLine.FormattingEnabled = true;
            cbLine.Location = new Point(86, 37);
            cbLine.Name = "cbLine";
            cbLine.Size = new Size(170, 21);
            cbLine.TabIndex = 22;
            // cbSamplerate
            cbSamplerate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSamplerate.FormattingEnabled = true;
            cbSamplerate.Location = new Point(86, 64);
            cbSamplerate.Name = "cbSamplerate";
            cbSamplerate.Size = new Size(170, 21);
            cbSamplerate.TabIndex = 23;
            // cbBitrate
            cbBitrate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBitrate.FormattingEnabled = true;
            cbBitrate.Location = new Point(86, 91);
            cbBitrate.Name = "cbBitrate";
            cbBitrate.Size = new Size(170, 21);
            cbBitrate.TabIndex = 24;
            // tbVolume
            tbVolume.Location = new Point(86, 118);
            tbVolume.Maximum = 100;
            tbVolume.Name = "tbVolume";
            tbVolume.Size = new Size(170, 45);
            tbVolume.TabIndex = 25;
            tbVolume.TickFrequency = 5;
            tbVolume.Value = 80;
            // btnChooseDir
            btnChooseDir.Location = new Point(224, 157);
            btnChooseDir.Name = "btnChooseDir";
            btnChooseDir.Size = new Size(32, 23);
            btnChooseDir.TabIndex = 26;
            btnChooseDir.Text = "...";
            btnChooseDir.UseVisualStyleBackColor = true;
            btnChooseDir.Click += new EventHandler(btnChooseDir_Click);
            // txtDir
            txtDir.Location = new Point(86, 159);
            txtDir.Name = "txtDir";
            txtDir.Size = new Size(132, 20);
            txtDir.TabIndex = 27;
            // txtFileNameFormat
            txtFileNameFormat.Location = new Point(86, 185);
            txtFileNameFormat.Name = "txtFileNameFormat";
            txtFileNameFormat.Size = new Size(170, 20);
            txtFileNameFormat.TabIndex = 29;
            txtFileNameFormat.Text = "{Kennung}{Folge}{RIC}{Sub-RIC}({Bezeichnung})_{Datum}_{Uhrzeit}";
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(11, 188);
            label6.Name = "label6";
            label6.Size = new Size(61, 13);
            label6.TabIndex = 28;
            label6.Text = "Dateiname:";
            // RecordSettingsDialog
            this.AcceptButton = btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(268, 261);
            this.Controls.Add(txtFileNameFormat);
            this.Controls.Add(label6);
            this.Controls.Add(txtDir);
            this.Controls.Add(btnChooseDir);
            this.Controls.Add(tbVolume);
            this.Controls.Add(cbBitrate);
            this.Controls.Add(cbSamplerate);
            this.Controls.Add(cbLine);
            this.Controls.Add(cbDevice);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Controls.Add(lblCard);
            this.Controls.Add(btnSave);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "RecordSettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aufnahme Einstellungen";
            ((ISupportInitialize)tbVolume).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
