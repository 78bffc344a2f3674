// Stands in for InputBoxSample.InputBox of the outside InputBoxSample library: asks for one line
// of text in a small modal dialog at a given screen position.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InputBoxSample
{
    /// <summary>Input the dialog accepts; None takes any text.</summary>
    public enum RegexPattern
    {
        None
    }

    public class InputBoxResult
    {
        /// <summary>True when the dialog was closed with OK.</summary>
        public bool OK;
        public string Text;
    }

    public static class InputBox
    {
        /// <summary>
        /// Shows the dialog with its top left corner at (xpos, ypos). validator is not called (all
        /// callers pass null). trimText removes leading and trailing blanks from the answer.
        /// </summary>
        public static InputBoxResult Show(string prompt, string title, string defaultResponse,
            Predicate<string> validator, int xpos, int ypos,
            RegexPattern pattern = RegexPattern.None, bool trimText = false)
        {
            using (Form form = new Form())
            {
                Label label = new Label();
                TextBox text = new TextBox();
                Button ok = new Button();
                Button cancel = new Button();

                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(xpos, ypos);
                form.ClientSize = new Size(330, 90);

                label.Text = prompt;
                label.AutoSize = true;
                label.Location = new Point(10, 10);
                text.Name = "txtInput";
                text.Text = defaultResponse;
                text.Location = new Point(10, 30);
                text.Size = new Size(310, 20);
                ok.Text = "OK";
                ok.Location = new Point(164, 58);
                ok.Size = new Size(75, 23);
                cancel.Text = "Abbrechen";
                cancel.Location = new Point(245, 58);
                cancel.Size = new Size(75, 23);
                ok.DialogResult = DialogResult.OK;
                cancel.DialogResult = DialogResult.Cancel;

                form.Controls.AddRange(new System.Windows.Forms.Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                InputBoxResult result = new InputBoxResult();
                result.OK = form.ShowDialog() == DialogResult.OK;
                result.Text = result.OK ? (trimText ? text.Text.Trim() : text.Text) : string.Empty;
                return result;
            }
        }
    }
}
