/*
 * Keeps the comparison result grids in step and colours their cells. The left and right grids show
 * the two sides row by row: column 0 holds a per-row value, column 1 holds a status marker ("o",
 * "=", "~", "x"), and data columns start at index 2. The CurrentCellChanged handlers of the left,
 * right, middle and bottom grids move each other's current cell, and the _is_Handling_ flags stop
 * a change made in code from echoing back. Scroll and column-width handlers mirror the left and
 * right grids, and the show menu items reload them. usrShowWhitespace rewrites the bound tables,
 * usrRefreshCompareDetailMiddle builds a per-row difference column, and _resultDetailIsLoading
 * silences the handlers while data is bound.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using DaldaTra.Controls.sbDataGridView;
using sbDatabaseAccess;

namespace dbCompare
{
	public partial class frmMain : System.Windows.Forms.Form 
	{
        /// <summary>
        /// Shared by both side grids, since sender is cast rather than a fixed grid used. The
        /// checks run in order: the two leading columns, ignored columns, then the row's status
        /// marker combined with whether the column is a key. On an "x" row, a data cell gets the
        /// difference style only if the left and right values at the same position differ.
        /// Otherwise it keeps the grid's default style, so only the differing cells stand out.
        /// </summary>
        private void Handle_dgvCompareDetailLeftRight_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_resultDetailIsLoading) { return; }

            // Columns 0 and 1 are the row value and status marker, not compared data, so they get
            // the control style before any lookup.
            if (e.ColumnIndex < 2) { e.CellStyle = _dgvcsControl; return; }
            if (usrSelectedResult == null) { return; }
			sbDataGridView dgv = (sbDataGridView)sender;
			// The category is looked up by the left grid's column name even when the right grid is
			// being formatted, so both grids must have the same column order.
			ColumnTypeEnum columnType = usrSelectedResult.ColumnCatagory(_dgvCompareDetailLeft.Columns[e.ColumnIndex].Name);
			if (columnType == ColumnTypeEnum.Ignored) { e.CellStyle = _dgvcsIgnored; return; }

			// "o" marks an orphan row, present on one side only.
			if (dgv[1, e.RowIndex].Value.Equals("o")) 
			{ 
				if (columnType == ColumnTypeEnum.Key) { e.CellStyle = _dgvcsOrphanKey; return; }
				e.CellStyle = _dgvcsOrphanData; return;
			} 

			// Both "=" and "~" count as matches and share the match styles.
			if (dgv[1, e.RowIndex].Value.Equals("=") || dgv[1, e.RowIndex].Value.Equals("~")) 
			{ 
                if (columnType == ColumnTypeEnum.Key) { e.CellStyle = _dgvcsMatchKey; return; }
				e.CellStyle = _dgvcsMatchData; return;
			} 

			if (dgv[1, e.RowIndex].Value.Equals("x"))
			{ 
				if (columnType == ColumnTypeEnum.Key) { e.CellStyle = _dgvcsDifferenceKey; return; }
				// Both grids are read at the same column and row index, which relies on the two
				// grids holding aligned rows. Without string comparison, the boxed cell values are
				// compared with Equals.
				if (usrSelectedResult.IsCompareAsString == false && !_dgvCompareDetailLeft[e.ColumnIndex, e.RowIndex].Value.Equals(_dgvCompareDetailRight[e.ColumnIndex, e.RowIndex].Value))
					{ e.CellStyle = _dgvcsDifference; return; }
				// With string comparison, values that print the same count as equal even if their
				// stored types differ.
				if (usrSelectedResult.IsCompareAsString == true && !_dgvCompareDetailLeft[e.ColumnIndex, e.RowIndex].Value.ToString().Equals(_dgvCompareDetailRight[e.ColumnIndex, e.RowIndex].Value.ToString()))
					{ e.CellStyle = _dgvcsDifference; return; }
			} else
				e.CellStyle = _dgvcsOrphanEmptyRow;
		}
        
		/// <summary>
		/// Clears every re-entry guard, so each sync handler reacts to the next change again.
		/// </summary>
		public void usrResetBooleanHandlingVariablesToDefault()
		{
			_is_Handling_dgvCompareDetailLeft_CurrentCellChanged = false;
			_is_Handling_dgvCompareDetailMiddle_CurrentCellChanged = false;
			_is_Handling_dgvCompareDetailRight_CurrentCellChanged = false;
			_is_Handling_dgvCompareDetailBottom_CurrentCellChanged = false;
			_isCancel_Handle_dgvCompareDetailRight_Scroll = false;
			_isCancel_Handle_dgvCompareDetailLeft_Scroll = false;
		}

		/// <summary>
		/// Handles the user moving the current cell on the left. When rows are synchronised, the
		/// right grid takes the same row and column; otherwise it follows only the column and keeps
		/// its own row. Afterwards the middle grid is rebuilt for the new column and the bottom
		/// grid is refreshed. Exceptions are swallowed so that a failed sync does not interrupt the
		/// user.
		/// </summary>
		private void Handle_dgvCompareDetailLeft_CurrentCellChanged(object sender, EventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			// A set flag means this change was made in code by another grid's handler, so reacting
			// would bounce the change back.
			if (_is_Handling_dgvCompareDetailRight_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailMiddle_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailBottom_CurrentCellChanged) { return; }
			if (_dgvCompareDetailLeft.CurrentCell == null) { return; }
			if (_dgvCompareDetailRight.DataSource == null) { return; }	//data has to be loaded
			if (_dgvCompareDetailRight.Rows.Count == 0) { return; }	//data has to be loaded

			try
			{
				// Must be set before assigning the right grid's CurrentCell, because that
				// assignment raises the right grid's CurrentCellChanged, which returns early on
				// this flag.
				_is_Handling_dgvCompareDetailLeft_CurrentCellChanged = true;
				if (_isSyncScrollRows)
					_dgvCompareDetailRight.CurrentCell = _dgvCompareDetailRight[_dgvCompareDetailLeft.CurrentCell.ColumnIndex, _dgvCompareDetailLeft.CurrentCell.RowIndex];
				else
					_dgvCompareDetailRight.CurrentCell = _dgvCompareDetailRight[_dgvCompareDetailLeft.CurrentCell.ColumnIndex, _dgvCompareDetailRight.CurrentCell.RowIndex];

				//update middle datagrid if appropriate
                usrRefreshCompareDetailMiddle();
                
                // Column 1 is used because usrRefreshCompareDetailMiddle hides column 0 of the
                // middle grid. The middle grid has one row per left row, so the row index carries
                // over.
                if (_isSyncScrollRows == true && pnlCompareDetailMiddle.Visible)
					_dgvCompareDetailMiddle.CurrentCell = _dgvCompareDetailMiddle[1, _dgvCompareDetailLeft.CurrentCell.RowIndex];

				//update bottom datagrid if appropriate
				usrRefreshCompareDetailBottom();
			}
			catch
			{
			}
			finally
			{
				// Cleared in finally, so an exception during the sync cannot leave the other
				// handlers blocked.
				_is_Handling_dgvCompareDetailLeft_CurrentCellChanged = false;
			}
		}

		/// <summary>
		/// Mirror of the left handler with the roles swapped: the left grid follows the right
		/// grid's column, and also its row when rows are synchronised.
		/// </summary>
		private void Handle_dgvCompareDetailRight_CurrentCellChanged(object sender, EventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			if (_is_Handling_dgvCompareDetailLeft_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailMiddle_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailBottom_CurrentCellChanged) { return; }
			if (_dgvCompareDetailRight.CurrentCell == null) { return; }
			if (_dgvCompareDetailLeft.DataSource == null) { return; }	//data has to be loaded
			if (_dgvCompareDetailLeft.Rows.Count == 0) { return; }	//data has to be loaded

			try
			{
				_is_Handling_dgvCompareDetailRight_CurrentCellChanged = true;
				if (_isSyncScrollRows)
					_dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[_dgvCompareDetailRight.CurrentCell.ColumnIndex, _dgvCompareDetailRight.CurrentCell.RowIndex];
				else
					_dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[_dgvCompareDetailRight.CurrentCell.ColumnIndex, _dgvCompareDetailLeft.CurrentCell.RowIndex];

				//update middle datagrid if appropriate
                usrRefreshCompareDetailMiddle();

                
                if (_isSyncScrollRows == true && pnlCompareDetailMiddle.Visible)
					_dgvCompareDetailMiddle.CurrentCell = _dgvCompareDetailMiddle[1, _dgvCompareDetailRight.CurrentCell.RowIndex];

				//update bottom datagrid if appropriate
				usrRefreshCompareDetailBottom();
			}
			catch
			{
			}
			finally
			{
				_is_Handling_dgvCompareDetailRight_CurrentCellChanged = false;
			}
		}

		/// <summary>
		/// Moves both side grids to the middle grid's row while each keeps its own column. The
		/// middle grid is not refreshed here, because its column has not changed; only the bottom
		/// grid is.
		/// </summary>
		private void Handle_dgvCompareDetailMiddle_CurrentCellChanged(object sender, EventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			// A hidden middle grid cannot be the source of a user selection, so its events are
			// ignored.
			if (pnlCompareDetailMiddle.Visible == false) { return; }
			if (_is_Handling_dgvCompareDetailLeft_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailRight_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailBottom_CurrentCellChanged) { return; }
			if (_dgvCompareDetailMiddle.CurrentCell == null) { return; }
			if (_dgvCompareDetailLeft.DataSource == null) { return; }	//data has to be loaded
			if (_dgvCompareDetailLeft.Rows.Count == 0) { return; }	//data has to be loaded
			if (_dgvCompareDetailRight.DataSource == null) { return; }	//data has to be loaded
			if (_dgvCompareDetailRight.Rows.Count == 0) { return; }	//data has to be loaded

			try
			{
				_is_Handling_dgvCompareDetailMiddle_CurrentCellChanged = true;
				// Left and right are both required to have rows, because each index is read from
				// the middle grid and applied to both sides.
				_dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[_dgvCompareDetailLeft.CurrentCell.ColumnIndex, _dgvCompareDetailMiddle.CurrentCell.RowIndex];
				_dgvCompareDetailRight.CurrentCell = _dgvCompareDetailRight[_dgvCompareDetailRight.CurrentCell.ColumnIndex, _dgvCompareDetailMiddle.CurrentCell.RowIndex];

				//update bottom datagrid if appropriate
				usrRefreshCompareDetailBottom();
			}
			catch
			{
			}
			finally
			{
				_is_Handling_dgvCompareDetailMiddle_CurrentCellChanged = false;
			}
		}

		/// <summary>
		/// Moves the side grids to the column chosen in the bottom grid, keeping their current
		/// rows, then rebuilds the middle grid for that column.
		/// </summary>
		private void Handle_dgvCompareDetailBottom_CurrentCellChanged(object sender, EventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			if (_is_Handling_dgvCompareDetailLeft_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailMiddle_CurrentCellChanged) { return; }
			if (_is_Handling_dgvCompareDetailRight_CurrentCellChanged) { return; }
			if (_dgvCompareDetailBottom.CurrentCell == null) { return; }
			if (_dgvCompareDetailLeft.DataSource == null || _dgvCompareDetailLeft.Rows.Count == 0) { return; }  //data must be loaded
			if (_dgvCompareDetailRight.DataSource == null || _dgvCompareDetailRight.Rows.Count == 0) { return; }  //data must be loaded

			try
			{
                _is_Handling_dgvCompareDetailBottom_CurrentCellChanged = true;
				// In side-by-side mode the bottom grid lists one data column per row, so its row
				// index is the side grids' column index. In stacked mode its column index maps
				// straight across.
				if (_isResultsBottomSideBySide)
				{
					_dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[_dgvCompareDetailBottom.CurrentCell.RowIndex, _dgvCompareDetailLeft.CurrentCell.RowIndex];
                    _dgvCompareDetailRight.CurrentCell = _dgvCompareDetailRight[_dgvCompareDetailBottom.CurrentCell.RowIndex, _dgvCompareDetailRight.CurrentCell.RowIndex];
				}
				else
				{
					_dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[_dgvCompareDetailBottom.CurrentCell.ColumnIndex, _dgvCompareDetailLeft.CurrentCell.RowIndex];
					_dgvCompareDetailRight.CurrentCell = _dgvCompareDetailRight[_dgvCompareDetailBottom.CurrentCell.ColumnIndex, _dgvCompareDetailRight.CurrentCell.RowIndex];
				}

				//update middle datagrid if appropriate
                usrRefreshCompareDetailMiddle();
			}
			catch
			{
			}
			finally
			{
				_is_Handling_dgvCompareDetailBottom_CurrentCellChanged = false;
			}
		}

		/// <summary>
		/// Copies the right grid's first visible column and row to the left grid and, when shown,
		/// to the middle grid. Setting FirstDisplayedScrolling… on the left raises the left grid's
		/// Scroll event, so the left-cancel flag is raised first to keep that handler from
		/// scrolling the right grid back.
		/// </summary>
		private void Handle_dgvCompareDetailRight_Scroll(object sender, ScrollEventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			if (_isCancel_Handle_dgvCompareDetailRight_Scroll) { return; }
			if (_dgvCompareDetailLeft.DataSource == null) { return; }	//data has to be loaded
			// A negative index means nothing is displayed yet, so there is no position to copy.
			if (_dgvCompareDetailRight.FirstDisplayedScrollingColumnIndex < 0) { return; }
			if (_dgvCompareDetailRight.FirstDisplayedScrollingRowIndex < 0) { return; }
			_isCancel_Handle_dgvCompareDetailLeft_Scroll = true;
			try
			{
				_dgvCompareDetailLeft.FirstDisplayedScrollingColumnIndex = _dgvCompareDetailRight.FirstDisplayedScrollingColumnIndex;
				_dgvCompareDetailLeft.FirstDisplayedScrollingRowIndex = _dgvCompareDetailRight.FirstDisplayedScrollingRowIndex;

                if (pnlCompareDetailMiddle.Visible)
                    _dgvCompareDetailMiddle.FirstDisplayedScrollingRowIndex = _dgvCompareDetailRight.FirstDisplayedScrollingRowIndex;
			} 
			catch {} // supress an occasional exception caused by resizing the form
			// Reached even after an exception, because the catch swallows everything, so the guard
			// is always lowered.
			_isCancel_Handle_dgvCompareDetailLeft_Scroll = false;
		}

		/// <summary>
		/// Mirror of the right scroll handler: the left grid drives the right and middle grids,
		/// with the right-cancel flag guarding against the echo.
		/// </summary>
		private void Handle_dgvCompareDetailLeft_Scroll(object sender, ScrollEventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			if (_isCancel_Handle_dgvCompareDetailLeft_Scroll) { return; }
			if (_dgvCompareDetailRight.DataSource == null) { return; }	//data has to be loaded
			if (_dgvCompareDetailLeft.FirstDisplayedScrollingColumnIndex < 0) { return; }
			if (_dgvCompareDetailLeft.FirstDisplayedScrollingRowIndex < 0) { return; }
			_isCancel_Handle_dgvCompareDetailRight_Scroll = true;
			try
			{
				_dgvCompareDetailRight.FirstDisplayedScrollingColumnIndex = _dgvCompareDetailLeft.FirstDisplayedScrollingColumnIndex;
				_dgvCompareDetailRight.FirstDisplayedScrollingRowIndex = _dgvCompareDetailLeft.FirstDisplayedScrollingRowIndex;

                if (pnlCompareDetailMiddle.Visible)
                    _dgvCompareDetailMiddle.FirstDisplayedScrollingRowIndex = _dgvCompareDetailLeft.FirstDisplayedScrollingRowIndex;
			} 
			catch {} // supress an occasional exception caused by resizing the form
			_isCancel_Handle_dgvCompareDetailRight_Scroll = false;
		}

		/// <summary>
		/// Copies a width change on the right grid to the same column index on the left. When the
		/// left grid has focus, the change is taken as one copied from the left, so it is not
		/// copied back.
		/// </summary>
		private void Handle_dgvCompareDetailRight_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			if (_dgvCompareDetailLeft.Focused) { return; }
			if (_dgvCompareDetailLeft.DataSource == null) { return; }	//data has to be loaded

			_dgvCompareDetailLeft.Columns[e.Column.Index].Width = _dgvCompareDetailRight.Columns[e.Column.Index].Width;
		}

		/// <summary>
		/// Mirror of the right width handler; a focused right grid marks the change as one copied
		/// from the right.
		/// </summary>
		private void Handle_dgvCompareDetailLeft_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (_resultDetailIsLoading) { return; }
			if (_dgvCompareDetailRight.Focused) { return; }
			if (_dgvCompareDetailRight.DataSource == null) { return; }	//data has to be loaded
			
            _dgvCompareDetailRight.Columns[e.Column.Index].Width = _dgvCompareDetailLeft.Columns[e.Column.Index].Width;
		}

        /// <summary>
        /// Each show menu item stores its filter, copies its icon and text onto the toolbar
        /// drop-down button, and reloads both side grids. The eight handlers differ only in the
        /// enum value and menu item.
        /// </summary>
        private void Handle_tsmiResultsShowAll_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowAll;
            tsbResultsShowSelection.Image = tsmiResultsShowAll.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowAll.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowDifferencesAndOrphans_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowDifferencesAndOrphans;
            tsbResultsShowSelection.Image = tsmiResultsShowDifferencesAndOrphans.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowDifferencesAndOrphans.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowDifferences_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowDifferences;
            tsbResultsShowSelection.Image = tsmiResultsShowDifferences.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowDifferences.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowOrphans_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowOrphans;
            tsbResultsShowSelection.Image = tsmiResultsShowOrphans.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowOrphans.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowLeftOrphans_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowLeftOrphans;
            tsbResultsShowSelection.Image = tsmiResultsShowLeftOrphans.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowLeftOrphans.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowRightOrphans_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowRightOrphans;
            tsbResultsShowSelection.Image = tsmiResultsShowRightSideOrphans.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowRightSideOrphans.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowMatches_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowMatches;
            tsbResultsShowSelection.Image = tsmiResultsShowMatches.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowMatches.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsmiResultsShowApproxMatches_Click(object sender, EventArgs e)
        {
            _currentResultsShowSelection = ResultsShowEnum.ResultsShowApproxMatches;
            tsbResultsShowSelection.Image = tsmiResultsShowApproxMatches.Image;
            tsbResultsShowSelection.ToolTipText = tsmiResultsShowApproxMatches.Text;
            usrLoadResultDetailLeftRightDataGridviews();
        }
        /// <summary>
        /// The cancel flag lets code change the selected row limit without triggering a reload.
        /// </summary>
        private void Handle_tscboResultsMaxRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isCancel_tscboResultsMaxRows_SelectedIndexChanged)
                return;

            usrLoadResultDetailLeftRightDataGridviews();
        }
        /// <summary>
        /// Switches between showing whitespace and showing it plainly. When switched on, null cells
        /// show the text "&lt;null&gt;". Spaces and tabs in string columns are also rewritten in
        /// the bound DataTables as '·' and '»'. Switching off swaps the marks back, so any '·' or
        /// '»' already present in the data also becomes a space or tab. The values change in the
        /// tables, not only on screen, so later reads from the cells see the marks.
        /// </summary>
        private void usrShowWhitespace(bool isShowWhitespace)
        {
            if (_dgvCompareDetailLeft.DataSource == null) { return; }

            usrSetStatus("Formatting Result Whitespace");
            #region piNull => ShowNull
            if (isShowWhitespace)
            {
                _dgvCompareDetailLeft.DefaultCellStyle.NullValue = "<null>";
                _dgvCompareDetailRight.DefaultCellStyle.NullValue = "<null>";
                _dgvCompareDetailBottom.DefaultCellStyle.NullValue = "<null>";
            }
            else
            {
                _dgvCompareDetailLeft.DefaultCellStyle.NullValue = null;
                _dgvCompareDetailRight.DefaultCellStyle.NullValue = null;
                _dgvCompareDetailBottom.DefaultCellStyle.NullValue = null;
            }
            #endregion piNull

            #region ' · '   and   ' » '
            // The left, right and bottom tables are edited directly, and the grids show the edits
            // through binding.
            DataTable dtD = _dgvCompareDetailLeft.DataSource;
            DataTable dtT = _dgvCompareDetailRight.DataSource;
            DataTable dtB = _dgvCompareDetailBottom.DataSource;                     

            Type streamType = Type.GetType("System.String");

            char[] strip = { ' ', '\t' };	//search 
            char[] strap = { '·', '»' };	//replace this using strip

            // j starts at 2 to skip the row value and status columns. The left table's column
            // types and row count also drive the right table, so both tables must share layout and
            // row count.
            for (int j = 2; j < dtD.Columns.Count; j++)
            {
                if (dtD.Columns[j].DataType.Equals(streamType))
                {
                    for (int i = 0; i < dtD.Rows.Count; i++)
                    {

                        // DBNull cells are left alone so that nulls stay null instead of becoming
                        // text.
                        if (dtD.Rows[i][j] != System.DBNull.Value)
                        {
                            string len = dtD.Rows[i][j].ToString();
                            if (isShowWhitespace)
                            {
                                // The IndexOfAny test skips values with nothing to replace, so
                                // unchanged cells are not written back.
                                if (len.IndexOfAny(strip) >= 0) { dtD.Rows[i][j] = len.Replace(' ', '·').Replace('\t', '»'); }
                            }
                            else
                            {
                                if (len.IndexOfAny(strap) >= 0) { dtD.Rows[i][j] = len.Replace('·', ' ').Replace('»', '\t'); }
                            }
                        }

                        if (dtT.Rows[i][j] != System.DBNull.Value)
                        {
                            string len = dtT.Rows[i][j].ToString();
                            if (isShowWhitespace)
                            {
                                if (len.IndexOfAny(strip) >= 0) { dtT.Rows[i][j] = len.Replace(' ', '·').Replace('\t', '»'); }
                            }
                            else
                            {
                                if (len.IndexOfAny(strap) >= 0) { dtT.Rows[i][j] = len.Replace('·', ' ').Replace('»', '\t'); }
                            }
                        }

                        // In stacked mode the bottom table has the same columns and two rows, one
                        // per side, so it is handled only while i is 0 or 1. In side-by-side mode
                        // its layout differs and it is skipped.
                        if (_isResultsBottomSideBySide == false && i < 2)
                        {
                            string len1 = dtB.Rows[i][j].ToString();
                            if (isShowWhitespace)
                            {
                                if (len1.IndexOfAny(strip) >= 0) { dtB.Rows[i][j] = len1.Replace(' ', '·').Replace('\t', '»'); }
                            }
                            else
                            {
                                if (len1.IndexOfAny(strap) >= 0) { dtB.Rows[i][j] = len1.Replace('·', ' ').Replace('»', '\t'); }
                            }
                        }

                    }
                }
            }
            #endregion ' · '   and   ' » '
            usrClearStatus();
        }

        /// <summary>
        /// Rebuilds the middle grid for the column currently selected in both side grids. Each
        /// output row holds the left grid's column 0 value and a difference. Orphans and equal
        /// values get null. Numbers get left minus right, rounded to the wider decimal precision
        /// shown. Dates get right minus left in days, and other differing text gets "X". The grid
        /// is bound under _resultDetailIsLoading so its events are ignored while binding.
        /// </summary>
        private void usrRefreshCompareDetailMiddle()
        {
            //exit now if not necessary
            if (!pnlCompareDetailMiddle.Visible) { return; }

            //exit now if data not yet loaded
            if (this.usrSelectedResult == null) { return; }
            if (_dgvCompareDetailLeft.CurrentCell == null || _dgvCompareDetailRight.CurrentCell == null) { return; }
            // The columns of the last build are cached, so moving between rows of the same column
            // does not rebuild the grid. Moving to another column, or resetting these fields,
            // forces a rebuild.
            if (_dgvCompareDetailLeft.CurrentCell.ColumnIndex == this._resultDetailLastColLeft && _dgvCompareDetailRight.CurrentCell.ColumnIndex == this._resultDetailLastColRight) { return; }

            if (_dgvCompareDetailLeft.CurrentCell.ColumnIndex < 0) { return; }
            if (_dgvCompareDetailRight.CurrentCell.ColumnIndex < 0) { return; }
            // A difference is only meaningful when both grids point at the same column.
            if (_dgvCompareDetailLeft.CurrentCell.ColumnIndex != _dgvCompareDetailRight.CurrentCell.ColumnIndex) { return; }
            if (_dgvCompareDetailLeft.RowCount != _dgvCompareDetailRight.RowCount) { return; }    //data changed, being formated

            // The cache is updated before building, so a later call for the same columns returns
            // early.
            _resultDetailLastColLeft = _dgvCompareDetailLeft.CurrentCell.ColumnIndex;
            _resultDetailLastColRight = _dgvCompareDetailRight.CurrentCell.ColumnIndex;

            // The grid is unbound before the old table is replaced.
            _dgvCompareDetailMiddle.DataSource = null;
            _dtCompareDetailMiddle = new DataTable();
		    _dtCompareDetailMiddle.Columns.Add("row", Type.GetType("System.String"));
            _dtCompareDetailMiddle.Columns.Add("diff", Type.GetType("System.String"));

            int wasMax = 0;

            //iterate through edge-left datagrid, and calculate diff for each cell in selected columns.
            for (int i = 0; i < _dgvCompareDetailLeft.RowCount; i++)
            {
                string rowSuffix = _dgvCompareDetailLeft[0, i].Value.ToString();

                //orphans don't have a difference
                if (_dgvCompareDetailLeft[1, i].Value.ToString() == "o")  //is orphan
                {
                    _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, DBNull.Value });
                }
                else
                {
                    // Values are compared as their displayed text and parsed back, so numbers and
                    // dates are read using the current culture.
                    string l1 = _dgvCompareDetailLeft[this._resultDetailLastColLeft, i].Value.ToString();
                    string r1 = _dgvCompareDetailRight[this._resultDetailLastColRight, i].Value.ToString();


                    double l1asDouble = 0D;
                    double r1asDouble = 0D;
                    DateTime l1asDate;
                    DateTime r1asDate;
                    // Test whether the strings can be converted to numbers.
                    if (double.TryParse(l1, out l1asDouble) && double.TryParse(r1, out r1asDouble))
                    {
                        //round back to origina precision
                        string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                        int lseen = 0;
                        if (l1.LastIndexOf(separator) > 0)
                        {
                            // Digits after the last decimal separator give the decimal places
                            // shown, e.g. "12.345" has length 6, '.' at index 2, so 6 - 3 = 3
                            // places. A '.' at index 0 is not counted, so ".5" counts as 0 places.
                            lseen = l1.Length - (l1.LastIndexOf(separator) + 1);
                        }
                        int rseen = 0;
                        if (r1.LastIndexOf(separator) > 0)
                        {
                            rseen = r1.Length - (r1.LastIndexOf(separator) + 1);
                        }
                        //round to the larger of the two "precisions"; text with an exponent shows no such
                        //precision, so its difference is not rounded
                        wasMax = Math.Min(Math.Max(lseen, rseen), 15);
                        // Worked example: "1.25" and "1.2" give lseen 2 and rseen 1, so wasMax is
                        // 2 and 1.25 − 1.2 rounds to 0.05, hiding binary noise such as
                        // 0.0500000000000000444. The cap of 15 keeps the digit count within
                        // Math.Round's allowed range.
                        double diff = (l1 + r1).ToUpperInvariant().Contains("E") ? l1asDouble - r1asDouble : Math.Round(l1asDouble - r1asDouble, wasMax, MidpointRounding.AwayFromZero);

                        // A zero difference is stored as null so the cell stays blank.
                        if (diff == 0D)
                        { _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, DBNull.Value }); }
                        else
                        { _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, diff }); }
                    }

                    else	//strings
                        // Test whether the strings can be converted to dates.
                        if (DateTime.TryParse(l1, out l1asDate) && DateTime.TryParse(r1, out r1asDate))
                        {
                            // Here the sign is right minus left, the reverse of the numeric case.
                            // Example: a right value one and a half days after the left gives "1.5
                            // days".
                            TimeSpan diff = new TimeSpan(r1asDate.Ticks - l1asDate.Ticks);
                            if (diff.TotalDays == 0D)
                            { _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, DBNull.Value }); }
                            else
                            { _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, diff.TotalDays.ToString() + " days" }); }
                        }
                        //else not a date or number, value might be empty, though
                        else if (l1 != r1)
                        { _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, "X" }); }
                        else // not (l1 != r1)
                        { _dtCompareDetailMiddle.Rows.Add(new Object[] { rowSuffix, DBNull.Value }); }
                }
            }

            _dgvCompareDetailMiddle.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Binding raises grid events, so the flag makes the handlers above return during the
            // assignment.
            _resultDetailIsLoading = true;
            _dgvCompareDetailMiddle.DataSource = _dtCompareDetailMiddle;
            _resultDetailIsLoading = false;

            _dgvCompareDetailMiddle.Columns[0].HeaderText = String.Empty;
            _dgvCompareDetailMiddle.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;
			// Column 0 is hidden, which is why the handlers select column 1 when moving the middle
			// grid's current cell.
			_dgvCompareDetailMiddle.Columns[0].Visible= false;
            _dgvCompareDetailMiddle.AutoResizeColumnHeadersHeight();
            _dgvCompareDetailMiddle.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

            // Sorting is disabled so that middle row i always matches row i of the left and right
            // grids, as the handlers rely on.
            foreach (DataGridViewColumn col in _dgvCompareDetailMiddle.Columns)
            { col.SortMode = DataGridViewColumnSortMode.NotSortable; }
        }
	}
}
