/*
 * A modal dialog that edits a single clsDataCompareSet. The usrDataCompareSet setter copies the
 * set into the controls, and Handle_btnOK_Click copies the controls back and saves the set.
 * Handle_btnCancel_Click closes without saving, asking first if anything differs from the set.
 * Validation works on a separate throwaway set built from the current controls, and its results
 * are shown on the validation tab. Each side's SQL editor gets intellisense only after its link
 * loads a clsDatabase from that side's connection text, and editing that connection text discards
 * the loaded database again. The toolbar can swap the two sides or write both to files for an
 * external compare utility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DaldaTra.Common;
using DaldaTra.Controls.sbDataGridView;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using DaldaTra.Database;
using DaldaTra.SQLEditor;

namespace dbCompare
{
    public partial class frmEditCompareSet : Form
    {
        /// <summary>
        /// The two SQL editors are created in the constructor rather than in the designer and
        /// placed inside pnlSqlLeft and pnlSqlRight; they start with no database, so no
        /// intellisense is available until the matching link is clicked.
        /// </summary>
        sbSQLEditor txeSqlLeft;
        sbSQLEditor txeSqlRight;
        /// <summary>
        /// Holds the set built by the most recent Validate click; usrCompareValidateLoad reads it,
        /// so it is null until that button has been used once.
        /// </summary>
        private clsDataCompareSet _tempSet;
        /// <summary>
        /// Results grid created in code for the validation tab, bound to the column table of
        /// _tempSet.
        /// </summary>
        sbDataGridView _dgvConfigureValidationResults;
        /// <summary>
        /// The set being edited, supplied by the caller through usrDataCompareSet; OK writes the
        /// control values back into this same object.
        /// </summary>
        private clsDataCompareSet _usrDataCompareSet;

        /// <summary>
        /// existingGroupNames fills the group combo's dropdown; it is enumerated directly, so it
        /// must not be null, but it may be empty.
        /// </summary>
        public frmEditCompareSet(List<string> existingGroupNames)
        {
            InitializeComponent();
            // The resize handler is called once by hand so the left and right halves start equal
            // before any Resize event arrives; it ignores its arguments, so passing nulls is
            // harmless.
            this.Handle_pnlConfigure_Resize(null, null);

            //
            // configure group-, and, set-names
            //
            foreach (string groupName in existingGroupNames)
            {
                // Only the dropdown items are filled here; the combo's text is set later by the
                // usrDataCompareSet setter, and the user can still type a new group name.
                this.cboSetGroup.Items.Add(groupName);
            }

            //
            // configure results
            //
            _dgvConfigureValidationResults = new sbDataGridView();
            // usrInitialize_1 is called before the grid is added to the tab page and docked.
            _dgvConfigureValidationResults.usrInitialize_1();
            this.tpgConfigureValidation.Controls.Add(_dgvConfigureValidationResults);
            // Bringing the grid to the front makes WinForms dock it last, so the Fill takes only
            // the space left below txtValidateMsg, which is docked to the top.
            _dgvConfigureValidationResults.BringToFront();
            _dgvConfigureValidationResults.Dock = DockStyle.Fill;

            //
            // configure query
            //
            this.txeSqlLeft = new sbSQLEditor();
            this.txeSqlRight = new sbSQLEditor();

            this.txeSqlLeft.Dock = DockStyle.Fill;
            this.txeSqlLeft.Location = new System.Drawing.Point(0, 0);
            this.txeSqlLeft.Name = "txeSqlLeft";
            // This size has no visible effect because Dock is Fill; the editor takes the size of
            // pnlSqlLeft.
            this.txeSqlLeft.Size = new System.Drawing.Size(604, 421);
            this.txeSqlLeft.TabIndex = 4;
            this.txeSqlLeft.TabStop = false;
            // A null database means this side has no intellisense;
            // lnkLeftConnectionValidate_LinkClicked sets it, and txeConnectionLeft_TextChanged
            // clears it again.
            this.txeSqlLeft.usrDatabase = null;
            this.txeSqlLeft.usrIsOutlining = false;
            this.txeSqlLeft.usrIsToolStripVisible = true;
            this.txeSqlLeft.usrIsStatusStripVisible = true;
            this.txeSqlLeft.usrIsIndicatorMarginVisible = true;
            // Tab size, tab conversion, line numbers and virtual space come from the application
            // settings; the remaining options are fixed for this dialog.
            this.txeSqlLeft.usrTabSize = clsAppSettings.Editor_TabSize;
            this.txeSqlLeft.usrIsAutoConvertTabsToSpaces = clsAppSettings.Editor_IsAutoConvertTabsToSpaces;
            this.txeSqlLeft.usrIsLineNumberMarginVisible = clsAppSettings.Editor_IsShowLineNumbers;
            this.txeSqlLeft.usrAreIndentationLinesVisible = true;
            this.txeSqlLeft.usrIsCurrentLineHighlightingEnabled = true;
            this.txeSqlLeft.usrIsConfigureForDbView = false;
            this.txeSqlLeft.usrIsVirtualSpaceAtLineEndEnabled = clsAppSettings.Editor_IsVirtualSpaceAtLineEndEnabled;

            // The right editor is configured exactly like the left one, so the two sides look and
            // behave the same.
            this.txeSqlRight.Dock = DockStyle.Fill;
            this.txeSqlRight.Location = new System.Drawing.Point(0, 0);
            this.txeSqlRight.Name = "txeSqlRight";
            this.txeSqlRight.Size = new System.Drawing.Size(604, 421);
            this.txeSqlRight.TabIndex = 4;
            this.txeSqlRight.TabStop = false;
            this.txeSqlRight.usrDatabase = null;
            this.txeSqlRight.usrIsOutlining = false;
            this.txeSqlRight.usrIsToolStripVisible = true;
            this.txeSqlRight.usrIsStatusStripVisible = true;
            this.txeSqlRight.usrIsIndicatorMarginVisible = true;
            this.txeSqlRight.usrTabSize = clsAppSettings.Editor_TabSize;
            this.txeSqlRight.usrIsAutoConvertTabsToSpaces = clsAppSettings.Editor_IsAutoConvertTabsToSpaces;
            this.txeSqlRight.usrIsLineNumberMarginVisible = clsAppSettings.Editor_IsShowLineNumbers;
            this.txeSqlRight.usrAreIndentationLinesVisible = true;
            this.txeSqlRight.usrIsCurrentLineHighlightingEnabled = true;
            this.txeSqlRight.usrIsConfigureForDbView = false;
            this.txeSqlRight.usrIsVirtualSpaceAtLineEndEnabled = clsAppSettings.Editor_IsVirtualSpaceAtLineEndEnabled;

            this.pnlSqlLeft.Controls.Add(this.txeSqlLeft);
            this.pnlSqlRight.Controls.Add(this.txeSqlRight);
        }

        private void Handle_pnlConfigure_Resize(object sender, EventArgs e)
        {
            // Keeps the left panel at half the container width, for example 960 / 2 = 480, while
            // the splitter and right panel take the rest; Math.Max only clamps the result at zero.
            this.pnlConfigureLeft.Width = Math.Max(0, this.pnlConfigure.Width / 2);
        }

        /// <summary>
        /// Assigning this property loads every control from the set, so assign it once before
        /// showing the dialog; the getter returns the same object, which OK has updated.
        /// </summary>
        public clsDataCompareSet usrDataCompareSet
        {
            get { return _usrDataCompareSet; }
            set
            {
                _usrDataCompareSet = value;
                // value must not be null, because its Name is read here straight away to build the
                // window title.
                this.Text = "Edit - " + _usrDataCompareSet.Name;

                //
                // definition
                //
                this.cboSetGroup.Text = usrDataCompareSet.Group;
                this.txtSetName.Text = _usrDataCompareSet.Name;
                // NumericUpDown throws if the value is outside its range, so the set's values must
                // fit the designer limits: key columns 1 to 50, ignored columns 0 to 50, max
                // capture rows 0 to 2,000,000,000.
                this.nudKeyColumnCount.Value = _usrDataCompareSet.KeyColumnCount;
                this.nudIgnoreColumnCount.Value = _usrDataCompareSet.IgnoredColumnCount;
                this.nudCaptureMaxCount.Value = _usrDataCompareSet.MaxCaptureRows;
                this.chkCaptureMatchingRows.Checked = _usrDataCompareSet.IsCaptureMatchingRows;
                this.chkCaptureDifferentRows.Checked = _usrDataCompareSet.IsCaptureDifferentRows;
                this.chkCaptureLeftOrphanRows.Checked = _usrDataCompareSet.IsCaptureLeftOrphanRows;
                this.chkCaptureRightOrphanRows.Checked = _usrDataCompareSet.IsCaptureRightOrphanRows;
                this.chkCompareAsString.Checked = _usrDataCompareSet.IsCompareAsString;

                //
                // query
                //
                this.txeConnectionLeft.Text = _usrDataCompareSet.LeftConnection;
                this.txeConnectionRight.Text = _usrDataCompareSet.RightConnection;
                // The SQL goes through usrText on the custom editors, while the connection strings
                // go through Text on the plain SyntaxEditor controls.
                this.txeSqlLeft.usrText = _usrDataCompareSet.LeftSQL;
                this.txeSqlRight.usrText = _usrDataCompareSet.RightSQL;

                //
                // comments
                //
                this.rtbSetComments.Text = _usrDataCompareSet.SetComments;

                //
                // open UX at common location
                //
                this.txtSetName.Focus();
            }
        }

        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            //
            // validate definition regions
            //
            string setName = this.txtSetName.Text.Trim();
            // The name is checked before anything is written, so a rejected name leaves the set
            // exactly as it was.
            if (setName.Equals(string.Empty))
            {
                // The result is reset to None here to keep the dialog open while the user
                // corrects the name.
                this.DialogResult = DialogResult.None;
                AppMain.AppMessageBoxInfo("Missing set name.");
                this.txtSetName.Focus();
                return;
            }
            // When AppMain.IsValidSetName rejects the name, no message is shown from here; the
            // dialog stays open and focus goes back to the name box.
            if (!AppMain.IsValidSetName(setName))
            {
                this.DialogResult = DialogResult.None;
                this.txtSetName.Focus();
                return;
            }

            //
            // save definition
            //
            _usrDataCompareSet.Group = this.cboSetGroup.Text.Trim();
            _usrDataCompareSet.Name = setName;
            _usrDataCompareSet.SetComments = this.rtbSetComments.Text.Trim();
            // Group, name and comments are saved through their own call before the remaining
            // fields are assigned, and SaveSet further down saves the rest of the set.
            _usrDataCompareSet.SaveSetGroupNameComments();
            
            // Casting from decimal to int cannot overflow because of the control limits; the
            // largest value, 2,000,000,000, is below int.MaxValue (2,147,483,647).
            _usrDataCompareSet.KeyColumnCount = (int)this.nudKeyColumnCount.Value;
            _usrDataCompareSet.IgnoredColumnCount = (int)this.nudIgnoreColumnCount.Value;

            _usrDataCompareSet.MaxCaptureRows = (int)this.nudCaptureMaxCount.Value;
            _usrDataCompareSet.IsCaptureMatchingRows = this.chkCaptureMatchingRows.Checked;
            _usrDataCompareSet.IsCaptureDifferentRows = this.chkCaptureDifferentRows.Checked;
            _usrDataCompareSet.IsCaptureLeftOrphanRows = this.chkCaptureLeftOrphanRows.Checked;
            _usrDataCompareSet.IsCaptureRightOrphanRows = this.chkCaptureRightOrphanRows.Checked;

            _usrDataCompareSet.IsCompareAsString = this.chkCompareAsString.Checked;

            //
            // save query
            //
            _usrDataCompareSet.LeftConnection = this.txeConnectionLeft.Text.Trim();
            _usrDataCompareSet.RightConnection = this.txeConnectionRight.Text.Trim();
            _usrDataCompareSet.LeftSQL = this.txeSqlLeft.usrText.Trim();
            _usrDataCompareSet.RightSQL = this.txeSqlRight.usrText.Trim();
            _usrDataCompareSet.SaveSet();

            //
            // signal dialog end
            //
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The form has no control box, so this button and OK are the only ways to close the
        /// dialog.
        /// </summary>
        private void Handle_btnCancel_Click(object sender, System.EventArgs e)
        {
            //
            // abandmon any changes if user really wants to
            //
            if (_usrDataCompareSet.Group == this.cboSetGroup.Text.Trim()
                && _usrDataCompareSet.Name == this.txtSetName.Text.Trim()
                && _usrDataCompareSet.KeyColumnCount == (int)this.nudKeyColumnCount.Value
                && _usrDataCompareSet.IgnoredColumnCount == (int)this.nudIgnoreColumnCount.Value
                && _usrDataCompareSet.MaxCaptureRows == (int)this.nudCaptureMaxCount.Value
                && _usrDataCompareSet.IsCaptureMatchingRows == this.chkCaptureMatchingRows.Checked
                && _usrDataCompareSet.IsCaptureDifferentRows == this.chkCaptureDifferentRows.Checked
                && _usrDataCompareSet.IsCaptureLeftOrphanRows == this.chkCaptureLeftOrphanRows.Checked
                && _usrDataCompareSet.IsCaptureRightOrphanRows == this.chkCaptureRightOrphanRows.Checked
                && _usrDataCompareSet.IsCompareAsString == this.chkCompareAsString.Checked

                && _usrDataCompareSet.LeftConnection == this.txeConnectionLeft.Text.Trim()
                && _usrDataCompareSet.RightConnection == this.txeConnectionRight.Text.Trim()
                && _usrDataCompareSet.LeftSQL == this.txeSqlLeft.usrText.Trim()
                && _usrDataCompareSet.RightSQL == this.txeSqlRight.usrText.Trim()
                && _usrDataCompareSet.SetComments == this.rtbSetComments.Text.Trim())
            {
                // Nothing was changed, so the dialog closes without asking.
                this.DialogResult = DialogResult.Cancel;
            }
            else if (AppMain.AppMessageBoxQuestion_yes_NO("Discard changes to comparision ?") == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Setting None here keeps the dialog open after the user declines to discard.
                this.DialogResult = DialogResult.None;
            }
        }

        //
        // connection handlers
        //
        private void Handle_lnkLeftConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both links share usrSetConnectionString; the side value tells the main form which
            // side a Snowflake connection belongs to.
            this.usrSetConnectionString(LeftRightSideEnum.LeftSide, this.txeConnectionLeft);
        }

        private void Handle_lnkRightConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.usrSetConnectionString(LeftRightSideEnum.RightSide, this.txeConnectionRight);
        }

        /// <summary>
        /// Opens the connection dialog with the editor's current text as its starting point; the
        /// editor is changed only when that dialog returns OK.
        /// </summary>
        private void usrSetConnectionString(LeftRightSideEnum side, SyntaxEditor txt)
        {
            string startConnectionString = txt.Text;

            using (frmConnection connectionDlg = new frmConnection(startConnectionString))
            {
                if (connectionDlg.ShowDialog(this) == DialogResult.OK)
                {
                    string newConnectionString = connectionDlg.usrConnectionString;
                    txt.Text = newConnectionString;

                    // A Snowflake connection object from the dialog is registered with the main
                    // form under this side and connection string; the intellisense handlers later
                    // fetch it with the same side and text.
                    if (connectionDlg.usrSnowflakeConnection != null)
                    {
                        AppMain.AppForm.usrRegisterSnowflakeConnection(side, newConnectionString, connectionDlg.usrSnowflakeConnection);
                    }
                }
            }
        }

        //
        // validation handlers
        //
        private void usrCompareValidateLoad()
        {
            //
            // validate overall config
            //
            if (_tempSet.IsValid)
            {
                txtValidateMsg.ForeColor = SystemColors.ControlText;
                txtValidateMsg.Text = string.Empty;
            }
            else
            {
                this.txtValidateMsg.ForeColor = Color.Red;
                // The set's message list is placed under a header line, and the caret is put at
                // position 0 so the start of the message is in view.
                this.txtValidateMsg.Text = string.Format("Invalid Data Comparison:{0}{1}", Environment.NewLine, _tempSet.ValidationMsg.ToString());
                this.txtValidateMsg.SelectionLength = 0;
                this.txtValidateMsg.SelectionStart = 0;
            }

            //
            // validate columns table
            //
            this._dgvConfigureValidationResults.DataSource = _tempSet.Columns.ColumnTable;
            // The column formatting below runs only when the set produced a column table to bind.
            if (this._dgvConfigureValidationResults.DataSource != null)
            {
                // Columns are addressed by the numeric value of ColumnListFieldEnum, so the enum
                // order must match the column order of ColumnTable.
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.StatusCode].Visible = false;
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.ErrorMsg].Visible = false;
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.GenericId].Visible = false;
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.ColumnKey].Visible = false;
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.LeftGenericTypeId].Visible = false;

                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.Ordinal].HeaderText = "#";
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.ColumnUsage].HeaderText = "category";
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.LeftFieldName].HeaderText = "left field";
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.LeftFieldType].HeaderText = "left type";
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.RightFieldType].HeaderText = "right type";
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.RightFieldName].HeaderText = "right field";
                this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.RemarkMsg].HeaderText = "error";

                // Column widths are fitted after the header texts are renamed, so the new header
                // texts are taken into account.
                this._dgvConfigureValidationResults.AutoResizeColumns();

                if (!_tempSet.IsValidColumns)
                {
                    this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.RemarkMsg].HeaderCell.Style.ForeColor = Color.Red;
                }
                else
                {
                    // When every column is valid, the error column header is blanked instead of
                    // being shown in red.
                    this._dgvConfigureValidationResults.Columns[(int)ColumnListFieldEnum.RemarkMsg].HeaderText = string.Empty;
                }

                foreach (DataGridViewRow row in this._dgvConfigureValidationResults.Rows)
                {
                    // A row with any remark text gets a red font; the background colour then marks
                    // key and ignored columns, so a row can be both red and shaded.
                    if (row.Cells[(int)ColumnListFieldEnum.RemarkMsg].Value.ToString() != string.Empty)
                    {
                        row.DefaultCellStyle.ForeColor = Color.Red;
                    }
                    if(row.Cells[(int)ColumnListFieldEnum.ColumnUsage].Value.ToString() == "{key}")
                    {
                        row.DefaultCellStyle.BackColor = Color.LightYellow;
                    }
                    else if (row.Cells[(int)ColumnListFieldEnum.ColumnUsage].Value.ToString() == "{ignored}")
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }

                }
            }
        }

        /// <summary>
        /// Only the connections and the SQL trade sides; the key, ignore and capture settings stay
        /// as they are.
        /// </summary>
        private void Handle_tsbSwap_Click(object sender, EventArgs e)
        {
            {
                //
                // connection
                //
                string temp = this.txeConnectionLeft.Text;
                this.txeConnectionLeft.Text = this.txeConnectionRight.Text;
                this.txeConnectionRight.Text = temp;
            }

            {
                //
                // sql
                //
                string temp = this.txeSqlLeft.usrText;
                this.txeSqlLeft.usrText = this.txeSqlRight.usrText;
                this.txeSqlRight.usrText = temp;
            }
        }

        private void Handle_btnValidate_Click(object sender, EventArgs e)
        {
            // A new set is built each time from the controls, so validation never changes the set
            // being edited; group and name are not copied because validation does not use them.
            _tempSet = new clsDataCompareSet();

            //
            // populate set
            //
            
            _tempSet.KeyColumnCount = (int)this.nudKeyColumnCount.Value;
            _tempSet.IgnoredColumnCount = (int)this.nudIgnoreColumnCount.Value;

            _tempSet.MaxCaptureRows = (int)this.nudCaptureMaxCount.Value;
            _tempSet.IsCaptureMatchingRows = this.chkCaptureMatchingRows.Checked;
            _tempSet.IsCaptureDifferentRows = this.chkCaptureDifferentRows.Checked;
            _tempSet.IsCaptureLeftOrphanRows = this.chkCaptureLeftOrphanRows.Checked;
            _tempSet.IsCaptureRightOrphanRows = this.chkCaptureRightOrphanRows.Checked;

            _tempSet.IsCompareAsString = this.chkCompareAsString.Checked;

            // Unlike OK, these values are not trimmed, so validation sees exactly the text in the
            // editors.
            _tempSet.LeftConnection = this.txeConnectionLeft.Text;
            _tempSet.RightConnection = this.txeConnectionRight.Text;
            _tempSet.LeftSQL = this.txeSqlLeft.usrText;
            _tempSet.RightSQL = this.txeSqlRight.usrText;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before Validate blocks the UI thread.
                Application.DoEvents();
                _tempSet.Validate();
            }
            finally
            {
                // The cursor is restored even if Validate throws, but then the exception leaves
                // this method before the tab is switched and the results are loaded.
                this.Cursor = Cursors.Default;
            }

            //
            // update validation tab UX
            //
            this.tabConfigureBottom.SelectedTab = this.tpgConfigureValidation;
            this.usrCompareValidateLoad();
        }

        private void Handle_tsbCompare_Click(object sender, EventArgs e)
        {
            // An empty utility path stops the compare here, before any file is written.
            if (clsAppSettings.Application_ExternalCompareUtility.Length == 0)
            {
                AppMain.AppMessageBoxInfo("Please define an External File Comparison Utility under Tools > Options menu item.");
                return;
            }
            string leftFile = clsAppSettings.Application_CompareLeftFileName;
            string rightFile = clsAppSettings.Application_CompareRightFileName;

            //
            // save SQL to compare files
            //
            using (StreamWriter fs = new StreamWriter(leftFile, false))
            {
                fs.WriteLine(txeConnectionLeft.Text);
                fs.WriteLine();
                fs.WriteLine(new string('-', 80));
                fs.WriteLine();
                fs.WriteLine(this.txeSqlLeft.usrText);
                fs.WriteLine(new string('-', 80));
                fs.Flush();
                fs.Close();
            }
            using (StreamWriter fs = new StreamWriter(rightFile, false))
            {
                fs.WriteLine(txeConnectionRight.Text);
                fs.WriteLine();
                fs.WriteLine(new string('-', 80));
                fs.WriteLine();
                fs.WriteLine(this.txeSqlRight.usrText);
                fs.WriteLine(new string('-', 80));
                fs.Flush();
                fs.Close();
            }

            //
            // use external exe to compare files
            //
            clsAppUtility.StartProcess(clsAppSettings.Application_ExternalCompareUtility, string.Format("\"{0}\" \"{1}\"", leftFile, rightFile));
        }

        private void Handle_tabConfigureBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cancel is enabled on every tab except validation.
            this.btnCancel.Enabled = !(this.tabConfigureBottom.SelectedTab == this.tpgConfigureValidation);
        }

        /// <summary>
        /// Loads database metadata for the left SQL editor from the left connection text; the right
        /// handler is the same with the sides swapped.
        /// </summary>
        private void lnkLeftConnectionValidate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Application.UseWaitCursor = true;
                // UseWaitCursor covers every open form, and DoEvents lets it show before the
                // database load blocks the UI thread.
                Application.DoEvents();

                this.txeSqlLeft.usrDatabase = new clsDatabase(this.txeConnectionLeft.Text);
                // Snowflake connections cannot be built from the text alone, so the connection
                // that usrSetConnectionString registered for this side and string is attached
                // before Load.
                if (clsDb.DatabaseType(this.txeConnectionLeft.Text) == DatabaseTypeEnum.e_snowflake)
                {
                    this.txeSqlLeft.usrDatabase.SnowflakeOdbcConnection = AppMain.AppForm.usrGetSnowflakeConnection(LeftRightSideEnum.LeftSide, this.txeConnectionLeft.Text);
                }
                this.txeSqlLeft.usrDatabase.Load();
                this.lnkLeftConnectionValidate.LinkColor = Color.ForestGreen;
                // Green text marks this side as loaded; any later edit to the connection text
                // turns it back to red through txeConnectionLeft_TextChanged.
                this.lnkLeftConnectionValidate.Text = "intellisense enabled";
            }
            catch (Exception ex)
            {
                AppMain.AppMessageBoxError(ex.Message);
                this.lnkLeftConnectionValidate.LinkColor = Color.Firebrick;
                this.lnkLeftConnectionValidate.Text = "enable intellisense";
                // On failure the half-built database is dropped, so the editor is never left with
                // one that failed to load.
                this.txeSqlLeft.usrDatabase = null;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Loads database metadata for the right SQL editor, mirroring the left handler.
        /// </summary>
        private void lnkRightConnectionValidate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Application.UseWaitCursor = true;
                Application.DoEvents();

                this.txeSqlRight.usrDatabase = new clsDatabase(this.txeConnectionRight.Text);
                if (clsDb.DatabaseType(this.txeConnectionRight.Text) == DatabaseTypeEnum.e_snowflake)
                {
                    this.txeSqlRight.usrDatabase.SnowflakeOdbcConnection = AppMain.AppForm.usrGetSnowflakeConnection(LeftRightSideEnum.RightSide, this.txeConnectionRight.Text);
                }
                this.txeSqlRight.usrDatabase.Load();
                this.lnkRightConnectionValidate.LinkColor = Color.ForestGreen;
                this.lnkRightConnectionValidate.Text = "intellisense enabled";
            }
            catch (Exception ex)
            {
                AppMain.AppMessageBoxError(ex.Message);
                this.lnkRightConnectionValidate.LinkColor = Color.Firebrick;
                this.lnkRightConnectionValidate.Text = "enable intellisense";
                this.txeSqlRight.usrDatabase = null;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        private void txeConnectionLeft_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the connection text discards the metadata already loaded, so
            // intellisense never refers to a database other than the one in the text; the user
            // must click the link again.
            this.lnkLeftConnectionValidate.LinkColor = Color.Firebrick;
            this.lnkLeftConnectionValidate.Text = "enable intellisense";
            this.txeSqlLeft.usrDatabase = null;
        }

        private void txeConnectionRight_TextChanged(object sender, EventArgs e)
        {
            // Same reset for the right side.
            this.lnkRightConnectionValidate.LinkColor = Color.Firebrick;
            this.lnkRightConnectionValidate.Text = "enable intellisense";
            this.txeSqlRight.usrDatabase = null;
        }

        private void Handle_btnSearchAppLog_Click(object sender, EventArgs e)
        {
            // Opens the application log form owned by the main form, modally over this dialog.
            AppMain.AppForm.usrFormAppLog.ShowDialog(this);
        }

        /// <summary>
        /// Writes every set of the current comparison file into one text file and opens it with the
        /// shell's program for .txt files.
        /// </summary>
        private void Handle_btnOpenAllComparesAsText_Click(object sender, EventArgs e)
        {
            //
            // Create TEMP Directory & File
            //
            string DbCompareTempFile = System.IO.Path.Combine(clsAppSettings.Application_TempDataFolder_DbView, "DbCompareTemp.txt");
            // The file is made read-only at the end of each run, so the attribute must be cleared
            // first; otherwise opening the StreamWriter on the next run would fail.
            if (System.IO.File.Exists(DbCompareTempFile))
            {
                System.IO.FileInfo myfile = new System.IO.FileInfo(DbCompareTempFile);
                myfile.Attributes = System.IO.FileAttributes.Normal;
            }
            string BannerSet = new string('=', 80);

            //
            // write to temporary file
            //
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(DbCompareTempFile, false))
            {
                // Each set gets a banner of 80 equals signs with its full name, a run timestamp
                // only if it has been run, then its left and right text separated by blank lines.
                foreach (clsDataCompareSet compare in AppMain.CurrentComparisonFile.GetSets().Values)
                {
                    writer.WriteLine(BannerSet);
                    writer.WriteLine("-- " + compare.FullName);
                    if(compare.IsRun)
                    {
                        writer.WriteLine("-- run timestamp: " + compare.RunTs);
                    }
                    writer.WriteLine(BannerSet);
                    writer.WriteLine();
                    // Line endings are first reduced to \n and then widened to \r\n, so mixed
                    // input such as "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc" without
                    // producing a doubled \r.
                    writer.WriteLine(compare.LeftSideAsText.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                    writer.WriteLine();
                    writer.WriteLine(compare.RightSideAsText.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                    writer.WriteLine();
                }
                writer.WriteLine(BannerSet);
                writer.WriteLine("-- END OF FILE");
                writer.WriteLine(BannerSet);
                writer.Flush();
                writer.Close();
            }

            //
            // Make The File Read-Only
            //
            System.IO.FileInfo myfile2 = new System.IO.FileInfo(DbCompareTempFile);
            // The finished file is marked read-only before it is opened, so the editor opens it as
            // read-only.
            myfile2.Attributes = System.IO.FileAttributes.ReadOnly;

            //
            // Launch With Applicable Text Editor
            //
            clsAppUtility.ShellExecute(DbCompareTempFile);
        }

        /// <summary>
        /// Runs once the dialog is visible, when focus can really be set; the caret goes to the end
        /// of the name so typing adds to it instead of replacing it.
        /// </summary>
        private void Handle_frmEditCompareSet_Shown(object sender, EventArgs e)
        {
            txtSetName.Focus();
            txtSetName.SelectionStart = txtSetName.Text.Length;
            txtSetName.SelectionLength = 0;
        }
    }

}
