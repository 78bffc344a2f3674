using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace InventoryManager
{
    /// <summary>
    /// Speichert die Einträge einer Liste als XML (ein Element Item je Eintrag mit einem Element
    /// SubItem je Spalte, der Text) und liest sie wieder ein.
    /// </summary>
    public class XMLSerialization
    {
        private readonly ListView _listView;

        public XMLSerialization(ListView listView)
        {
            _listView = listView;
        }

        /// <summary>
        /// Appends the items stored in file to the list.
        /// </summary>
        public void FillList(string file)
        {
            foreach (XElement item in XDocument.Load(file).Root.Elements("Item"))
            {
                string[] texts = item.Elements("SubItem").Select(s => s.Value).ToArray();
                if (texts.Length > 0)
                {
                    _listView.Items.Add(new ListViewItem(texts));
                }
            }
        }

        /// <summary>
        /// Writes the items to file; with days above 0 items whose date (column 1) is older than
        /// that many days are left out.
        /// </summary>
        public void SaveList(string file, int days)
        {
            XElement root = new XElement("ListView");
            foreach (ListViewItem item in _listView.Items)
            {
                DateTime date;
                if (days > 0 && item.SubItems.Count > 1 && DateTime.TryParse(item.SubItems[1].Text, out date) && date < DateTime.Today.AddDays(-days))
                {
                    continue;
                }
                root.Add(new XElement("Item", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => new XElement("SubItem", s.Text))));
            }
            new XDocument(root).Save(file);
        }
    }
}
