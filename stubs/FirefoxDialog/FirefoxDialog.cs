// Stands in for Control.FirefoxDialog.FirefoxDialog of the outside FirefoxDialog library:
// a page list (text and the ImageList's icon of the same index) on the left, the page area
// on the right and OK / Apply / Cancel below. A page gets OnInit when it is first shown and
// OnSetActive each time; OK and Apply call OnApply of every page once every page had OnInit;
// OK and Cancel close the form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Control.FirefoxDialog
{
    public class FirefoxDialog : UserControl
    {
        private readonly ListView pageList = new ListView();
        private readonly Panel pageArea = new Panel();
        private readonly Panel buttonBar = new Panel();
        private readonly Button btnOK = new Button();
        private readonly Button btnApply = new Button();
        private readonly Button btnCancel = new Button();
        private readonly List<PropertyPage> pages = new List<PropertyPage>();
        private readonly List<PropertyPage> loaded = new List<PropertyPage>();
        private ImageList imageList;

        public FirefoxDialog()
        {
            pageList.Dock = DockStyle.Left;
            pageList.Width = 100;
            pageList.View = View.LargeIcon;
            pageList.MultiSelect = false;
            pageList.HideSelection = false;
            pageList.Name = "pageList";
            pageList.SelectedIndexChanged += new EventHandler(pageList_SelectedIndexChanged);

            pageArea.Dock = DockStyle.Fill;
            pageArea.Name = "pageArea";

            buttonBar.Dock = DockStyle.Bottom;
            buttonBar.Height = 36;
            AddButton(btnOK, "OK", "btnOK", 3);
            AddButton(btnApply, "Übernehmen", "btnApply", 2);
            AddButton(btnCancel, "Abbrechen", "btnCancel", 1);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnApply.Click += new EventHandler(btnApply_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            Controls.Add(pageArea);
            Controls.Add(pageList);
            Controls.Add(buttonBar);
        }

        private void AddButton(Button b, string text, string name, int posFromRight)
        {
            b.Text = text;
            b.Name = name;
            b.Size = new Size(90, 26);
            b.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            b.Location = new Point(buttonBar.Width - posFromRight * 96, 5);
            buttonBar.Controls.Add(b);
        }

        /// <summary>Icons of the page list: image i belongs to the i-th added page.</summary>
        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; pageList.LargeImageList = value; }
        }

        public void AddPage(string text, PropertyPage page)
        {
            pages.Add(page);
            ListViewItem item = new ListViewItem(text, pages.Count - 1);
            item.Tag = page;
            pageList.Items.Add(item);
        }

        /// <summary>Puts the pages into the page area and shows the first one. A page is loaded
        /// (OnInit) when it is first shown, or at the latest before OK or Apply.</summary>
        public void Init()
        {
            foreach (PropertyPage page in pages)
            {
                page.Visible = false;
                page.Dock = DockStyle.Fill;
                page.AutoScroll = true;
                pageArea.Controls.Add(page);
            }
            if (pages.Count > 0)
            {
                pageList.Items[0].Selected = true;
                ShowPage(pages[0]);
            }
        }

        private void Load(PropertyPage page)
        {
            if (loaded.Contains(page)) return;
            loaded.Add(page);
            page.OnInit();
        }

        private void ShowPage(PropertyPage page)
        {
            Load(page);
            foreach (PropertyPage p in pages)
            {
                if (p != page) p.Visible = false;
            }
            page.Visible = true;
            page.OnSetActive();
        }

        private void pageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pageList.SelectedItems.Count == 1)
            {
                PropertyPage page = (PropertyPage)pageList.SelectedItems[0].Tag;
                if (!page.Visible) ShowPage(page);
            }
        }

        private void ApplyAll()
        {
            foreach (PropertyPage page in pages)
            {
                Load(page);
            }
            foreach (PropertyPage page in pages)
            {
                page.OnApply();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyAll();
            CloseForm(DialogResult.OK);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }
    }
}
