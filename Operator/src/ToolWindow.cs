using System;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Operator
{
    /// <summary>
    /// Basis aller andockbaren Fenster. Fenster mit Listen (eine öffentliche Methode
    /// EnableGridLines(bool)) bekommen im Kontextmenü den Eintrag "Gitternetzlinien"; sein Haken
    /// folgt CheckGridLines.
    /// </summary>
    public class ToolWindow : DockContent
    {
        private ToolStripMenuItem _gridLinesItem;

        protected override void OnLoad(EventArgs e)
        {
            MethodInfo enable = GetType().GetMethod("EnableGridLines", new Type[] { typeof(bool) });
            if (enable != null && ContextMenuStrip != null && _gridLinesItem == null)
            {
                _gridLinesItem = new ToolStripMenuItem("Gitternetzlinien");
                _gridLinesItem.Click += delegate { enable.Invoke(this, new object[] { !_gridLinesItem.Checked }); };
                ContextMenuStrip.Items.Add(new ToolStripSeparator());
                ContextMenuStrip.Items.Add(_gridLinesItem);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Mono lays out a list's column headers only when the list is resized: a list whose
        /// window was hidden gets them by a change of its size when the window is shown (the
        /// docking gives the list its size back).
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            foreach (Control c in Controls)
            {
                if (Visible && c is ListView && IsHandleCreated)
                {
                    Control lv = c;
                    BeginInvoke((MethodInvoker)delegate { lv.Width -= 1; PerformLayout(); });
                }
            }
        }

        protected void CheckGridLines(bool b)
        {
            if (_gridLinesItem != null)
            {
                _gridLinesItem.Checked = b;
            }
        }
    }
}
