/*
 * Formats and drives the set-management grid _dgvManage, whose rows map by their set id cell to
 * clsDataCompareSet objects in _sets. x_usrLoadFormat styles every row: set rows get version
 * labels and result counts, run rows get count colours and a status icon, and rows are shaded in
 * alternating bands by SortID. The selection commands first reduce the selected cells to distinct
 * row indexes and remember the set id of the row just above the topmost one. They then resolve
 * those rows to set ids, act on them through AppMain.CurrentComparisonFile, and call usrLoadSets,
 * passing the remembered id when one exists. The formatting assumes each set row is directly
 * followed by its own run rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using DaldaTra.Common;
using DaldaTra.DataCompare;

namespace dbCompare
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Walks each grid row once. A row whose set has IsRun false is a set definition, and the
        /// consecutive IsRun rows beneath it are treated as its results; any other row is a run
        /// result. The method only changes cell values, colours and images, never _sets, so it must
        /// run after the grid has been filled.
        /// </summary>
        private void x_usrLoadFormat()
        {
            // last_group_id and shade_group carry the background banding state from one row to the
            // next across the whole loop.
            string last_group_id = string.Empty;
            string group_id = string.Empty;
            bool shade_group = false;
            // Rebuilt for each set row; it holds the distinct VersionStringSQL texts in order of
            // first appearance, and its 1-based positions become the "vN" labels.
            List<string> result_textsql_list = null;

            //formatting options and editing option for format
            System.Drawing.Font dgvFont = _dgvManage.Font;

            // The five row-count columns are right-aligned in both header and cells so their
            // numbers line up.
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

            for (int r = 0; r <_dgvManage.RowCount; r++)
            {
                DataGridViewRow row = _dgvManage.Rows[r];
                // The set id cell must hold a key that exists in _sets, or this lookup fails for
                // the row.
                clsDataCompareSet set = _sets[row.Cells[_COL_MANAGE_SET_ID].Value.ToString()];
                // Set definition row: it gets a blank icon, a version label, the collapse toggle
                // character and, when results follow, their count.
                if (set.IsRun == false)
                {
                    if (set.IsDeleted)
                    {
                        row.DefaultCellStyle.ForeColor = this._COLOR_DELETED;
                    }
                    else if (set.IsCleared)
                    {
                        row.DefaultCellStyle.ForeColor = this._COLOR_CLEARED;
                    }
                    // Deleted or cleared sets only change the row's text colour; both still get
                    // the blank icon.
                    row.Cells[_COL_MANAGE_IMAGE].Value = imgApp.Images[_ICO_NOTHING];

                    //get the number of result runs (versions)
                    int run_versions = 0;

                    //get the set sql text for the results
                    result_textsql_list = new List<string>();


                    string this_textsql;
                    //check rows below for run versions and get the actual run number from the fetched data
                    for (int r2prior = r + 1; r2prior < _dgvManage.RowCount; r2prior++) //note that r + 1 gets us to the row below this one we are processing, NOT the one above it in the dgv we are checking
                    {
                        clsDataCompareSet setPrior = _sets[_dgvManage.Rows[r2prior].Cells[_COL_MANAGE_SET_ID].Value.ToString()];
                        if (setPrior.IsRun == false)
                        {
                            break; //prior set is not a set result row
                        }
                        // Counts every run row in the block, not only distinct texts, so three
                        // runs sharing one SQL text still give a count of 3.
                        run_versions++;

                        this_textsql = setPrior.VersionStringSQL;

                        if (!result_textsql_list.Contains(this_textsql))
                        {
                            result_textsql_list.Add(this_textsql);
                        }
                    }

                    //add result for this dataset to the list
                    this_textsql = set.VersionStringSQL;
                    // The set's own current text goes in last, so it takes a new highest number
                    // only when no result used it. Continuing the example: set text B stays at v2;
                    // a new text C would make the set v3.
                    if (!result_textsql_list.Contains(this_textsql))
                    {
                        result_textsql_list.Add(this_textsql);
                    }


                    //update each result for this set with the most current version information
                    for (int r2next = r + 1; r2next < _dgvManage.RowCount; r2next++)
                    {
                        clsDataCompareSet nextSet = _sets[_dgvManage.Rows[r2next].Cells[_COL_MANAGE_SET_ID].Value.ToString()];
                        if (nextSet.IsRun == false)
                        {
                            break; //prior set is not a set result row
                        }
                        this_textsql = nextSet.VersionStringSQL;
                        _dgvManage.Rows[r2next].Cells[_COL_MANAGE_VERSION].Value = "v" + 
                            (result_textsql_list.IndexOf(this_textsql) + 1).ToString();
                    }

                    //udpate this row information now
                    this_textsql = set.VersionStringSQL;
                    // IndexOf cannot return -1 here because the set's text was added to the list
                    // just above, so the label is at least v1.
                    row.Cells[_COL_MANAGE_VERSION].Value = "v" + 
                        (result_textsql_list.IndexOf(this_textsql) + 1).ToString(); ;
                    row.Cells[_COL_MANAGE_TOGGLE].Value = SET_RESULTS_COLLAPSE_CHAR;
                    // With no run rows below, the result count cell keeps whatever value it was
                    // loaded with.
                    if (run_versions > 0)
                    {
                        row.Cells[_COL_MANAGE_RESULT_COUNT].Value = run_versions.ToString();
                    }
                }
                else //otherwise run status for this set
                {
                    // Run result row. Deleted or cleared runs are coloured as a whole row; only
                    // live runs get per-cell colours.
                    if (set.IsDeleted)
                    {
                        row.DefaultCellStyle.ForeColor = this._COLOR_DELETED;
                    }
                    else if (set.IsCleared)
                    {
                        row.DefaultCellStyle.ForeColor = this._COLOR_CLEARED;
                    }
                    else
                    {
                        row.Cells[_COL_MANAGE_NAME].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        row.Cells[_COL_MANAGE_VERSION].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        row.Cells[_COL_MANAGE_KEY_IGNORE].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        row.Cells[_COL_MANAGE_CAPTURE].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        row.Cells[_COL_MANAGE_LEFT_CONNECT_NAME].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        row.Cells[_COL_MANAGE_RIGHT_CONNECT_NAME].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        // Counts are compared as cell text against "0": zero shows in the plain
                        // result colour, any other text in the colour of its category. The cell
                        // must hold a value, since ToString is called on it directly.
                        if (row.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Value.ToString().Equals("0"))
                        {
                            row.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        }
                        else
                        {
                            row.Cells[_COL_MANAGE_MATCH_EXACT_ROWS].Style.ForeColor = this._COLOR_MATCH_EXACT;
                        }
                        if (row.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Value.ToString().Equals("0"))
                        {
                            row.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        }
                        else
                        {
                            row.Cells[_COL_MANAGE_MATCH_APPROX_ROWS].Style.ForeColor = this._COLOR_MATCH_APPROX;
                        }
                        if (row.Cells[_COL_MANAGE_DIFF_ROWS].Value.ToString().Equals("0"))
                        {
                            row.Cells[_COL_MANAGE_DIFF_ROWS].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        }
                        else
                        {
                            row.Cells[_COL_MANAGE_DIFF_ROWS].Style.ForeColor = this._COLOR_DIFFERENCE;
                        }
                        if (row.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Value.ToString().Equals("0"))
                        {
                            row.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        }
                        else
                        {
                            row.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Style.ForeColor = this._COLOR_ORPHAN;
                        }
                        if (row.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Value.ToString().Equals("0"))
                        {
                            row.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Style.ForeColor = this._COLOR_RESULT_TEXT;
                        }
                        else
                        {
                            row.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Style.ForeColor = this._COLOR_ORPHAN;
                        }
                    }

                    //get the image to display for the run
                    System.Drawing.Image result_image = this.imgApp.Images[_ICO_NOTHING];
                    // Any RunStatus other than the exact string "Succeeded" takes the
                    // canceled-or-error icon family, chosen by the pass/fail flag; an unlisted
                    // flag falls to the plain variant.
                    if (set.RunStatus != "Succeeded")
                    {
                        switch (set.RunPassFail) {
                            case ResultRunPassFailEnum.Fail:
                                result_image = this.imgSets.Images[_ICO_SET_CANCELED_OR_ERROR_FAIL];
                                break;
                            case ResultRunPassFailEnum.Pass:
                                result_image = this.imgSets.Images[_ICO_SET_CANCELED_OR_ERROR_PASS];
                                break;
                            case ResultRunPassFailEnum.Provisional:
                                result_image = this.imgSets.Images[_ICO_SET_CANCELED_OR_ERROR_PROVISIONAL];
                                break;
                            case ResultRunPassFailEnum.Review:
                                result_image = this.imgSets.Images[_ICO_SET_CANCELED_OR_ERROR_REVIEW];
                                break;
                            default:
                                result_image = this.imgSets.Images[_ICO_SET_CANCELED_OR_ERROR];
                                break;
                        }
                    }
                    else
                    {
                        // The icon for a successful run comes from two flags: whether the
                        // difference count is non-zero, and whether either orphan count is
                        // non-zero.
                        bool has_difference = (row.Cells[_COL_MANAGE_DIFF_ROWS].Value.ToString() != "0");
                        bool has_orphan = (row.Cells[_COL_MANAGE_LEFT_ORPHAN_ROWS].Value.ToString() != "0" ||
                            row.Cells[_COL_MANAGE_RIGHT_ORPHAN_ROWS].Value.ToString() != "0");
                        // Both flags are already computed bools, so the non-short-circuit & gives
                        // the same result as && here. In this family and the three below, Fail and
                        // the default case pick the same plain icon.
                        if (has_difference & has_orphan)
                        {
                            switch (set.RunPassFail)
                            {
                                case ResultRunPassFailEnum.Fail:
                                    result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_ORPHAN];
                                    break;
                                case ResultRunPassFailEnum.Pass:
                                    result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_ORPHAN_PASS];
                                    break;
                                case ResultRunPassFailEnum.Provisional:
                                    result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_ORPHAN_PROVISIONAL];
                                    break;
                                case ResultRunPassFailEnum.Review:
                                    result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_ORPHAN_REVIEW];
                                    break;
                                default:
                                    result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_ORPHAN];
                                    break;
                            }
                        }
                        else
                        {
                            // Neither differences nor orphans: the run is a full match. Example:
                            // difference "0", left orphans "0", right orphans "0" lands here.
                            if ((!has_difference) && (!has_orphan))
                            {
                                switch (set.RunPassFail)
                                {
                                    case ResultRunPassFailEnum.Fail:
                                        result_image = this.imgSets.Images[_ICO_SET_MATCH_FAIL];
                                        break;
                                    case ResultRunPassFailEnum.Pass:
                                        result_image = this.imgSets.Images[_ICO_SET_MATCH_PASS];
                                        break;
                                    case ResultRunPassFailEnum.Provisional:
                                        result_image = this.imgSets.Images[_ICO_SET_MATCH_PROVISIONAL];
                                        break;
                                    case ResultRunPassFailEnum.Review:
                                        result_image = this.imgSets.Images[_ICO_SET_MATCH_REVIEW];
                                        break;
                                    default:
                                        result_image = this.imgSets.Images[_ICO_SET_MATCH];
                                        break;
                                }
                            }
                            else
                            {
                                // Exactly one flag is set in this branch. Example: difference "3"
                                // with both orphan counts "0" takes the difference icons.
                                if (has_difference)
                                {
                                    switch (set.RunPassFail)
                                    {
                                        case ResultRunPassFailEnum.Fail:
                                            result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE];
                                            break;
                                        case ResultRunPassFailEnum.Pass:
                                            result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_PASS];
                                            break;
                                        case ResultRunPassFailEnum.Provisional:
                                            result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_PROVISIONAL];
                                            break;
                                        case ResultRunPassFailEnum.Review:
                                            result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE_REVIEW];
                                            break;
                                        default:
                                            result_image = this.imgSets.Images[_ICO_SET_DIFFERENCE];
                                            break;
                                    }
                                }
                                else
                                {
                                    // With the other three combinations handled above, has_orphan
                                    // is true whenever this line is reached.
                                    if (has_orphan)
                                    {
                                        switch (set.RunPassFail)
                                        {
                                            case ResultRunPassFailEnum.Fail:
                                                result_image = this.imgSets.Images[_ICO_SET_ORPHAN];
                                                break;
                                            case ResultRunPassFailEnum.Pass:
                                                result_image = this.imgSets.Images[_ICO_SET_ORPHAN_PASS];
                                                break;
                                            case ResultRunPassFailEnum.Provisional:
                                                result_image = this.imgSets.Images[_ICO_SET_ORPHAN_PROVISIONAL];
                                                break;
                                            case ResultRunPassFailEnum.Review:
                                                result_image = this.imgSets.Images[_ICO_SET_ORPHAN_REVIEW];
                                                break;
                                            default:
                                                result_image = this.imgSets.Images[_ICO_SET_ORPHAN];
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // result_image starts as the blank icon, so a run row always gets some image.
                    row.Cells[_COL_MANAGE_IMAGE].Value = result_image;
                }
                // Toggles the band on every change of SortID between rows. Example: SortIDs A, A,
                // B, C give shading on, on, off, on. A first row whose SortID is empty does not
                // toggle, so that first band stays unshaded.
                group_id = set.SortID;
                if (group_id != last_group_id)
                {
                    last_group_id = group_id;
                    shade_group = !shade_group;
                }
                if (shade_group)
                {
                    // Unshaded rows keep their existing background; only shaded rows are set to
                    // Beige.
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Beige;
                }
            }
        }

        /// <summary>
        /// Adds a blank set with a name unique among set rows (case-insensitive), saves it,
        /// registers it in _sets and opens the editor on it. Does nothing when no comparison file
        /// is open.
        /// </summary>
        private void usrSetAdd()
        {
            if (usrAppStateIsFileOpen != true)
            {
                return; //fail silently
            }
            //create a blank set
            string new_name = "New Comparison";
            int cnt = 0;
            bool has_match;
            // cnt 1 tries "New Comparison"; each clash moves to "New Comparison (2)", "(3)" and so
            // on until no non-run set has the name. Run rows are skipped, so a result with the
            // same name does not block it.
            do
            {
                has_match = false;
                cnt++;
                if (cnt > 1)
                {
                    new_name = string.Format("New Comparison ({0})", cnt);
                }
                foreach (clsDataCompareSet set in _sets.Values)
                {
                    if (!set.IsRun)
                    {
                        if (set.Name.ToLower().Equals(new_name.ToLower()))
                        {
                            has_match = true;
                            break;
                        }
                    }
                }

            }
            while (has_match);

            clsDataCompareSet new_set = new clsDataCompareSet();
            new_set.Name = new_name;
            // The set is saved and added to _sets before the editor opens, so it exists even if
            // the dialog is cancelled.
            new_set.SaveSet();
            _sets.Add(new_set.ID, new_set);
            // isRefreshOnCancel true makes the grid reload even on Cancel, so the saved new set
            // still appears.
            usrSetEdit(new_set.ID, true);
        }

        private void xx_usrSetClone()
        {
        }

        /// <summary>
        /// Edit without a forced reload: the grid reloads only when the dialog returns OK.
        /// </summary>
        private void usrSetEdit(string setID)
        {
            usrSetEdit(setID, false);
        }

        /// <summary>
        /// Refuses deleted sets with a message. Otherwise it shows the editor bound to the live set
        /// object from _sets, and stores the dialog size back into app settings on every close. It
        /// then reloads with usrLoadSets(false, setID) on OK, or on any result when
        /// isRefreshOnCancel is true.
        /// </summary>
        private void usrSetEdit(string setID, bool isRefreshOnCancel)
        {
            if (_sets[setID].IsDeleted)
            {
                AppMain.AppMessageBoxInfo("Deleted sets cannot be edited.");
                return;
            }

            DialogResult dr;
            // The using block disposes the dialog; dr carries its result out so the size can be
            // saved before the reload decision.
            using (frmEditCompareSet fes = new frmEditCompareSet(AppMain.CurrentComparisonFile.ExistingSetGroupNames))
            {
                fes.Width = DaldaTra.Common.clsAppSettings.dbCompare_frmEditCompareSet_Width;
                fes.Height = DaldaTra.Common.clsAppSettings.dbCompare_frmEditCompareSet_Height;
                fes.usrDataCompareSet = _sets[setID];
                dr = fes.ShowDialog(this);
                DaldaTra.Common.clsAppSettings.dbCompare_frmEditCompareSet_Width = fes.Width;
                DaldaTra.Common.clsAppSettings.dbCompare_frmEditCompareSet_Height = fes.Height;
            }
            // Returns early only when the result is not OK and no refresh on cancel was asked for.
            if (!((dr == DialogResult.OK) || (isRefreshOnCancel == true)))
            {
                return;
            }

            usrLoadSets(false, setID);
        }

        /// <summary>
        /// Deletes the set on the grid's current row. It silently does nothing when no file is
        /// open, the grid has no data source, or there is no current row.
        /// </summary>
        private void xx_usrDeleteCurrentItem()
        {
            if (usrAppStateIsFileOpen != true)
            {
                return; //fail silently
            }
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if ((_dgvManage.CurrentRow == null))
            {
                return; //fail silently
            }

            // Passes the row's run parent id, which decides in usrDeleteSet between set and result
            // wording and which id is reloaded afterwards.
            usrDeleteSet(_dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString(),
                _dgvManage.CurrentRow.Cells[_COL_MANAGE_RUN_PARENT_SET_ID].Value.ToString());
        }

        /// <summary>
        /// A non-empty parentSetId marks the row as a result, which changes the prompt and makes
        /// the reload use the parent id. The delete is logical, through the comparison file. If no
        /// non-deleted sets remain afterwards, a blank set is created and saved.
        /// </summary>
        private void usrDeleteSet(string setId, string parentSetId)
        {
            string prompt = "Delete current set (and all of its results) ?";
            if (parentSetId!=string.Empty) {
                prompt = "Delete current result ?";
            }
            if (AppMain.AppMessageBoxQuestion_yes_NO(prompt) != DialogResult.Yes) {
                return;
            }

            // The catch only rethrows; finally resets the status text and cursor whether or not
            // the delete throws, and the reload is skipped on an exception.
            try
            {
                usrSetStatus("deleting selected item ...");
                Cursor = Cursors.WaitCursor;

                AppMain.CurrentComparisonFile.DeleteLogical(setId);
                if (AppMain.CurrentComparisonFile.CountOfNonDeletedSets == 0) {
                    clsDataCompareSet set = new clsDataCompareSet();
                    set.SaveSet();
                }
            }
            catch {
                throw;
            }
            finally
            {
                usrClearStatus();
                Cursor = Cursors.Default;
            }
            // Same test as the prompt choice above in another form: a result reloads with its
            // parent's id, and a set reloads with the default call.
            if (parentSetId.Length>0) {
                usrLoadSets(false, parentSetId);
            } else {
                usrLoadSets(false);
            }
        }

        /// <summary>
        /// Deletes the selected sets together with all of their results. Several selected cells in
        /// one row count as one row, and "group" rows (matched case-insensitively) are skipped. The
        /// set id of the row above the topmost selected row is passed to usrLoadSets afterwards; it
        /// is null when row 0 is selected, which gives the default reload.
        /// </summary>
        private void usrDeleteSelectedSets()
        {
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if (((_dgvManage.Rows.Count == 0)))
            {
                return; //fail silently
            }
            if (((_dgvManage.SelectedCells.Count == 0)))
            {
                return; //fail silently
            }

            List<int> selected_rowindexes = new List<int> ();
            foreach (DataGridViewCell cell in _dgvManage.SelectedCells)
            {
                if (selected_rowindexes.Contains(cell.RowIndex)==false) {
                    selected_rowindexes.Add(cell.RowIndex);
                }
            }
            
            // Int32.MaxValue stays only if no row was collected; the check below also needs an
            // index of at least 1 so that a row above exists.
            int selected_rowindex_min = Int32.MaxValue;
            foreach (int rowindex in selected_rowindexes) {
                selected_rowindex_min = Math.Min(selected_rowindex_min, rowindex);
            }
            string parent_setid = null;
            if ((selected_rowindex_min != Int32.MaxValue) && ((selected_rowindex_min - 1) >= 0)) {
                parent_setid = _dgvManage[_COL_MANAGE_SET_ID, selected_rowindex_min - 1].Value.ToString();
            }

            List<string> selected_setids = new List<string>();
            foreach (int rowindex in selected_rowindexes)
            {
                string collection_id = _dgvManage[_COL_MANAGE_SET_ID, rowindex].Value.ToString();
                if (collection_id.ToLower() != "group")
                {
                    selected_setids.Add(collection_id);
                }
            }

            // Adds every grid row whose run parent is already selected, so the prompt count
            // includes unselected results. Example: selecting set S with two result rows under it
            // gives "Delete 3 items".
            foreach (DataGridViewRow row in _dgvManage.Rows)
            {
                string setid = row.Cells[_COL_MANAGE_SET_ID].Value.ToString();
                string runparentid = row.Cells[_COL_MANAGE_RUN_PARENT_SET_ID].Value.ToString();
                if ((runparentid.Length > 0) && (selected_setids.Contains(runparentid)) && (!selected_setids.Contains(setid))) {
                    selected_setids.Add(setid);
                }
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO(string.Format("Delete {0} {1} ?\n\nNote that deleting a set will also delete\nall of its results whether selected or not.", selected_setids.Count,
                clsAppUtility.PluralizeWord("item", selected_setids.Count))) != DialogResult.Yes)
            {
                return;
            }

            // usrDeleteBySetID only deletes; the reload that follows is this method's job.
            usrDeleteBySetID(selected_setids);
            if (parent_setid != null)
            {
                usrLoadSets(false, parent_setid);
                return;
            }
            //finally just default refresh to default
            usrLoadSets(false);
        }

        /// <summary>
        /// Deletes every non-deleted result of the selected set rows. Selected result rows and
        /// "group" rows add nothing; only their parent sets matter. Results are found by scanning
        /// all of _sets rather than the grid, so results not shown as rows are included too.
        /// </summary>
        private void usrDeleteSelectedResults()
        {
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if (((_dgvManage.Rows.Count == 0)))
            {
                return; //fail silently
            }
            if (((_dgvManage.SelectedCells.Count == 0)))
            {
                return; //fail silently
            }

            List<int> selected_rowindexes = new List<int>();
            foreach (DataGridViewCell cell in _dgvManage.SelectedCells)
            {
                if (selected_rowindexes.Contains(cell.RowIndex) == false)
                {
                    selected_rowindexes.Add(cell.RowIndex);
                }
            }

            int selected_rowindex_min = Int32.MaxValue;
            foreach (int rowindex in selected_rowindexes)
            {
                selected_rowindex_min = Math.Min(selected_rowindex_min, rowindex);
            }
            string parent_setid = null;
            if ((selected_rowindex_min != Int32.MaxValue) && ((selected_rowindex_min - 1) >= 0))
            {
                parent_setid = _dgvManage[_COL_MANAGE_SET_ID, selected_rowindex_min - 1].Value.ToString();
            }

            List<string> selected_setids = new List<string>();
            string collection_id;
            foreach (int rowindex in selected_rowindexes)
            {
                collection_id = _dgvManage[_COL_MANAGE_SET_ID, rowindex].Value.ToString();
                // The "group" test comes first and && short-circuits, so "group" is never looked
                // up in _sets.
                if ((collection_id.ToLower() != "group") && (_sets[collection_id].IsRun == false))
                {
                    selected_setids.Add(collection_id);
                }
            }

            List<string> delete_setids = new List<string>();
            foreach (clsDataCompareSet set in _sets.Values)
            {
                if ((selected_setids.Contains(set.RunParentSetID) == true) && (set.IsDeleted == false))
                {
                    delete_setids.Add(set.ID);
                }
            }

            // When the selected sets have no live results, an info message is shown and nothing is
            // deleted.
            if (delete_setids.Count == 0) {
                AppMain.AppMessageBoxInfo("No selected results");
                return ;
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO(string.Format("Delete {0} ALL {1} ?", delete_setids.Count,
                clsAppUtility.PluralizeWord("results for selected sets", delete_setids.Count))) != DialogResult.Yes)
            {
                return;
            }

            usrDeleteBySetID(delete_setids);
            if (parent_setid != null)
            {
                usrLoadSets(false, parent_setid);
            }
            else
            {
                usrLoadSets(false);
            }
        }

        /// <summary>
        /// Deletes every result of the selected sets except the newest. A run counts as old when
        /// another live run of the same parent has a later RunTs. Example: runs at t1 &lt; t2 &lt;
        /// t3 delete t1 and t2 and keep t3; two runs tied on the latest RunTs are both kept.
        /// </summary>
        private void usrDeleteSelectedResultsOld()
        {
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if (((_dgvManage.Rows.Count == 0)))
            {
                return; //fail silently
            }
            if (((_dgvManage.SelectedCells.Count == 0)))
            {
                return; //fail silently
            }

            List<int> selected_rowindexes = new List<int>();
            foreach (DataGridViewCell cell in _dgvManage.SelectedCells)
            {
                if (selected_rowindexes.Contains(cell.RowIndex) == false)
                {
                    selected_rowindexes.Add(cell.RowIndex);
                }
            }

            int selected_rowindex_min = Int32.MaxValue;
            foreach (int rowindex in selected_rowindexes)
            {
                selected_rowindex_min = Math.Min(selected_rowindex_min, rowindex);
            }
            string parent_setid = null;
            if ((selected_rowindex_min != Int32.MaxValue) && ((selected_rowindex_min - 1) >= 0))
            {
                parent_setid = _dgvManage[_COL_MANAGE_SET_ID, selected_rowindex_min - 1].Value.ToString();
            }

            List<string> selected_setids = new List<string>();
            string collection_id;
            foreach (int rowindex in selected_rowindexes)
            {
                collection_id = _dgvManage[_COL_MANAGE_SET_ID, rowindex].Value.ToString();
                if ((collection_id.ToLower() != "group") && (_sets[collection_id].IsRun == false))
                {
                    selected_setids.Add(collection_id);
                }
            }

            List<string> delete_setids = new List<string>();
            foreach (clsDataCompareSet set in _sets.Values)
            {
                if ((set.IsRun == true) && (set.IsDeleted == false) && (selected_setids.Contains(set.RunParentSetID)))
                {
                    //determine whether this set run is the most current of the run results for this set
                    bool is_old = true;
                    // Compares each candidate with every set in _sets, so the cost grows with the
                    // square of the set count.
                    foreach (clsDataCompareSet inner_set in _sets.Values)
                    {
                        if ((inner_set.ID != set.ID) && (inner_set.IsRun == true) && (inner_set.IsDeleted == false) && 
                            (inner_set.RunParentSetID == set.RunParentSetID) && (inner_set.RunTs.CompareTo(set.RunTs) > 0))
                        {
                            is_old = false;
                            break;
                        }
                    }
                    if (is_old == false)
                    {
                        delete_setids.Add(set.ID);
                    }
                }
            }

            if (delete_setids.Count == 0)
            {
                AppMain.AppMessageBoxInfo("No selected results");
                return;
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO(string.Format("Delete {0} {1} ?", delete_setids.Count,
                clsAppUtility.PluralizeWord("OLD results for selected sets", delete_setids.Count))) != DialogResult.Yes)
            {
                return;
            }

            usrDeleteBySetID(delete_setids);
            if (parent_setid != null)
            {
                usrLoadSets(false, parent_setid);
            } else
            {
                usrLoadSets(false);
            }
        }
        
        /// <summary>
        /// Logically deletes each id in list order, then creates and saves a blank set if the file
        /// has no non-deleted sets left. It does not reload the grid; each caller does that
        /// afterwards.
        /// </summary>
        private void usrDeleteBySetID(List<string> setIDsToDelete)
        {
            try
            {
                usrSetStatus("deleting items ...");
                Cursor = Cursors.WaitCursor;

                foreach (string setID in setIDsToDelete)
                {
                    AppMain.CurrentComparisonFile.DeleteLogical(setID);
                }
                if (AppMain.CurrentComparisonFile.CountOfNonDeletedSets == 0)
                {
                    clsDataCompareSet set = new clsDataCompareSet();
                    set.SaveSet();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                usrClearStatus();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Logically deletes every result in the open comparison file after confirmation, then
        /// reloads with the default call. It silently does nothing when no file is open or the file
        /// has an empty name.
        /// </summary>
        private void usrDeleteAllResults()
        {
            if (usrAppStateIsFileOpen != true)
            {
                return; //fail silently
            }
            if ((AppMain.CurrentComparisonFile.FileName.Length == 0))
            {
                return; //fail silently
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO("Delete *ALL* Results.\n\n Note this will delete *all* results for each data comparison set.") != DialogResult.Yes) {
                return;
            }

            // The wait cursor is set before the try, and finally restores it even if the delete
            // throws.
            Cursor = Cursors.WaitCursor;
            usrSetStatus("deleting all results");
            try
            {
                AppMain.CurrentComparisonFile.LogicallyDeleteAllResults();
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Default;
                usrClearStatus();
            }
            usrLoadSets(false);
        }

        /// <summary>
        /// Same flow as usrDeleteAllResults, but keeps the most current result of each set; which
        /// result counts as current is decided by LogicallyDeleteOldResults.
        /// </summary>
        private void usrDeleteOldResults()
        {
            if (usrAppStateIsFileOpen != true)
            {
                return; //fail silently
            }
            if ((AppMain.CurrentComparisonFile.FileName.Length == 0))
            {
                return; //fail silently
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO("Delete *OLD* Results.\n\n Note this will delete all but the most current result for each data comparison set.") != DialogResult.Yes)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            usrSetStatus("deleting old results");
            try
            {
                AppMain.CurrentComparisonFile.LogicallyDeleteOldResults();
            }
            catch
            {
                throw;
            }
            finally
            {
                Cursor = Cursors.Default;
                usrClearStatus();
            }
            usrLoadSets(false);
        }

        /// <summary>
        /// Same selection and expansion as usrDeleteSelectedSets, including the results of selected
        /// sets in the count, but it calls ClearResults for each id instead of deleting it.
        /// </summary>
        private void usrClearSelectedSets()
        {
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if (((_dgvManage.Rows.Count == 0)))
            {
                return; //fail silently
            }
            if (((_dgvManage.SelectedCells.Count == 0)))
            {
                return; //fail silently
            }

            List<int> selected_rowindexes = new List<int>();
            foreach (DataGridViewCell cell in _dgvManage.SelectedCells)
            {
                if (selected_rowindexes.Contains(cell.RowIndex) == false)
                {
                    selected_rowindexes.Add(cell.RowIndex);
                }
            }

            int selected_rowindex_min = Int32.MaxValue;
            foreach (int rowindex in selected_rowindexes)
            {
                selected_rowindex_min = Math.Min(selected_rowindex_min, rowindex);
            }
            string parent_setid = null;
            if ((selected_rowindex_min != Int32.MaxValue) && ((selected_rowindex_min - 1) >= 0))
            {
                parent_setid = _dgvManage[_COL_MANAGE_SET_ID, selected_rowindex_min - 1].Value.ToString();
            }

            List<string> selected_setids = new List<string>();
            foreach (int rowindex in selected_rowindexes)
            {
                string collection_id = _dgvManage[_COL_MANAGE_SET_ID, rowindex].Value.ToString();
                if (collection_id.ToLower() != "group")
                {
                    selected_setids.Add(collection_id);
                }
            }

            // Adds results whose parent is selected, so clearing a set also clears its results as
            // the prompt states.
            foreach (DataGridViewRow row in _dgvManage.Rows)
            {
                string setid = row.Cells[_COL_MANAGE_SET_ID].Value.ToString();
                string runparentid = row.Cells[_COL_MANAGE_RUN_PARENT_SET_ID].Value.ToString();
                if ((runparentid.Length > 0) && (selected_setids.Contains(runparentid)) && (!selected_setids.Contains(setid)))
                {
                    selected_setids.Add(setid);
                }
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO(string.Format("Clear results for {0} {1} ?\n\nNote that clearing a set will also clear\nall of its results whether selected or not.", selected_setids.Count,
                clsAppUtility.PluralizeWord("item", selected_setids.Count))) != DialogResult.Yes)
            {
                return;
            }

            usrClearBySetID(selected_setids);
            if (parent_setid != null)
            {
                usrLoadSets(false, parent_setid);
                return;
            }
            //finally just default refresh to default
            usrLoadSets(false);
        }

        /// <summary>
        /// Mirrors usrDeleteSelectedResults: takes the live results of the selected set rows from
        /// _sets and clears them rather than deleting them.
        /// </summary>
        private void usrClearSelectedResults()
        {
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if (((_dgvManage.Rows.Count == 0)))
            {
                return; //fail silently
            }
            if (((_dgvManage.SelectedCells.Count == 0)))
            {
                return; //fail silently
            }

            List<int> selected_rowindexes = new List<int>();
            foreach (DataGridViewCell cell in _dgvManage.SelectedCells)
            {
                if (selected_rowindexes.Contains(cell.RowIndex) == false)
                {
                    selected_rowindexes.Add(cell.RowIndex);
                }
            }

            int selected_rowindex_min = Int32.MaxValue;
            foreach (int rowindex in selected_rowindexes)
            {
                selected_rowindex_min = Math.Min(selected_rowindex_min, rowindex);
            }
            string parent_setid = null;
            if ((selected_rowindex_min != Int32.MaxValue) && ((selected_rowindex_min - 1) >= 0))
            {
                parent_setid = _dgvManage[_COL_MANAGE_SET_ID, selected_rowindex_min - 1].Value.ToString();
            }

            List<string> selected_setids = new List<string>();
            string collection_id;
            foreach (int rowindex in selected_rowindexes)
            {
                collection_id = _dgvManage[_COL_MANAGE_SET_ID, rowindex].Value.ToString();
                // The "group" test comes first, so _sets is only indexed with real set ids.
                if ((collection_id.ToLower() != "group") && (_sets[collection_id].IsRun == false))
                {
                    selected_setids.Add(collection_id);
                }
            }

            List<string> clear_setids = new List<string>();
            foreach (clsDataCompareSet set in _sets.Values)
            {
                if ((selected_setids.Contains(set.RunParentSetID) == true) && (set.IsDeleted == false))
                {
                    clear_setids.Add(set.ID);
                }
            }

            if (clear_setids.Count == 0)
            {
                AppMain.AppMessageBoxInfo("No selected results");
                return;
            }

            if (AppMain.AppMessageBoxQuestion_yes_NO(string.Format("CLEAR {0} ALL {1} ?", clear_setids.Count,
                clsAppUtility.PluralizeWord("results for selected sets", clear_setids.Count))) != DialogResult.Yes)
            {
                return;
            }

            usrClearBySetID(clear_setids);
            if (parent_setid != null)
            {
                usrLoadSets(false, parent_setid);
            }
            else
            {
                usrLoadSets(false);
            }
        }

        /// <summary>
        /// Calls ClearResults for each id in order. Unlike usrDeleteBySetID it never creates a
        /// blank set, and the grid is reloaded by the caller.
        /// </summary>
        private void usrClearBySetID(List<string> setIDsToClear)
        {
            try
            {
                usrSetStatus("clearing items ...");
                Cursor = Cursors.WaitCursor;

                foreach (string setID in setIDsToClear)
                {
                    AppMain.CurrentComparisonFile.ClearResults(setID);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                usrClearStatus();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Guards on the loaded _sets instead of the file-open state, and clears every result flag
        /// in the file without a confirmation prompt before reloading.
        /// </summary>
        private void usrClearAllResultFlags()
        {
            if (_sets == null)
            {
                return; //fail silently
            }
            if (_sets.Count == 0)
            {
                return; //fail silently
            }

            AppMain.CurrentComparisonFile.ClearAllResultFlags();
            usrLoadSets(false);
        }

        /// <summary>
        /// Assigns one group name to the selected rows whose run parent cell is empty, so selected
        /// result rows are left out. Cancelling the name dialog stops before any change; any other
        /// dialog result goes ahead with the name it returns.
        /// </summary>
        private void usrGroupSelectedSets()
        {
            if ((_dgvManage.DataSource == null))
            {
                return; //fail silently
            }
            if (((_dgvManage.Rows.Count == 0)))
            {
                return; //fail silently
            }
            if (((_dgvManage.SelectedCells.Count == 0)))
            {
                return; //fail silently
            }

            List<int> selected_rowindexes = new List<int>();
            foreach (DataGridViewCell cell in _dgvManage.SelectedCells)
            {
                if (selected_rowindexes.Contains(cell.RowIndex) == false)
                {
                    selected_rowindexes.Add(cell.RowIndex);
                }
            }

            int selected_rowindex_min = Int32.MaxValue;
            foreach (int rowindex in selected_rowindexes)
            {
                selected_rowindex_min = Math.Min(selected_rowindex_min, rowindex);
            }
            string parent_setid = null;
            if ((selected_rowindex_min != Int32.MaxValue) && ((selected_rowindex_min - 1) >= 0))
            {
                parent_setid = _dgvManage[_COL_MANAGE_SET_ID, selected_rowindex_min - 1].Value.ToString();
            }

            List<string> selected_setids = new List<string>();
            foreach (int rowindex in selected_rowindexes)
            {
                if (_dgvManage[_COL_MANAGE_RUN_PARENT_SET_ID, rowindex].Value.ToString() == string.Empty)
                {
                    selected_setids.Add(_dgvManage[_COL_MANAGE_SET_ID, rowindex].Value.ToString());
                }
            }

            string groupname = string.Empty;
            // The dialog receives the file's existing group names, the same list handed to the set
            // editor.
            using (frmRenameGroup fr = new frmRenameGroup(AppMain.CurrentComparisonFile.ExistingSetGroupNames)) {
                if (fr.ShowDialog(this) == DialogResult.Cancel) {
                    return;
                }
                groupname = fr.usrGroupName;
            }

            usrApplyGroupingBySetID(selected_setids, groupname);
            if (parent_setid != null)
            {
                usrLoadSets(false, parent_setid);
            }
            else
            {
                usrLoadSets(false);
            }
        }

        /// <summary>
        /// Applies the group name to each id in order through the comparison file, keeping the wait
        /// cursor and status text up until the loop ends or throws. The grid is reloaded by the
        /// caller.
        /// </summary>
        private void usrApplyGroupingBySetID(List<string> setIDsToGroup, string groupName)
        {
            try
            {
                usrSetStatus("grouping items ...");
                Cursor = Cursors.WaitCursor;

                foreach (string setID in setIDsToGroup)
                {
                    AppMain.CurrentComparisonFile.ApplyGrouping(setID, groupName);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                usrClearStatus();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the selected set's two sides in the external compare utility from settings; with
        /// none configured it shows a message and stops. The texts are written to two fixed file
        /// paths from settings, replacing any earlier contents.
        /// </summary>
        private void Handle_tsbSetCompare_Click(object sender, EventArgs e)
        {
            if (clsAppSettings.Application_ExternalCompareUtility.Length== 0) {                
                AppMain.AppMessageBoxInfo("Please define an External File Comparison Utility under Tools > Options menu item.");
                return;
            }

            string leftTempFile = DaldaTra.Common.clsAppSettings.Application_CompareLeftFileName;
            string rightTempFile = DaldaTra.Common.clsAppSettings.Application_CompareRightFileName;
            // Both files are written and closed by their using blocks before the process starts,
            // so the utility reads complete contents.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(leftTempFile, false))
            {
                sw.WriteLine(usrSelectedSet.LeftSideAsText);
                sw.Flush();
                sw.Close();
            }
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(rightTempFile, false))
            {
                sw.WriteLine(usrSelectedSet.RightSideAsText);
                sw.Flush();
                sw.Close();
            }
            // Each path is wrapped in double quotes so paths with spaces reach the utility as one
            // argument each, left first and right second.
            DaldaTra.Common.clsAppUtility.StartProcess(clsAppSettings.Application_ExternalCompareUtility, string.Format("\"{0}\" \"{1}\"", leftTempFile, rightTempFile));
        }
    }
}
