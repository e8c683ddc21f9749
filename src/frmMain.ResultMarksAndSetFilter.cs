/*
 * Holds frmMain's toolbar and menu handlers for saving a selected result or detail view, marking a
 * result's pass/fail state, and setting or clearing the set filter. Both save handlers follow the
 * same path. They build a default file name from the selected item, strip characters that are not
 * allowed in file names, ask for a location with a SaveFileDialog, remember that folder in
 * clsAppSettings, clear a read-only flag, and then overwrite the file. The mark handlers change
 * usrSelectedResult, save it and then call usrResetResultImage to refresh the grid. The filter
 * handlers store case-insensitive regexes and a deleted flag in form fields, update the filter
 * label, and then call Handle_tsmiFileReload_Click so the list is rebuilt.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;

using DaldaTra;
using DaldaTra.Common;
using DaldaTra.Controls.sbDataGridView;

#pragma warning disable IDE1006

namespace dbCompare
    {
    public partial class frmMain : Form
        {
        #region event handlers
        /// <summary>
        /// Writes the selected result's set table to a tab-delimited text file chosen by the user,
        /// then offers to open the folder it was saved in.
        /// </summary>
        private void Handle_tsbResultsSaveAsText_Click(object sender, EventArgs e)
            {
            string tmpPath = String.Empty;
            string tmpFolder = String.Empty;
            DataTable dt;
            
            //exit if no comparison to save; determine save file name
            if (usrSelectedResult == null) return;
            // The run timestamp's colons become dashes because ':' is not allowed in Windows file
            // names, e.g. "Orders" with RunTs "12:30:45" gives "Orders @ 12-30-45".
            tmpPath = string.Format("{0} @ {1}", usrSelectedResult.Name, usrSelectedResult.RunTs.Replace(':', '-'));                    
            //remove invalid filename characters
            string myInvalidPathChars = "[";
            // Each invalid character is regex-escaped before it goes into the character class, so
            // characters such as '\' or ']' cannot end or change the class early.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars()) myInvalidPathChars += Regex.Escape(c.ToString());
            myInvalidPathChars += "]";
            Regex r = new Regex(myInvalidPathChars,
                RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            // Any invalid characters still left in the name or timestamp are removed rather than
            // replaced, so the dialog opens with a name it accepts.
            tmpPath = r.Replace(tmpPath, "");                   

            //determine result save file name and location
            using (var tmpDialog = new SaveFileDialog())
                {
                //setup dialog
                tmpDialog.FileName = tmpPath;
                // The last used folder is read here and written back after a successful choice, so
                // successive saves start where the previous one ended.
                tmpDialog.InitialDirectory = clsAppSettings.dbCompare_Application_LastSaveFolder;
                tmpDialog.Title = "Save Results To Tab-Delimited Text File";
                tmpDialog.CheckFileExists = false;
                tmpDialog.CheckPathExists = true;
                tmpDialog.OverwritePrompt = true;
                tmpDialog.DefaultExt = "txt";
                tmpDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                tmpDialog.RestoreDirectory = true;
                tmpDialog.ValidateNames = true;
                //exit if cancelled
                if (tmpDialog.ShowDialog(this) != DialogResult.OK) return;
                //rember new directory and file name
                tmpFolder = new System.IO.FileInfo(tmpDialog.FileName).DirectoryName;
                // This folder is kept in tmpFolder as well, because the prompt after writing opens
                // this folder rather than the file itself.
                clsAppSettings.dbCompare_Application_LastSaveFolder = tmpFolder;
                tmpPath = tmpDialog.FileName;
                }

            //existing file?
            if (System.IO.File.Exists(tmpPath))
                {
                //read only to normal
                if ((System.IO.File.GetAttributes(tmpPath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    System.IO.File.SetAttributes(tmpPath, System.IO.FileAttributes.Normal);
                }

            //retrieve the set_XXX_tb table
            dt = AppMain.CurrentComparisonFile.GetDataTable("select * from set_" + usrSelectedResult.ID + "_tb order by 1");                    
            
            //write the data
            using (StreamWriter tmpWriter = new StreamWriter(tmpPath, false))
                {
                //columns
                for (int c = 0; c < dt.Columns.Count; c++)
                    {
                    // The header line holds the column names in the order the query returns them,
                    // with tabs only between names and none after the last one.
                    tmpWriter.Write(dt.Columns[c].ColumnName);
                    if (c < dt.Columns.Count - 1) tmpWriter.Write('\t');
                    }
                // The header always ends with a line break, so a table with no rows still produces
                // a valid one-line file.
                tmpWriter.WriteLine();
                //rows
                for (int row = 0; row < dt.Rows.Count; row++)
                    {
                    for (int c = 0; c < dt.Columns.Count; c++)
                        {
                        // Write(object) writes each value's text form, so a DBNull cell comes out
                        // as an empty field between two tabs.
                        tmpWriter.Write(dt.Rows[row][c]);
                        if (c < dt.Columns.Count - 1) tmpWriter.Write('\t');
                        }
                    // A line break is written only between rows, so the file has no empty last
                    // line after the final row.
                    if (row < dt.Rows.Count - 1) tmpWriter.WriteLine();
                    }
                //close
                tmpWriter.Flush();
                // The writer is flushed and closed before the message box appears, so the file is
                // complete when the user chooses to open its folder.
                tmpWriter.Close();
                }

            //optionally open directory
            if (AppMain.AppMessageBoxQuestion_YES_No("Results successfully saved to: " + tmpPath + "" + "\n\nOpen containing folder?") == DialogResult.Yes)
                clsAppUtility.ShellExecute(tmpFolder);
            }

        /// <summary>
        /// Marks the selected result as passed. The four handlers below differ from this one only
        /// in the enum value they set.
        /// </summary>
        private void tsmiManageResultMarkAsPass_Click(object sender, EventArgs e)
            {
            //exit if no selection
            if (usrSelectedResult == null) return;
            //mark as pass
            usrSelectedResult.RunPassFail = ResultRunPassFailEnum.Pass;
            // The new state is set before the save call so that SaveRunCommentPassFail persists
            // it. The image is refreshed only afterwards.
            usrSelectedResult.SaveRunCommentPassFail();
            //update image
            usrResetResultImage();
            }

        private void tsmiManageResultMarkAsProvisional_Click(object sender, EventArgs e)
            {
            //exit if no selection
            if (usrSelectedResult == null) return;
            //mark as provisional
            usrSelectedResult.RunPassFail = ResultRunPassFailEnum.Provisional;
            usrSelectedResult.SaveRunCommentPassFail();
            //update image
            usrResetResultImage();
            }

        private void tsmiManageResultMarkAsFail_Click(object sender, EventArgs e)
            {
            //exit if no selection
            if (usrSelectedResult == null) return;
            //mark as Fail
            usrSelectedResult.RunPassFail = ResultRunPassFailEnum.Fail;
            usrSelectedResult.SaveRunCommentPassFail();
            //update image
            usrResetResultImage();
            }

        private void tsmiManageResultMarkAsReview_Click(object sender, EventArgs e)
            {
            //exit if no selection
            if (usrSelectedResult == null) return;
            //mark as Review
            usrSelectedResult.RunPassFail = ResultRunPassFailEnum.Review;
            usrSelectedResult.SaveRunCommentPassFail();
            //update image
            usrResetResultImage();
            }

        private void tsmiManageResultMarkAsNone_Click(object sender, EventArgs e)
            {
            //exit if no selection
            if (usrSelectedResult == null) return;
            //mark as None
            usrSelectedResult.RunPassFail = ResultRunPassFailEnum.NotSet;
            usrSelectedResult.SaveRunCommentPassFail();
            //update image
            usrResetResultImage();
            }

        /// <summary>
        /// Updates the current grid row's image and stored image index from the selected result,
        /// and, when the row is the last child of its parent, copies the index to the parent row as
        /// well.
        /// </summary>
        private void usrResetResultImage()
            {
            int tmpIndex = 0;
            string tmpParentID = String.Empty;
            bool tmpUpdate = false;
            
            //determine image index
            tmpIndex = usrLoadFormatDetermineImageIndex(_dgvManage.CurrentRow, usrSelectedResult);

            //update self
            _dgvManage.CurrentRow.Cells[_COL_MANAGE_IMAGE].Value = imgSets.Images[tmpIndex];
            // The index is stored next to the image in the row, so later code can read the state
            // without comparing images.
            _dgvManage.CurrentRow.Cells[_COL_MANAGE_RESULT_IMAGE_INDEX].Value = tmpIndex;
            
            //update parent
            tmpParentID = usrSelectedResult.RunParentSetID;
            //is last member?
            tmpUpdate = true;
            // The grid lists a parent set first, followed by its run rows. If the next row has the
            // same parent ID, this row is not the last child and the parent stays unchanged.
            int tmpSiblingIndex = _dgvManage.CurrentRow.Index + 1;
            if (tmpSiblingIndex < _dgvManage.RowCount && _dgvManage[_COL_MANAGE_RUN_PARENT_SET_ID, tmpSiblingIndex].Value.ToString() == tmpParentID)
                tmpUpdate = false;
            if (tmpUpdate)
                {
                // The search goes upward from the current row, and the first row whose set ID
                // matches the parent ID is taken as the parent.
                for (int i = _dgvManage.CurrentRow.Index - 1; i >= 0; i--)
                    {
                    if (_dgvManage[_COL_MANAGE_SET_ID, i].Value.ToString() == tmpParentID)
                        {
                        // Only the parent's stored index column is updated here, not its image
                        // cell. The method returns at once after the first match.
                        _dgvManage[_COL_MANAGE_RESULT_IMAGE_INDEX, i].Value = tmpIndex;
                        return;
                        }
                    }
                }
            }

        /// <summary>
        /// Opens the browser control's print preview for the page currently shown in the detail
        /// pane.
        /// </summary>
        private void Handle_tsbDetailPrint_Click(object sender, EventArgs e)
            {
            //show print dialog
            webDetail.ShowPrintPreviewDialog();
            }

        /// <summary>
        /// Saves the HTML currently shown in the detail pane to a file. Runs are named with their
        /// timestamp, and plain sets are named by name only.
        /// </summary>
        private void Handle_tsbDetailSave_Click(object sender, EventArgs e)
            {
            string tmpPath = String.Empty;

            //empty?
            if (usrSelectedObject == null) return;

            //determine save file name
            if (usrSelectedObject.IsRun)
                tmpPath = string.Format("{0} @ {1}", usrSelectedObject.Name, usrSelectedObject.RunTs.Replace(':', '-'));
            else
                tmpPath = usrSelectedObject.Name;
            //remove invalid filename characters
            string myInvalidPathChars = "[";
            // The same escaped character class as in the text-file save removes characters that
            // Windows does not allow in file names.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars()) myInvalidPathChars += Regex.Escape(c.ToString());
            myInvalidPathChars += "]";
            Regex r = new Regex(myInvalidPathChars,
                RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            tmpPath = r.Replace(tmpPath, "");

            //determine save file name and location (and save if pressed Save)
            using (var tmpDialog = new SaveFileDialog())
                {
                //setup dialog
                tmpDialog.FileName = tmpPath;
                tmpDialog.InitialDirectory = clsAppSettings.dbCompare_Application_LastSaveFolder;
                tmpDialog.Title = "Save Set";
                tmpDialog.CheckFileExists = false;
                tmpDialog.CheckPathExists = true;
                tmpDialog.OverwritePrompt = true;
                tmpDialog.DefaultExt = "html";
                tmpDialog.Filter = "HTML files (*.html)|*.html|All files (*.*)|*.*";
                tmpDialog.RestoreDirectory = true;
                tmpDialog.ValidateNames = true;
                //exit if cancelled
                if (tmpDialog.ShowDialog(this) != DialogResult.OK) return;
                //remember new directory and assign file name
                clsAppSettings.dbCompare_Application_LastSaveFolder = new System.IO.FileInfo(tmpDialog.FileName).DirectoryName;
                // The read-only flag is cleared by setting the attributes to Normal. This also
                // clears any other attributes the file had, so the StreamWriter can open it for
                // overwriting.
                tmpPath = tmpDialog.FileName;
                }

            //read only?
            if (System.IO.File.Exists(tmpPath) && (System.IO.File.GetAttributes(tmpPath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                System.IO.File.SetAttributes(tmpPath, System.IO.FileAttributes.Normal);

            //save the data
            using (StreamWriter tmpWriter = new StreamWriter(tmpPath, false))
                {
                // The whole cached HTML string is written as it is, followed by a single line
                // break.
                tmpWriter.WriteLine(_usrDetailHtmlContent);
                tmpWriter.Flush();
                tmpWriter.Close();
                }
            }

        /// <summary>
        /// Applies the set filter dialog's values. Each non-empty text becomes a case-insensitive
        /// regex field, and each empty one sets its field to null, which turns that filter off.
        /// </summary>
        private void Handle_tsbNavFilter_Click(object sender, EventArgs e)
            {
            //show the dialog
            if (_dialogSetFilter.ShowDialog(this) != DialogResult.OK) return;

            // An invalid pattern is refused before any filter field changes, so the list keeps
            // its filter and label.
            try
                {
                // An empty pattern is a valid regex, so empty fields pass this check and are only
                // turned into null below.
                new Regex(_dialogSetFilter.usrSetFilterName);
                new Regex(_dialogSetFilter.usrSetFilterConnection);
                new Regex(_dialogSetFilter.usrSetFilterSQL);
                }
            catch (ArgumentException ex)
                {
                AppMain.AppMessageBoxError(ex.Message);
                return;
                }

            //initialize
            var mySql = string.Empty;

            //name
            if (_dialogSetFilter.usrSetFilterName.Length > 0)
                {
                // The filter text is compiled as a case-insensitive regex, and this field is what
                // the reload uses. The check above has already refused an invalid pattern.
                _regexSetFilterName = new Regex(_dialogSetFilter.usrSetFilterName, RegexOptions.IgnoreCase);
                // mySql is used here only to build the text of the filter label. Each active field
                // adds a clause that begins with " and ".
                mySql += " and ( [name] = '" + _dialogSetFilter.usrSetFilterName + "' )";
                }
            else
                _regexSetFilterName = null;

            //connection
            if (_dialogSetFilter.usrSetFilterConnection.Length > 0)
                {
                _regexSetFilterConnection = new Regex(_dialogSetFilter.usrSetFilterConnection, RegexOptions.IgnoreCase);
                mySql += " and ( [connection] = '" + _dialogSetFilter.usrSetFilterConnection + "' )";
                }
            else
                _regexSetFilterConnection = null;

            //sql
            if (_dialogSetFilter.usrSetFilterSQL.Length > 0)
                {
                _regexSetFilterSQL = new Regex(_dialogSetFilter.usrSetFilterSQL, RegexOptions.IgnoreCase);
                mySql += " and ( [sql] = '" + _dialogSetFilter.usrSetFilterSQL + "' )";
                }
            else
                _regexSetFilterSQL = null;

            //deleted
            _setFilterIsIncludeDeleted = _dialogSetFilter.usrSetFilterIsIncludeDeletedItems;
            // The deleted flag is copied before the test, so a cleared checkbox also resets the
            // stored flag even though it adds no clause.
            if (_dialogSetFilter.usrSetFilterIsIncludeDeletedItems)
                mySql += " and ( [deleted] = true )";

            //set_filter_enabled
            if (mySql.Length > 0)
                {
                tsbNavFilter.Image = Properties.Resources.cmdFilterEnabled;
                // Substring(5) removes the leading " and ", e.g. a name filter "ord" gives the
                // label "filter: ( [name] = 'ord' )".
                lblNavigatorFilter.Text = "filter: " + mySql.Substring(5);
                pnlNavigatorFilter.Visible = true;
                }
            else
                {
                // This branch runs when no text field is set and deleted items are excluded, which
                // also keeps Substring from being called on an empty string.
                tsbNavFilter.Image = Properties.Resources.cmdFilter;
                lblNavigatorFilter.Text = String.Empty;
                pnlNavigatorFilter.Visible = false;
                }

            //reload the data
            Handle_tsmiFileReload_Click(null, null);
            }

        //nav unfilter button
        private void Handle_tsbNavUnfilter_Click(object sender, EventArgs e)
            {
            //disable filter 
            _regexSetFilterName = null;
            // All four filter fields are reset before the reload, so the reload sees no active
            // filter.
            _regexSetFilterConnection = null;
            _regexSetFilterSQL = null;
            _setFilterIsIncludeDeleted = false;
            tsbNavFilter.Image = Properties.Resources.cmdFilter;
            lblNavigatorFilter.Text = String.Empty;
            pnlNavigatorFilter.Visible = false;
            //reload the data
            Handle_tsmiFileReload_Click(null, null);
            }

        //log
        private void Handle_tsmiToolsSearchAppLog_Click(object sender, EventArgs e)
            {
            //show form
            usrFormAppLog.ShowDialog(this);
            }

        //hide
        private void tsbHide_Click(object sender, EventArgs e)
            {
            // Passes the click on to usrShowHideDetail.
            usrShowHideDetail();
            }
        #endregion

        /// <summary>
        /// Standard form disposal. The designer's component container is disposed only on explicit
        /// disposal, and the base Form then releases the window and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
    }
}
