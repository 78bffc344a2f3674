// Stands in for the outside CheckedComboBox control: a ComboBox whose drop-down is a checked list.
// The box's Text shows the checked items joined by ValueSeparator. Items that are replaced in Items
// (e.g. after Items.Clear and a new fill) start unchecked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public class CheckedComboBox : ComboBox, IMessageFilter
{
    private readonly List<object> knownItems = new List<object>();
    private readonly List<bool> checks = new List<bool>();
    private readonly Form popup = new Form();
    private readonly CheckedListBox list = new CheckedListBox();

    public CheckedComboBox()
    {
        ValueSeparator = ", ";
        list.IntegralHeight = false;
        list.Dock = DockStyle.Fill;
        list.ItemCheck += new ItemCheckEventHandler(list_ItemCheck);
        list.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter) popup.Hide(); };
        list.Leave += delegate { popup.Hide(); };
        popup.FormBorderStyle = FormBorderStyle.None;
        popup.ShowInTaskbar = false;
        popup.StartPosition = FormStartPosition.Manual;
        popup.Controls.Add(list);
        popup.Deactivate += delegate { popup.Hide(); };
        popup.VisibleChanged += delegate
        {
            if (popup.Visible) Application.AddMessageFilter(this);
            else Application.RemoveMessageFilter(this);
        };
    }

    /// <summary>Text between the checked items in the box's Text.</summary>
    public string ValueSeparator { get; set; }

    /// <summary>A click on an item of the drop-down toggles its check.</summary>
    public bool CheckOnClick
    {
        get { return list.CheckOnClick; }
        set { list.CheckOnClick = value; }
    }

    public bool GetItemChecked(int index)
    {
        Sync();
        return checks[index];
    }

    public void SetItemChecked(int index, bool isChecked)
    {
        Sync();
        checks[index] = isChecked;
        UpdateText();
    }

    /// <summary>Aligns the check states with Items: a changed or new item starts unchecked.</summary>
    private void Sync()
    {
        for (int i = 0; i < Items.Count; i++)
        {
            if (i >= knownItems.Count)
            {
                knownItems.Add(Items[i]);
                checks.Add(false);
            }
            else if (!ReferenceEquals(knownItems[i], Items[i]))
            {
                knownItems[i] = Items[i];
                checks[i] = false;
            }
        }
        if (knownItems.Count > Items.Count)
        {
            knownItems.RemoveRange(Items.Count, knownItems.Count - Items.Count);
            checks.RemoveRange(Items.Count, checks.Count - Items.Count);
        }
    }

    private void UpdateText()
    {
        List<string> texts = new List<string>();
        for (int i = 0; i < Items.Count; i++)
        {
            if (checks[i]) texts.Add(GetItemText(Items[i]));
        }
        Text = string.Join(ValueSeparator, texts.ToArray());
    }

    /// <summary>The DropDown event (callers fill Items there) comes first, then the checked list opens.</summary>
    protected override void OnDropDown(EventArgs e)
    {
        base.OnDropDown(e);
        Sync();
        list.BeginUpdate();
        list.Items.Clear();
        for (int i = 0; i < Items.Count; i++)
        {
            list.Items.Add(GetItemText(Items[i]), checks[i]);
        }
        list.EndUpdate();
        int height = Math.Min(Math.Max(Items.Count, 1), 12) * list.ItemHeight + 6;
        BeginInvoke(new MethodInvoker(delegate
        {
            DroppedDown = false;
            popup.Bounds = new Rectangle(PointToScreen(new Point(0, Height)), new Size(Width, height));
            popup.Show(FindForm());
            popup.Activate();
            list.Focus();
        }));
    }

    private void list_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (e.Index < checks.Count)
        {
            checks[e.Index] = e.NewValue == CheckState.Checked;
            UpdateText();
        }
    }

    /// <summary>A mouse click outside the open drop-down closes it.</summary>
    public bool PreFilterMessage(ref Message m)
    {
        const int WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_NCLBUTTONDOWN = 0xA1;
        if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN)
        {
            System.Windows.Forms.Control target = FromHandle(m.HWnd);
            if (target == null || (target != popup && !popup.Contains(target)))
                popup.Hide();
        }
        return false;
    }
}
