using System;
using System.Windows.Forms;
using Helper;

namespace Demo
{
    /// <summary>
    /// Editor für den Meldungsfilter einer Regel (Helper.ConditionParser): Bausteine einfügen und
    /// den Ausdruck gegen einen Beispieltext prüfen.
    /// </summary>
    public class ExpressionDialog : Form
    {
        private readonly RichTextBox rtbExpression = new RichTextBox();
        private readonly TextBox txtSample = new TextBox();
        private readonly Label lblResult = new Label();

        public string Expression
        {
            get { return rtbExpression.Text; }
        }

        public ExpressionDialog(string expression)
        {
            Text = "Meldungsfilter";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(420, 230);

            rtbExpression.Name = "rtbExpression";
            rtbExpression.SetBounds(8, 8, 404, 60);
            rtbExpression.TextChanged += delegate { Highlighter.SyntaxHighlight(rtbExpression); };
            rtbExpression.Text = expression ?? "";
            // Farben halten erst, wenn das Steuerelement angezeigt wird.
            Load += delegate { Highlighter.SyntaxHighlight(rtbExpression); };
            Controls.Add(rtbExpression);

            int x = 8;
            foreach (string part in new[] { "\"Text\"", "AND", "OR", "XOR", "(", ")", "!(" })
            {
                Button b = new Button { Text = part, Bounds = new System.Drawing.Rectangle(x, 74, 54, 23) };
                string insert = part.Length > 2 ? " " + part + " " : part;
                b.Click += delegate { Insert(insert); };
                Controls.Add(b);
                x += 58;
            }

            Controls.Add(new Label { Text = "Beispiel-Meldung:", AutoSize = true, Location = new System.Drawing.Point(8, 112) });
            txtSample.Name = "txtSample";
            txtSample.SetBounds(110, 108, 222, 20);
            Controls.Add(txtSample);
            Button btnTest = new Button { Text = "&Testen", Bounds = new System.Drawing.Rectangle(338, 106, 74, 23) };
            btnTest.Click += delegate { Test(); };
            Controls.Add(btnTest);
            lblResult.Name = "lblResult";
            lblResult.SetBounds(8, 138, 404, 50);
            Controls.Add(lblResult);

            Button btnOk = new Button { Text = "&OK", DialogResult = DialogResult.OK, Bounds = new System.Drawing.Rectangle(256, 198, 75, 23) };
            Button btnCancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(337, 198, 75, 23) };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void Insert(string s)
        {
            int pos = rtbExpression.SelectionStart;
            rtbExpression.Text = rtbExpression.Text.Insert(pos, s);
            rtbExpression.SelectionStart = pos + s.Length;
            rtbExpression.Focus();
        }

        /// <summary>
        /// Prüft den Ausdruck so, wie der Radio Operator ihn auf eine Meldung anwendet.
        /// </summary>
        private void Test()
        {
            string error = "";
            bool match;
            try
            {
                match = ConditionParser.ParseExpressionInMessage(rtbExpression.Text, txtSample.Text, ref error);
            }
            catch (ArgumentException ex)
            {
                // Ein Ausdruck ohne Schlüsselwort ist ein regulärer Ausdruck.
                match = false;
                error = ex.Message;
            }
            lblResult.Text = error != "" ? "Fehler im Ausdruck: " + error : (match ? "Die Meldung erfüllt den Filter." : "Die Meldung erfüllt den Filter nicht.");
        }
    }
}
