using System.Collections;
using System.Windows.Forms;

namespace dbCompare
{
    /// <summary>
    /// Orders ListView items by the text of one column, ascending or descending; SortOrder.None
    /// leaves them as they are.
    /// </summary>
    public class clsListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            if (this.Order == SortOrder.None) return 0;
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            string textX = this.SortColumn < itemX.SubItems.Count ? itemX.SubItems[this.SortColumn].Text : string.Empty;
            string textY = this.SortColumn < itemY.SubItems.Count ? itemY.SubItems[this.SortColumn].Text : string.Empty;
            int result = string.Compare(textX, textY, System.StringComparison.CurrentCultureIgnoreCase);
            return this.Order == SortOrder.Ascending ? result : -result;
        }
    }
}
