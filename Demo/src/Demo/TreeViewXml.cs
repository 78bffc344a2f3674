using System.Windows.Forms;
using System.Xml;

namespace Demo
{
    /// <summary>
    /// Speichert einen TreeView als XML-Datei und lädt ihn wieder (free.xml der PageOverview).
    /// Jeder Knoten wird zu einem Element "Node" mit Text und, falls gesetzt, Tag (als Text), so
    /// dass die Tabs ("Tab") nach dem Laden wieder als Tabs erkannt werden.
    /// </summary>
    public class TreeViewXml
    {
        public void TreeViewToXml(TreeView tv, string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("TreeView");
            doc.AppendChild(root);
            AddNodes(doc, root, tv.Nodes);
            doc.Save(filename);
        }

        private void AddNodes(XmlDocument doc, XmlElement parent, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                XmlElement el = doc.CreateElement("Node");
                el.SetAttribute("Text", node.Text);
                if (node.Tag != null)
                    el.SetAttribute("Tag", node.Tag.ToString());
                parent.AppendChild(el);
                AddNodes(doc, el, node.Nodes);
            }
        }

        /// <summary>
        /// Ersetzt die Knoten des TreeView durch die der Datei.
        /// </summary>
        public void XmlToTreeView(string filename, TreeView tv)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            tv.BeginUpdate();
            tv.Nodes.Clear();
            ReadNodes(doc.DocumentElement, tv.Nodes);
            tv.EndUpdate();
        }

        private void ReadNodes(XmlElement parent, TreeNodeCollection nodes)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                XmlElement el = child as XmlElement;
                if (el == null || el.Name != "Node")
                    continue;
                TreeNode node = new TreeNode(el.GetAttribute("Text"));
                if (el.HasAttribute("Tag"))
                    node.Tag = el.GetAttribute("Tag");
                nodes.Add(node);
                ReadNodes(el, node.Nodes);
            }
        }
    }
}
