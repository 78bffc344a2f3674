/*
 * Lets the user pick a running process by name for the "Prozess beenden" action. The list is taken
 * once when the dialog is built and is not refreshed. OK, Enter and a double-click go through
 * Choose, which sets Processname and closes with OK only when an item is selected.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Zeigt die laufenden Prozesse zur Auswahl des Prozesses, den die Aktion "Prozess beenden"
    /// beenden soll.
    /// </summary>
    public class ProcessListDialog : Form
    {
        private readonly ListBox lbProcesses = new ListBox();

        /// <summary>
        /// Name des gewählten Prozesses (ohne Endung).
        /// </summary>
        public string Processname { get; private set; }

        public ProcessListDialog()
        {
            Text = "Prozess wählen";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(240, 320);

            lbProcesses.Name = "lbProcesses";
            lbProcesses.Dock = DockStyle.Fill;
            lbProcesses.Sorted = true;
            // Several instances of one program share a process name, so names are made distinct;
            // Sorted then orders the list alphabetically.
            lbProcesses.Items.AddRange(Process.GetProcesses().Select(p => p.ProcessName).Distinct().ToArray<object>());
            lbProcesses.DoubleClick += delegate { Choose(); };

            Button btnOk = new Button { Text = "&OK", Dock = DockStyle.Bottom };
            btnOk.Click += delegate { Choose(); };
            AcceptButton = btnOk;
            Button btnCancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            CancelButton = btnCancel;

            Controls.Add(lbProcesses);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }

        private void Choose()
        {
            if (lbProcesses.SelectedItem == null)
                return;
            // The items are plain process names, so the cast always holds.
            Processname = (string)lbProcesses.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}
