/*
 * Shows a fixed-size tool window centered on its parent, with a centered message above a
 * full-width OK button. OK and Enter both close it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Hinweis, solange der Test einer Aufnahme-Aktion läuft.
    /// </summary>
    public class RecordingWaitDlg : Form
    {
        public RecordingWaitDlg()
        {
            Text = "Aufnahme";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(260, 80);

            Label lbl = new Label { Text = "Die Aufnahme läuft. Bitte warten, bis die eingestellte Dauer abgelaufen ist.", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Button btnOk = new Button { Text = "&OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            AcceptButton = btnOk;
            // The label is added before the button because WinForms docks the control with the
            // higher Controls index first. The Bottom button takes its strip, then the Fill label
            // takes the rest; in the reverse order the label would fill the whole area and lie
            // under the button.
            Controls.Add(lbl);
            Controls.Add(btnOk);
        }
    }
}
