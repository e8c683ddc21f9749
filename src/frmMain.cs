/*
 * Keeps the main comparison window's layout constants, control fields and a per-side cache of ODBC
 * connections. Two groups of integer constants index image lists: one for grid icons in imgApp and
 * one for set result icons in imgSets. Another group gives the column positions of the set grid.
 * The two methods share one dictionary keyed by side name plus connection string.
 * usrRegisterSnowflakeConnection stores a connection the caller made, and
 * usrGetSnowflakeConnection returns the stored one or creates it. Both show frmConnectionOpen for
 * any connection that is not open, and throw if that dialog is not confirmed with OK.
 */
using DaldaTra.Common;
using DaldaTra.Controls.sbDataGridView;
using DaldaTra.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dbCompare
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private const string _GROUPING_ROW_ID = "GROUP";
        private const int _ICO_NOTHING = 0;
        /// <summary>
        /// These index imgApp. The _ICO_SET result constants below index imgSets, so the values 7
        /// and 8 stand for different images in the two groups.
        /// </summary>
        private const int _ICO_SET_LOCKED = 7;
        private const int _ICO_SET_UNLOCKED = 8;
        /// <summary>
        /// The four column icons run from 9 to 12 without gaps, right after the set lock icons. A
        /// new column image needs an index past 12, or these values must move together with the
        /// images in imgApp.
        /// </summary>
        private const int _ICO_COLUMN_KEY = 9;
        private const int _ICO_COLUMN_MATCH = 10;
        private const int _ICO_COLUMN_DIFFERENCE = 11;
        private const int _ICO_COLUMN_IGNORED = 12;

        /// <summary>
        /// Set result icons for imgSets follow a fixed grid. Index 0 is "not run". Five outcomes
        /// follow: match, difference, orphan, difference plus orphan, and canceled or error. They
        /// repeat in blocks of five: plain at 1 to 5, pass at 6 to 10, fail at 11 to 15,
        /// provisional at 16 to 20 and review at 21 to 25. So outcome index plus five times the
        /// block number gives the flagged icon. For example, difference (2) in the fail block (2)
        /// gives 2 + 5 × 2 = 12, which is _ICO_SET_DIFFERENCE_FAIL.
        /// </summary>
        private const int _ICO_SET_NOT_RUN = 0;
        private const int _ICO_SET_MATCH = 1;
        private const int _ICO_SET_DIFFERENCE = 2;
        private const int _ICO_SET_ORPHAN = 3;
        private const int _ICO_SET_DIFFERENCE_ORPHAN = 4;
        private const int _ICO_SET_CANCELED_OR_ERROR = 5;
        private const int _ICO_SET_MATCH_PASS = 6;
        private const int _ICO_SET_DIFFERENCE_PASS = 7;
        private const int _ICO_SET_ORPHAN_PASS = 8;
        private const int _ICO_SET_DIFFERENCE_ORPHAN_PASS = 9;
        private const int _ICO_SET_CANCELED_OR_ERROR_PASS = 10;
        private const int _ICO_SET_MATCH_FAIL = 11;
        private const int _ICO_SET_DIFFERENCE_FAIL = 12;
        private const int _ICO_SET_ORPHAN_FAIL = 13;
        private const int _ICO_SET_DIFFERENCE_ORPHAN_FAIL = 14;
        private const int _ICO_SET_CANCELED_OR_ERROR_FAIL = 15;
        private const int _ICO_SET_MATCH_PROVISIONAL = 16;
        private const int _ICO_SET_DIFFERENCE_PROVISIONAL = 17;
        private const int _ICO_SET_ORPHAN_PROVISIONAL = 18;
        private const int _ICO_SET_DIFFERENCE_ORPHAN_PROVISIONAL = 19;
        private const int _ICO_SET_CANCELED_OR_ERROR_PROVISIONAL = 20;
        private const int _ICO_SET_MATCH_REVIEW = 21;
        private const int _ICO_SET_DIFFERENCE_REVIEW = 22;
        private const int _ICO_SET_ORPHAN_REVIEW = 23;
        private const int _ICO_SET_DIFFERENCE_ORPHAN_REVIEW = 24;
        private const int _ICO_SET_CANCELED_OR_ERROR_REVIEW = 25;
        /// <summary>
        /// The folder icon comes after the last block of five, so it falls outside the
        /// outcome-plus-block arithmetic above.
        /// </summary>
        private const int _ICO_SET_FOLDER = 26;

        /// <summary>
        /// Raw image bytes held in public fields, so code outside the form can read or replace them
        /// directly.
        /// </summary>
        public byte[] usrImageColumnKey;
        public byte[] usrImageColumnMatch;
        public byte[] usrImageColumnDifference;
        public byte[] usrImageColumnIgnored;

        /// <summary>
        /// Public reference to the application log window, reachable from outside this form.
        /// </summary>
        public frmAppLog usrFormAppLog;

        /// <summary>
        /// Each value is a column position in the set grid, numbered 0 to 18 with no gaps. Changing
        /// the column order means renumbering every later constant. Columns marked hidden carry
        /// data for the row, such as counts, icon indexes and set identifiers, without showing it.
        /// </summary>
        private const int _COL_MANAGE_TOGGLE = 0;
        private const int _COL_MANAGE_RESULT_COUNT = 1;             //hidden
        private const int _COL_MANAGE_IMAGE = 2;                    //hidden
        private const int _COL_MANAGE_RESULT_IMAGE_INDEX = 3;       //hidden
        private const int _COL_MANAGE_RESULT_VALUES = 4;            //hidden
        private const int _COL_MANAGE_SET_ID = 5;                   //hidden
        private const int _COL_MANAGE_RUN_PARENT_SET_ID = 6;        //hidden
        private const int _COL_MANAGE_NAME = 7;
        private const int _COL_MANAGE_VERSION = 8;
        private const int _COL_MANAGE_LAST_RUN_TS = 9;
        private const int _COL_MANAGE_MATCH_EXACT_ROWS = 10;
        private const int _COL_MANAGE_MATCH_APPROX_ROWS = 11;
        private const int _COL_MANAGE_DIFF_ROWS = 12;
        private const int _COL_MANAGE_LEFT_ORPHAN_ROWS = 13;
        private const int _COL_MANAGE_RIGHT_ORPHAN_ROWS = 14;
        private const int _COL_MANAGE_KEY_IGNORE = 15;
        private const int _COL_MANAGE_CAPTURE = 16;
        private const int _COL_MANAGE_LEFT_CONNECT_NAME = 17;
        private const int _COL_MANAGE_RIGHT_CONNECT_NAME = 18;

        /// <summary>
        /// Single-character markers for the toggle column. The "none" marker is the ordinal sign º,
        /// not a plus or minus, so it can be told apart from the two toggle states.
        /// </summary>
        private const string SET_RESULTS_EXPAND_CHAR = "+";
        private const string SET_RESULTS_COLLAPSE_CHAR = "-";
        private const string SET_RESULTS_NONE_CHAR = "º";

        /// <summary>
        /// Grid of the custom sbDataGridView type, not a plain DataGridView.
        /// </summary>
        private DaldaTra.Controls.sbDataGridView.sbDataGridView _dgvManage;
        /// <summary>
        /// Timer declared in code rather than among the designer fields below.
        /// </summary>
        private System.Windows.Forms.Timer _tmrClearStatusBar;

        //ResultDetail Interface
        private const string CLIPBOARD_CONNECTION_TAG = "{dbCompare.Connection}\n";
        /// <summary>
        /// Holds which ResultsShowEnum view is selected for the result detail grids.
        /// </summary>
        private ResultsShowEnum _currentResultsShowSelection;

        /// <summary>
        /// Four result grids. Left and right sit side by side, and middle and bottom each have
        /// their own DataTable below.
        /// </summary>
        private DaldaTra.Controls.sbDataGridView.sbDataGridView _dgvCompareDetailLeft;
        private DaldaTra.Controls.sbDataGridView.sbDataGridView _dgvCompareDetailRight;
        private DaldaTra.Controls.sbDataGridView.sbDataGridView _dgvCompareDetailBottom;
        private DaldaTra.Controls.sbDataGridView.sbDataGridView _dgvCompareDetailMiddle;
        private DataTable _dtCompareDetailBottom;   //Left orphans may be different length than Right, so we need 2 windows
        private DataTable _dtCompareDetailMiddle;   //Left orphans may be different length than Right, so we need 2 windows

        /// <summary>
        /// Starts false, and is meant to show whether the result detail grids are being filled.
        /// </summary>
        private bool _resultDetailIsLoading = false;
        /// <summary>
        /// One cell style per display role: control, ignored, difference, match and orphan cells,
        /// with separate styles for key and data cells.
        /// </summary>
        private DataGridViewCellStyle _dgvcsControl;
        private DataGridViewCellStyle _dgvcsIgnored;
        private DataGridViewCellStyle _dgvcsDifference;
        private DataGridViewCellStyle _dgvcsDifferenceKey;
        private DataGridViewCellStyle _dgvcsOrphanKey;
        private DataGridViewCellStyle _dgvcsOrphanData;
        private DataGridViewCellStyle _dgvcsOrphanEmptyRow;
        private DataGridViewCellStyle _dgvcsMatchKey;
        private DataGridViewCellStyle _dgvcsMatchData;

        //React to CurrentCellChange / Scroll events
        private bool _is_Handling_dgvCompareDetailLeft_CurrentCellChanged;
        /// <summary>
        /// Each grid has its own flag, so a guard raised in one grid's handler does not hold back
        /// another grid's handler.
        /// </summary>
        private bool _is_Handling_dgvCompareDetailMiddle_CurrentCellChanged;
        private bool _is_Handling_dgvCompareDetailRight_CurrentCellChanged;
        private bool _is_Handling_dgvCompareDetailBottom_CurrentCellChanged;

        /// <summary>
        /// Separate cancel flags for the left and right scroll handlers and for the max-rows combo
        /// box.
        /// </summary>
        private bool _isCancel_Handle_dgvCompareDetailRight_Scroll;
        private bool _isCancel_Handle_dgvCompareDetailLeft_Scroll;
        private bool _isCancel_tscboResultsMaxRows_SelectedIndexChanged;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _isShowWhitespaceNulls;

        /// <summary>
        /// Set filter state: one flag for whether deleted sets are included, and one Regex each for
        /// name, connection and SQL text. The Regex fields are null until assigned.
        /// </summary>
        private bool _setFilterIsIncludeDeleted;
        private Regex _regexSetFilterName;
        private Regex _regexSetFilterConnection;
        private Regex _regexSetFilterSQL;

        /// <summary>
        /// The fields from here down are the form's designer controls, held in the components
        /// container.
        /// </summary>
        private IContainer components;
        private StatusStrip sbrApp;
        private ToolStripStatusLabel tsslStatus;
        private ToolStripMenuItem tsmiFile;
        private MenuStrip mnuApp;
        private ToolStrip tbrApp;
        private ToolStripButton tsbAppOpenFile;
        private Panel pnlCompareDetail;
        private Panel pnlCompareDetailRight;
        private Panel pnlCompareDetailLeft;
        private Splitter splCompareDetailBottom;
        private Panel pnlCompareDetailBottom;
        private ToolStripMenuItem tsmiFileExit;
        private ToolStripMenuItem tsmiCompare;
        private ToolStripMenuItem tsmiCompareRun;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiHelpHelp;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiHelpAbout;
        private ToolStripMenuItem tsmiFileNewDataCompare;
        private ToolStripMenuItem tsmiFileOpenDataCompare;
        private ToolStripButton tsbAppNewFile;
        /// <summary>
        /// The image list indexed by the _ICO_ column and lock constants.
        /// </summary>
        private ImageList imgApp;
        private Panel pnlCompareDetailLeftRight;
        private Splitter splCompareDetailLeft;
        private ToolStrip tbrResultDetail2;
        private ToolStripDropDownButton tsbResultsShowSelection;
        private ToolStripMenuItem tsmiResultsShowAll;
        private ToolStripMenuItem tsmiResultsShowDifferencesAndOrphans;
        private ToolStripMenuItem tsmiResultsShowDifferences;
        private ToolStripMenuItem tsmiResultsShowOrphans;
        private ToolStripMenuItem tsmiResultsShowLeftOrphans;
        private ToolStripMenuItem tsmiResultsShowRightSideOrphans;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton tsbResultsPrevDifferenceByCol;
        private ToolStripButton tsbResultsNextDifferenceByCol;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton tsbResultsSetColumnWidthFull;
        private ToolStripComboBox tscboResultsMaxRows;
        private ToolStripMenuItem tsmiTools;
        private ToolStripMenuItem tsmiToolsCompact;
        private ToolStripButton tsbResultsBottomLayout;
        private ToolStripButton tsbResultsSync;
        private ToolStripButton tsbResultsShowHideColumns;
        /// <summary>
        /// The image list indexed by the _ICO_SET_ result constants, where index 7 means something
        /// different than it does in imgApp.
        /// </summary>
        private ImageList imgSets;
        private ToolStripButton tsbResultsWhitespace;
        private ToolStripButton tsbResultsCustomFilter;
        private ToolStripButton tsbResultsRemoveFilters;
        private ToolStripMenuItem tsmiFileOpenRecentDataCompare;
        private ToolStripButton tsbAppOpenFileRecent;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiToolsOptions;
        private Panel pnlResultDetail;
        private ToolStripMenuItem tsmiResultsShowMatches;
        private Splitter splCompareDetailMiddle;
        private Panel pnlCompareDetailMiddle;
        private ToolStripButton tsbResultsShowDifferences;
        private ContextMenuStrip cmsManageSet;
        private ToolStripMenuItem tsmiManageSetEdit;
        private ContextMenuStrip cmsManageResult;
        private Panel pnlNavigator;
        private ToolTip tipForm;
        private ToolStripMenuItem tsmiFileReload;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripButton tsbAppReload;
        private ToolStripMenuItem tsmiManageResultEdit;
        private ToolStripButton tsbResultsSaveAsText;
        private ToolStripButton tsbResultsEdit;
        private ToolStripButton tsbResultsCompare;
        private ToolStripMenuItem tsmiView;
        private ToolStripButton tsbResultsFilterDifferences;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripStatusLabel tsslResultsRowCount;
        private ToolStripMenuItem tsmiResultsShowApproxMatches;
        private ToolStripLabel tsslSetName;
        private ToolStripMenuItem tsmiEdit;
        private ToolStripMenuItem tsmiEditEdit;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem tsmiManageResultMarkAsPass;
        private ToolStripMenuItem tsmiManageResultMarkAsProvisional;
        private ToolStripMenuItem tsmiManageResultMarkAsFail;
        private ToolStripMenuItem tsmiManageResultMarkAsReview;
        private ToolStripMenuItem tsmiManageResultMarkAsNone;
        private ToolStripMenuItem tsmiEditNew;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiEditDelete;
        private ToolStripMenuItem tsmiManageSetCopy;
        private ToolStripMenuItem tsmiManageResultCopy;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem tsmiManageSetPaste;
        private ToolStripMenuItem tsmiManageResultPaste;
        private ToolStripMenuItem tsmiManageSetDelete;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem tsmiManageResultDelete;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem tsmiManageSetConnectionCopy;
        private ToolStripMenuItem tsmiManageSetConnectionPaste;
        private ToolStripMenuItem tsmiManageResultConnectionCopy;
        private ToolStripSeparator tsmiManageResultConnectionDivider;
        private ToolStripMenuItem tsmiManageSetCompare;
        private ToolStripMenuItem tsmiManageResultCompare;
        private ToolStripMenuItem tsmiViewShowDetail;
        private ToolStripStatusLabel tsslFileSize;
        private ToolStripButton tsbResultsSetColumnWidthData;
        private ToolStripButton tsbResultsSetColumnWidthTiny;
        private ToolStripSeparator toolStripSeparator1;
        private Panel pnlDetail2;
        private Splitter splDetail;
        private ToolStrip tsDetail;
        private ToolStripButton tsbDetailPrint;
        private ToolStripButton tsbDetailSave;
        /// <summary>
        /// Embedded browser control used in the detail panel.
        /// </summary>
        private WebBrowser webDetail;
        private ToolStripStatusLabel tsslAppDataFolder;
        private ToolStripMenuItem tsmiToolsDeleteAllResults;
        private ToolStripMenuItem tsmiManageSetApplyGrouping;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem tsmiToolsClearAllResultFlags;
        private TabControl tabMain;
        private TabPage tpgMainSets;
        private TabPage tpgMainResults;
        private ToolStrip tbrNavigator;
        private ToolStripButton tsbNavNewSet;
        private ToolStripButton tsbNavEditSet;
        private ToolStripButton tsbNavDeleteSet;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbNavRun;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbNavExpandAll;
        private ToolStripButton tsbNavCollapseAll;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripButton tsbNavFilter;
        private ToolStripButton tsbNavUnfilter;
        private ToolStripSeparator toolStripSeparator4;
        private Panel pnlDetail;
        private Panel pnlDetailFiller;
        private ToolStripMenuItem tsmiToolsDeleteOldResults;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem tsmiManageSetRun;
        private ToolStripSeparator toolStripMenuItem3;
        private Panel pnlNavigatorFilter;
        private Label lblNavigatorFilter;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton tsbAppSearchAppLog;
        private ToolStripMenuItem tsmiToolsSearchAppLog;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem tsmiViewShowSets;
        private ToolStripMenuItem tsmiViewShowResults;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem tsmiEditCopyComparison;
        private ToolStripMenuItem tsmiEditPasteComparison;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem tsmiEditCopyConnection;
        private ToolStripMenuItem tsmiEditPasteConnection;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem tsmiManageSetDeleteResults;
        private ToolStripMenuItem tsmiManageSetDeleteResultsOld;
        private ToolStripButton tsbResultsPrevDifferenceByRow;
        private ToolStripButton tsbResultsNextDifferenceByRow;
        private ToolStripButton tsbResultsSetColumnWidthStandard;
        private ToolStripMenuItem tsmiManageSetClear;
        private ToolStripMenuItem tsmiManageResultClear;
        private ToolStripButton tsbResultsShowHideColumnsKeyErrorOnly;
        private ToolStripButton tsbAppShowHideDetail;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton tsbHide;
        private ToolStripSeparator toolStripSeparator16;

        //Snowflake
        /// <summary>
        /// Returns the cached ODBC connection for this side and connection string, creating it on
        /// first use. If it is not open, the user is asked to open it through frmConnectionOpen.
        /// Later calls with the same side and string reuse the same object, so each side keeps at
        /// most one connection per string.
        /// </summary>
        public OdbcConnection usrGetSnowflakeConnection(LeftRightSideEnum side, string connectionString)
        {
            // The key joins the enum member name, a colon and the full connection string. If the
            // side prints as Left, "DSN=A" gives "Left:DSN=A". The same string on the other side
            // gives a separate key, so each side gets its own connection object.
            string key = side.ToString() + ":" + connectionString;

            // A new entry is created only on the first call for a key. The result of
            // clsDb.GetDbConnection is cast to OdbcConnection. A different connection type would
            // throw InvalidCastException before anything is added.
            if (!usrSnowflakeConnections.ContainsKey(key))
            {
                usrSnowflakeConnections.Add(key, (OdbcConnection)clsDb.GetDbConnection(connectionString));

            }

            // State is checked on every call, not just the first. A cached connection that is
            // Closed, Broken or in any state other than Open sends the user through the open
            // dialog again.
            if (usrSnowflakeConnections[key].State != ConnectionState.Open)
            {
                // The using block disposes only the dialog. The connection stays in the dictionary
                // for later calls.
                using (var frmConnectOpen = new frmConnectionOpen(usrSnowflakeConnections[key]))
                {
                    // Any result other than OK throws. The unopened connection stays cached under
                    // its key, so the next call for the same key shows the dialog again instead of
                    // creating a new object.
                    if (frmConnectOpen.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        throw new Exception("Snowflake connection canceled. Please quit dbCompare and kill any remaining dbCompare threads in Task Manager");
                }
            }

            // Returns the object stored in the dictionary, so callers on the same side and string
            // share one connection.
            return usrSnowflakeConnections[key];
        }

        /// <summary>
        /// Puts a connection the caller built under the same side-and-string key that
        /// usrGetSnowflakeConnection uses, so later lookups with that pair return it.
        /// </summary>
        public void usrRegisterSnowflakeConnection(LeftRightSideEnum side, string connectionString, OdbcConnection connection)
        {
            string key = side.ToString() + ":" + connectionString;

            // If the key already exists, the stored entry is kept as it is, and the steps below
            // act on the connection passed in.
            if (!usrSnowflakeConnections.ContainsKey(key))
            {
                usrSnowflakeConnections.Add(key, connection);
            }

            // Here the connection passed in is opened, not the dictionary entry.
            if (connection.State != ConnectionState.Open)
            {
                using (var frmConnectOpen = new frmConnectionOpen(connection))
                {
                    // Canceling throws after the connection may already have been stored. That
                    // entry remains in the dictionary unopened, and a later
                    // usrGetSnowflakeConnection for the key would prompt for it again.
                    if (frmConnectOpen.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        throw new Exception("Snowflake connection canceled. Please quit dbCompare and kill any remaining dbCompare threads in Task Manager");
                }
            }
        }
    }
}
