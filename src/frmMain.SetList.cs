/*
 * Builds and formats the grid of comparison sets and their runs on the main form, along with the
 * menu and tab handlers that switch between the sets page, the results page and the detail panel.
 * usrLoadSets reads the sets from the current comparison file and applies the deleted and regex
 * filters. It then fills a DataTable with a header row at each change of group, followed by set
 * and run rows, binds the table to _dgvManage and calls usrLoadFormat. usrLoadFormat walks the
 * bound rows from bottom to top, so each set row can take its run count, summary and icon from the
 * run rows beneath it. The _COL_MANAGE_* positions must match the column order built in
 * usrLoadSets, and _sets must stay keyed by set ID, because formatting looks sets up by the id
 * held in each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using DaldaTra.Controls;
using DaldaTra.Controls.sbGroupTreeView;
using DaldaTra.Controls.sbDataGridView;
using DaldaTra.Database;
using DaldaTra.Common;

using System.Text.RegularExpressions;

namespace dbCompare
{
	public partial class frmMain : Form
	{
		#region Framework
		#region Code for auto-generated functions
		private void Handle_tsmiHelpAbout_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog once ShowDialog returns.
			using (frmAbout dlg = new frmAbout())
				dlg.ShowDialog(this);
		}
		#endregion
		#region Code for non-auto-generated functions
		private void Handle_tsmiViewShowSets_Click(object sender, EventArgs e)
		{
			tabMain.SelectedTab = tpgMainSets;
			_dgvManage.Focus();
		}
		private void Handle_tsmiViewShowResults_Click(object sender, EventArgs e)
		{
			tabMain.SelectedTab = tpgMainResults;
			_dgvCompareDetailLeft.Focus();
		}
		private void Handle_tsmiViewShowDetail_Click(object sender, EventArgs e)
		{
			usrShowHideDetail();
		}
		private void tsbAppShowHideDetail_Click(object sender, EventArgs e)
		{
			usrShowHideDetail();
		}
		private void usrShowHideDetail()
		{
			// The splitter follows the panel, so the two are always shown or hidden together.
			pnlDetail.Visible = !pnlDetail.Visible;
			splDetail.Visible = pnlDetail.Visible;

			// The menu reads "Hide Detail" while the panel is visible and "Show Detail" otherwise,
			// and the toolbar button shows the same text in lower case.
			tsmiViewShowDetail.Text = (pnlDetail.Visible ? "Hide" : "Show") + " Detail";
			tsbAppShowHideDetail.Text = tsmiViewShowDetail.Text.ToLower();
		}
		private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching to the results page reloads the detail through usrCompareResultLoadDetail,
			// while switching to the sets page only moves focus to the sets grid.
			if (usrAppStateIsDisplayingSets)
			{
				_dgvManage.Focus();
			}
			else if (usrAppStateIsDisplayingResults)
			{
				usrCompareResultLoadDetail();
			}
		}
		#endregion
		#endregion

		private void usrLoadSets(bool isExpanded)
		{
			// An empty set id means no particular set is selected after loading, so the first row
			// gets the current cell.
			usrLoadSets(isExpanded, string.Empty);
		}
		private void usrLoadSets(bool isExpanded, string setID)
		{
			// With no comparison file open the grid is left as it is.
			if (AppMain.CurrentComparisonFile == null)
				return;

			// Holding Alt while the list loads makes the id and image-index columns visible.
			bool showAllColumns = ((ModifierKeys & Keys.Alt) == Keys.Alt);

			tabMain.SelectedTab = tpgMainSets;

			#region Clear Grid
			// Unbinding and resetting the last row index before the reload, then calling DoEvents,
			// lets the emptied grid repaint while the sets are read.
			_dgvManage.DataSource = null;
			_dgvManageLastRowIndex = -1;
			Application.DoEvents();
			#endregion
			#region Size
			System.IO.FileInfo fi = new System.IO.FileInfo(AppMain.CurrentComparisonFile.FileName);
			// The size comes from the file on disk, so 1234567 bytes shows as "file size:
			// 1,234,567 bytes".
			this.tsslFileSize.Text = @"file size: " + fi.Length.ToString("#,##0") + @" bytes";
			#endregion

			_sets = AppMain.CurrentComparisonFile.GetSets();

			#region Filter
			List<string> setIDCandidatesRemoveList = new List<string>();
			foreach (clsDataCompareSet set in _sets.Values)
			{
				// This step only ever sets IsFiltered, and the regex checks below OR into it, so a
				// set failing any single filter is hidden.
				if (set.IsDeleted && !_setFilterIsIncludeDeleted)
					set.IsFiltered = true;

				if (_regexSetFilterName != null)
					set.IsFiltered |=
						!_regexSetFilterName.Match(set.Name).Success;

				// The connection filter hides a set only when neither the left nor the right
				// connection string matches, and the SQL filter below works the same way.
				if (_regexSetFilterConnection != null)
					set.IsFiltered |=
						!_regexSetFilterConnection.Match(set.LeftConnection).Success &&
						!_regexSetFilterConnection.Match(set.RightConnection).Success;

				if (_regexSetFilterSQL != null)
					set.IsFiltered |=
						!_regexSetFilterSQL.Match(set.LeftSQL).Success &&
						!_regexSetFilterSQL.Match(set.RightSQL).Success;

				// Only filtered non-run sets become candidates, to be restored in the next pass if
				// one of their runs survives.
				if (set.IsFiltered && !set.IsRun)
					setIDCandidatesRemoveList.Add(set.ID);
			}
			foreach (clsDataCompareSet set in _sets.Values)
			{
				// A parent set that failed the filters is shown again when one of its runs passed,
				// so the visible run keeps its parent row above it.
				if (set.IsRun &&
					!set.IsFiltered &&
					setIDCandidatesRemoveList.Contains(set.RunParentSetID))
					_sets[set.RunParentSetID].IsFiltered = false;
			}
			#endregion

			#region Create Table
			// The columns are addressed by the _COL_MANAGE_* positions, so adding or moving a
			// column means renumbering those constants.
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(@"toggle");                           // 00
			dataTable.Columns.Add(@"runs");                             // 01
			// The byte-array type makes the bound grid show this column as an image column, while
			// every other column defaults to string.
			dataTable.Columns.Add(@"image", Type.GetType("System.Byte[]"));     // 02
			dataTable.Columns.Add(@"image_index");                      // 03
			dataTable.Columns.Add(@"results");                          // 04
			dataTable.Columns.Add(@"set_id");                           // 05
			dataTable.Columns.Add(@"run_parent_set_id");                // 06
			dataTable.Columns.Add(@"name");                             // 07
			dataTable.Columns.Add(@"v");                                // 08
			dataTable.Columns.Add(@"last run");                         // 09
			dataTable.Columns.Add(@"==");                               // 10
			dataTable.Columns.Add(@"~=");                               // 11
			dataTable.Columns.Add(@"!=");                               // 12
			dataTable.Columns.Add(@"o-");                               // 13
			dataTable.Columns.Add(@"-o");                               // 14
			dataTable.Columns.Add(@"key");                              // 15
			dataTable.Columns.Add(@"config");                           // 16
			dataTable.Columns.Add(@"left db", Type.GetType("System.String"));    // 17
			dataTable.Columns.Add(@"right db", Type.GetType("System.String"));   // 18
			#endregion

			// Holds the lower-cased group of the last header row, so groups differing only in case
			// share one header; a header is added at each change in the order _sets returns.
			string groupBy = string.Empty;
			// BeginLoadData suspends notifications, index maintenance and constraints until
			// EndLoadData, so the rows can be added in bulk.
			dataTable.BeginLoadData();
			foreach (clsDataCompareSet set in _sets.Values)
			{
				if (!set.IsFiltered)
				{
					#region Group Row
					string groupLower = set.Group.ToLower();
					if (groupLower != groupBy)
					{
						groupBy = groupLower;
						// A header row fills only set_id, with _GROUPING_ROW_ID, and name, with
						// the group as spelled on its first set; later code tells header rows
						// apart by that id.
						dataTable.Rows.Add
						(
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							_GROUPING_ROW_ID,
							DBNull.Value,
							set.Group,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value,
							DBNull.Value
						);
					}
					#endregion

					#region Data Row
					string leftDatabase = string.Empty;
					// If the connection string cannot be turned into a database name, the
					// exception is swallowed and the column stays blank.
					try
					{
						leftDatabase = clsDb.BuildDatabaseName2(set.LeftConnection);
					}
					catch { }

					string rightDatabase = string.Empty;
					try
					{
						rightDatabase = clsDb.BuildDatabaseName2(set.RightConnection);
					}
					catch { }

					// A run row's name is indented by eight spaces and reads "<RunTs> succeeded"
					// when RunStatus is "Succeeded". The key column holds "3 / 1" for three key
					// and one ignored column, and config holds the same text followed by ": " and
					// the capture string.
					dataTable.Rows.Add
					(
						DBNull.Value,
						DBNull.Value,
						DBNull.Value,
						DBNull.Value,
						DBNull.Value,
						set.ID,
						set.RunParentSetID,
						(!set.IsRun ? set.Name : @"        " + set.RunTs + " " + set.RunStatus.ToLower()),
						DBNull.Value,
						set.RunTsDisplay,
						set.RunMatchExactCount,
						set.RunMatchApproxCount,
						set.RunMatchDifferenceCount,
						set.RunLeftOrphanCount,
						set.RunRightOrphanCount,
						set.KeyColumnCount.ToString() + @" / " + set.IgnoredColumnCount.ToString(),
						set.KeyColumnCount.ToString() + @" / " + set.IgnoredColumnCount.ToString() + @": " + set.CaptureDisplayString,
						leftDatabase,
						rightDatabase
					);
					#endregion
				}
			}
			dataTable.EndLoadData();

			#region Columns
			// attach
			_dgvManage.DataSource = dataTable;
			_dgvManageLastRowIndex = -1;

			// ids
			_dgvManage.Columns[_COL_MANAGE_SET_ID].Visible = showAllColumns;
			_dgvManage.Columns[_COL_MANAGE_RUN_PARENT_SET_ID].Visible = showAllColumns;

			// images
			_dgvManage.Columns[_COL_MANAGE_RESULT_IMAGE_INDEX].Visible = showAllColumns;
			_dgvManage.Columns[_COL_MANAGE_RESULT_VALUES].Visible = showAllColumns;

			// hide key, show config
			_dgvManage.Columns[_COL_MANAGE_KEY_IGNORE].Visible = false;
			_dgvManage.Columns[_COL_MANAGE_CAPTURE].Visible = true;

			// editing
			foreach (DataGridViewColumn column in _dgvManage.Columns)
				column.ReadOnly = true;
			_dgvManage.Columns[_COL_MANAGE_NAME].ReadOnly = false;

			// headers
			_dgvManage.Columns[_COL_MANAGE_TOGGLE].HeaderText = string.Empty;
			_dgvManage.Columns[_COL_MANAGE_RESULT_COUNT].HeaderText = string.Empty;
			_dgvManage.Columns[_COL_MANAGE_IMAGE].HeaderText = string.Empty;
			// An underscore in a header becomes a line break, so "set_id" shows on two lines and
			// the header height is resized to fit. Sorting is turned off because usrLoadFormat and
			// the selection code rely on each set's run rows sitting directly below it.
			foreach (DataGridViewColumn column in _dgvManage.Columns)
			{
				column.HeaderText = column.HeaderText.Replace('_', '\n');
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			_dgvManage.AutoResizeColumnHeadersHeight();
			#endregion

			#region Renew Options
			// The name column is measured before usrLoadFormat applies bold fonts and other
			// styling, and that width is restored after the loop, overriding the loop's resize.
			_dgvManage.AutoResizeColumn(_COL_MANAGE_NAME);
			int nameColumnWidth = _dgvManage.Columns[_COL_MANAGE_NAME].Width;
			usrLoadFormat(isExpanded);
			for (int columnIndex = 0; columnIndex < _dgvManage.Columns.Count; columnIndex++)
			{
				if (_dgvManage.Columns[columnIndex].Visible)
					_dgvManage.AutoResizeColumn(columnIndex);

				// database names
				if (columnIndex == _COL_MANAGE_LEFT_CONNECT_NAME || columnIndex == _COL_MANAGE_RIGHT_CONNECT_NAME)
					if (_dgvManage.Columns[columnIndex].Width > 200)
						_dgvManage.Columns[columnIndex].Width = 200;
			}
			_dgvManage.Columns[_COL_MANAGE_NAME].Width = nameColumnWidth;
			#endregion

			#region Select set
			// Freezing the image column keeps it and every column to its left in view during
			// horizontal scrolling.
			_dgvManage.Columns[_COL_MANAGE_IMAGE].Frozen = true;

			if (setID == string.Empty)
			{
				if (_dgvManage.RowCount > 0)
					_dgvManage.CurrentCell = _dgvManage[_COL_MANAGE_NAME, 0];
			}
			else
			{
				foreach (DataGridViewRow row in _dgvManage.Rows)
				{
					// Header rows carry _GROUPING_ROW_ID here, so they never match a real set id.
					if (row.Cells[_COL_MANAGE_SET_ID].Value.ToString() == setID)
					{
						// A run row hidden by a collapsed set is not selectable, so its parent set
						// id is first passed to usrToggleSet.
						if (!row.Visible)
							usrToggleSet(row.Cells[_COL_MANAGE_RUN_PARENT_SET_ID].Value.ToString());
						_dgvManage.CurrentCell = _dgvManage[_COL_MANAGE_NAME, row.Index];
						// Any exception from the scroll positioning below is swallowed, leaving
						// the selection in place.
						try
						{
							int runIndex = row.Index;
							// Climbs while the row has a non-empty run parent id, stopping on the
							// first row above without one or at row 0, then scrolls so that row is
							// at the top.
							while (_dgvManage[_COL_MANAGE_RUN_PARENT_SET_ID, runIndex].Value.ToString() != string.Empty)
							{
								runIndex--;
								if (runIndex == 0)
									break;
							}
							_dgvManage.FirstDisplayedScrollingRowIndex = runIndex;
							// Position 7 is the name column in the table built above.
							_dgvManage.FirstDisplayedScrollingColumnIndex = 7;
						}
						catch { }
						break;
					}
				}
			}
			#endregion
		}
		/// <summary>
		/// Must run after the table is bound, because it reads and writes _dgvManage cells by the
		/// _COL_MANAGE_* positions and looks each row's set up in _sets.
		/// </summary>
		private void usrLoadFormat(bool isExpanded)
		{
			string groupBy = string.Empty;
			string sortBy = string.Empty;
			bool setColor = false;
			List<string>
				sortByDetail = null;

			#region Alignment
			_dgvManage.Columns[_COL_MANAGE_MATCH_EXACT_ROWS].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_MATCH_APPROX_ROWS].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_DIFF_ROWS].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_LEFT_ORPHAN_ROWS].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_RIGHT_ORPHAN_ROWS].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

			_dgvManage.Columns[_COL_MANAGE_MATCH_EXACT_ROWS].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_MATCH_APPROX_ROWS].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_DIFF_ROWS].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_LEFT_ORPHAN_ROWS].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_dgvManage.Columns[_COL_MANAGE_RIGHT_ORPHAN_ROWS].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			#endregion
			#region Indentify image and run number
			// These accumulate over the run rows met while walking upward and are consumed and
			// reset at the set row above them.
			int
				lastImageIndex = 0;
			string
				lastImageText = string.Empty;
			int
				runIndex = 0;
			Font
				fontBold = new Font(_dgvManage.Font, FontStyle.Bold);

			// Walking from the bottom means a set's run rows are all visited before the set row
			// itself, so their count and summary are ready when it is reached.
			for (int rowIndex = _dgvManage.RowCount - 1; rowIndex >= 0; rowIndex--)
			{
				DataGridViewRow dgvr = _dgvManage.Rows[rowIndex];
				if (dgvr.Cells[_COL_MANAGE_SET_ID].Value.ToString() == _GROUPING_ROW_ID)
				{
					#region Grouping row
					dgvr.DefaultCellStyle.BackColor = Color.Lavender;
					dgvr.DefaultCellStyle.Font = fontBold;
					dgvr.Cells[_COL_MANAGE_IMAGE].Value = imgSets.Images[_ICO_SET_FOLDER];
					#endregion
				}
				else
				{
					// Header rows are handled first because their id is not a key in _sets.
					clsDataCompareSet result = _sets[dgvr.Cells[_COL_MANAGE_SET_ID].Value.ToString()];
					string sortCurrent;

					#region Tool tips
					// With both notes present the tooltip shows set notes, then a blank line, then
					// result notes; with neither, the tooltip is left unset.
					if (result.SetComments.Length > 0 && result.RunComments.Length > 0)
						dgvr.Cells[_COL_MANAGE_NAME].ToolTipText = @"set notes - " + result.SetComments + Environment.NewLine + Environment.NewLine + @"result notes - " + result.RunComments;
					else if (result.SetComments.Length > 0)
						dgvr.Cells[_COL_MANAGE_NAME].ToolTipText = @"set notes - " + result.SetComments;
					else if (result.RunComments.Length > 0)
						dgvr.Cells[_COL_MANAGE_NAME].ToolTipText = @"result notes - " + result.RunComments;
					#endregion

					dgvr.Cells[_COL_MANAGE_LEFT_CONNECT_NAME].ToolTipText = result.LeftConnection;
					dgvr.Cells[_COL_MANAGE_RIGHT_CONNECT_NAME].ToolTipText = result.RightConnection;

					if (!result.IsRun)
					{
						#region Set
						// The expanded state decides the toggle character here, but a set without
						// runs is switched to the none character further down.
						if (isExpanded)
							dgvr.Cells[_COL_MANAGE_TOGGLE].Value = SET_RESULTS_COLLAPSE_CHAR;
						else
							dgvr.Cells[_COL_MANAGE_TOGGLE].Value = SET_RESULTS_EXPAND_CHAR;

						if (result.IsDeleted)
							dgvr.DefaultCellStyle.ForeColor = _COLOR_DELETED;
						else if (result.IsCleared)
							dgvr.DefaultCellStyle.ForeColor = _COLOR_CLEARED;

						// Collapsed sets show the icon of the run row nearest the bottom of their
						// block, or image 0 when they have no runs; expanded sets show a blank
						// icon because their runs are visible.
						if (isExpanded)
						{
							dgvr.Cells[_COL_MANAGE_IMAGE].Value = imgApp.Images[_ICO_NOTHING];
						}
						else
						{
							dgvr.Cells[_COL_MANAGE_IMAGE].Value = imgSets.Images[lastImageIndex];
						}
						dgvr.Cells[_COL_MANAGE_RESULT_IMAGE_INDEX].Value = lastImageIndex;
						dgvr.Cells[_COL_MANAGE_RESULT_VALUES].Value = lastImageText;

						// runIndex now equals the number of run rows beneath this set.
						if (runIndex == 0)
						{
							dgvr.Cells[_COL_MANAGE_TOGGLE].Value = SET_RESULTS_NONE_CHAR;
						}
						else
						{
							dgvr.Cells[_COL_MANAGE_RESULT_COUNT].Value = runIndex.ToString();
							// The summary has six slash-separated parts, for example
							// "ts/10/0/2/1/0" for the time plus exact, approximate, difference,
							// left-orphan and right-orphan counts; any other number of parts
							// leaves the cells unchanged.
							string[] versions = lastImageText.Split('/');
							if (versions.Length == 6)
							{
								string leftMany = versions[0];
								string exactMatch = versions[1];
								string approxMatch = versions[2];
								string difference = versions[3];
								string leftOrphan = versions[4];
								string rightOrphan = versions[5];

								// Only collapsed set rows take over the run's time and counts,
								// since the run rows are hidden in that state.
								if (!isExpanded)
								{
									dgvr.Cells[_COL_MANAGE_LAST_RUN_TS].Value = leftMany;
									dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Value = exactMatch;
									dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Value = approxMatch;
									dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Value = difference;
									dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Value = leftOrphan;
									dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Value = rightOrphan;
								}

								// A count of "0" gets the plain result colour and any other value
								// its category colour; this applies in both expanded and collapsed
								// states.
								if (exactMatch == @"0")
									dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
								else
									dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Style.ForeColor = _COLOR_MATCH_EXACT;

								if (approxMatch == @"0")
									dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
								else
									dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Style.ForeColor = _COLOR_MATCH_APPROX;

								if (difference == @"0")
									dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
								else
									dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Style.ForeColor = _COLOR_DIFFERENCE;

								if (leftOrphan == @"0")
									dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
								else
									dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Style.ForeColor = _COLOR_ORPHAN;

								if (rightOrphan == @"0")
									dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
								else
									dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Style.ForeColor = _COLOR_ORPHAN;
							}
						}

						// reset run number.
						lastImageIndex = 0;
						lastImageText = string.Empty;
						runIndex = 0;

						// number the distinct sql versions of this set and its runs.
						sortByDetail = new List<string>();
						// Versions are listed in top-to-bottom order of the runs, with the set's
						// own version added last if it is new. With run versions X, Y, X and set
						// version Z, the runs show v1, v2, v1 and the set shows v3; if the set
						// also used X it would show v1.
						for (int sort = rowIndex + 1; sort < _dgvManage.RowCount; sort++)
						{
							// Header rows are skipped, and the scan stops at the next set row, so
							// only this set's runs are counted.
							if (_dgvManage.Rows[sort].Cells[_COL_MANAGE_SET_ID].Value.ToString() == _GROUPING_ROW_ID)
								continue;
							clsDataCompareSet resultSort = _sets[_dgvManage.Rows[sort].Cells[_COL_MANAGE_SET_ID].Value.ToString()];
							if (!resultSort.IsRun)
								break;
							sortCurrent = resultSort.VersionStringSQL;
							if (!sortByDetail.Contains(sortCurrent))
								sortByDetail.Add(sortCurrent);
						}
						sortCurrent = result.VersionStringSQL;
						if (!sortByDetail.Contains(sortCurrent))
							sortByDetail.Add(sortCurrent);
						// The second pass labels each run with the 1-based position of its SQL
						// version in the list just built.
						for (int sort = rowIndex + 1; sort < _dgvManage.RowCount; sort++)
						{
							if (_dgvManage.Rows[sort].Cells[_COL_MANAGE_SET_ID].Value.ToString() == _GROUPING_ROW_ID)
								continue;
							clsDataCompareSet resultSort = _sets[_dgvManage.Rows[sort].Cells[_COL_MANAGE_SET_ID].Value.ToString()];
							if (!resultSort.IsRun)
								break;
							sortCurrent = resultSort.VersionStringSQL;
							_dgvManage.Rows[sort].Cells[_COL_MANAGE_VERSION].Value = @"v" + (sortByDetail.IndexOf(sortCurrent) + 1).ToString();
						}
						sortCurrent = result.VersionStringSQL;
						dgvr.Cells[_COL_MANAGE_VERSION].Value = @"v" + (sortByDetail.IndexOf(sortCurrent) + 1).ToString();
						#endregion
					}
					else
					{
						#region Run
						// Run rows are hidden when the list loads collapsed.
						if (!isExpanded)
						{
							dgvr.Visible = false;
						}
						runIndex++;

						#region Colors
						// Deleted and cleared runs colour the whole row, which takes precedence
						// over the per-cell result colours in the else branch.
						if (result.IsDeleted)
							dgvr.DefaultCellStyle.ForeColor = _COLOR_DELETED;
						else if (result.IsCleared)
							dgvr.DefaultCellStyle.ForeColor = _COLOR_CLEARED;
						else
						{
							dgvr.Cells[_COL_MANAGE_NAME].Style.ForeColor = _COLOR_RESULT_TEXT;
							dgvr.Cells[_COL_MANAGE_VERSION].Style.ForeColor = _COLOR_RESULT_TEXT;
							dgvr.Cells[_COL_MANAGE_LAST_RUN_TS].Style.ForeColor = _COLOR_RESULT_TEXT;
							dgvr.Cells[_COL_MANAGE_KEY_IGNORE].Style.ForeColor = _COLOR_RESULT_TEXT;
							dgvr.Cells[_COL_MANAGE_CAPTURE].Style.ForeColor = _COLOR_RESULT_TEXT;
							dgvr.Cells[_COL_MANAGE_LEFT_CONNECT_NAME].Style.ForeColor = _COLOR_RESULT_TEXT;
							dgvr.Cells[_COL_MANAGE_RIGHT_CONNECT_NAME].Style.ForeColor = _COLOR_RESULT_TEXT;

							// The counts are compared as text, so only the exact string "0" counts
							// as zero.
							if (dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Value.ToString().Equals("0"))
								dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
							else
								dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Style.ForeColor = _COLOR_MATCH_EXACT;

							if (dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Value.ToString().Equals("0"))
								dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
							else
								dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Style.ForeColor = _COLOR_MATCH_APPROX;

							if (dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Value.ToString().Equals("0"))
								dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
							else
								dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Style.ForeColor = _COLOR_DIFFERENCE;

							if (dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Value.ToString().Equals("0"))
								dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
							else
								dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Style.ForeColor = _COLOR_ORPHAN;

							if (dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Value.ToString().Equals("0"))
								dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Style.ForeColor = _COLOR_RESULT_TEXT;
							else
								dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Style.ForeColor = _COLOR_ORPHAN;
						}
						#endregion
						#region Images
						// The icon is chosen from the counts already in this row's cells and from
						// the run's status and pass/fail mark.
						int imageIndex =
							usrLoadFormatDetermineImageIndex(dgvr, result);
						dgvr.Cells[_COL_MANAGE_IMAGE].Value = imgSets.Images[imageIndex];
						dgvr.Cells[_COL_MANAGE_RESULT_IMAGE_INDEX].Value = imageIndex;
						#endregion

						// The first run met while walking upward is the lowest run row under its
						// set, and its icon and summary are what the set row displays.
						if (runIndex == 1)
						{
							lastImageIndex = imageIndex;
							lastImageText = $"{dgvr.Cells[_COL_MANAGE_LAST_RUN_TS].Value}/{dgvr.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Value}/{dgvr.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Value}/{dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Value}/{dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Value}/{dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Value}";
						}
						#endregion
					}

					// The background band flips each time SortID changes between consecutive rows,
					// so neighbouring rows with the same SortID share a band; header rows are
					// never banded.
					sortCurrent = result.SortID;
					if (sortCurrent != sortBy)
					{
						sortBy = sortCurrent;
						setColor = !setColor;
					}
					if (setColor)
						dgvr.DefaultCellStyle.BackColor = Color.Beige;
				}
			}
			#endregion
		}
		/// <summary>
		/// Picks the row icon from run outcome and review state. Within each outcome the unmarked,
		/// Pass, Fail, Provisional and Review icons sit 5 apart (for example 1, 6, 11, 16, 21 for a
		/// full match).
		/// </summary>
		private int usrLoadFormatDetermineImageIndex(DataGridViewRow dgvr, clsDataCompareSet result)
		{
			int imageIndex = 0;
			// Any run status other than "Succeeded" uses the canceled-or-error icons, whatever the
			// counts say.
			if (result.RunStatus != @"Succeeded")
			{
				switch (result.RunPassFail)
				{
					case ResultRunPassFailEnum.Fail:
						imageIndex = _ICO_SET_CANCELED_OR_ERROR_FAIL;
						break;
					case ResultRunPassFailEnum.Pass:
						imageIndex = _ICO_SET_CANCELED_OR_ERROR_PASS;
						break;
					case ResultRunPassFailEnum.Provisional:
						imageIndex = _ICO_SET_CANCELED_OR_ERROR_PROVISIONAL;
						break;
					case ResultRunPassFailEnum.Review:
						imageIndex = _ICO_SET_CANCELED_OR_ERROR_REVIEW;
						break;
					default:
						imageIndex = _ICO_SET_CANCELED_OR_ERROR;
						break;
				}
			}
			else
			{
				// Only difference and orphan counts matter here, so approximate matches still
				// count as a match.
				bool
					hasMixedDifferences = (dgvr.Cells[_COL_MANAGE_DIFF_ROWS].Value.ToString() != @"0"),
					hasItemOrphans = (dgvr.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Value.ToString() != @"0" || dgvr.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Value.ToString() != @"0");

				// Differences together with orphans on either side use the combined icon set.
				if (hasMixedDifferences &&  hasItemOrphans)
				{
					switch (result.RunPassFail)
					{
						case ResultRunPassFailEnum.Fail:
							imageIndex = _ICO_SET_DIFFERENCE_ORPHAN_FAIL;
							break;
						case ResultRunPassFailEnum.Pass:
							imageIndex = _ICO_SET_DIFFERENCE_ORPHAN_PASS;
							break;
						case ResultRunPassFailEnum.Provisional:
							imageIndex = _ICO_SET_DIFFERENCE_ORPHAN_PROVISIONAL;
							break;
						case ResultRunPassFailEnum.Review:
							imageIndex = _ICO_SET_DIFFERENCE_ORPHAN_REVIEW;
							break;
						default:
							imageIndex = _ICO_SET_DIFFERENCE_ORPHAN;
							break;
					}
				}
				else if (!hasMixedDifferences && !hasItemOrphans)
				{
					// Neither differences nor orphans means a match.
					switch (result.RunPassFail)
					{
						case ResultRunPassFailEnum.Fail:
							imageIndex = _ICO_SET_MATCH_FAIL;
							break;
						case ResultRunPassFailEnum.Pass:
							imageIndex = _ICO_SET_MATCH_PASS;
							break;
						case ResultRunPassFailEnum.Provisional:
							imageIndex = _ICO_SET_MATCH_PROVISIONAL;
							break;
						case ResultRunPassFailEnum.Review:
							imageIndex = _ICO_SET_MATCH_REVIEW;
							break;
						default:
							imageIndex = _ICO_SET_MATCH;
							break;
					}
				}
				else if (hasMixedDifferences)
				{
					// Differences without orphans.
					switch (result.RunPassFail)
					{
						case ResultRunPassFailEnum.Fail:
							imageIndex = _ICO_SET_DIFFERENCE_FAIL;
							break;
						case ResultRunPassFailEnum.Pass:
							imageIndex = _ICO_SET_DIFFERENCE_PASS;
							break;
						case ResultRunPassFailEnum.Provisional:
							imageIndex = _ICO_SET_DIFFERENCE_PROVISIONAL;
							break;
						case ResultRunPassFailEnum.Review:
							imageIndex = _ICO_SET_DIFFERENCE_REVIEW;
							break;
						default:
							imageIndex = _ICO_SET_DIFFERENCE;
							break;
					}
				}
				else if (hasItemOrphans)
				{
					// Orphans on either side without differences; no other case remains at this
					// point.
					switch (result.RunPassFail)
					{
						case ResultRunPassFailEnum.Fail:
							imageIndex = _ICO_SET_ORPHAN_FAIL;
							break;
						case ResultRunPassFailEnum.Pass:
							imageIndex = _ICO_SET_ORPHAN_PASS;
							break;
						case ResultRunPassFailEnum.Provisional:
							imageIndex = _ICO_SET_ORPHAN_PROVISIONAL;
							break;
						case ResultRunPassFailEnum.Review:
							imageIndex = _ICO_SET_ORPHAN_REVIEW;
							break;
						default:
							imageIndex = _ICO_SET_ORPHAN;
							break;
					}
				}
			}
			// Stays 0 only if a constant above is 0.
			return imageIndex;
		}
	}
}
