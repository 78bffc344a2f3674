/*
 * Lists every key and name pair from RufnamenStatic.GetRufnamen in a two-column ListView and
 * returns the chosen name in SelectedRufname. The constructor preselects rows whose name equals
 * the passed one. OK, Enter or a double-click call Choose, which copies the name column of the
 * single selected row and closes with DialogResult.OK. Cancel and Esc close with Cancel and leave
 * SelectedRufname at the passed value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Auswahl eines Funkrufnamens aus den Rufnamen, die RufnamenStatic kennt (Kennung der
    /// Organisation und Rufname). Der übergebene Rufname ist vorgewählt, wenn er in der Liste steht.
    /// </summary>
    public class RufnameLookupDialog : Form
    {
        /// <summary>
        /// Column 0 holds the key and column 1 the name; Choose reads column 1.
        /// </summary>
        private readonly ListView lvRufnamen = new ListView();

        /// <summary>
        /// Nach OK der gewählte Rufname; ohne Auswahl der übergebene.
        /// </summary>
        public string SelectedRufname { get; private set; }

        public RufnameLookupDialog(string rufname)
        {
            // Set first so that OK without a selection, or Cancel, hands back the passed name
            // unchanged.
            SelectedRufname = rufname;
            Text = "Funkrufname auswählen";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 280);

            lvRufnamen.Name = "lvRufnamen";
            lvRufnamen.View = View.Details;
            lvRufnamen.FullRowSelect = true;
            lvRufnamen.MultiSelect = false;
            // Keeps the preselected row highlighted before the list has focus.
            lvRufnamen.HideSelection = false;
            lvRufnamen.Location = new Point(10, 10);
            lvRufnamen.Size = new Size(280, 224);
            lvRufnamen.Columns.Add("Kennung", 70);
            lvRufnamen.Columns.Add("Rufname", 180);
            // The key becomes the item text and the value the second column. The preselection
            // compares the value by exact, case-sensitive equality, so a null argument never
            // matches a non-null name.
            foreach (KeyValuePair<string, string> kv in RufnamenStatic.GetRufnamen())
            {
                ListViewItem item = lvRufnamen.Items.Add(kv.Key);
                item.SubItems.Add(kv.Value);
                if (kv.Value == rufname)
                    item.Selected = true;
            }
            // A double-click with no row selected does nothing; with one row selected it acts like
            // OK.
            lvRufnamen.DoubleClick += delegate { if (lvRufnamen.SelectedItems.Count == 1) Choose(); };

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(114, 245);
            btnOK.Size = new Size(85, 25);
            // The OK button has no DialogResult of its own, so Choose copies the name before it
            // sets the result that closes the form.
            btnOK.Click += delegate { Choose(); };
            Button btnCancel = new Button();
            btnCancel.Text = "Abbrechen";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(205, 245);
            btnCancel.Size = new Size(85, 25);

            Controls.AddRange(new System.Windows.Forms.Control[] { lvRufnamen, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void Choose()
        {
            if (lvRufnamen.SelectedItems.Count == 1)
                SelectedRufname = lvRufnamen.SelectedItems[0].SubItems[1].Text;
            // Setting DialogResult closes a form shown with ShowDialog. This also happens with no
            // row selected, which then returns the passed name.
            DialogResult = DialogResult.OK;
        }
    }
}
