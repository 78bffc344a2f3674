// Stands in for MsgBoxCheck.MessageBox of the outside MsgBoxCheck library: a message box with a
// "do not show again" check box whose choice is kept in the registry (HKCU).
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MsgBoxCheck
{
    public class MessageBox
    {
        /// <summary>
        /// Shows the message unless the value valueName under HKCU\regKey says it was turned off; then
        /// returns dontShowResult without showing anything. Ticking the check box turns it off.
        /// The box has an OK button only (callers pass MessageBoxButtons.OK).
        /// </summary>
        public DialogResult Show(string regKey, string valueName, DialogResult dontShowResult, string checkText,
            string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(regKey);
            try
            {
                if (key != null && Convert.ToString(key.GetValue(valueName, "")) == "False")
                {
                    return dontShowResult;
                }

                using (Form form = new Form())
                {
                    form.Text = title;
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    form.MinimizeBox = false;
                    form.MaximizeBox = false;
                    form.ShowInTaskbar = false;
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ClientSize = new Size(400, 130);

                    PictureBox pic = new PictureBox();
                    pic.Location = new Point(12, 12);
                    pic.Size = new Size(32, 32);
                    Icon sysIcon = GetIcon(icon);
                    if (sysIcon != null) pic.Image = sysIcon.ToBitmap();

                    Label label = new Label();
                    label.Text = text;
                    label.Location = new Point(56, 12);
                    label.Size = new Size(332, 60);

                    CheckBox check = new CheckBox();
                    check.Name = "checkDontShow";
                    check.Text = checkText;
                    check.Location = new Point(56, 72);
                    check.Size = new Size(332, 20);

                    form.Controls.AddRange(new System.Windows.Forms.Control[] { pic, label, check });

                    Button b = new Button();
                    b.Text = DialogResult.OK.ToString();
                    b.DialogResult = DialogResult.OK;
                    b.Size = new Size(80, 23);
                    b.Location = new Point(form.ClientSize.Width - 86, 98);
                    form.Controls.Add(b);
                    form.AcceptButton = b;

                    DialogResult result = form.ShowDialog();
                    if (check.Checked && key != null)
                    {
                        key.SetValue(valueName, "False");
                    }
                    return result;
                }
            }
            finally
            {
                if (key != null) key.Close();
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
