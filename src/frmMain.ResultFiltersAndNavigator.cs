/*
 * Drives the result-detail area of the main form: two side-by-side grids with a selected
 * comparison result's left and right data, the toolbar filters that choose their columns and rows,
 * and the navigator grid of sets and results. Filter handlers change the result's column selection
 * flags, display filter type or custom SQL, sync the toolbar states, and then have both grids
 * reloaded. Navigator selection is debounced through a timer before the HTML detail pane is
 * rewritten. Other handlers write sets or results to the two configured compare files and launch
 * the external compare utility, or export a result with its table DDL and rows to a checksummed
 * XML file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using DaldaTra;
using DaldaTra.Common;
using DaldaTra.Windows;
using DaldaTra.Windows.HTML;

namespace dbCompare
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Sizes the two detail grids by one of four modes and then gives each column position the
        /// same width in both grids, so matching columns line up side by side. Both grids need a
        /// data source; otherwise nothing changes. The shared width is the larger of the two sides,
        /// capped at 300: left 120 and right 450 gives 300 on both, and left 40 and right 90 gives
        /// 90. The loop runs over the left grid's column count and indexes the right grid by the
        /// same position.
        /// </summary>
        private void usrSetResultColumnWidths(ResultAutoSizeModeEnum ResultAutoSizeMode)
        {
            if (_dgvCompareDetailLeft.DataSource == null)
            {
                return;
            }

            if (_dgvCompareDetailRight.DataSource == null)
            {
                return;
            }

            // The loading flag stays raised across every resize and width assignment below, and is
            // lowered only after the header heights are fitted.
            _resultDetailIsLoading = true;

            if (ResultAutoSizeMode == ResultAutoSizeModeEnum.DisplayedCellsExceptHeader)
            {
                _dgvCompareDetailLeft.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
                _dgvCompareDetailRight.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
            }
            else if (ResultAutoSizeMode == ResultAutoSizeModeEnum.Standard)
            {
                // Standard and Tiny pass a fixed argument of 80 or 18 to the grid extension method
                // instead of measuring cell content.
                _dgvCompareDetailLeft.usrAutoSizeColsFixed(80);
                _dgvCompareDetailRight.usrAutoSizeColsFixed(80);
            }
            else if (ResultAutoSizeMode == ResultAutoSizeModeEnum.Tiny)
            {
                _dgvCompareDetailLeft.usrAutoSizeColsFixed(18);
                _dgvCompareDetailRight.usrAutoSizeColsFixed(18);
            }
            else
            {
                // Any mode not matched above falls through to sizing by displayed cells with
                // headers included.
                _dgvCompareDetailLeft.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                _dgvCompareDetailRight.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            }

            for (int iX = 0; iX < _dgvCompareDetailLeft.ColumnCount; iX++)
            {
                int iColWidth = Math.Min(300, Math.Max(_dgvCompareDetailLeft.Columns[iX].Width, _dgvCompareDetailRight.Columns[iX].Width));
                _dgvCompareDetailLeft.Columns[iX].Width = iColWidth;
                _dgvCompareDetailRight.Columns[iX].Width = iColWidth;
            }

            // Header heights are fitted only after the final widths are set, because the fitted
            // height depends on the column widths at that moment.
            _dgvCompareDetailLeft.AutoResizeColumnHeadersHeight();
            _dgvCompareDetailRight.AutoResizeColumnHeadersHeight();

            _resultDetailIsLoading = false;
        }
        /// <summary>
        /// Lets the user pick visible columns in a dialog; a cancelled dialog leaves the filter and
        /// the toolbar untouched. On OK the display switches to column selection, the three filter
        /// buttons are set so only Show/Hide Columns is checked, and both grids are reloaded. The
        /// dialog is disposed before the reload runs.
        /// </summary>
        private void Handle_tsbResultsShowHideColumns_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            using (frmCustomResultFilter frmFilter = new frmCustomResultFilter())
            {
                frmFilter.usrInitialize(usrSelectedResult);
                if (frmFilter.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.ColumnSelect;

            tsbResultsCustomFilter.Checked = false;
            tsbResultsShowHideColumns.Checked = true;
            tsbResultsShowHideColumnsKeyErrorOnly.Checked = false;

            usrLoadResultDetailLeftRightDataGridviews();
        }
        /// <summary>
        /// Selects exactly the columns whose type is "{key}" or "{difference}" and hides all
        /// others, with no dialog. It ends in the same toolbar state as the dialog path except that
        /// the key/error button is the checked one, and the reload is followed by resizing to
        /// displayed cells without headers.
        /// </summary>
        private void Handle_tsbResultsShowHideColumnsKeyErrorOnly_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            foreach (DataRow drX in usrSelectedResult.Columns.ColumnTable.Rows)
            {
                // The type text must match exactly, case included; a row with any other type,
                // including an empty one, is deselected.
                if (drX[clsDataCompareSetColumns.COL_TYPE].ToString() == "{key}" || drX[clsDataCompareSetColumns.COL_TYPE].ToString() == "{difference}")
                {
                    drX[clsDataCompareSetColumns.COL_SELECTED] = true;
                }
                else
                {
                    drX[clsDataCompareSetColumns.COL_SELECTED] = false;
                }
            }

            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.ColumnSelect;

            tsbResultsCustomFilter.Checked = false;
            tsbResultsShowHideColumns.Checked = false;
            tsbResultsShowHideColumnsKeyErrorOnly.Checked = true;

            usrLoadResultDetailLeftRightDataGridviews();
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.DisplayedCellsExceptHeader);
        }
        /// <summary>
        /// Opens the advanced filter dialog on the selected result and, on OK, switches the display
        /// to the custom row filter. An active custom filter is shown by swapping the Custom Filter
        /// button image to the enabled icon rather than by checking the button; Show/Hide Columns
        /// is unchecked and both grids reload.
        /// </summary>
        private void Handle_tsbResultsCustomFilter_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            using (frmCustomResultFilterAdvanced frmFilter = new frmCustomResultFilterAdvanced())
            {
                frmFilter.usrInitialize(usrSelectedResult);
                if (frmFilter.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.CustomSelect;

            tsbResultsCustomFilter.Image = Properties.Resources.cmdFilterEnabled;
            tsbResultsShowHideColumns.Checked = false;

            usrLoadResultDetailLeftRightDataGridviews();
        }
        /// <summary>
        /// Narrows both grids to rows where the focused column differs between the two sides. The
        /// focused cell must be in the left grid at column index 2 or higher, and its column must
        /// be a difference column of the selected result; otherwise the click does nothing. The
        /// query starts from the result's base SQL, with Shift choosing its form, gets a where
        /// clause appended, and is stored as the result's custom SQL before the reload receives a
        /// column index to focus.
        /// </summary>
        private void Handle_tsbResultsFilterDifferences_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            if (_dgvCompareDetailLeft.CurrentCell == null)
            {
                return;
            }

            if (_dgvCompareDetailLeft.CurrentCell.ColumnIndex < 2)
            {
                return;
            }

            // Column names come from each grid's data table at that grid's own current cell
            // position; the left name decides whether the column is a difference column, and both
            // names build the comparison.
            DataTable dtLeft = _dgvCompareDetailLeft.DataSource;
            DataTable dtRight = _dgvCompareDetailRight.DataSource;

            string sColumnNameDataLeft = dtLeft.Columns[_dgvCompareDetailLeft.CurrentCell.ColumnIndex].ColumnName;
            string sColumnNameDataRight = dtRight.Columns[_dgvCompareDetailRight.CurrentCell.ColumnIndex].ColumnName;

            if (!usrSelectedResult.ColumnIsDifference(sColumnNameDataLeft))
            {
                return;
            }

            StringBuilder sbSQL = new StringBuilder();
            // Without Shift only the clicked column is targeted and ResultSQL(true) supplies the
            // base query; holding Shift rewrites the selection flags to the key columns plus the
            // clicked column and uses ResultSQL(false).
            bool bShowSelectedColumnOnly = !(Control.ModifierKeys).HasFlag(Keys.Shift);
            int iRowFocusIndex = 0;

            if (bShowSelectedColumnOnly)
            {
                foreach (DataRow drColumn in usrSelectedResult.Columns.ColumnTable.Rows)
                {
                    if (drColumn[clsDataCompareSetColumns.COL_LEFT_NAME].ToString() == sColumnNameDataLeft)
                    {
                        // The focus index is the matching column's stored number plus one: a
                        // column numbered 3 gives 4. If no row matches by left name the index
                        // stays 0 and becomes 1. int.Parse throws if the stored number text is not
                        // an integer.
                        iRowFocusIndex = int.Parse(drColumn[clsDataCompareSetColumns.COL_NUMBER].ToString());
                    }
                }

                iRowFocusIndex++;

                sbSQL.Append(usrSelectedResult.ResultSQL(true));
            }
            else
            {
                // In the Shift path the focus index counts the columns being selected instead: two
                // key columns plus the clicked column give 3, and the increment after the loop
                // makes 4. A column that is both a key and the clicked one is counted once,
                // because the key test is checked first.
                iRowFocusIndex = 0;
                foreach (DataRow drColumn in usrSelectedResult.Columns.ColumnTable.Rows)
                {
                    if (drColumn[clsDataCompareSetColumns.COL_TYPE].ToString() == "{key}")
                    {
                        drColumn[clsDataCompareSetColumns.COL_SELECTED] = true;
                        iRowFocusIndex++;
                    }
                    else if (drColumn[clsDataCompareSetColumns.COL_LEFT_NAME].ToString() == sColumnNameDataLeft)
                    {
                        drColumn[clsDataCompareSetColumns.COL_SELECTED] = true;
                        iRowFocusIndex++;
                    }
                    else
                    {
                        drColumn[clsDataCompareSetColumns.COL_SELECTED] = false;
                    }
                }

                iRowFocusIndex++;

                sbSQL.Append(usrSelectedResult.ResultSQL(false));
            }

            // Keeps only rows whose _type is 'x' or '~', then requires the two sides to differ. In
            // SQL, != yields null rather than true when either side is null, so the two extra
            // branches catch a value present on one side only; rows null on both sides stay
            // excluded. For a column named price on both sides, the first test reads [lf_price] !=
            // [rt_price].
            sbSQL.Append("\n\nwhere _type in ( 'x' , '~' )");
            sbSQL.Append(string.Format("\n  and (   ( [lf_{0}] != [rt_{1}] )", sColumnNameDataLeft, sColumnNameDataRight));
            sbSQL.Append(string.Format("\n       or ( [lf_{0}] is null     and [rt_{1}] is not null )", sColumnNameDataLeft, sColumnNameDataRight));
            sbSQL.Append(string.Format("\n       or ( [lf_{0}] is not null and [rt_{1}] is null     ))", sColumnNameDataLeft, sColumnNameDataRight));

            usrSelectedResult.CustomResultSQL = sbSQL.ToString();
            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.CustomSelect;

            tsbResultsCustomFilter.Image = Properties.Resources.cmdFilterEnabled;
            tsbResultsShowHideColumns.Checked = false;

            usrLoadResultDetailLeftRightDataGridviews(iRowFocusIndex);
        }
        /// <summary>
        /// Returns the selected result to its unfiltered display and restores the plain Custom
        /// Filter icon. The result's column selection flags are not touched here, so a later
        /// column-select filter starts from the last selection.
        /// </summary>
        private void Handle_tsbResultsRemoveFilters_Click(object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.None;

            tsbResultsCustomFilter.Image = Properties.Resources.cmdFilter;
            tsbResultsShowHideColumns.Checked = false;

            usrLoadResultDetailLeftRightDataGridviews();
        }
        private void Handle_tsbResultsShowDifferences_Click(object sender, EventArgs e)
        {
            // The middle splitter and panel are shown or hidden together from the button's Checked
            // value before the middle panel is refreshed.
            splCompareDetailMiddle.Visible = tsbResultsShowDifferences.Checked;
            pnlCompareDetailMiddle.Visible = tsbResultsShowDifferences.Checked;

            usrRefreshCompareDetailMiddle();
        }
        /// <summary>
        /// Delete in the left grid hides every column that holds at least one selected cell.
        /// Handled is set before the null check, so the grid's own Delete handling is skipped even
        /// when no result is selected. Grid column Names are matched against each column row's left
        /// name, and several selected cells in one column collapse to a single name first.
        /// </summary>
        private void Handle_dgvCompareDetailLeft_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            e.Handled = true;

            if (usrSelectedResult == null)
            {
                return;
            }

            List<string> arHeaders = new List<string>();

            foreach (DataGridViewCell dgvCell in _dgvCompareDetailLeft.SelectedCells)
            {
                string sHeader = _dgvCompareDetailLeft.Columns[dgvCell.ColumnIndex].Name;
                if (!arHeaders.Contains(sHeader))
                {
                    arHeaders.Add(sHeader);
                }
            }

            foreach (DataRow drColumn in usrSelectedResult.Columns.ColumnTable.Rows)
            {
                if (arHeaders.Contains(drColumn[clsDataCompareSetColumns.COL_LEFT_NAME].ToString()))
                {
                    drColumn[clsDataCompareSetColumns.COL_SELECTED] = false;
                }
            }

            bool bColumnsAreDisplayed = false;

            foreach (DataRow drColumn in usrSelectedResult.Columns.ColumnTable.Rows)
            {
                // Every column row's selected value must hold a bool, since the cast throws
                // otherwise; the scan stops at the first selected column.
                if ((bool)drColumn[clsDataCompareSetColumns.COL_SELECTED])
                {
                    bColumnsAreDisplayed = true;
                    break;
                }
            }

            // If the delete would hide every column, the first column row is reselected and the
            // user is told which one, so at least one column always stays on display. The name
            // shown comes from field 5 of that row, and Rows[0] requires at least one column row.
            if (!bColumnsAreDisplayed)
            {
                AppMain.AppMessageBoxInfo(string.Format("At least one column must be selected for display.\n\nFirst column [{0}] will be selected for display.", usrSelectedResult.Columns.ColumnTable.Rows[0][5]));
                usrSelectedResult.Columns.ColumnTable.Rows[0][clsDataCompareSetColumns.COL_SELECTED] = true;
            }

            // Ends in the same state as the Show/Hide Columns dialog path, with that button
            // checked, followed by resizing to displayed cells without headers.
            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.ColumnSelect;

            tsbResultsCustomFilter.Checked = false;
            tsbResultsShowHideColumns.Checked = true;
            tsbResultsShowHideColumnsKeyErrorOnly.Checked = false;

            usrLoadResultDetailLeftRightDataGridviews();
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.DisplayedCellsExceptHeader);
        }
        /// <summary>
        /// Mirrors the left-grid Delete handler, but matches selected grid columns against each
        /// column row's right name and quotes field 9 of the first row when every column would be
        /// hidden.
        /// </summary>
        private void Handle_dgvCompareDetailRight_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            e.Handled = true;

            if (usrSelectedResult == null)
            {
                return;
            }

            List<string> arHeaders = new List<string>();

            foreach (DataGridViewCell dgvCell in _dgvCompareDetailRight.SelectedCells)
            {
                string sHeader = _dgvCompareDetailRight.Columns[dgvCell.ColumnIndex].Name;
                if (!arHeaders.Contains(sHeader))
                {
                    arHeaders.Add(sHeader);
                }
            }

            foreach (DataRow drColumn in usrSelectedResult.Columns.ColumnTable.Rows)
            {
                if (arHeaders.Contains(drColumn[clsDataCompareSetColumns.COL_RIGHT_NAME].ToString()))
                {
                    drColumn[clsDataCompareSetColumns.COL_SELECTED] = false;
                }
            }

            bool bColumnsAreDisplayed = false;

            foreach (DataRow drColumn in usrSelectedResult.Columns.ColumnTable.Rows)
            {
                if ((bool)drColumn[clsDataCompareSetColumns.COL_SELECTED])
                {
                    bColumnsAreDisplayed = true;
                    break;
                }
            }

            if (!bColumnsAreDisplayed)
            {
                AppMain.AppMessageBoxInfo(string.Format("At least one column must be selected for display.\n\nFirst column [{0}] will be selected for display.", usrSelectedResult.Columns.ColumnTable.Rows[0][9]));
                usrSelectedResult.Columns.ColumnTable.Rows[0][clsDataCompareSetColumns.COL_SELECTED] = true;
            }

            usrSelectedResult.DisplayFilterType = ResultDisplayFilterEnum.ColumnSelect;

            tsbResultsCustomFilter.Checked = false;
            tsbResultsShowHideColumns.Checked = true;
            tsbResultsShowHideColumnsKeyErrorOnly.Checked = false;

            usrLoadResultDetailLeftRightDataGridviews();
            usrSetResultColumnWidths(ResultAutoSizeModeEnum.DisplayedCellsExceptHeader);
        }
        /// <summary>
        /// Replaces the HTML detail pane's content. An empty string becomes a page holding a single
        /// non-breaking space, while null does not equal string.Empty and is passed on unchanged.
        /// Before the browser has a document the text is assigned through DocumentText; after that,
        /// OpenNew(true) and Write replace the content of the existing document.
        /// </summary>
        public void usrSetDetail(string htmlContent)
        {
            if (htmlContent == string.Empty)
            {
                _usrDetailHtmlContent = "<html><body>&nbsp;</body></html>";
            }
            else
            {
                _usrDetailHtmlContent = htmlContent;
            }

            if (webDetail.Document == null)
            {
                webDetail.DocumentText = _usrDetailHtmlContent;
            }
            else
            {
                webDetail.Document.OpenNew(true);
                webDetail.Document.Write(_usrDetailHtmlContent);
            }

            // Application.DoEvents handles every queued window message; while the detail panel is
            // disabled it takes no mouse or keyboard input from them, and it is enabled again
            // afterwards.
            pnlDetail2.Enabled = false;
            Application.DoEvents();
            pnlDetail2.Enabled = true;
        }
        /// <summary>
        /// Debounces navigator selection: each cell change turns the timer off and on again, which
        /// restarts its interval, so a burst of changes such as holding an arrow key leads to a
        /// single Tick after the last change.
        /// </summary>
        private void Handle_dgvManage_CurrentCellChanged(object sender, EventArgs e)
        {
            _tmr_dgvManage_CurrentCellChanged.Enabled = false;
            Application.DoEvents();
            _tmr_dgvManage_CurrentCellChanged.Enabled = true;
        }
        /// <summary>
        /// Runs once per debounced selection change, turning the timer off first so it does not
        /// tick again. With neither a set nor a result selected it clears the status text and
        /// detail pane and resets the remembered row to -1, so the next selection always reloads.
        /// Otherwise the detail is rebuilt only when the current row differs from the remembered
        /// one, so moving between cells of one row does nothing; a set takes precedence over a
        /// result.
        /// </summary>
        private void Handle_tmr_dgvManage_CurrentCellChanged_Tick(object sender, EventArgs e)
        {
            _tmr_dgvManage_CurrentCellChanged.Enabled = false;

            if (!usrAppStateIsSelectedSet && !usrAppStateIsSelectedResult)
            {
                _dgvManageLastRowIndex = -1;
                tsslSetName.Text = string.Empty;
                usrSetDetail(string.Empty);
                return;
            }

            // The current cell must exist whenever either selection state is true, since its row
            // index is read here without a check.
            if (_dgvManage.CurrentCell.RowIndex != _dgvManageLastRowIndex)
            {
                if (usrAppStateIsSelectedSet)
                {
                    _dgvManageLastRowIndex = _dgvManage.CurrentCell.RowIndex;
                    tsslSetName.Text = usrSelectedSet.Name;
                    usrSetDetail(usrSelectedSet.SetConfigureHTML(false));
                    _dgvManage.Focus();
                }
                else if (usrAppStateIsSelectedResult)
                {
                    _dgvManageLastRowIndex = _dgvManage.CurrentCell.RowIndex;
                    // The status text for a result joins its name and run timestamp with " @ ",
                    // the same pattern the XML export uses for its suggested file name; focus
                    // returns to the navigator grid after the detail HTML is written.
                    tsslSetName.Text = usrSelectedResult.Name + " @ " + usrSelectedResult.RunTs;
                    usrSetDetail(usrSelectedResult.SetResultHTML(true, true));
                    _dgvManage.Focus();
                }
            }
        }
        /// <summary>
        /// On a right-click over a data cell, makes that cell current so the row under the pointer
        /// replaces the previously current row. Header clicks report a negative row or column index
        /// and are ignored, as are grids with no data source.
        /// </summary>
        private void Handle_dgvManage_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (dgv.DataSource == null)
            {
                return;
            }

            if (e.ColumnIndex < 0)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
        }
        /// <summary>
        /// Shows the set menu or the result menu at the pointer position, relative to the grid that
        /// raised the event, according to what is selected; with neither selected no menu appears.
        /// </summary>
        private void Handle_dgvManage_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (usrAppStateIsSelectedSet)
            {
                cmsManageSet.Show((DataGridView)sender, new Point(e.X, e.Y));
            }
            else if (usrAppStateIsSelectedResult)
            {
                cmsManageResult.Show((DataGridView)sender, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Item states are recomputed from the application-state properties each time the menu
        /// opens, so they follow the selection at that moment.
        /// </summary>
        private void Handle_cmsManageSet_Opening(Object sender, CancelEventArgs e)
        {
            tsmiManageSetRun.Enabled = usrAppStateCanRun;
            tsmiManageSetEdit.Enabled = usrAppStateCanEditSet;
            tsmiManageSetDelete.Enabled = usrAppStateCanDeleteSet;
            tsmiManageSetCopy.Enabled = usrAppStateCanCopySet;
            tsmiManageSetPaste.Enabled = usrAppStateCanPasteSet;
            tsmiManageSetConnectionCopy.Enabled = usrAppStateCanCopyConnection;
            tsmiManageSetConnectionPaste.Enabled = usrAppStateCanPasteConnection;
            tsmiManageSetApplyGrouping.Enabled = usrAppStateCanApplyGrouping;
        }
        /// <summary>
        /// The result menu reuses the set capability flags for edit, delete, copy and paste, and
        /// updates no run, connection paste or grouping items.
        /// </summary>
        private void Handle_cmsManageResult_Opening(Object sender, CancelEventArgs e)
        {
            tsmiManageResultEdit.Enabled = usrAppStateCanEditSet;
            tsmiManageResultDelete.Enabled = usrAppStateCanDeleteSet;
            tsmiManageResultCopy.Enabled = usrAppStateCanCopySet;
            tsmiManageResultPaste.Enabled = usrAppStateCanPasteSet;
            tsmiManageResultConnectionCopy.Enabled = usrAppStateCanCopyConnection;
        }
        private void Handle_tsbNavigatorReload_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes connection and SQL text for the sets on the navigator rows holding selected cells
        /// into the two compare files named in the settings, overwriting them, then launches the
        /// external compare utility on both. It needs a populated grid and a configured utility,
        /// and the selected cells must span one or two distinct rows.
        /// </summary>
        private void Handle_Compare_Click(Object sender, EventArgs e)
        {
            if (_dgvManage.DataSource == null)
            {
                return;
            }

            if (_dgvManage.Rows.Count == 0)
            {
                return;
            }

            if (_dgvManage.SelectedCells == null)
            {
                AppMain.AppMessageBoxInfo("Nothing selected");
                return;
            }

            if (clsAppSettings.Application_ExternalCompareUtility.Length == 0)
            {
                AppMain.AppMessageBoxInfo("Please define an External File Comparison Utility under Tools > Options menu item.");
                return;
            }

            // Several selected cells on one row count as one row: cells in rows 3, 3 and 7 give
            // two rows.
            List<int> uniqueRowIndexes = new List<int>();

            foreach (DataGridViewCell dgvCell in _dgvManage.SelectedCells)
            {
                if (!uniqueRowIndexes.Contains(dgvCell.RowIndex))
                {
                    uniqueRowIndexes.Add(dgvCell.RowIndex);
                }
            }

            if (!(uniqueRowIndexes.Count == 1 || uniqueRowIndexes.Count == 2))
            {
                AppMain.AppMessageBoxInfo("Please select cells on only either one or two rows to identify the set(s) to be compared.");
                return;
            }

            string sFileNameCompareLeft = clsAppSettings.Application_CompareLeftFileName;
            string sFileNameCompareRight = clsAppSettings.Application_CompareRightFileName;
            string sCommentDeliniator = new string('-', 80);

            // With one row, the left file gets the set's left connection and SQL and the right
            // file its right side, so the external tool compares the two sides of one set. Each
            // file starts with the set name, run timestamp and the row's version cell.
            if (uniqueRowIndexes.Count == 1)
            {
                int iRowIndex = uniqueRowIndexes[0];
                // Sets are looked up by the text of the row's set ID cell, and that key must exist
                // in _sets.
                clsDataCompareSet setX = _sets[_dgvManage[_COL_MANAGE_SET_ID, iRowIndex].Value.ToString()];
                using (StreamWriter objSR = new StreamWriter(sFileNameCompareLeft, false))
                {
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- " + setX.Name + " " + setX.RunTs);
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine();
                    objSR.WriteLine(_dgvManage[_COL_MANAGE_VERSION, iRowIndex].Value.ToString());
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- LEFT CONNECTION");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.LeftConnection);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- LEFT SQL");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.LeftSQL);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- END");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.Flush();
                    objSR.Close();
                }
                using (StreamWriter objSR = new StreamWriter(sFileNameCompareRight, false))
                {
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- " + setX.Name + " " + setX.RunTs);
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine();
                    objSR.WriteLine(_dgvManage[_COL_MANAGE_VERSION, iRowIndex].Value.ToString());
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- RIGHT CONNECTION");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.RightConnection);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- RIGHT SQL");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.RightSQL);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- END");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.Flush();
                    objSR.Close();
                }
            }
            else
            {
                // With two rows, the lower row index always goes to the left file and the higher
                // to the right, whatever the click order: rows 7 and 3 put row 3 on the left. Each
                // file then holds both sides of its set, so the tool compares two whole sets.
                int iLow = Math.Min(uniqueRowIndexes[0], uniqueRowIndexes[1]);
                int iHigh = Math.Max(uniqueRowIndexes[0], uniqueRowIndexes[1]);

                using (StreamWriter objSR = new StreamWriter(sFileNameCompareLeft, false))
                {
                    clsDataCompareSet setX = _sets[_dgvManage[_COL_MANAGE_SET_ID, iLow].Value.ToString()];
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- " + setX.Name + " " + setX.RunTs);
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine();
                    objSR.WriteLine(_dgvManage[_COL_MANAGE_VERSION, iLow].Value.ToString());
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- LEFT CONNECTION");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.LeftConnection);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- LEFT SQL");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.LeftSQL);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- RIGHT CONNECTION");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.RightConnection);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- RIGHT SQL");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.RightSQL);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- END");
                    objSR.WriteLine(sCommentDeliniator);

                    objSR.Flush();
                    objSR.Close();
                }
                using (StreamWriter objSR = new StreamWriter(sFileNameCompareRight, false))
                {
                    clsDataCompareSet setX = _sets[_dgvManage[_COL_MANAGE_SET_ID, iHigh].Value.ToString()];
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- " + setX.Name + " " + setX.RunTs);
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine();
                    objSR.WriteLine(_dgvManage[_COL_MANAGE_VERSION, iHigh].Value.ToString());
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- LEFT CONNECTION");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.LeftConnection);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- LEFT SQL");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.LeftSQL);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- RIGHT CONNECTION");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.RightConnection);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- RIGHT SQL");
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine(setX.RightSQL);
                    objSR.WriteLine();
                    objSR.WriteLine(sCommentDeliniator);
                    objSR.WriteLine("-- END");
                    objSR.WriteLine(sCommentDeliniator);

                    objSR.Flush();
                    objSR.Close();
                }
            }

            // Both paths are wrapped in double quotes, so paths containing spaces stay single
            // arguments to the utility.
            clsAppUtility.StartProcess(clsAppSettings.Application_ExternalCompareUtility, string.Format("\"{0}\" \"{1}\"", sFileNameCompareLeft, sFileNameCompareRight));
        }
        private void Handle_tsbNavigatorAdd_Click(Object sender, EventArgs e)
        {
            usrSetAdd();
        }
        private void Handle_tsbNavigatorEdit_Click(Object sender, EventArgs e)
        {
            // Editing needs an open file; a selected result is edited in preference to a selected
            // set, and with neither the user is asked to pick one.
            if (!usrAppStateIsFileOpen)
            {
                return;
            }

            if (usrSelectedResult != null)
            {
                usrResultEdit(usrSelectedResult.ID);
                return;
            }

            if (usrSelectedSet != null)
            {
                usrSetEdit(usrSelectedSet.ID);
                return;
            }

            AppMain.AppMessageBoxInfo("Please Select a Set to Edit.");
        }
        private void Handle_tsbNavigatorExpandAll_Click(object sender, EventArgs e)
        {
            // Both navigator buttons reload the sets, passing true here and false for Collapse
            // All.
            usrLoadSets(true);
        }
        private void Handle_tsbNavigatorCollapseAll_Click(object sender, EventArgs e)
        {
            usrLoadSets(false);
        }
        /// <summary>
        /// Writes the selected result's left and right text forms to the two compare files,
        /// replacing their contents, and opens them in the configured external compare utility with
        /// both paths quoted.
        /// </summary>
        private void Handle_tsbResultSummaryCompare_Click(object sender, EventArgs e)
        {
            if (clsAppSettings.Application_ExternalCompareUtility.Length == 0)
            {
                AppMain.AppMessageBoxInfo("Please define an External File Comparison Utility under Tools > Options menu item.");
                return;
            }

            string sFileNameCompareLeft = clsAppSettings.Application_CompareLeftFileName;
            string sFileNameCompareRight = clsAppSettings.Application_CompareRightFileName;

            using (StreamWriter objSR = new StreamWriter(sFileNameCompareLeft, false))
            {
                objSR.WriteLine(usrSelectedResult.LeftSideAsText);
                objSR.Flush();
                objSR.Close();
            }
            using (StreamWriter objSR = new StreamWriter(sFileNameCompareRight, false))
            {
                objSR.WriteLine(usrSelectedResult.RightSideAsText);
                objSR.Flush();
                objSR.Close();
            }

            clsAppUtility.StartProcess(clsAppSettings.Application_ExternalCompareUtility, string.Format("\"{0}\" \"{1}\"", sFileNameCompareLeft, sFileNameCompareRight));
        }
        /// <summary>
        /// Exports the selected result to a user-chosen XML file. The suggested name joins the
        /// result name and run timestamp with " @ ", with colons turned into dashes and every other
        /// character invalid in file names removed. The chosen folder is saved to the settings
        /// before anything is written.
        /// </summary>
        private void Handle_tsbResultsSaveAsXML_Click(Object sender, EventArgs e)
        {
            if (usrSelectedResult == null)
            {
                return;
            }

            // A timestamp part such as 10:15:30 becomes 10-15-30 here, so the colons are kept as
            // dashes instead of being stripped by the removal below.
            string sFileName = string.Format("{0} @ {1}", usrSelectedResult.Name, usrSelectedResult.RunTs.Replace(':', '-'));

            // Builds a character class such as "[...]" from every invalid file-name character,
            // escaped, so that a single Regex.Replace strips them all.
            String sInvalid = "[";
            foreach (char item in Path.GetInvalidFileNameChars()) { sInvalid += System.Text.RegularExpressions.Regex.Escape(item.ToString()); }
            sInvalid += "]";

            System.Text.RegularExpressions.Regex oRegex = new System.Text.RegularExpressions.Regex(sInvalid, System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

            sFileName = oRegex.Replace(sFileName, "");

            using (SaveFileDialog sfdX = new SaveFileDialog())
            {
                sfdX.FileName = sFileName;
                sfdX.InitialDirectory = clsAppSettings.dbCompare_Application_LastSaveFolder;
                sfdX.Title = "Save Results To External XML File";
                sfdX.CheckFileExists = false;
                sfdX.CheckPathExists = true;
                sfdX.OverwritePrompt = true;
                sfdX.DefaultExt = "xml";
                sfdX.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                sfdX.RestoreDirectory = true;
                sfdX.ValidateNames = true;

                if (sfdX.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                clsAppSettings.dbCompare_Application_LastSaveFolder = new FileInfo(sfdX.FileName).DirectoryName;

                sFileName = sfdX.FileName;
            }

            // A read-only target is reset to normal attributes, which also clears any other
            // attributes, so the StreamWriter below can overwrite it after the dialog's overwrite
            // prompt.
            if (File.Exists(sFileName))
            {
                if ((File.GetAttributes(sFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(sFileName, FileAttributes.Normal);
                }
            }

            // The document built in the StringBuilder holds, under one root and in this order, the
            // result's definition row from _set_tb, the CREATE text of its data table from
            // sqlite_master, the list of original column names, and every data row ordered by the
            // first column.
            DataTable dtX;

            StringBuilder sbXML = new StringBuilder();

            using (var writer = XmlWriter.Create(sbXML))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("data_compare_result");

                dtX = AppMain.CurrentComparisonFile.GetDataTable(string.Format("select * from _set_tb where set_id = '{0}'", usrSelectedResult.ID));
                dtX.TableName = "result_definition";
                dtX.WriteXml(writer);

                dtX = AppMain.CurrentComparisonFile.GetDataTable(string.Format("select * from sqlite_master where name = 'set_{0}_tb'", usrSelectedResult.ID));
                // Rows[0] requires the data table for this result ID to appear in sqlite_master;
                // an empty query result makes the indexing throw.
                writer.WriteElementString("result_ddl", dtX.Rows[0]["sql"].ToString());

                dtX = AppMain.CurrentComparisonFile.GetDataTable(string.Format("select * from set_{0}_tb order by 1", usrSelectedResult.ID));

                int iCols = 0;
                writer.WriteStartElement("result_columns");
                // Each original column name is written before the column is renamed to a
                // positional f1, f2 and so on, so data rows use neutral element names and the
                // column list maps them back: with three columns, the first list entry names f1
                // and the third names f3. The rename must follow the write.
                foreach (DataColumn column in dtX.Columns)
                {
                    writer.WriteElementString("column", column.ColumnName);
                    column.ColumnName = string.Format("f{0}", ++iCols);
                }
                writer.WriteEndElement();

                dtX.TableName = "row";
                writer.WriteStartElement("result_data");
                dtX.WriteXml(writer);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }

            // Line breaks are added by plain text replacement on the tag strings, not through
            // writer settings, and the DocumentElement tags around each table's rows are stripped
            // so the rows sit directly inside their parent element.
            sbXML = sbXML.Replace("<data_compare_result>", "\n<data_compare_result>");
            sbXML = sbXML.Replace("<result_definition>", "\n\n<result_definition>\n");
            sbXML = sbXML.Replace("<result_ddl>", "\n\n<result_ddl>");
            sbXML = sbXML.Replace("<result_columns>", "\n\n<result_columns>");
            sbXML = sbXML.Replace("<result_data>", "\n\n<result_data>");
            sbXML = sbXML.Replace("</data_compare_result>", "\n</data_compare_result>");
            sbXML = sbXML.Replace("</result_definition>", "\n</result_definition>");
            sbXML = sbXML.Replace("</result_columns>", "\n</result_columns>");
            sbXML = sbXML.Replace("</result_data>", "\n</result_data>");
            sbXML = sbXML.Replace("<column>", "\n<column>");
            sbXML = sbXML.Replace("<row>", "\n<row>");
            sbXML = sbXML.Replace("<DocumentElement>", string.Empty);
            sbXML = sbXML.Replace("</DocumentElement>", string.Empty);

            // The CRC32 is computed over the ASCII bytes of the finished text and written as the
            // first line, so the checksum covers everything after that line. Encoding.ASCII turns
            // each non-ASCII character into '?' before hashing, while the StreamWriter writes
            // UTF-8 and WriteLine adds a line ending after the hashed text; anything checking the
            // value has to reproduce both details.
            clsCrc32 crcX = new clsCrc32();
            crcX.ComputeHash(Encoding.ASCII.GetBytes(sbXML.ToString()));
            sbXML = sbXML.Insert(0, string.Format("{0}\n", crcX.CrcValue));

            using (StreamWriter objSR = new StreamWriter(sFileName, false))
            {
                objSR.WriteLine(sbXML.ToString());
                objSR.Flush();
                objSR.Close();
            }

            AppMain.AppMessageBoxInfo(string.Format("Results successfully saved to :\n\n{0}", sFileName));
        }
    }
}
