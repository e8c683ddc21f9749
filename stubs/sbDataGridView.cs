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
            set
            {
                // The columns are made here rather than generated, since Mono generates none for
                // a byte[] column; that one becomes an unbound image column, to take images.
                this.AutoGenerateColumns = false;
                // The current cell is dropped (which ends any edit) and the grid scrolled back to its
                // first column first: clearing the columns under the current cell makes Mono move it,
                // and the program's CurrentCellChanged handler then paints a half-cleared grid, which
                // Mono paints from the column it was scrolled to. Mono scrolls on a resize only.
                this.CurrentCell = null;
                if (this.HorizontalScrollBar.Value > 0) { this.HorizontalScrollBar.Value = 0; this.OnResize(System.EventArgs.Empty); }
                this.Columns.Clear();
                base.DataSource = value;
                if (value == null) return;
                foreach (DataColumn column in value.Columns)
                {
                    DataGridViewColumn gridColumn;
                    if (column.DataType == typeof(byte[])) gridColumn = new DataGridViewImageColumn { ValueType = typeof(System.Drawing.Image) };
                    else if (column.DataType == typeof(bool)) gridColumn = new DataGridViewCheckBoxColumn { DataPropertyName = column.ColumnName, ValueType = typeof(bool) };
                    else gridColumn = new DataGridViewTextBoxColumn { DataPropertyName = column.ColumnName, ValueType = column.DataType };
                    gridColumn.Name = column.ColumnName;
                    gridColumn.HeaderText = column.ColumnName;
                    this.Columns.Add(gridColumn);
                }
            }
        }

        /// <summary>
        /// Mono begins an edit on a click on the current cell or on a key, even under
        /// EditProgrammatically (a Ctrl+R's key-up does so in the middle of a reload); the program
        /// begins none, so none begins in that mode.
        /// </summary>
        public override bool BeginEdit(bool selectAll)
        {
            return this.EditMode != DataGridViewEditMode.EditProgrammatically && base.BeginEdit(selectAll);
        }

        /// <summary>The look every grid of the program starts with: filling its parent, read-only rows, no new-row line.</summary>
        public void usrInitialize_1()
        {
            this.Dock = DockStyle.Fill;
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
