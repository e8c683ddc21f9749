// Stand-in for DaldaTra.Controls.sbDataGridView, the maker's DataGridView control, which cannot be
// had: a DataGridView with the members the program calls.
using System.Data;
using System.Windows.Forms;

namespace DaldaTra.Controls.sbDataGridView
{
    public class sbDataGridView : DataGridView
    {
        /// <summary>The program binds these grids to DataTables only.</summary>
        public new DataTable DataSource
        {
            get { return base.DataSource as DataTable; }
            set { base.DataSource = value; }
        }

        /// <summary>The look every grid of the program starts with: read-only rows, no new-row line.</summary>
        public void usrInitialize_1()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.ReadOnly = true;
            this.RowHeadersWidth = 24;
            this.BackgroundColor = System.Drawing.SystemColors.Window;
            this.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        /// <summary>Sets every column to the same fixed width.</summary>
        public void usrAutoSizeColsFixed(int width)
        {
            foreach (DataGridViewColumn column in this.Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.Width = width;
            }
        }
    }
}
