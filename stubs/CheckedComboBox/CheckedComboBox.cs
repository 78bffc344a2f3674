// Stands in for the outside CheckedComboBox control: a ComboBox whose drop-down is a checked list.
// The box's Text shows the checked items joined by ValueSeparator. Items that are replaced in Items
// (e.g. after Items.Clear and a new fill) start unchecked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public class CheckedComboBox : ComboBox
{
    private readonly List<object> knownItems = new List<object>();
    private readonly List<bool> checks = new List<bool>();
    private readonly ToolStripDropDown popup = new ToolStripDropDown();
    private readonly CheckedListBox list = new CheckedListBox();

    public CheckedComboBox()
    {
        ValueSeparator = ", ";
        list.BorderStyle = BorderStyle.None;
        list.IntegralHeight = false;
        list.ItemCheck += new ItemCheckEventHandler(list_ItemCheck);
        ToolStripControlHost host = new ToolStripControlHost(list);
        host.Margin = Padding.Empty;
        host.Padding = Padding.Empty;
        host.AutoSize = false;
        popup.Padding = Padding.Empty;
        popup.Items.Add(host);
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
        int height = Math.Min(Math.Max(Items.Count, 1), 12) * list.ItemHeight + 4;
        list.Size = new Size(Width, height);
        popup.Items[0].Size = list.Size;
        BeginInvoke(new MethodInvoker(delegate
        {
            DroppedDown = false;
            popup.Show(this, new Point(0, Height));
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
}
