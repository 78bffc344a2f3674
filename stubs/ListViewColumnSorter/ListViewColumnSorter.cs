// Stands in for the outside ListViewColumnSorter helper: the ListViewItemSorter that compares the
// texts of one column (numbers as numbers), ascending or descending.
using System;
using System.Collections;
using System.Windows.Forms;

public class ListViewColumnSorter : IComparer
{
    /// <summary>Index of the column compared; 0 is the item's own text.</summary>
    public int SortColumn { get; set; }

    /// <summary>None leaves the order as it is.</summary>
    public SortOrder Order { get; set; }

    public ListViewColumnSorter()
    {
        SortColumn = 0;
        Order = SortOrder.None;
    }

    public int Compare(object x, object y)
    {
        if (Order == SortOrder.None) return 0;
        string a = ColumnText((ListViewItem)x);
        string b = ColumnText((ListViewItem)y);
        double na, nb;
        int result;
        if (double.TryParse(a, out na) && double.TryParse(b, out nb))
            result = na.CompareTo(nb);
        else
            result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        return Order == SortOrder.Descending ? -result : result;
    }

    private string ColumnText(ListViewItem item)
    {
        return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : string.Empty;
    }
}
