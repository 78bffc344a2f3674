using System;
using System.Drawing;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Fragt eine Zeile Text ab (z. B. den Namen eines Markers); EnteredText nach OK.
    /// </summary>
    public class PromptDialog : Form
    {
        private TextBox txtInput;

        public string EnteredText { get; set; }

        public PromptDialog(string label, string text = null)
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 90);

            Label lbl = new Label { Text = label, Location = new Point(10, 12), AutoSize = true };
            txtInput = new TextBox { Name = "txtInput", Text = text ?? "", Location = new Point(10, 30), Width = 280 };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 58) };
            Button btnCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(215, 58) };
            btnOK.Click += delegate { EnteredText = txtInput.Text; };
            Controls.AddRange(new Control[] { lbl, txtInput, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
