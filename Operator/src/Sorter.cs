using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Sortiert eine Liste nach der Spalte col (Zahlen als Zahlen), aufsteigend oder absteigend;
    /// der Vergleich ist der des ListViewColumnSorter.
    /// </summary>
    public class Sorter : ListViewColumnSorter
    {
        public int col
        {
            get { return SortColumn; }
            set { SortColumn = value; }
        }

        public bool bAscending
        {
            get { return Order == SortOrder.Ascending; }
            set { Order = value ? SortOrder.Ascending : SortOrder.Descending; }
        }
    }
}
