/*
 * Builds a fixed-size modal info dialog in code with one label and a Close button. The label shows
 * the edition in use, the Pro features and the licence text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Operator;

namespace Licensing
{
    /// <summary>
    /// Zeigt, was die Pro-Version zusätzlich bietet, und die Lizenz dieses Benutzers. Der Dialog
    /// verkauft nichts und schaltet nichts frei.
    /// </summary>
    public class UpgradeProDlg : Form
    {
        private Label lblInfo;
        private Button btnClose;

        public UpgradeProDlg()
        {
            lblInfo = new Label();
            btnClose = new Button();
            // SuspendLayout before the controls are set up and ResumeLayout(false) at the end keep
            // layout from running after each property change.
            SuspendLayout();
            lblInfo.Location = new Point(12, 12);
            lblInfo.Size = new Size(396, 190);
            // The edition and licence text are read once, when the dialog is constructed, so
            // showing the same instance again repeats the old values.
            lblInfo.Text = string.Format(
                "Sie nutzen die {0}.\n\n" +
                "Die Pro-Version bietet zusätzlich:\n" +
                "  - Tetra-Liste und Tetra-Regeln\n" +
                "  - GPS-Mic Liste und Einheiten\n" +
                "  - POCSAG-Empfang über die serielle Schnittstelle\n" +
                "  - Probealarm-Zeiträume\n\n" +
                "Lizenz: {1}",
                Globals.IsProVersion() ? "Pro-Version" : "Standard-Version",
                Globals.UserLicence.GetInfo());
            // Clicking the button closes the dialog with OK. Because it is both AcceptButton and
            // CancelButton, Enter and Escape close the dialog too.
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(333, 210);
            btnClose.Size = new Size(75, 23);
            btnClose.Text = "Schließen";
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new Size(420, 245);
            Controls.Add(lblInfo);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Upgrade auf Pro-Version";
            ResumeLayout(false);
        }
    }
}
