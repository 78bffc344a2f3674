using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Operator
{
    /// <summary>
    /// Fenster "Details": zeigt Eigenschaft und Wert des in einer Liste gewählten Eintrags.
    /// </summary>
    public class DummyPropertyWindow : ToolWindow
    {
        private readonly ListView listView1 = new ListView();

        public DummyPropertyWindow()
        {
            listView1.Dock = DockStyle.Fill;
            listView1.View = View.Details;
            listView1.FullRowSelect = true;
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView1.Columns.Add("Eigenschaft", 110);
            listView1.Columns.Add("Wert", 200);
            Controls.Add(listView1);
            HideOnClose = true;
            ShowHint = DockState.DockRight;
            Text = "Details";
            TabText = "Details";
        }

        public void SetProp(Demo.Tetra t)
        {
            SetProp((object)t);
        }

        /// <summary>
        /// Shows the readable properties of a data entry (FMS, FME, DME, Tetra); lists are left
        /// out.
        /// </summary>
        public void SetProp(object o)
        {
            List<string> c = new List<string>();
            List<string> t = new List<string>();
            foreach (PropertyInfo p in o.GetType().GetProperties())
            {
                object v = p.GetValue(o, null);
                if (!(v is System.Collections.IEnumerable) || v is string)
                {
                    c.Add(p.Name);
                    t.Add(Convert.ToString(v));
                }
            }
            SetProp(c, t);
        }

        /// <summary>
        /// One row per pair of caption c[i] and text t[i].
        /// </summary>
        public void SetProp(List<string> c, List<string> t)
        {
            listView1.Items.Clear();
            for (int i = 0; i < c.Count && i < t.Count; i++)
            {
                listView1.Items.Add(new ListViewItem(new string[] { c[i], t[i] }));
            }
        }

        public ListView GetListView()
        {
            return listView1;
        }
    }
}
