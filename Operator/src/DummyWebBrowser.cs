/*
 * Dockable tool window that hosts a WebBrowser control. On load it opens the address given earlier
 * through SetLastUrl, or shows a short hint page when the browser has no address yet. The context
 * menu's "Adresse..." entry calls SetUrl with null, which prompts through ShowInputDialog and then
 * navigates. Each address opened through SetUrl is written to the WebBrowser/lastUrl config
 * setting. SetLastUrl only affects the start page when it is called before the window loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Helper;
using Operator.Properties;
using System.Drawing;
using System.Web;

namespace Operator
{
    /// <summary>
    /// Dockable browser window that restores the last address when it loads.
    /// </summary>
    public class DummyWebBrowser : ToolWindow
    {
        /// <summary>
        /// Set only by SetLastUrl and read only in the Load handler; SetUrl never updates it, so
        /// later navigation leaves it unchanged.
        /// </summary>
        private string _lastUrl;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem adresseToolStripMenuItem;

        public DummyWebBrowser()
        {
            InitializeComponent();
            // InitializeComponent assigns no TabText, so this is the caption the dock tab shows.
            this.TabText = "Web Browser";
        }

        private void DummyWebBrowser_Load(object sender, EventArgs e)
        {
            // A stored address takes priority; the hint page only appears when nothing has been
            // loaded yet.
            if (!string.IsNullOrEmpty(_lastUrl))
            {
                // A non-null address skips the prompt, navigates directly and is written back to
                // the config.
                SetUrl(_lastUrl);
            }
            else
            {
                // Url stays null until something has navigated, so a window that already shows a
                // page keeps it.
                if (webBrowser1.Url == null)
                {
                    DisplayHtml("<html><body style='font-family=\"sans-serif\"'><b>Fenster-Menü wählen um Adresse einzugeben.</b></body></html>");
                }

            }
        }

        public void SetLastUrl(string url)
        {
            _lastUrl = url;
        }

        private void adresseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetUrl(null);
        }

        /// <summary>
        /// null asks the user for an address, pre-filled with a default. The text goes to the
        /// browser as it is, which also takes an address without a scheme.
        /// </summary>
        public void SetUrl(string input)
        {
            if (input == null)
            {
                input = "http://www.google.de";
                // The && short-circuits: the text is only checked after OK, and an empty text
                // after OK is treated like a cancel.
                if (DialogResult.OK ==
                ShowInputDialog(ref input) &&
                !string.IsNullOrEmpty(input))
                {
                    webBrowser1.Navigate(input);
                }
                else
                {
                    // Returning here also skips the config write at the end of the method.
                    return;
                }
            }
            else
            {
                webBrowser1.Navigate(input);
            }
            // Stored only for an address that was opened: a cancelled or empty dialog keeps the
            // last one.
            Globals.Config.Settings["WebBrowser"]["lastUrl"].Value = input;
        }

        private void DisplayHtml(string html)
        {
            // Goes to about:blank first so that a Document exists, then clears it before setting
            // the new HTML.
            webBrowser1.Navigate("about:blank");
            // Document can still be null right after Navigate, so the clearing write only happens
            // when one exists.
            if (webBrowser1.Document != null)
            {
                webBrowser1.Document.Write(string.Empty);
            }
            webBrowser1.DocumentText = html;
        }

        /// <summary>
        /// Small modal prompt; input always receives the box text, even on cancel, so callers must
        /// check the result.
        /// </summary>
        private static DialogResult ShowInputDialog(ref string input)
        {
            // The 200 x 70 client area holds one text box row at y = 5 and the button row at y =
            // 39.
            System.Drawing.Size size = new System.Drawing.Size(200, 70);
            Form inputBox = new Form();

            inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            inputBox.ClientSize = size;
            inputBox.Text = "Name";

            System.Windows.Forms.TextBox textBox = new TextBox();
            textBox.Size = new System.Drawing.Size(size.Width - 10, 23);
            textBox.Location = new System.Drawing.Point(5, 5);
            // The box starts with the caller's value, so the user edits the default address
            // instead of typing it from scratch.
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.Text = "&OK";
            // The two buttons sit side by side at the right edge, 80 px apart: OK at x = 40,
            // Cancel at x = 120 for a width of 200.
            okButton.Location = new System.Drawing.Point(size.Width - 80 - 80, 39);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Text = "Abbre&chen";
            cancelButton.Location = new System.Drawing.Point(size.Width - 80, 39);
            inputBox.Controls.Add(cancelButton);

            // Enter triggers OK and Escape triggers Cancel; each closes the modal form with that
            // button's DialogResult.
            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;

            DialogResult result = inputBox.ShowDialog();
            input = textBox.Text;
            return result;
        }

        /// <summary>
        /// The designer container disposed here owns the context menu strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the browser fills the window and carries the context menu with its
        /// single address entry, and Load is wired to DummyWebBrowser_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyWebBrowser));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adresseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adresseToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
            // 
            // adresseToolStripMenuItem
            // 
            this.adresseToolStripMenuItem.Image = global::Operator.Properties.Resources.arrow_right;
            this.adresseToolStripMenuItem.Name = "adresseToolStripMenuItem";
            this.adresseToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.adresseToolStripMenuItem.Text = "Adresse...";
            this.adresseToolStripMenuItem.Click += new System.EventHandler(this.adresseToolStripMenuItem_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.ContextMenuStrip = this.contextMenuStrip1;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(292, 266);
            this.webBrowser1.TabIndex = 0;
            // 
            // DummyWebBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyWebBrowser";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DummyWebBrowser_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
