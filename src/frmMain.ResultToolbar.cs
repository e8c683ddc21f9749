/*
 * Rebuilds the bottom detail grid from the current rows of the left and right detail grids,
 * toggles the result layouts and display flags, saves the selected result as an HTML report, and
 * moves the left grid's current cell to the next or previous differing value. The bottom grid is
 * rebuilt only when either current row changes. _resultDetailLastRowLeft and
 * _resultDetailLastRowRight remember the rows last shown, and the bottom-layout toggle resets them
 * to -1 to force a rebuild. The flags _isResultsBottomSideBySide, _isSyncScrollRows and
 * _isResultsSideBySide are flipped by the toolbar handlers and read here when the grids are
 * filled, coloured or docked. The bottom refresh and the four difference searches compare the left
 * and right detail grids cell by cell at the same row and column index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaldaTra.Common;
using dbCompare.Properties;
using DaldaTra.Controls.sbDataGridView;
using System.Text.RegularExpressions;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Linq;
using System.Security.Cryptography;

using System.IO;
using System.Data;

namespace dbCompare
{
    public partial class frmMain : Form
    {

        #region "Handlers for Detail Results TSB Buttons"

        /// <summary>
        /// Fills _dgvCompareDetailBottom with the current left row and the current right row, then
        /// colours it and selects the cell that matches the left grid's current column. Stacked
        /// layout gives two rows, left above right, with the detail columns across. Side-by-side
        /// layout gives one row per column, with the field names and values of both sides and a
        /// numeric difference between them. It does nothing without a selected result or without
        /// current cells in both detail grids.
        /// </summary>
        private void usrRefreshCompareDetailBottom()
        {
            if (this.usrSelectedResult == null)
            {
                return;
            }
            if (_dgvCompareDetailLeft.CurrentCell == null || _dgvCompareDetailRight.CurrentCell == null)
            {
                return;
            }

            // Neither current row has moved since the last rebuild, so only the highlighted cell
            // follows the left grid's column. The table and its colouring are kept.
            if (_dgvCompareDetailLeft.CurrentCell.RowIndex == this._resultDetailLastRowLeft && _dgvCompareDetailRight.CurrentCell.RowIndex == this._resultDetailLastRowRight)
            {
                if (this._isResultsBottomSideBySide)
                {
                    // In side-by-side layout each source column is a bottom row, so the left
                    // column index becomes the row index. Example: left column 4 selects bottom
                    // cell (0, 4).
                    _dgvCompareDetailBottom.CurrentCell = _dgvCompareDetailBottom[0, _dgvCompareDetailLeft.CurrentCell.ColumnIndex];
                }
                else
                {
                    _dgvCompareDetailBottom.CurrentCell = _dgvCompareDetailBottom[_dgvCompareDetailLeft.CurrentCell.ColumnIndex, 0];
                }
                return;
            }

            // A negative row index cannot index DataSource.Rows below, so the rebuild is skipped
            // and the cached rows stay as they were.
            if (_dgvCompareDetailLeft.CurrentCell.RowIndex < 0)
            {
                return;
            }
            if (_dgvCompareDetailRight.CurrentCell.RowIndex < 0)
            {
                return;
            }
            // The rows are cached before the rebuild, so the next call with the same rows takes
            // the early path above.
            this._resultDetailLastRowLeft = _dgvCompareDetailLeft.CurrentCell.RowIndex;
            this._resultDetailLastRowRight = _dgvCompareDetailRight.CurrentCell.RowIndex;

            // The grid is detached before _dtCompareDetailBottom is replaced, so the grid never
            // stays bound to the old table while the new one is built.
            _dgvCompareDetailBottom.DataSource = null;
            if (!this._isResultsBottomSideBySide)
            {
                // Clone copies the left table's columns without its rows, so bottom column i lines
                // up with left column i. The header and colouring loops below rely on this.
                _dtCompareDetailBottom = _dgvCompareDetailLeft.DataSource.Clone();
                // Row 0 holds the left values and row 1 the right values. The right ItemArray is
                // loaded into the left's schema by position.
                _dtCompareDetailBottom.Rows.Add(_dgvCompareDetailLeft.DataSource.Rows[this._resultDetailLastRowLeft].ItemArray);
                _dtCompareDetailBottom.Rows.Add(_dgvCompareDetailRight.DataSource.Rows[this._resultDetailLastRowRight].ItemArray);
            }
            else
            {
                // Columns added by name only are string columns. The diff column starts as DBNull
                // and is filled only for differing values that both parse as numbers.
                _dtCompareDetailBottom = new DataTable();
                _dtCompareDetailBottom.Columns.Add("Left Field");
                _dtCompareDetailBottom.Columns.Add("Left Value");
                _dtCompareDetailBottom.Columns.Add("diff");
                _dtCompareDetailBottom.Columns.Add("Right Value");
                _dtCompareDetailBottom.Columns.Add("Right Field");
                // The loop runs over the left grid's columns and uses the same index i on the
                // right. The right grid therefore needs at least as many columns as the left.
                for (int i = 0; i < _dgvCompareDetailLeft.ColumnCount; i++)
                {
                    string colLeft = _dgvCompareDetailLeft.DataSource.Columns[i].ColumnName;
                    string colRight = _dgvCompareDetailRight.DataSource.Columns[i].ColumnName;
                    // Rows.Add returns the new DataRow, so the value comparison and the diff below
                    // work on the stored values rather than on the grid cells.
                    DataRow row = _dtCompareDetailBottom.Rows.Add(new object[] {
                        colLeft
                        , _dgvCompareDetailLeft[i, this._resultDetailLastRowLeft].Value
                        , System.DBNull.Value
                        , _dgvCompareDetailRight[i, this._resultDetailLastRowRight].Value
                        , colRight
                    });

                    // Equal values leave the diff cell at DBNull. Unequal values get a diff only
                    // when both texts parse as doubles in the current culture.
                    if (!row[1].Equals(row[3]))
                    {
                        //numbers
                        string valueLeft = row[1].ToString();
                        string valueRight = row[3].ToString();
                        double valueLeftNumber = 0;
                        double valueRightNumber = 0;
                        if (double.TryParse(valueLeft, out valueLeftNumber) && double.TryParse(valueRight, out valueRightNumber))
                        {
                            // The rounding precision is the larger count of digits after the
                            // decimal separator in either value's text, at most 15, which removes
                            // floating-point noise. Example: 1.25 - 1.1 gives 0.15000000000000002,
                            // and with 2 decimals it rounds to 0.15. A value without a separator
                            // adds no decimals. A difference of values with an exponent is not rounded.
                            int decimals = 0;
                            // The decimal separator is looked up from the current culture, the
                            // same culture double.TryParse used above. The digit count then agrees
                            // with how the text was parsed.
                            int posLeft = valueLeft.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                            int posRight = valueRight.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                            if (posLeft >= 0)
                            {
                                decimals = valueLeft.Length - posLeft - 1;
                            }
                            if (posRight >= 0)
                            {
                                decimals = System.Math.Max(decimals, valueRight.Length - posRight - 1);
                            }
                            // Math.Round accepts at most 15 fractional digits, which is why the
                            // count is capped. With "E" in either text, the raw difference is
                            // stored instead.
                            row[2] = (valueLeft + valueRight).ToUpperInvariant().Contains("E") ? valueLeftNumber - valueRightNumber : System.Math.Round(valueLeftNumber - valueRightNumber, System.Math.Min(decimals, 15), System.MidpointRounding.AwayFromZero);
                        }
                    }
                }
                // The first two data columns are leading columns, not fields, so their field names
                // are replaced by the labels "row" and "type". The colouring loops start at index
                // 2 for this reason.
                this._dtCompareDetailBottom.Rows[0][0] = "row";
                this._dtCompareDetailBottom.Rows[0][4] = "row";
                this._dtCompareDetailBottom.Rows[1][0] = "type";
                this._dtCompareDetailBottom.Rows[1][4] = "type";
            }

            // Cell selection lets the current-cell updates at the end pick a single cell rather
            // than a whole row or column.
            _dgvCompareDetailBottom.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _dgvCompareDetailBottom.DataSource = _dtCompareDetailBottom;
            foreach (DataGridViewColumn col in _dgvCompareDetailBottom.Columns)
            {
                // Sorting is turned off because the rows have a fixed meaning: left above right,
                // or the leading rows first in field order. A sort would break the index-based
                // colouring and the cell selection.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // ***** Section for Bottom **********************
            if (this._isResultsBottomSideBySide)
            {
                // Side By side Results Layout
                _dgvCompareDetailBottom.Rows[0].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                _dgvCompareDetailBottom.Rows[1].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                // The loop starts at 2, which skips the "row" and "type" rows that are greyed
                // above. The category is looked up by the left field name in column 0.
                for (int i = 2; i < _dgvCompareDetailBottom.Rows.Count; i++)
                {
                    DataGridViewRow row = _dgvCompareDetailBottom.Rows[i];
                    string col = row.Cells[0].Value.ToString();
                    // Only Key and Ignored columns are recoloured. Other categories keep the
                    // default style.
                    switch (usrSelectedResult.ColumnCatagory(col))
                    {
                        case ColumnTypeEnum.Key:
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
                            break;
                        case ColumnTypeEnum.Ignored:
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
                            row.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                            break;
                    }
                }
                if (_isSyncScrollRows)
                {
                    // The left value of the second leading row decides the colouring. With "o",
                    // one whole side is greyed and the other shown in blue, depending on whether
                    // the right value of the third row, the first key column, is empty. With "x",
                    // differences are marked per field as in the unsynced branch below.
                    if (_dgvCompareDetailBottom[1, 1].Value.Equals("o"))
                    {
                        // The Rows.Count check keeps the row 2 lookup in range when the table has
                        // only the two leading rows. Colouring is set per column here, so it
                        // covers every row.
                        if (_dgvCompareDetailBottom.Rows.Count > 2 && _dgvCompareDetailBottom.Rows[2].Cells[3].Value.ToString() == string.Empty)
                        {
                            _dgvCompareDetailBottom.Columns[0].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                            _dgvCompareDetailBottom.Columns[1].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                            _dgvCompareDetailBottom.Columns[3].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                            _dgvCompareDetailBottom.Columns[4].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                        }
                        else
                        {
                            _dgvCompareDetailBottom.Columns[0].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                            _dgvCompareDetailBottom.Columns[1].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                            _dgvCompareDetailBottom.Columns[3].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                            _dgvCompareDetailBottom.Columns[4].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        }
                    }
                    else if (_dgvCompareDetailBottom[1, 1].Value.Equals("x"))
                    {
                        // Same marking as the unsynced branch: field names turn red when the
                        // result lists the column as a difference, and the value and diff cells
                        // turn red when the two values differ.
                        for (int i = 2; i < _dgvCompareDetailBottom.Rows.Count; i++)
                        {
                            DataGridViewRow row = _dgvCompareDetailBottom.Rows[i];
                            string col = row.Cells[0].Value.ToString();

                            // remove trailing function label
                            int pos = col.IndexOf('(');
                            // pos > 0 keeps a name that starts with '(' as it is. Example: "Amount
                            // (sum)" becomes "Amount" before the difference lookup.
                            if (pos > 0)
                            {
                                col = col.Substring(0, pos).Trim();
                            }

                            if (usrSelectedResult.ColumnIsDifference(col))
                            {
                                row.Cells[0].Style.ForeColor = System.Drawing.Color.Red;
                                row.Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                            }
                            // Compares the Left Value and Right Value cells. Values that match
                            // still get no red even in a column listed as a difference.
                            if (!row.Cells[1].Value.Equals(row.Cells[3].Value))
                            {
                                row.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                row.Cells[2].Style.ForeColor = System.Drawing.Color.Red;
                                row.Cells[3].Style.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                    }
                }
                else
                {
                    // Same rules as the synced "x" case, applied to every field row whatever the
                    // type flag holds.
                    for (int i = 2; i < _dgvCompareDetailBottom.Rows.Count; i++)
                    {
                        DataGridViewRow row = _dgvCompareDetailBottom.Rows[i];
                        string col = row.Cells[0].Value.ToString();

                        // remove trailing function label
                        int pos = col.IndexOf('(');
                        if (pos > 0)
                        {
                            col = col.Substring(0, pos).Trim();
                        }

                        if (usrSelectedResult.ColumnIsDifference(col))
                        {
                            row.Cells[0].Style.ForeColor = System.Drawing.Color.Red;
                            row.Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        if (!row.Cells[1].Value.Equals(row.Cells[3].Value))
                        {
                            row.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            row.Cells[2].Style.ForeColor = System.Drawing.Color.Red;
                            row.Cells[3].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
            else
            {
                // Stacked Results Layout
                for (int i = 2; i < _dgvCompareDetailLeft.DataSource.Columns.Count; i++)
                {
                    // Headers start at index 2 because the two leading columns keep their names.
                    // Bottom column i matches left and right column i because the table is a clone
                    // of the left schema.
                    string col = _dgvCompareDetailLeft.DataSource.Columns[i].ColumnName;
                    string colR = _dgvCompareDetailRight.DataSource.Columns[i].ColumnName;
                    if (col == colR)
                    {
                        _dgvCompareDetailBottom.Columns[i].HeaderText = col;
                    }
                    else
                    {
                        // Differing column names are shown on two lines, left name above right
                        // name. Example: "Qty" and "Quantity" give the header "Qty\nQuantity".
                        _dgvCompareDetailBottom.Columns[i].HeaderText = string.Format("{0}\n{1}", col, colR);
                    }
                }
                // The two-line headers need a taller header row, so the height is resized after
                // all the header texts are set.
                _dgvCompareDetailBottom.AutoResizeColumnHeadersHeight();

                _dgvCompareDetailBottom.Columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                _dgvCompareDetailBottom.Columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;

                // Colours whole columns by category, looked up by the left column name. The two
                // leading columns were greyed above.
                for (int i = 2; i < _dgvCompareDetailBottom.Columns.Count; i++)
                {
                    DataGridViewColumn col = _dgvCompareDetailBottom.Columns[i];
                    string colName = _dgvCompareDetailLeft.DataSource.Columns[i].ColumnName;
                    switch (usrSelectedResult.ColumnCatagory(colName))
                    {
                        case ColumnTypeEnum.Key:
                            col.DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
                            break;
                        case ColumnTypeEnum.Ignored:
                            col.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
                            col.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                            break;
                    }
                }

                if (_isSyncScrollRows)
                {
                    // An "o" in the type column of either row makes both rows blue, with no
                    // per-field red marking.
                    if (_dgvCompareDetailBottom[1, 0].Value.Equals("o") || _dgvCompareDetailBottom[1, 1].Value.Equals("o"))
                    {
                        _dgvCompareDetailBottom.Rows[0].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                        _dgvCompareDetailBottom.Rows[1].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                    }
                    else
                    {
                        // Otherwise a header turns red for a column listed as a difference, and
                        // the two cells of a column turn red when the left and right values
                        // differ.
                        for (int i = 2; i < _dgvCompareDetailBottom.Columns.Count; i++)
                        {
                            string colName = _dgvCompareDetailLeft.DataSource.Columns[i].ColumnName;
                            if (usrSelectedResult.ColumnIsDifference(colName))
                            {
                                _dgvCompareDetailBottom.Columns[i].HeaderCell.Style.ForeColor = System.Drawing.Color.Red;
                            }
                            if (!_dgvCompareDetailBottom[i, 0].Value.Equals(_dgvCompareDetailBottom[i, 1].Value))
                            {
                                _dgvCompareDetailBottom[i, 0].Style.ForeColor = System.Drawing.Color.Red;
                                _dgvCompareDetailBottom[i, 1].Style.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                    }
                }
                else
                {
                    // The same per-column marking as the synced non-"o" case, used whenever rows
                    // are not synced.
                    for (int i = 2; i < _dgvCompareDetailBottom.Columns.Count; i++)
                    {
                        string colName = _dgvCompareDetailLeft.DataSource.Columns[i].ColumnName;
                        if (usrSelectedResult.ColumnIsDifference(colName))
                        {
                            _dgvCompareDetailBottom.Columns[i].HeaderCell.Style.ForeColor = System.Drawing.Color.Red;
                        }
                        if (!_dgvCompareDetailBottom[i, 0].Value.Equals(_dgvCompareDetailBottom[i, 1].Value))
                        {
                            _dgvCompareDetailBottom[i, 0].Style.ForeColor = System.Drawing.Color.Red;
                            _dgvCompareDetailBottom[i, 1].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
            // Columns are auto-sized first and then capped at 300 pixels. Rows and header height
            // are resized last, so they fit the final widths.
            _dgvCompareDetailBottom.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            _dgvCompareDetailBottom.AutoResizeColumns();
            for (int i = 0; i < _dgvCompareDetailBottom.ColumnCount; i++)
            {
                _dgvCompareDetailBottom.Columns[i].Width = System.Math.Min(300, _dgvCompareDetailBottom.Columns[i].Width);
            }
            _dgvCompareDetailBottom.AutoResizeRows();
            _dgvCompareDetailBottom.AutoResizeColumnHeadersHeight();

            if (this._isResultsBottomSideBySide)
            {
                // Moves the selection to the bottom cell that matches the left grid's current
                // column, as the early path does when the rows are unchanged.
                _dgvCompareDetailBottom.CurrentCell = _dgvCompareDetailBottom[0, _dgvCompareDetailLeft.CurrentCell.ColumnIndex];
            }
            else
            {
                _dgvCompareDetailBottom.CurrentCell = _dgvCompareDetailBottom[_dgvCompareDetailLeft.CurrentCell.ColumnIndex, 0];
            }
        }

        /// <summary>
        /// Flips the whitespace flag, mirrors it on the button's checked state and passes the new
        /// value to usrShowWhitespace.
        /// </summary>
        private void Handle_tsbResultsWhitespace_Click(object sender, EventArgs e)
        {
            this._isShowWhitespaceNulls = !this._isShowWhitespaceNulls;
            tsbResultsWhitespace.Checked = this._isShowWhitespaceNulls;
            this.usrShowWhitespace(_isShowWhitespaceNulls);
        }

        private void Handle_tsbResultsBottomLayout_Click(object sender, EventArgs e)
        {
            // Switches the bottom grid between stacked and side-by-side. The button image shows
            // the chosen layout.
            this._isResultsBottomSideBySide = !this._isResultsBottomSideBySide;
            if (this._isResultsBottomSideBySide)
            {
                this.tsbResultsBottomLayout.Image = Resources.ResultBottomPivotVertical;
            }
            else
            {
                this.tsbResultsBottomLayout.Image = Resources.ResultBottomPivotHorizontal;
            }
            // The current rows are still the same, so the cached row indexes are set to -1 to stop
            // the refresh from taking its early path and keeping the old table shape.
            this._resultDetailLastRowLeft = -1;
            this._resultDetailLastRowRight = -1;
            this.usrRefreshCompareDetailBottom();
            this.usrRefreshCompareDetailMiddle();
        }
        /// <summary>
        /// The splitter is shown or hidden together with the bottom panel.
        /// </summary>
        private void Handle_tsbResultsToggleBottomDetail_Click(object sender, EventArgs e)
        {
            this.pnlCompareDetailBottom.Visible = !this.pnlCompareDetailBottom.Visible;
            this.splCompareDetailBottom.Visible = this.pnlCompareDetailBottom.Visible;
        }

        /// <summary>
        /// Flips the left/right detail layout. The middle panel and its splitter show only in
        /// side-by-side layout, and only while Show Differences is checked.
        /// </summary>
        private void Handle_tsbResultsLayout_Click(object sender, EventArgs e)
        {
            this._isResultsSideBySide = !this._isResultsSideBySide;
            if (this._isResultsSideBySide)
            {
                this.pnlCompareDetailMiddle.Visible = tsbResultsShowDifferences.Checked;
                this.splCompareDetailMiddle.Visible = tsbResultsShowDifferences.Checked;
            }
            else
            {
                this.pnlCompareDetailMiddle.Visible = false;
                this.splCompareDetailMiddle.Visible = false;
            }
            // Redocks the panels for the new layout.
            this.usrResultsConfigureLayout();
        }
        /// <summary>
        /// Docks the left detail panel and its splitter to the left in side-by-side layout, or to
        /// the top in stacked layout. The resize handler is then called with null arguments so the
        /// panel sizes are recomputed for the new docking.
        /// </summary>
        private void usrResultsConfigureLayout()
        {
            if (this._isResultsSideBySide)
            {
                this.pnlCompareDetailLeft.Dock = DockStyle.Left;
                this.splCompareDetailLeft.Dock = DockStyle.Left;
                this.Handle_pnlCompareDetailLeftRight_Resize(null, null);
            }
            else
            {
                this.pnlCompareDetailLeft.Dock = DockStyle.Top;
                this.splCompareDetailLeft.Dock = DockStyle.Top;
                this.Handle_pnlCompareDetailLeftRight_Resize(null, null);
            }
        }

        private void Handle_tsbResultSummaryPrint_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes the selected result as an HTML report to a file the user chooses. The suggested
        /// name is the result name and its run timestamp, with colons turned into hyphens and any
        /// characters not allowed in file names removed.
        /// </summary>
        private void Handle_tsbResultSummarySave_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            // ***** Get Temp File Name ***********
            string fileName = string.Format("{0} @ {1}", usrSelectedResult.Name, usrSelectedResult.RunTs.Replace(':', '-'));

            // The invalid characters are escaped and placed inside a regex character class.
            string invalids = "[" + System.Text.RegularExpressions.Regex.Escape(string.Join("", System.IO.Path.GetInvalidFileNameChars())) + "]";
            // The regex removes every character that Path.GetInvalidFileNameChars reports. This
            // keeps the suggested name valid for the dialog.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(invalids, System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
            fileName = regex.Replace(fileName, "");
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = fileName;
                // The dialog opens in the folder last used for a save. The folder is stored again
                // only after OK, so a cancelled dialog leaves it unchanged.
                dlg.InitialDirectory = clsAppSettings.dbCompare_Application_LastSaveFolder;
                dlg.Title = "Save Report";
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = true;
                dlg.OverwritePrompt = true;
                dlg.DefaultExt = "html";
                dlg.Filter = "HTML files (*.html)|*.html|All files (*.*)|*.*";
                // RestoreDirectory resets the process's current directory after the dialog closes,
                // so the chosen folder does not change later relative paths.
                dlg.RestoreDirectory = true;
                dlg.ValidateNames = true;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                clsAppSettings.dbCompare_Application_LastSaveFolder = new FileInfo(dlg.FileName).DirectoryName;
                fileName = dlg.FileName;
            }

            if (File.Exists(fileName))
            {
                // A read-only existing file would make the StreamWriter open fail. The attributes
                // are reset to Normal, which also clears any other attributes the file had.
                if (((File.GetAttributes(fileName)) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
            }
            // With append set to false, the StreamWriter replaces any existing content of the file
            // with the HTML report.
            using (StreamWriter outfile = new StreamWriter(fileName, false))
            {
                outfile.WriteLine(this.usrSelectedResult.SetResultHTML(true, true));
                outfile.Flush();
                outfile.Close();
            }
        }
        /// <summary>
        /// Opens the editor for the selected result by its ID. It does nothing when no result is
        /// selected.
        /// </summary>
        private void Handle_tsbResultSummaryEdit_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }
            this.usrResultEdit(this.usrSelectedResult.ID);
        }

        /// <summary>
        /// Moves the left grid's current cell to the next differing value, searching column by
        /// column from the current cell. Only columns that the result lists as a difference are
        /// checked, and the left and right cells at the same row and column are compared. It ends
        /// with a message when nothing further is found.
        /// </summary>
        private void Handle_tsbResultsNextDifferenceByCol_Click(object sender, EventArgs e)
        {
            if (_dgvCompareDetailLeft.DataSource == null || _dgvCompareDetailLeft.RowCount == 0)
            {
                return;
            }
            if (_dgvCompareDetailRight.DataSource == null || _dgvCompareDetailRight.RowCount == 0)
            {
                return;
            }
            if (usrSelectedResult == null)
            {
                return;
            }
            // The column names come from the left table. Grid column c is taken to be table column
            // c.
            DataTable dt = _dgvCompareDetailLeft.DataSource;
            // The finally block restores the status text and cursor on every exit, including the
            // early return when a match is found.
            try
            {
                this.usrSetStatus("Searching For Next Difference (By Columns)");
                this.Cursor = Cursors.WaitCursor;
                int rStart = _dgvCompareDetailLeft.CurrentCell.RowIndex;
                // Example: from cell (3, 5), column 3 is checked from row 5 down, then column 4
                // and each later column from row 0.
                for (int c = _dgvCompareDetailLeft.CurrentCell.ColumnIndex; c < _dgvCompareDetailLeft.ColumnCount; c++)
                {
                    if (usrSelectedResult.ColumnIsDifference(dt.Columns[c].ColumnName))
                    {
                        for (int r = rStart; r < _dgvCompareDetailLeft.RowCount; r++)
                        {
                            if (!_dgvCompareDetailLeft[c, r].Value.Equals(_dgvCompareDetailRight[c, r].Value))
                            {
                                // The current cell is itself a differing cell after an earlier
                                // jump, so it is skipped. Without this check, repeated clicks
                                // would never move.
                                if (c != _dgvCompareDetailLeft.CurrentCell.ColumnIndex || r != _dgvCompareDetailLeft.CurrentCell.RowIndex)
                                {
                                    _dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[c, r];
                                    return;
                                }
                            }
                        }
                    }
                    rStart = 0;
                }
            }
            finally
            {
                this.usrClearStatus();
                this.Cursor = Cursors.Default;
            }
            // The message is reached only when every candidate column has been searched without a
            // match.
            AppMain.AppMessageBoxInfo("No Further Differences Found");
        }
        /// <summary>
        /// Mirror of the next-by-column search: columns are searched from the current one toward
        /// column 0, and within each column the rows run upward.
        /// </summary>
        private void Handle_tsbResultsPrevDifferenceByCol_Click(object sender, EventArgs e)
        {
            if (_dgvCompareDetailLeft.DataSource == null || _dgvCompareDetailLeft.RowCount == 0)
            {
                return;
            }
            if (_dgvCompareDetailRight.DataSource == null || _dgvCompareDetailRight.RowCount == 0)
            {
                return;
            }
            if (usrSelectedResult == null)
            {
                return;
            }
            DataTable dt = _dgvCompareDetailLeft.DataSource;
            try
            {
                this.usrSetStatus("Searching For Previous Difference (By Columns)");
                this.Cursor = Cursors.WaitCursor;
                int rStart = _dgvCompareDetailLeft.CurrentCell.RowIndex;
                // The first column is searched upward from the current row. Each earlier column is
                // searched from its last row, since rStart is reset below.
                for (int c = _dgvCompareDetailLeft.CurrentCell.ColumnIndex; c >= 0; c--)
                {
                    if (usrSelectedResult.ColumnIsDifference(dt.Columns[c].ColumnName))
                    {
                        for (int r = rStart; r >= 0; r--)
                        {
                            if (!_dgvCompareDetailLeft[c, r].Value.Equals(_dgvCompareDetailRight[c, r].Value))
                            {
                                if (c != _dgvCompareDetailLeft.CurrentCell.ColumnIndex || r != _dgvCompareDetailLeft.CurrentCell.RowIndex)
                                {
                                    _dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[c, r];
                                    return;
                                }
                            }
                        }
                    }
                    rStart = _dgvCompareDetailLeft.RowCount - 1;
                }
            }
            finally
            {
                this.usrClearStatus();
                this.Cursor = Cursors.Default;
            }
            AppMain.AppMessageBoxInfo("No Further Differences Found");
        }
        /// <summary>
        /// Moves to the previous differing value row by row. Only rows whose left grid second
        /// column holds "x" are searched, and within a row only the columns listed as a difference.
        /// </summary>
        private void Handle_tsbResultsPrevDifferenceByRow_Click(object sender, EventArgs e)
        {
            if (_dgvCompareDetailLeft.DataSource == null || _dgvCompareDetailLeft.RowCount == 0)
            {
                return;
            }
            if (_dgvCompareDetailRight.DataSource == null || _dgvCompareDetailRight.RowCount == 0)
            {
                return;
            }
            if (usrSelectedResult == null)
            {
                return;
            }
            DataTable dt = _dgvCompareDetailLeft.DataSource;
            try
            {
                this.usrSetStatus("Searching For Previous Difference (By Rows)");
                this.Cursor = Cursors.WaitCursor;
                int cStart = _dgvCompareDetailLeft.CurrentCell.ColumnIndex;
                // Rows run from the current row up to row 0. The current row is scanned leftward
                // from the current column, and each earlier "x" row from its last column.
                for (int r = _dgvCompareDetailLeft.CurrentCell.RowIndex; r >= 0; r--)
                {
                    if (_dgvCompareDetailLeft[1, r].Value.ToString() == "x")
                    {
                        for (int c = cStart; c >= 0; c--)
                        {
                            if (usrSelectedResult.ColumnIsDifference(dt.Columns[c].ColumnName))
                            {
                                if (!_dgvCompareDetailLeft[c, r].Value.Equals(_dgvCompareDetailRight[c, r].Value))
                                {
                                    if (c != _dgvCompareDetailLeft.CurrentCell.ColumnIndex || r != _dgvCompareDetailLeft.CurrentCell.RowIndex)
                                    {
                                        _dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[c, r];
                                        return;
                                    }
                                }
                            }
                        }
                        // cStart is reset only after an "x" row is scanned. A skipped row leaves
                        // the start column unchanged, so the next "x" row is still searched from
                        // the current column.
                        cStart = _dgvCompareDetailLeft.ColumnCount - 1;
                    }
                }
            }
            finally
            {
                this.usrClearStatus();
                this.Cursor = Cursors.Default;
            }
            AppMain.AppMessageBoxInfo("No Further Differences Found");
        }
        /// <summary>
        /// Moves to the next differing value row by row. Only rows whose left grid second column
        /// holds "x" are searched, and columns run rightward from the current column on the current
        /// row.
        /// </summary>
        private void Handle_tsbResultsNextDifferenceByRow_Click(object sender, EventArgs e)
        {
            if (_dgvCompareDetailLeft.DataSource == null || _dgvCompareDetailLeft.RowCount == 0)
            {
                return;
            }
            if (_dgvCompareDetailRight.DataSource == null || _dgvCompareDetailRight.RowCount == 0)
            {
                return;
            }
            if (usrSelectedResult == null)
            {
                return;
            }
            DataTable dt = _dgvCompareDetailLeft.DataSource;
            try
            {
                this.usrSetStatus("Searching For Next Difference (By Rows)");
                this.Cursor = Cursors.WaitCursor;
                int cStart = _dgvCompareDetailLeft.CurrentCell.ColumnIndex;
                for (int r = _dgvCompareDetailLeft.CurrentCell.RowIndex; r < _dgvCompareDetailLeft.RowCount; r++)
                {
                    // Rows without "x" in the second column are skipped whole, whatever their
                    // field values hold.
                    if (_dgvCompareDetailLeft[1, r].Value.ToString() == "x")
                    {
                        for (int c = cStart; c < _dgvCompareDetailLeft.ColumnCount; c++)
                        {
                            if (usrSelectedResult.ColumnIsDifference(dt.Columns[c].ColumnName))
                            {
                                if (!_dgvCompareDetailLeft[c, r].Value.Equals(_dgvCompareDetailRight[c, r].Value))
                                {
                                    if (c != _dgvCompareDetailLeft.CurrentCell.ColumnIndex || r != _dgvCompareDetailLeft.CurrentCell.RowIndex)
                                    {
                                        _dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[c, r];
                                        return;
                                    }
                                }
                            }
                        }
                        // cStart is reset only after an "x" row is scanned. A skipped row leaves
                        // the start column unchanged, so the next "x" row is still searched from
                        // the current column.
                        cStart = 0;
                    }
                }
            }
            finally
            {
                this.usrClearStatus();
                this.Cursor = Cursors.Default;
            }
            AppMain.AppMessageBoxInfo("No Further Differences Found");
        }
        /// <summary>
        /// Flips the sync flag and its button image only. The bottom grid's colouring reads the
        /// flag the next time it is rebuilt.
        /// </summary>
        private void Handle_tsbResultsSync_Click(object sender, EventArgs e)
        {
            this._isSyncScrollRows = !this._isSyncScrollRows;
            if (_isSyncScrollRows)
            {
                this.tsbResultsSync.Image = Resources.ResultSync;
            }
            else
            {
                this.tsbResultsSync.Image = Resources.ResultASync;
            }
        }
        /// <summary>
        /// Each of the four width buttons passes its own ResultAutoSizeModeEnum value to
        /// usrSetResultColumnWidths.
        /// </summary>
        private void Handle_tsbResultsSetColumnWidthFull_Click(object sender, EventArgs e)
        {
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.DisplayedCells);
        }
        private void Handle_tsbResultsSetColumnWidthData_Click(object sender, EventArgs e)
        {
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.DisplayedCellsExceptHeader);
        }
        private void Handle_tsbResultsSetColumnWidthStandard_Click(object sender, EventArgs e)
        {
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.Standard);
        }
        private void Handle_tsbResultsSetColumnWidthTiny_Click(object sender, EventArgs e)
        {
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.Tiny);
        }
        #endregion


    }
}
