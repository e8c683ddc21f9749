/*
 * Builds the main window of a database comparison tool and routes its menus to actions defined
 * elsewhere in the class. The constructor creates and wires the set grid and the left, right,
 * middle and bottom detail grids. The Load and Shown handlers initialize settings, then open a
 * file from the command line or the recent file list. Read-only state properties look at the
 * selected tab, the active control and the current set-grid row, and use the row's ID to look up
 * the shared _sets dictionary, which tells unrun sets apart from run results. Drop-down handlers
 * enable menu items from those properties, and a timer clears status text after a delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dbCompare;
using DaldaTra.Common;
using DaldaTra.Controls.sbDataGridView;
using DaldaTra.Database;
using DaldaTra.SQLEditor;

namespace dbCompare
{
    public partial class frmMain : Form
    {
        #region Preferences

        /// <summary>
        /// Display colors kept as fields so the rest of the class can pick one color per result
        /// category; nothing in this file changes them after these initializers.
        /// </summary>
        private Color _COLOR_RESULT_TEXT = Color.DimGray;
        private Color _COLOR_MATCH_EXACT = Color.Green;
        private Color _COLOR_MATCH_APPROX = Color.Olive;
        private Color _COLOR_ORPHAN = Color.Blue;
        private Color _COLOR_DIFFERENCE = Color.Red;
        private Color _COLOR_CLEARED = Color.Silver;
        private Color _COLOR_DELETED = Color.DarkSalmon;

        #endregion
        /// <summary>
        /// Created once with the form, so the same filter dialog instance is reused on every use.
        /// </summary>
        private frmSetFilter _dialogSetFilter = new frmSetFilter();
        /// <summary>
        /// Keyed by the text in the set ID column of the manage grid. The selection properties
        /// below index this with the current row's ID whenever that ID is not the grouping row ID,
        /// so every such row's ID must be a key here.
        /// </summary>
        private Dictionary<string, clsDataCompareSet> _sets = new Dictionary<string, clsDataCompareSet>();
        /// <summary>
        /// Created disabled; the constructor gives it a 250 ms interval and wires its Tick handler
        /// to the manage grid's current-cell logic.
        /// </summary>
        private System.Windows.Forms.Timer _tmr_dgvManage_CurrentCellChanged = new System.Windows.Forms.Timer();
        /// <summary>
        /// Public ODBC connections keyed by string; this file only creates the empty dictionary.
        /// </summary>
        public Dictionary<String, OdbcConnection> usrSnowflakeConnections = new Dictionary<string, OdbcConnection>();
        public sbSQLEditor usrSQLEditor = new sbSQLEditor();
        /// <summary>
        /// This field and the four below start at -1, which is not a valid grid row or column
        /// index, so it reads as nothing recorded yet for that detail grid.
        /// </summary>
        private int _resultDetailLastRowLeft = -1;
        private int _resultDetailLastRowRight = -1;
        private int _resultDetailLastRowMiddle = -1;
        private int _resultDetailLastColLeft = -1;
        private int _resultDetailLastColRight = -1;
        /// <summary>
        /// Starts empty; no result ID is recorded at startup.
        /// </summary>
        private String _loadedResultID = String.Empty;
        /// <summary>
        /// These three layout and scrolling flags all start enabled.
        /// </summary>
        private Boolean _isResultsBottomSideBySide = true;
        private Boolean _isResultsSideBySide = true;
        private Boolean _isSyncScrollRows = true;
        private String _usrDetailHtmlContent = String.Empty;
        /// <summary>
        /// Starts at -1, outside any valid row index of the manage grid.
        /// </summary>
        private int _dgvManageLastRowIndex = -1;

        /// <summary>
        /// Only creates and wires controls and precomputed values. Settings and log initialization
        /// run later, in the Load handler.
        /// </summary>
        public frmMain()
        {
            this.InitializeComponent();

            // initialize sql editor
            this.usrSQLEditor.Visible = false;

            this.tbrResultDetail2.Visible = true;
            // The title shows whether the process runs as 64-bit, as reported by
            // Environment.Is64BitProcess.
            this.Text = "dbCompare 3.0" + (Environment.Is64BitProcess ? " (x64)" : " (x32)");
            // Assigning SelectedIndex raises SelectedIndexChanged, so the cancel flag is raised
            // around the assignment and lowered afterwards. A handler that checks the flag can
            // then ignore this startup selection of the first entry.
            this._isCancel_tscboResultsMaxRows_SelectedIndexChanged = true;
            this.tscboResultsMaxRows.SelectedIndex = 0;
            this._isCancel_tscboResultsMaxRows_SelectedIndexChanged = false;
            // Starts disabled with a 3000 ms default. The timed usrSetStatus overload overwrites
            // Interval before enabling it, and the Tick handler disables it again.
            this._tmrClearStatusBar = new System.Windows.Forms.Timer();
            this._tmrClearStatusBar.Enabled = false;
            this._tmrClearStatusBar.Interval = 3000;
            this._tmrClearStatusBar.Tick += this.Handle_tmrClearStatusBar_Tick;

            this.tsslSetName.Text = string.Empty;
            this.tsslFileSize.Text = string.Empty;
            this.tsslAppDataFolder.Text = "app data: " + clsAppSettings.Application_DataFolder;

            // instantiate the dgvManage, add to Manage pane
            this._dgvManage = new sbDataGridView();
            // The grid is added to pnlNavigator, then brought to the front and docked to Fill, so
            // it covers the panel on top of any other children.
            this._dgvManage.usrInitialize_1();
            this._dgvManage.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.pnlNavigator.Controls.Add(this._dgvManage);
            this._dgvManage.ReadOnly = false;
            this._dgvManage.BringToFront();
            this._dgvManage.Dock = DockStyle.Fill;

            // Mouse, current-cell, double-click and key events of the manage grid are all handled
            // by methods of this form.
            this._dgvManage.MouseUp += this.Handle_dgvManage_MouseUp;
            this._dgvManage.CellMouseUp += this.Handle_dgvManage_CellMouseUp;
            this._dgvManage.CellMouseClick += this.Handle_dgvManage_CellMouseClick;
            this._dgvManage.CurrentCellChanged += this.Handle_dgvManage_CurrentCellChanged;
            this._dgvManage.CellDoubleClick += this.Handle_dgvManage_CellDoubleClick;
            this._dgvManage.KeyDown += this.Handle_dgvManage_KeyDown;

            // With EditProgrammatically, cells enter edit mode only when code starts the edit.
            // ReadOnly false therefore allows code-driven edits, and clicks or typing do not open
            // an editor.
            this._dgvManage.EditMode = DataGridViewEditMode.EditProgrammatically;

            this._tmr_dgvManage_CurrentCellChanged.Enabled = false;
            this._tmr_dgvManage_CurrentCellChanged.Interval = 250;
            this._tmr_dgvManage_CurrentCellChanged.Tick += this.Handle_tmr_dgvManage_CurrentCellChanged_Tick;

            // instantiate the dgvCompareDetailLeft
            this._dgvCompareDetailLeft = new sbDataGridView();
            // The left and right grids each get their own Scroll, KeyDown, CurrentCellChanged and
            // ColumnWidthChanged handlers, so either side can react to the other. Custom header
            // styles apply only because EnableHeadersVisualStyles is turned off.
            this._dgvCompareDetailLeft.usrInitialize_1();
            this._dgvCompareDetailLeft.EnableHeadersVisualStyles = false;
            this._dgvCompareDetailLeft.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this._dgvCompareDetailLeft.Scroll += this.Handle_dgvCompareDetailLeft_Scroll;
            this._dgvCompareDetailLeft.KeyDown += this.Handle_dgvCompareDetailLeft_KeyDown;
            this._dgvCompareDetailLeft.CurrentCellChanged += this.Handle_dgvCompareDetailLeft_CurrentCellChanged;
            this._dgvCompareDetailLeft.ColumnWidthChanged += this.Handle_dgvCompareDetailLeft_ColumnWidthChanged;
            this._dgvCompareDetailLeft.CellFormatting += this.Handle_dgvCompareDetailLeftRight_CellFormatting;
            this.pnlCompareDetailLeft.Controls.Add(this._dgvCompareDetailLeft);

            // instantiate the dgvCompareDetailRight
            this._dgvCompareDetailRight = new sbDataGridView();
            this._dgvCompareDetailRight.usrInitialize_1();
            this._dgvCompareDetailRight.EnableHeadersVisualStyles = false;
            this._dgvCompareDetailRight.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this._dgvCompareDetailRight.Scroll += this.Handle_dgvCompareDetailRight_Scroll;
            this._dgvCompareDetailRight.KeyDown += this.Handle_dgvCompareDetailRight_KeyDown;
            this._dgvCompareDetailRight.CurrentCellChanged += this.Handle_dgvCompareDetailRight_CurrentCellChanged;
            this._dgvCompareDetailRight.ColumnWidthChanged += this.Handle_dgvCompareDetailRight_ColumnWidthChanged;
            // The right grid shares one CellFormatting handler with the left grid, so both sides
            // are colored by the same code.
            this._dgvCompareDetailRight.CellFormatting += this.Handle_dgvCompareDetailLeftRight_CellFormatting;
            this.pnlCompareDetailRight.Controls.Add(this._dgvCompareDetailRight);

            // instantiate the dgvCompareDetailMiddle
            this._dgvCompareDetailMiddle = new sbDataGridView();
            this._dgvCompareDetailMiddle.usrInitialize_1();
            this._dgvCompareDetailMiddle.EnableHeadersVisualStyles = false;
            // The middle grid shows no row headers and no scroll bars of its own; its rows are
            // reached only through code or clicks.
            this._dgvCompareDetailMiddle.RowHeadersVisible = false;
            this._dgvCompareDetailMiddle.ScrollBars = ScrollBars.None;
            this._dgvCompareDetailMiddle.CurrentCellChanged += this.Handle_dgvCompareDetailMiddle_CurrentCellChanged;
            this.pnlCompareDetailMiddle.Controls.Add(this._dgvCompareDetailMiddle);

            // instantiate the dgvCompareDetailBottom
            this._dgvCompareDetailBottom = new sbDataGridView();
            this._dgvCompareDetailBottom.usrInitialize_1();
            this._dgvCompareDetailBottom.EnableHeadersVisualStyles = false;
            this._dgvCompareDetailBottom.CurrentCellChanged += this.Handle_dgvCompareDetailBottom_CurrentCellChanged;
            this.pnlCompareDetailBottom.Controls.Add(this._dgvCompareDetailBottom);

            // instantiate data tables
            this._dtCompareDetailBottom = new DataTable();
            // The bottom table pairs field names and values of the two sides in four text columns,
            // left field first and right field last.
            this._dtCompareDetailBottom.Columns.Add("Left Field");
            this._dtCompareDetailBottom.Columns.Add("Left Value");
            this._dtCompareDetailBottom.Columns.Add("Right Value");
            this._dtCompareDetailBottom.Columns.Add("Right Field");

            // instantiate image column data type byte arrays
            MemoryStream ms = new MemoryStream();
            imgApp.Images[_ICO_COLUMN_KEY].Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            this.usrImageColumnKey = ms.ToArray();
            ms = new MemoryStream();
            imgApp.Images[_ICO_COLUMN_MATCH].Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            this.usrImageColumnMatch = ms.ToArray();
            ms = new MemoryStream();
            imgApp.Images[_ICO_COLUMN_DIFFERENCE].Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            this.usrImageColumnDifference = ms.ToArray();
            ms = new MemoryStream();
            imgApp.Images[_ICO_COLUMN_IGNORED].Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            this.usrImageColumnIgnored = ms.ToArray();
            ms.Close();
            ms.Dispose();
        }

        private void Handle_frmMain_Load(object sender, EventArgs e)
        {
            // initialize app settings
            clsAppSettings.Initialize();
            // Settings and the log are initialized here, before the log form is created and before
            // any file is opened from the command line.
            clsAppLog.Initialize();

            // instantiate app log
            this.usrFormAppLog = new frmAppLog();

            this.tsslResultsRowCount.Text = string.Empty;

            // check for command line file load parameter
            if (Environment.GetCommandLineArgs().Length >= 2)
            {
                // only open files that exist
                for (Int32 argCount = 1; argCount < Environment.GetCommandLineArgs().Length; argCount++)
                {
                    // Index 0 of the command-line arguments is the executable path, so the scan
                    // starts at 1 and skips paths that do not exist. For example, with the
                    // arguments exe, missing.dcmp, a.dcmp and b.dcmp, only a.dcmp is opened.
                    if (!File.Exists(Environment.GetCommandLineArgs()[argCount]))
                    {
                        continue;
                    }

                    // open specified data compare file and load sets
                    this.usrDataCompareOpenFile(Environment.GetCommandLineArgs()[argCount]);
                    // Returning after the first existing file means any later file arguments are
                    // ignored.
                    return;
                }
            }
        }

        private void Handle_frmMain_Shown(object sender, EventArgs e)
        {
            // splitter distances check for first time app prereleases run -- splits don't set
            this.pnlDetail2.Width = this.Width / 3;

            // display about form if this is the first run of the day
            string thisRunDate = DateTime.Now.ToString("yyyy-MM-dd");
            // Dates are compared as yyyy-MM-dd strings. The About dialog and the version check run
            // only on the first Shown of a new calendar day, and the stored date is updated before
            // the dialog opens.
            if (clsAppSettings.dbCompare_Application_LastRunDate != thisRunDate)
            {
                // update last run date
                clsAppSettings.dbCompare_Application_LastRunDate = thisRunDate;

                // show about service bulletins
                using (frmAbout dialogAbout = new frmAbout())
                {
                    // ShowDialog with this form as owner blocks until the About dialog closes. The
                    // using block disposes the dialog afterwards.
                    dialogAbout.ShowDialog(this);
                }

                // provide warning of expiring app date 
                if (DateTime.Now > clsAppSettings.dbToolsRefreshDate)
                {
                    // This warning sits inside the last-run-date check, so it appears at most once
                    // a day, and only after the configured refresh date has passed.
                    MessageBox.Show(this,
                        "This version of dbCompare is becoming dated." +
                        "\n\n" +
                        "Please check with me for a more current version." +
                        "\n\n" +
                        "Thanks, Jordan Ellery",
                        "dbCompare Version Check");
                }
            }

            // The recent-file dialog opens on every Shown, after the daily checks. Its handler
            // ignores the null sender and event args.
            this.Handle_tsmiFileOpenRecent_Click(null, null);
        }

        private void Handle_frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // escape key "selects" with focus as compare currently seemingly only control with tab stop = true
            if (e.KeyCode == Keys.Escape && this.usrAppStateIsDisplayingResults)
            {
                // BeginInvoke queues the switch to the first tab until the current key event has
                // finished. The condition limits it to Escape pressed while the results tab is
                // showing.
                this.BeginInvoke(new Action(() => this.tabMain.SelectTab(0)));
            }
        }

        private void Handle_pnlCompareDetailLeftRight_Resize(object sender, EventArgs e)
        {
            // left right panels resize
            if (this.pnlCompareDetailLeft.Dock == DockStyle.Left)
            {
                // A left-docked left panel means side-by-side layout, so the width is halved.
                // Otherwise the panels are stacked and the height is halved. For example, a
                // container 801 pixels wide gives the left panel 400 through integer division.
                this.pnlCompareDetailLeft.Width = Math.Max(0, this.pnlCompareDetailLeftRight.Width / 2);
            }
            else
            {
                this.pnlCompareDetailLeft.Height = Math.Max(0, this.pnlCompareDetailLeftRight.Height / 2);
            }
        }

        // app status bar functions
        private void usrSetStatus(string message)
        {
            // The text always gets a trailing " ...". DoEvents handles queued window messages so
            // the status strip repaints even while a long task holds the UI thread; it also lets
            // other queued input run in the middle of that task.
            this.tsslStatus.Text = $"{message} ...";
            Application.DoEvents();
        }
        private void usrSetStatus(string message, Int32 displayPeriodMS)
        {
            // Enables the clear timer with the caller's period, for example 1000 ms for the
            // clipboard messages below. The Tick handler then blanks the text.
            this.tsslStatus.Text = $"{message} ...";
            this._tmrClearStatusBar.Interval = displayPeriodMS;
            this._tmrClearStatusBar.Enabled = true;
            Application.DoEvents();
        }
        private void usrClearStatus()
        {
            // DoEvents makes the blank status text appear right away, even during UI-thread work.
            this.tsslStatus.Text = string.Empty;
            Application.DoEvents();
        }
        private void Handle_tmrClearStatusBar_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before the status is cleared, so each timed message clears
            // only once.
            this._tmrClearStatusBar.Enabled = false;
            this.usrClearStatus();
        }

        #region AppStates
        #region CheckAppStates

        private Boolean usrAppStateIsDisplayingSets
        {
            get { return this.tabMain.SelectedTab == this.tpgMainSets; }
        }
        private Boolean usrAppStateIsDisplayingResults
        {
            get { return this.tabMain.SelectedTab == this.tpgMainResults; }
        }
        private Boolean usrAppStateIsSetsControlActive
        {
            get { return this.ActiveControl == this._dgvManage; }
        }
        /// <summary>
        /// True only for a current row that is not a grouping row and whose set has not been run. A
        /// grouping row or a missing data source or current row returns false without touching
        /// _sets.
        /// </summary>
        private Boolean usrAppStateIsSelectedSet
        {
            get
            {
                if (this._dgvManage.DataSource == null) return false;
                if (this._dgvManage.CurrentRow == null) return false;
                if (this._dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString() == _GROUPING_ROW_ID) return false;
                return !this._sets[this._dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString()].IsRun;

            }
        }
        /// <summary>
        /// The mirror of usrAppStateIsSelectedSet. For any non-grouping current row, exactly one of
        /// the two properties is true, depending on the set's IsRun flag.
        /// </summary>
        private Boolean usrAppStateIsSelectedResult
        {
            get
            {
                if (this._dgvManage.DataSource == null) return false;
                if (this._dgvManage.CurrentRow == null) return false;
                if (this._dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString() == _GROUPING_ROW_ID) return false;
                return this._sets[this._dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString()].IsRun;

            }
        }
        private Boolean usrAppStateIsFileOpen
        {
            // A file counts as open whenever AppMain holds a comparison file object, whatever its
            // file name.
            get { return AppMain.CurrentComparisonFile != null; }
        }
        private Boolean usrAppStateIsSetsAvailable
        {
            get
            {
                if (!this.usrAppStateIsFileOpen) return false;
                if (this._dgvManage.DataSource == null) return false;
                if (this._dgvManage.RowCount == 0) return false;
                return true;
            }
        }
        /// <summary>
        /// Every selected cell must lie in the row of the first selected cell. Cells in rows 3, 3
        /// and 3 count as a single set, while rows 3 and 5 do not. Selecting several cells of one
        /// row still counts as one set.
        /// </summary>
        private Boolean usrAppStateIsSingleSetSelected
        {
            get
            {
                if (!this.usrAppStateIsSetsAvailable) return false;
                if (this._dgvManage.SelectedCells == null || this._dgvManage.SelectedCells.Count == 0) return false;
                // only one row is selected
                int rowIndex = this._dgvManage.SelectedCells[0].RowIndex;
                for (int count = 1; count < this._dgvManage.SelectedCells.Count; count++)
                    if (this._dgvManage.SelectedCells[count].RowIndex != rowIndex) return false;
                return true;
            }
        }
        /// <summary>
        /// Needs a single selected row, a current cell, a real set or result behind it (a grouping
        /// row gives null), and a current cell in the left or right connection-name column.
        /// </summary>
        private Boolean usrAppStateIsConnectionSelected
        {
            get
            {
                if (!this.usrAppStateIsSingleSetSelected) return false;
                // reserve in case flag needed on whether allowed and cell valid
                if (this._dgvManage.CurrentCell == null) return false;
                // A grouping row holds no set, so it has no connection.
                if (this.usrSelectedObject == null) return false;
                // left connection name or right connection name
                if (this._dgvManage.CurrentCell.ColumnIndex == _COL_MANAGE_LEFT_CONNECT_NAME || this._dgvManage.CurrentCell.ColumnIndex == _COL_MANAGE_RIGHT_CONNECT_NAME) return true;
                return false;
            }
        }
        #endregion
        #region MenuState

        /// <summary>
        /// Add, delete and apply-grouping reuse this check directly. Editing also needs a single
        /// selected row.
        /// </summary>
        private Boolean usrAppStateCanModifySets
        {
            get { return this.usrAppStateIsDisplayingSets && this.usrAppStateIsFileOpen; }
        }
        private Boolean usrAppStateCanAddSet
        {
            get { return this.usrAppStateCanModifySets; }
        }
        private Boolean usrAppStateCanDeleteSet
        {
            get { return this.usrAppStateCanModifySets; }
        }
        private Boolean usrAppStateCanEditSet
        {
            get { return this.usrAppStateCanModifySets && this.usrAppStateIsSingleSetSelected; }
        }
        private Boolean usrAppStateCanApplyGrouping
        {
            get { return this.usrAppStateCanModifySets; }
        }
        private Boolean usrAppStateCanCopySet
        {
            get { return this.usrAppStateIsSetsControlActive && this.usrAppStateIsSingleSetSelected; }
        }
        /// <summary>
        /// Parses the clipboard text every time it is read, so a paste is offered only when the
        /// text parses back into a set. Unlike most modify actions, it does not require the sets
        /// tab.
        /// </summary>
        private Boolean usrAppStateCanPasteSet
        {
            get
            {
                if (!this.usrAppStateIsFileOpen) return false;
                if (!Clipboard.ContainsText(TextDataFormat.Text)) return false;
                string xml = Clipboard.GetText(TextDataFormat.Text);
                return clsDataCompareSet.FromXML(xml) != null;
            }
        }
        private Boolean usrAppStateCanCopyConnection
        {
            get { return this.usrAppStateIsSetsControlActive && this.usrAppStateIsConnectionSelected; }
        }
        /// <summary>
        /// The clipboard text must start with the connection tag written by Copy Connection. The
        /// &amp;&amp; chain checks usrAppStateIsConnectionSelected, which needs a non-null
        /// usrSelectedObject, before IsRun is read, and run results are never pasted into.
        /// </summary>
        private Boolean usrAppStateCanPasteConnection
        {
            get
            {
                if (!Clipboard.ContainsText(TextDataFormat.Text)) return false;
                string clip = Clipboard.GetText(TextDataFormat.Text);
                if (!clip.StartsWith(CLIPBOARD_CONNECTION_TAG)) return false;
                return this.usrAppStateIsSetsControlActive && this.usrAppStateIsConnectionSelected && !this.usrSelectedObject.IsRun;
            }
        }
        private Boolean usrAppStateCanRun
        {
            get { return this.usrAppStateIsDisplayingSets; }
        }
        #endregion
        #region SelectedObject

        private clsDataCompareSet usrSelectedSet
        {
            get
            {
                // Repeats the selection check before indexing _sets, so this returns null for
                // grouping rows and run results instead of looking up their IDs.
                if (this.usrAppStateIsSelectedSet)
                    return this._sets[this._dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString()];
                else
                    return null;
            }
        }
        private clsDataCompareSet usrSelectedResult
        {
            get
            {
                if (this.usrAppStateIsSelectedResult)
                    return this._sets[this._dgvManage.CurrentRow.Cells[_COL_MANAGE_SET_ID].Value.ToString()];
                else
                    return null;
            }
        }
        private clsDataCompareSet usrSelectedObject
        {
            get
            {
                // Results are tried before sets. The two cases exclude each other, so the order
                // only decides which property does the lookup.
                if (this.usrAppStateIsSelectedResult) return this.usrSelectedResult;
                if (this.usrAppStateIsSelectedSet) return this.usrSelectedSet;
                return null;
            }
        }
        #endregion
        #endregion
        #region MenuEvents

        private void Handle_tsmiFileNew_Click(object sender, EventArgs e)
        {
            // An empty string from the dialog means no file was chosen.
            string newFile = this.usrNewFileDialog();
            if (newFile.Length == 0) return;
            // An existing file at the chosen path is deleted first, so opening it starts a new,
            // empty comparison file.
            if (File.Exists(newFile)) File.Delete(newFile);
            this.usrDataCompareOpenFile(newFile);
        }
        private void Handle_tsmiFileOpen_Click(object sender, EventArgs e)
        {
            string selectedFile = this.usrOpenFileDialog();
            if (selectedFile.Length == 0) return;
            this.usrDataCompareOpenFile(selectedFile);
        }
        private void Handle_tsmiFileOpenRecent_Click(object sender, EventArgs e)
        {
            // The dialog is limited to comparison-file entries and is disposed when the using
            // block ends.
            using (frmRecentFileList recentFileDialog = new frmRecentFileList(RecentFileTypeEnum.DcmpFile))
            {
                if (recentFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog's Open and New choices hand off to the normal menu handlers and
                    // return. Any other result falls through to open the file the user picked, and
                    // an empty selection does nothing.
                    switch (recentFileDialog.usrRecentFileDialogResult)
                    {
                        case RecentFileDialogResult.Open:
                            this.Handle_tsmiFileOpen_Click(null, null);
                            return;
                        case RecentFileDialogResult.New:
                            this.Handle_tsmiFileNew_Click(null, null);
                            return;
                    }

                    // validate result
                    if (recentFileDialog.SelectedFile.Length == 0) return;

                    // open specified data compare file and load sets
                    this.usrDataCompareOpenFile(recentFileDialog.SelectedFile);
                }
            }
        }
        private void Handle_tsmiFileReload_Click(object sender, EventArgs e)
        {
            // reload and reselect the selected result
            if (this.usrSelectedResult != null)
            {
                // Passing the selected ID lets the reload select the same result again. Results
                // are checked before sets, and with nothing selected the sets are reloaded without
                // a selection.
                this.usrLoadSets(false, this.usrSelectedResult.ID);
                return;
            }

            // reload and reselect the selected set
            if (this.usrSelectedSet != null)
            {
                this.usrLoadSets(false, this.usrSelectedSet.ID);
                return;
            }

            // nothing selected, reload only
            this.usrLoadSets(false);
        }
        private void Handle_tsmiFileClose_Click(object sender, EventArgs e)
        {

            if (!this.usrAppStateIsFileOpen) return;

            AppMain.AppMessageBoxNotYetDone("Close File");
        }
        private void Handle_tsmiFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void Handle_tsmiEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Enabled states are recomputed each time the menu opens, so they follow the current
            // tab, selection, active control and clipboard contents.
            this.tsmiEditNew.Enabled = this.usrAppStateCanAddSet;
            this.tsmiEditEdit.Enabled = this.usrAppStateCanEditSet;
            this.tsmiEditDelete.Enabled = this.usrAppStateCanDeleteSet;
            this.tsmiEditCopyComparison.Enabled = this.usrAppStateCanCopySet;
            this.tsmiEditPasteComparison.Enabled = this.usrAppStateCanPasteSet;
            this.tsmiEditCopyConnection.Enabled = this.usrAppStateCanCopyConnection;
            this.tsmiEditPasteConnection.Enabled = this.usrAppStateCanPasteConnection;
        }
        private void Handle_tsmiEditNew_Click(object sender, EventArgs e)
        {
            this.usrSetAdd();
        }
        private void Handle_tsmiEditEdit_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;

            // Run results go to the result editor and unrun sets to the set editor. A grouping row
            // or no current row leads to the info message instead.
            if (this.usrSelectedResult != null)
            {
                this.usrResultEdit(this.usrSelectedResult.ID);
                return;
            }

            if (this.usrSelectedSet != null)
            {
                this.usrSetEdit(this.usrSelectedSet.ID);
                return;
            }

            AppMain.AppMessageBoxInfo("Please Select a Set to Edit.");
        }
        private void Handle_tsmiEditCopy_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            if (this.usrSelectedResult != null)
            {
                // The set is copied as XML so Paste can rebuild it with FromXML. Passing true asks
                // Windows to keep the data on the clipboard after the application exits.
                Clipboard.SetDataObject(this.usrSelectedResult.ToXML(), true);
                this.usrSetStatus($"{this.usrSelectedResult.Name} copied to clipboard", 1000);
                return;
            }
            if (this.usrSelectedSet != null)
            {
                Clipboard.SetDataObject(this.usrSelectedSet.ToXML(), true);
                this.usrSetStatus($"{this.usrSelectedSet.Name} copied to clipboard", 1000);
                return;
            }
        }
        private void Handle_tsmiEditPaste_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            if (!Clipboard.ContainsText(TextDataFormat.Text)) return;

            // convert to set
            clsDataCompareSet newSet = clsDataCompareSet.FromXML(Clipboard.GetText(TextDataFormat.Text));
            // Text that does not parse as a set is ignored without a message.
            if (newSet == null) return;
            // The pasted copy gets the suffix " -- Copy " plus a yyyyMMdd_HHmmss timestamp, so its
            // name differs from the source set's.
            newSet.Name = newSet.Name + " -- Copy " + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // The set is saved before the reload, so the reload can find and select it by its ID.
            newSet.SaveSet();
            this.usrLoadSets(false, newSet.ID);
        }
        private void Handle_tsmiEditClear_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            this.usrClearSelectedSets();
        }
        private void Handle_tsmiEditDelete_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            this.usrDeleteSelectedSets();
        }
        private void Handle_tsmiManageSetDeleteResults_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            this.usrDeleteSelectedResults();
        }
        private void Handle_tsmiManageSetDeleteResultsOld_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            this.usrDeleteSelectedResultsOld();
        }
        private void Handle_tsmiManageSetApplyGrouping_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            this.usrGroupSelectedSets();
        }

        private void Handle_tsmiEditCopyConnection_Click(object sender, EventArgs e)
        {
            // The connection string gets the tag in front so paste handlers can tell connection
            // text apart from set XML. The current cell's column decides whether the left or right
            // connection is copied, and other columns copy nothing.
            if (this._dgvManage.CurrentCell == null || this.usrSelectedObject == null) return;
            if (this._dgvManage.CurrentCell.ColumnIndex == _COL_MANAGE_LEFT_CONNECT_NAME)
            {
                // left connection name
                Clipboard.SetText(CLIPBOARD_CONNECTION_TAG + this.usrSelectedObject.LeftConnection, TextDataFormat.Text);
                this.usrSetStatus("Copied Left Connection to Clipboard", 1000);
                return;
            }
            if (this._dgvManage.CurrentCell.ColumnIndex == _COL_MANAGE_RIGHT_CONNECT_NAME)
            {
                // right connection name
                Clipboard.SetText(CLIPBOARD_CONNECTION_TAG + this.usrSelectedObject.RightConnection, TextDataFormat.Text);
                this.usrSetStatus("Copied Right Connection to Clipboard", 1000);
                return;
            }
        }
        private void Handle_tsmiEditPasteConnection_Click(object sender, EventArgs e)
        {
            if (this._dgvManage.CurrentCell == null || this.usrSelectedObject == null) return;
            if (!Clipboard.ContainsText(TextDataFormat.Text)) return;
            string clip = Clipboard.GetText(TextDataFormat.Text);
            // Only tagged text is accepted, and the tag is stripped so just the connection string
            // is stored.
            if (!clip.StartsWith(CLIPBOARD_CONNECTION_TAG)) return;
            clip = clip.Substring(CLIPBOARD_CONNECTION_TAG.Length);
            clsDataCompareSet selectedSet = this.usrSelectedObject;
            // Connections of run results are never changed.
            if (selectedSet.IsRun) return;
            if (this._dgvManage.CurrentCell.ColumnIndex == _COL_MANAGE_LEFT_CONNECT_NAME)
            {
                // left connection name
                selectedSet.LeftConnection = clip;
                selectedSet.SaveSet();
                // After saving, the cell is updated in place instead of reloading the grid. It
                // shows the name built by clsDb.BuildDatabaseName2, and the tooltip keeps the full
                // connection string.
                this._dgvManage.CurrentCell.Value = clsDb.BuildDatabaseName2(selectedSet.LeftConnection);
                this._dgvManage.CurrentCell.ToolTipText = selectedSet.LeftConnection;
                return;
            }
            if (this._dgvManage.CurrentCell.ColumnIndex == _COL_MANAGE_RIGHT_CONNECT_NAME)
            {
                // right connection name
                selectedSet.RightConnection = clip;
                selectedSet.SaveSet();
                this._dgvManage.CurrentCell.Value = clsDb.BuildDatabaseName2(selectedSet.RightConnection);
                this._dgvManage.CurrentCell.ToolTipText = selectedSet.RightConnection;
                return;
            }
        }

        private void Handle_tsmiRun_DropDownOpening(object sender, EventArgs e)
        {
            // Run is offered whenever the sets tab is showing, even with no file open.
            this.tsmiCompareRun.Enabled = this.usrAppStateCanRun;
        }
        private void Handle_tsmiRunRun_Click(object sender, EventArgs e)
        {
            this.usrDataCompareStart();
        }
        private void Handle_tsmiTools_DropDownOpening(object sender, EventArgs e)
        {
            // All four file-wide tools need the sets tab and an open file.
            this.tsmiToolsClearAllResultFlags.Enabled = this.usrAppStateCanModifySets;
            this.tsmiToolsDeleteAllResults.Enabled = this.usrAppStateCanModifySets;
            this.tsmiToolsDeleteOldResults.Enabled = this.usrAppStateCanModifySets;
            this.tsmiToolsCompact.Enabled = this.usrAppStateCanModifySets;
        }
        private void Handle_tsmiToolsDeleteAllResults_Click(object sender, EventArgs e)
        {
            this.usrDeleteAllResults();
        }
        private void Handle_tsmiToolsDeleteOldResults_Click(object sender, EventArgs e)
        {
            this.usrDeleteOldResults();
        }
        private void Handle_tsmiToolsClearAllResultFlags_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            // Clearing flags needs a non-empty file name and an explicit Yes answer.
            if (AppMain.CurrentComparisonFile.FileName.Length == 0) return;
            if (AppMain.AppMessageBoxQuestion_yes_NO("Clear All Result Flags") != DialogResult.Yes) return;
            this.usrClearAllResultFlags();
        }
        private void Handle_tsmiToolsCompact_Click(object sender, EventArgs e)
        {
            if (!this.usrAppStateIsFileOpen) return;
            if (AppMain.CurrentComparisonFile.FileName.Length == 0) return;
            // launch compact file dialog
            using (frmCompactFile dialog = new frmCompactFile(AppMain.CurrentComparisonFile.FileName)) { dialog.ShowDialog(this); }
            // The compact dialog may rewrite the file, so the sets are reloaded and the size is
            // read again from disk. With the #,##0 format, 1234567 bytes shows as 1,234,567 using
            // the culture's group separator.
            this.usrLoadSets(false);
            FileInfo newComparisonFileInfo = new FileInfo(AppMain.CurrentComparisonFile.FileName);
            this.tsslFileSize.Text = $"file size: {newComparisonFileInfo.Length.ToString("#,##0")} bytes";
        }
        private void Handle_tsmiToolsOptions_Click(object sender, EventArgs e)
        {
            using (frmOptions dialog = new frmOptions()) { dialog.ShowDialog(this); }
        }
        private void Handle_tsmiHelpHelp_Click(object sender, EventArgs e)
        {
            // The help PDF is looked up in the directory of the running executable. A missing file
            // shows its full path in an info message.
            FileInfo helpPdf = new FileInfo(new FileInfo(Application.ExecutablePath).Directory.FullName + "\\dbCompare2.pdf");
            if (!helpPdf.Exists) { AppMain.AppMessageBoxInfo($"dbCompare Help File Does Not Exist.\n\n{helpPdf.FullName}"); return; }
            // UseShellExecute hands the PDF to the shell, so it opens in whatever program is
            // associated with PDF files.
            Process process = new Process { StartInfo = { UseShellExecute = true, WindowStyle = ProcessWindowStyle.Normal, FileName = helpPdf.FullName } };
            process.Start();
        }

        #endregion
    }
}
