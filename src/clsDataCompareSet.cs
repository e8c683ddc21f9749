/*
 * Holds one comparison set's configuration: two connection strings and queries, key and ignored
 * column counts, capture flags and a column table. When the instance stands for a run of a set, it
 * also holds that run's statistics. Load fills the fields from a _set_tb row and keeps an original
 * copy of each, so IsSetDirty can tell SaveSet whether anything must be written. SaveSet and the
 * Save* methods fill the constructor's format templates and send them through
 * AppMain.CurrentComparisonFile's clear/add/execute statement queue. Validate reads both query
 * schemas and builds and checks the columns, and PrepareCompare creates a result table for the
 * set. The column table and run summary are stored as XML strings, and the class can also render
 * the set as SQL, XML, text and HTML.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace dbCompare
  {
  /******************************************************************************
   * 
   * class clsDataCompareSet
   * software architecture note: RunParentSetID is where the run's set identity
   * is stashed away temporarily to be put back into place when the contents of
   * the session database file are merged into the work file.  after the merge
   * is completed then RunParentSetID is updated to be the same value as 'ID'...
   * 
   *****************************************************************************/
  public class clsDataCompareSet
    {
    /// <summary>
    /// Integer codes stored in run_pass_fail. Load maps each to a ResultRunPassFailEnum value and
    /// SaveRunCommentPassFail maps back. An enum value with no code is written as -1, and Load
    /// reads -1 or any other unknown code as NotSet.
    /// </summary>
    public const int RESULT_NOT_SET = -1;
    public const int RESULT_FAIL = 0;
    public const int RESULT_PASS = 1;
    public const int RESULT_PROVISIONAL_PASS = 2;
    public const int RESULT_REVIEW = 3;

    // database definition table variables
    private string _sqlSetInsert = string.Empty;
    /// <summary>
    /// Like _sqlSetInsert, these are composite format strings built once in the constructor. In
    /// every template placeholder {0} is the set_id value, and callers pass values already quoted
    /// or set to null by DelimitString.
    /// </summary>
    private string _sqlSetUpdate = string.Empty;
    private string _sqlSetUpdateGroupNameComments = string.Empty;
    private string _sqlRunUpdateInitialize = string.Empty;
    private string _sqlRunUpdateFinalize = string.Empty;
    private string _sqlRunUpdateCommentPassFail = string.Empty;
    private string _sqlRunUpdateFilter = string.Empty;
    private string _sqlRunSummary = string.Empty;

    /// <summary>
    /// Run sets belonging to this set. IconIndex uses element 0 when this instance is not itself a
    /// run.
    /// </summary>
    private List<clsDataCompareSet> _history = new List<clsDataCompareSet>();
    /// <summary>
    /// The constructor sets this to a new GUID with underscores in place of hyphens. PrepareCompare
    /// and ResultSQL put it unquoted into the table name set_{ID}_tb, where a hyphen would not be
    /// part of a plain identifier.
    /// </summary>
    private string _id = string.Empty; public string ID { get { return _id; } set { _id = value; } }
    /// <summary>
    /// The Group and Name setters trim their value, so assigning null throws a
    /// NullReferenceException.
    /// </summary>
    private string _group = string.Empty; public string Group { get { return _group; } set { _group = value.Trim(); } }
    private string _name = string.Empty; public string Name { get { return _name; } set { _name = value.Trim(); } }
    /// <summary>
    /// Validate marks the first KeyColumnCount columns as keys and the last IgnoredColumnCount
    /// columns as ignored. The two counts together must not exceed the number of columns.
    /// </summary>
    public int KeyColumnCount = 1;
    public int IgnoredColumnCount;
    /// <summary>
    /// These capture settings are shown by CaptureDisplayString and ConfigurationAsText. The flags
    /// are saved as the text "True" or "False", and Load reads them back with bool.Parse.
    /// </summary>
    public int MaxCaptureRows = 5000;
    public bool IsCaptureMatchingRows;
    public bool IsCaptureDifferentRows = true;
    public bool IsCaptureLeftOrphanRows = true;
    public bool IsCaptureRightOrphanRows = true;
    /// <summary>
    /// Passed to the column collection built in Validate. When set, Validate skips the
    /// type-mismatch and undefined-type checks, and it rejects a tolerance on data columns.
    /// </summary>
    public bool IsCompareAsString;
    /// <summary>
    /// Raw connection text as entered and stored. ResolvedLeftConnection and
    /// ResolvedRightConnection give the form returned by clsDb.ResolveConnectionString.
    /// </summary>
    public string LeftConnection = string.Empty;
    public string RightConnection = string.Empty;

    /// <summary>
    /// Unlike the connection strings, these start as null. Validate reads their Length and the
    /// VersionString properties call Replace on them, so both must be assigned before those members
    /// are used.
    /// </summary>
    public string LeftSQL;
    public string RightSQL;

    /// <summary>
    /// Stored as "True"/"False" text. IsSetDirty compares IsEnabled and IsLocked but not IsCleared
    /// or IsDeleted.
    /// </summary>
    public bool IsEnabled = true;
    public bool IsLocked;
    public bool IsCleared;
    public bool IsDeleted;
    public string SetComments = string.Empty;

    /// <summary>
    /// Snapshot of the persisted values, taken by Load and refreshed at the end of SaveSet.
    /// IsSetDirty compares against it. A null _origName means the set was neither loaded nor saved,
    /// and SaveSet then inserts instead of updating.
    /// </summary>
    private string _origGroup;
    private string _origName;
    private int _origKeyColumnCount;
    private int _origIgnoredColumnCount;
    private int _origMaxCaptureRows;
    private bool _origIsCaptureMatchingRows;
    private bool _origIsCaptureDifferentRows;
    private bool _origIsCaptureLeftOrphanRows;
    private bool _origIsCaptureRightOrphanRows;
    private bool _origIsCompareAsString;
    private string _origLeftConnection;
    private string _origRightConnection;
    private string _origLeftSQL;
    private string _origRightSQL;
    private bool _origIsEnabled;
    private bool _origIsLocked;
    private bool _origIsCleared;
    private bool _origIsDeleted;
    private string _origSetComments;
    /// <summary>
    /// Compared as serialized XML, so a change to any column attribute that ColumnTableAsXML writes
    /// counts as a change.
    /// </summary>
    private string _origColumnTableAsXML;

    private bool _isFiltered;
    /// <summary>
    /// Only Validate writes this, so it stays false until Validate has run.
    /// </summary>
    private bool _isValid;
    private bool _isValidColumns = true;       // the set is minimally valid to allow for creation/editing...
    /// <summary>
    /// Validate replaces this builder on each call. Any text in it after the connection stage means
    /// the set is invalid.
    /// </summary>
    public System.Text.StringBuilder ValidationMsg = new System.Text.StringBuilder();

    /// <summary>
    /// Category markers stored in the column table's category column and in the saved column XML.
    /// An empty category marks an ordinary data column.
    /// </summary>
    public const string CATEGORY_KEY = "{key}";
    public const string CATEGORY_DATA = "{data}";
    public const string CATEGORY_IGNORED = "{ignored}";

    /// <summary>
    /// Display types derived by ColumnTableLoadFromXML from the category and difference count. The
    /// key and ignored strings are the same text as the matching category markers.
    /// </summary>
    public const string COLTYPE_KEY = "{key}";
    public const string COLTYPE_MATCH = "{match}";
    public const string COLTYPE_DIFFERENCE = "{difference}";
    public const string COLTYPE_IGNORED = "{ignored}";

    /// <summary>
    /// A run of zeros as long as the digit count of the column count. For example, 12 columns give
    /// "00", so column 3 prints as "03" in ResultSQL.
    /// </summary>
    private string _maxWidthColumnNumberFormat = string.Empty;

    // column management objects
    private clsDataCompareSetColumns _columns;
    /// <summary>
    /// Widest text seen per column-table field, used as PadRight widths in ResultSQL. Only
    /// ColumnTableLoadFromXML raises them, and they are never reset, so a later load keeps earlier
    /// maxima.
    /// </summary>
    private int _maxWidthColumnName;
    private int _maxWidthColumnType;
    private int _maxWidthColumnDataType;
    private int _maxWidthColumnAffinity;

    /// <summary>
    /// Lookups by left column name, built only by ColumnTableLoadFromXML from non-empty XML. Until
    /// then ColumnIsDifference and ColumnCatagory have no collection to read.
    /// </summary>
    private List<string> _columnIsDifference;
    private Dictionary<string, ColumnTypeEnum> _columnCatagory;

    /// <summary>
    /// Cached run summary. It is built by InitializeRunSummaryTable, or parsed on first read from
    /// _runSummaryTableXML; the flag prevents a second parse.
    /// </summary>
    private DataTable _runSummaryTable;
    private bool _isRunSummaryTableLoaded;
    private string _runSummaryTableXML = string.Empty;

    /// <summary>
    /// Run values are kept as text exactly as read or set. InitializeRunSummaryTable strips commas
    /// from the three match counts before parsing them as numbers.
    /// </summary>
    public string RunID;
    /// <summary>
    /// A non-empty value marks this instance as a run: IsRun is true and SortID uses this value.
    /// </summary>
    public string RunParentSetID;
    public string RunTs;
    public string RunStatus;
    public string RunErrorMsg;
    public string RunLeftTimeToFirstRow;
    public string RunRightTimeToFirstRow;
    public string RunUniqueKeyRowCount;
    public string RunElapsedTime;
    public string RunAverageRPS;
    public string RunLeftRowCount;
    public string RunRightRowCount;
    public string RunLeftOrphanCount;
    public string RunRightOrphanCount;
    public string RunMatchExactCount;
    public string RunMatchApproxCount;
    public string RunMatchDifferenceCount;
    public string RunComments;
    public string xRunColumnSummary;
    /// <summary>
    /// Saved as a RESULT_* code by SaveRunCommentPassFail and read back by Load.
    /// </summary>
    public ResultRunPassFailEnum RunPassFail;

    /// <summary>
    /// Insert command and its parameters for the set's result table, created by PrepareCompare.
    /// Parameter order is row, type, every left column, then every right column.
    /// </summary>
    public IDbCommand exeCmdUnified;
    public IDataParameter[] exeParamsUnified;

    /// <summary>
    /// Stored here only; no code in this class reads it.
    /// </summary>
    public ResultDisplayFilterEnum DisplayFilterType;
    /// <summary>
    /// Holds the last text assigned through CustomResultSQL. The getter reads the database rather
    /// than this field.
    /// </summary>
    private string _customResultSQL = string.Empty;

    /********************************************************************
     * 
     * function: constructor
     * 
     ********************************************************************/
    public clsDataCompareSet()
    {
      // The GUID gives each new or cloned set its own table name. Load overwrites it with the
      // stored set_id.
      _id = System.Guid.NewGuid().ToString().Replace('-', '_');
      _name = "New Comparison";

      // Insert placeholders {0} to {20} follow the same order as the argument list SaveSet passes.
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("insert into _set_tb (");
      sb.Append(" set_id");
      sb.Append(",set_group");
      sb.Append(",set_name");
      sb.Append(",set_key_column_count");
      sb.Append(",set_ignored_column_count");
      sb.Append(",set_max_capture_rows");
      sb.Append(",set_is_capture_matching");
      sb.Append(",set_is_capture_different");
      sb.Append(",set_is_capture_left_orphan");
      sb.Append(",set_is_capture_right_orphan");
      sb.Append(",set_is_compare_as_string");
      sb.Append(",set_left_connection");
      sb.Append(",set_right_connection");
      sb.Append(",set_left_sql");
      sb.Append(",set_right_sql");
      sb.Append(",set_is_enabled");
      sb.Append(",set_is_locked");
      sb.Append(",set_is_cleared");
      sb.Append(",set_is_deleted");
      sb.Append(",set_comments");
      sb.Append(",set_columns");
      sb.Append(") values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20})");
      this._sqlSetInsert = sb.ToString();

      // Placeholders {1} to {20} match the insert's numbering, with {0} moved to the where clause.
      // This lets SaveSet pass an identical argument list for insert and update.
      sb = new System.Text.StringBuilder();
      sb.Append("update _set_tb set");
      sb.Append(" set_group={1}");
      sb.Append(",set_name={2}");
      sb.Append(",set_key_column_count={3}");
      sb.Append(",set_ignored_column_count={4}");
      sb.Append(",set_max_capture_rows={5}");
      sb.Append(",set_is_capture_matching={6}");
      sb.Append(",set_is_capture_different={7}");
      sb.Append(",set_is_capture_left_orphan={8}");
      sb.Append(",set_is_capture_right_orphan={9}");
      sb.Append(",set_is_compare_as_string={10}");
      sb.Append(",set_left_connection={11}");
      sb.Append(",set_right_connection={12}");
      sb.Append(",set_left_sql={13}");
      sb.Append(",set_right_sql={14}");
      sb.Append(",set_is_enabled={15}");
      sb.Append(",set_is_locked={16}");
      sb.Append(",set_is_cleared={17}");
      sb.Append(",set_is_deleted={18}");
      sb.Append(",set_comments={19}");
      sb.Append(",set_columns={20}");
      sb.Append(" where set_id={0}");
      this._sqlSetUpdate = sb.ToString();

      sb = new System.Text.StringBuilder();
      // Matches both the set's own row and every row whose run_parent_set_id is the set's ID, so
      // the stored runs of a set take on its new group, name and comments.
      sb.Append("update _set_tb set set_group={1}, set_name={2}, set_comments={3} where set_id={0} or run_parent_set_id={0}");
      this._sqlSetUpdateGroupNameComments = sb.ToString();

      // Run start: records the run's identity, its parent set and timestamp, plus the summary XML
      // as it stands at that moment.
      sb = new System.Text.StringBuilder();
      sb.Append("update _set_tb set");
      sb.Append(" run_id = {1}");
      sb.Append(",run_parent_set_id = {2}");
      sb.Append(",run_ts = {3}");
      sb.Append(",run_summary = {4}");
      sb.Append(" where set_id = {0}");
      this._sqlRunUpdateInitialize = sb.ToString();

      // Run end: writes all statistics, the final summary XML and the column XML, which carries
      // the per-column difference and approximate-match counts.
      sb = new System.Text.StringBuilder();
      sb.Append("update _set_tb set");
      sb.Append(" run_status = {1}");
      sb.Append(",run_error_msg = {2}");
      sb.Append(",run_left_time_to_first_row = {3}");
      sb.Append(",run_right_time_to_first_row = {4}");
      sb.Append(",run_unique_key_row_count = {5}");
      sb.Append(",run_elapsed_time = {6}");
      sb.Append(",run_average_rps = {7}");
      sb.Append(",run_left_row_count = {8}");
      sb.Append(",run_right_row_count = {9}");
      sb.Append(",run_left_orphan_count = {10}");
      sb.Append(",run_right_orphan_count = {11}");
      sb.Append(",run_match_exact_count = {12}");
      sb.Append(",run_match_approx_count = {13}");
      sb.Append(",run_match_difference_count = {14}");
      sb.Append(",run_summary = {15}");
      sb.Append(",set_columns = {16}");
      sb.Append(" where set_id = {0}");
      this._sqlRunUpdateFinalize = sb.ToString();

      this._sqlRunSummary = "update _set_tb set run_summary = {1} where set_id = {0}";

      this._sqlRunUpdateCommentPassFail =
        "update _set_tb set run_comments = {1}, run_pass_fail = {2} where set_id = {0}";

      // Stores the user's custom result SQL, which the CustomResultSQL getter reads back.
      this._sqlRunUpdateFilter = "update _set_tb set run_filter = {1} where set_id = {0}";
    }

    /// <summary>
    /// The list object is created once and never replaced, so callers add to and read this same
    /// instance.
    /// </summary>
    public List<clsDataCompareSet> History
    {
      get { return this._history; }
    }

    /// <summary>
    /// Runs sort under their parent's ID, so a set and its runs group together.
    /// </summary>
    public string SortID
    {
      get { return (IsRun ? RunParentSetID : ID); }
    }

    /// <summary>
    /// Example: Group "A" and Name "B" give "A\B". An empty group gives " B", with a leading space
    /// and no separator.
    /// </summary>
    public string FullName
    {
      get
      {
        return Group == string.Empty ? " " + Name : Group + @"\" + Name;
      }
    }

    /// <summary>
    /// Four slash-separated flags followed by the row limit. With the default settings the result
    /// is "-/D/L/R: 5000", and compare-as-string appends " (s)".
    /// </summary>
    public string CaptureDisplayString
    {
      get
      {
        System.Text.StringBuilder ret = new System.Text.StringBuilder();
        if (IsCaptureMatchingRows)
        {
          ret.Append('M');
        }
        else
        {
          ret.Append('-');
        }

        ret.Append('/');
        if (IsCaptureDifferentRows)
        {
          ret.Append('D');
        }
        else
        {
          ret.Append('-');
        }

        ret.Append('/');
        if (IsCaptureLeftOrphanRows)
        {
          ret.Append('L');
        }
        else
        {
          ret.Append('-');
        }

        ret.Append('/');
        if (IsCaptureRightOrphanRows)
        {
          ret.Append('R');
        }
        else
        {
          ret.Append('-');
        }

        ret.Append(": ");
        ret.Append(MaxCaptureRows);
        if (IsCompareAsString)
        {
          ret.Append(" (s)");
        }

        return ret.ToString();
      }
    }

    /// <summary>
    /// Resolved through clsDb each time the property is read; nothing is cached.
    /// </summary>
    public string ResolvedLeftConnection
    {
      get { return DaldaTra.Database.clsDb.ResolveConnectionString(this.LeftConnection); }
    }

    public string ResolvedRightConnection
    {
      get { return DaldaTra.Database.clsDb.ResolveConnectionString(this.RightConnection); }
    }
    /// <summary>
    /// True when any compared field differs from the snapshot taken by Load or SaveSet. For a set
    /// that was never loaded, _origName is null, so the result is true.
    /// </summary>
    public bool IsSetDirty
    {
      get
      {

        // ColumnTableAsXML is rebuilt on every read, so this property does work on each call.
        // IsCleared and IsDeleted are not part of the comparison.
        return
            _origGroup != this.Group
         || _origName != this.Name
         || _origKeyColumnCount != this.KeyColumnCount
         || _origIgnoredColumnCount != this.IgnoredColumnCount
         || _origMaxCaptureRows != this.MaxCaptureRows
         || _origIsCaptureMatchingRows != this.IsCaptureMatchingRows
         || _origIsCaptureDifferentRows != this.IsCaptureDifferentRows
         || _origIsCaptureLeftOrphanRows != this.IsCaptureLeftOrphanRows
         || _origIsCaptureRightOrphanRows != this.IsCaptureRightOrphanRows
         || _origIsCompareAsString != this.IsCompareAsString
         || _origLeftConnection != this.LeftConnection
         || _origRightConnection != this.RightConnection
         || _origLeftSQL != this.LeftSQL
         || _origRightSQL != this.RightSQL
         || _origIsEnabled != this.IsEnabled
         || _origIsLocked != this.IsLocked
         || _origSetComments != this.SetComments
         || _origColumnTableAsXML != this.ColumnTableAsXML();
      }
    }

    public bool IsFiltered
    {
      get { return this._isFiltered; }
      set { this._isFiltered = value; }
    }

    /// <summary>
    /// Reflects only the last Validate call, not any edits made since then.
    /// </summary>
    public bool IsValid
    {
      get { return this._isValid; }
    }

    /// <summary>
    /// Starts true, so a set that has not been validated counts as column-valid.
    /// </summary>
    public bool IsValidColumns
    {
      get { return this._isValidColumns; }
    }

    public clsDataCompareSetColumns Columns
    {
      get { return this._columns; }
    }

    /// <summary>
    /// Matches the name exactly, using ordinal and case-sensitive comparison, against columns that
    /// had an empty category and a non-zero difference count at load.
    /// </summary>
    public bool ColumnIsDifference(string leftColumnName)
    {
      return this._columnIsDifference.Contains(leftColumnName);
    }

    /// <summary>
    /// A name that is not in the map, such as one not present when the column XML was loaded, is
    /// reported as Data.
    /// </summary>
    public ColumnTypeEnum ColumnCatagory(string leftColumnName)
    {
      if (this._columnCatagory.ContainsKey(leftColumnName))
      {
        return this._columnCatagory[leftColumnName];
      }
      else
      {
        return ColumnTypeEnum.Data;
      }
    }

    /// <summary>
    /// Requires Columns to be set. Returns true at the first selected row and false for an empty
    /// table.
    /// </summary>
    public bool IsAtLeastOneColumnSelected
    {
      get
      {
        foreach (DataRow r in this.Columns.ColumnTable.Rows)
        {
          // ColumnTableLoadFromXML always sets the selection flag to true.
          if ((bool)r[clsDataCompareSetColumns.COL_SELECTED])
          {
            return true;
          }
        }

        return false;
      }
    }

    /// <summary>
    /// An empty stored XML string parses to null, so callers must allow for a null table, as
    /// SetResultHTML does.
    /// </summary>
    public DataTable RunSummaryTable
    {
      get
      {
        // The flag is set before parsing, so the XML is parsed at most once per instance.
        if (!this._isRunSummaryTableLoaded)
        {
          this._isRunSummaryTableLoaded = true;
          this._runSummaryTable = this.RunSummaryTableFromXML(this._runSummaryTableXML);
        }

        return this._runSummaryTable;
      }
    }
    
    public bool IsRun
    {
      get
      {
        // Load turns a DBNull parent id into an empty string, so a plain set row read from the
        // database is not a run.
        return this.RunParentSetID != null && this.RunParentSetID != string.Empty;
      }
    }

    /// <summary>
    /// Parseable timestamps become year-month-day, 24-hour time and abbreviated weekday. Text that
    /// does not parse, or null, is returned unchanged.
    /// </summary>
    public string RunTsDisplay
    {
      get
      {
        DateTime d;
        if (DateTime.TryParse(this.RunTs,out d))
        {
          return d.ToString("yyyy-MM-dd HH:mm ddd");
        }
        else
        {
          return this.RunTs;
        }
      }
    }

    /// <summary>
    /// Copies configuration only. Columns, run values, history and the IsEnabled and IsLocked flags
    /// keep the new instance's defaults. The copy has its own new ID and no _origName, so SaveSet
    /// on it inserts a new row.
    /// </summary>
    public clsDataCompareSet Clone(bool isPreserveID)
    {
      clsDataCompareSet ret = new clsDataCompareSet();

      // force the ID for the new set to match what I'm being cloned from.  the reason
      // is that when the compare history is being populated, the runs are being associated
      // to the set via the compare set's ID.  when association is used for the run history
      // of a set it matters if it's a clone of the set in use (tab page record) versus
      // a newly instantiated set from the session database row.  it matters because the
      // DisplayFilter setting is stored only in the tab page record -- the clone will
      // standardize the session set (which should be considered read-only) with the
      // display setting of the tab set.  so using a run's parent id as the foundation
      // of history association, the run's will always be associated with the set that
      // originally performed the run.
      if (isPreserveID)
      {
        // The clone's ID is still a fresh GUID. Only RunParentSetID takes this set's ID, which
        // also makes IsRun true on the clone.
        ret.RunParentSetID = this.ID;
      }
      
      ret.Group = this.Group;
      ret.Name = this.Name;
      ret.SetComments = this.SetComments;
      ret.KeyColumnCount = this.KeyColumnCount;
      ret.IgnoredColumnCount = this.IgnoredColumnCount;
      ret.MaxCaptureRows = this.MaxCaptureRows;
      ret.IsCaptureMatchingRows = this.IsCaptureMatchingRows;
      ret.IsCaptureDifferentRows = this.IsCaptureDifferentRows;
      ret.IsCaptureLeftOrphanRows = this.IsCaptureLeftOrphanRows;
      ret.IsCaptureRightOrphanRows = this.IsCaptureRightOrphanRows;
      ret.IsCompareAsString = this.IsCompareAsString;
      ret.LeftConnection = this.LeftConnection;
      ret.RightConnection = this.RightConnection;
      ret.LeftSQL = this.LeftSQL;
      ret.RightSQL = this.RightSQL;
      return ret;
    }

    /// <summary>
    /// Builds the name/value summary shown by SetResultHTML, in a fixed row order with empty rows
    /// as spacers. SetResultHTML selects styles by these exact row labels, so renaming a label
    /// changes how it is colored.
    /// </summary>
    public void InitializeRunSummaryTable()
    {
      this._runSummaryTable = new DataTable();
      // The new table stands in for any stored XML, so the getter must not parse that over it.
      this._isRunSummaryTableLoaded = true;
      // Three text columns are added. Rows before the column summary fill only Name and Value, and
      // the per-column rows also fill Value2.
      this._runSummaryTable.Columns.Add("Name");
      this._runSummaryTable.Columns.Add("Value");
      _runSummaryTable.Columns.Add("Value2");
      this._runSummaryTable.Rows.Add(new object[] { "Date", this.RunTs });
      this._runSummaryTable.Rows.Add(new object[] { "Status", this.RunStatus });
      this._runSummaryTable.Rows.Add(new object[] { string.Empty, string.Empty });
      this._runSummaryTable.Rows.Add(new object[] { "Left-Side Time To First Row", this.RunLeftTimeToFirstRow });
      this._runSummaryTable.Rows.Add(new object[] { "Right-Side Time To First Row", this.RunRightTimeToFirstRow });
      this._runSummaryTable.Rows.Add(new object[] { string.Empty, string.Empty });
      this._runSummaryTable.Rows.Add(new object[] { "Unique Key Rows Read", this.RunUniqueKeyRowCount });
      this._runSummaryTable.Rows.Add(new object[] { "Elapsed Time", this.RunElapsedTime });
      this._runSummaryTable.Rows.Add(new object[] { "Average RPS", this.RunAverageRPS });
      this._runSummaryTable.Rows.Add(new object[] { string.Empty, string.Empty });
      this._runSummaryTable.Rows.Add(new object[] { "Left-Side Row Count", this.RunLeftRowCount });
      this._runSummaryTable.Rows.Add(new object[] { "Right-Side Row Count", this.RunRightRowCount });
      this._runSummaryTable.Rows.Add(new object[] { string.Empty, string.Empty });
      this._runSummaryTable.Rows.Add(new object[] { "Match Exact Row Count", this.RunMatchExactCount });
      this._runSummaryTable.Rows.Add(new object[] { "Match Approximate Row Count", this.RunMatchApproxCount });
      this._runSummaryTable.Rows.Add(new object[] { "Match Difference Row Count", this.RunMatchDifferenceCount });
      this._runSummaryTable.Rows.Add(new object[] { "Left-Side Orphan Row Count", this.RunLeftOrphanCount });
      this._runSummaryTable.Rows.Add(new object[] { "Right-Side Orphan Row Count", this.RunRightOrphanCount });
      this._runSummaryTable.Rows.Add(new object[] { string.Empty, string.Empty }); 
      // add the counts for match exact cells
      int countColumns = 0;
      // Cell counts cover only data columns; key and ignored columns are skipped.
      long countMatchExactCells = 0;
      long countMatchApproxCells = 0;
      long countMatchDifferenceCells = 0;
      // Requires Columns itself to be set; only its inner list may be null.
      if (this.Columns.Columns != null)
      {
        foreach (clsDataCompareSetColumn c in Columns.Columns)
        {
          if ((c.Category == DataCompareSetColumnCatagoryEnum.Key) == false
              && c.Category != DataCompareSetColumnCatagoryEnum.Ignored)
          {
            countColumns++;
            countMatchApproxCells += c.ApproxMatchCount;
            countMatchDifferenceCells += c.DifferenceCount;
          }
        }
      }

      // An exact-match cell count is written only when all three row counts are non-null.
      if (RunMatchExactCount != null && RunMatchApproxCount != null && RunMatchDifferenceCount != null)
      {
        // Each key-matched row has one cell per data column, and the approximate and difference
        // cells are taken away. Example: 3 data columns, 10 exact rows, 2 approximate rows and 3
        // difference rows give 3 × 15 = 45 cells; minus 2 approximate cells and 4 difference
        // cells, that leaves 39.
        countMatchExactCells = countColumns * (long.Parse(this.RunMatchExactCount.Replace(",", string.Empty))
                                            + long.Parse(this.RunMatchApproxCount.Replace(",", string.Empty))
                                            + long.Parse(this.RunMatchDifferenceCount.Replace(",", string.Empty)))
                              - countMatchApproxCells - countMatchDifferenceCells;
        this._runSummaryTable.Rows.Add(new object[] { "Match Exact Cell Count", countMatchExactCells.ToString("#,##0") });
      }

      this._runSummaryTable.Rows.Add(new object[] { "Match Approximate Cell Count", countMatchApproxCells.ToString("#,##0") });
      this._runSummaryTable.Rows.Add(new object[] { "Match Difference Cell Count", countMatchDifferenceCells.ToString("#,##0") });      
      this._runSummaryTable.Rows.Add(new object[] { string.Empty, string.Empty });
      // This row is the header for the per-column rows that follow. SetResultHTML switches to
      // classing rows by their values once it has passed this label.
      this._runSummaryTable.Rows.Add(new object[] { "Column Summary", "Difference\nCounts", "Approximate\nMatch\nCounts" });
      System.Data.DataTable xColumnSummary = new DataTable();
      xColumnSummary.Columns.Add("count", typeof(System.Int64));
      xColumnSummary.Columns.Add("pattern", typeof(System.String));
      if (this.Columns.Columns != null)
      {
        int index = -1;
        foreach (clsDataCompareSetColumn c in Columns.Columns)
        {
          // Example: left "amt", right "amount" and tolerance 0.01 give "amt\namount\n( tolerance
          // = 0.01 )". usrHtmlEncode later turns each \n into a line break.
          string colName = c.ColumnNameLeft;
          if (c.ColumnNameRight != c.ColumnNameLeft)
          {
            colName = string.Format("{0}\n{1}", c.ColumnNameLeft, c.ColumnNameRight);
          }

          if (c.IsToleranceDefined)
          {
            colName = string.Format("{0}\n( tolerance = {1} )", colName, c.Tolerance);
          }

          // Key and ignored columns get only a marker text, which SetResultHTML matches. All other
          // columns get a difference text and an approximate-match text.
          string xDiffCount = string.Empty;
          string xApproxCount = string.Empty;
          if (c.Category == DataCompareSetColumnCatagoryEnum.Key)
          {
            xDiffCount = "{key}";
          }
          else if (c.Category == DataCompareSetColumnCatagoryEnum.Ignored)
          {
            xDiffCount = "{ignored}";
          }
          else
          {
            index++;
            // A zero count is written as plain "0", which SetResultHTML uses to class the column
            // as a match.
            if (c.DifferenceCount == 0)
            {
              xDiffCount = "0";
            }
            else if (!c.IsToleranceCapable)
            {
              // The count, formatted with thousands separators, and the word produced by
              // PluralizeWord. Min and max are added only for columns that can use a tolerance.
              xDiffCount = string.Format(
                "{0} {1}"
                , c.DifferenceCount.ToString("#,##0")
                , DaldaTra.Common.clsAppUtility.PluralizeWord("difference", c.DifferenceCount));
            }
            else if (!c.IsToleranceDefined)
            {
              xDiffCount = string.Format(
                "{0} {1}\nmin diff {2}\nmax diff {3}"
                , c.DifferenceCount.ToString("#,##0")
                , DaldaTra.Common.clsAppUtility.PluralizeWord("difference", c.DifferenceCount)
                , c.MinDifference
                , c.MaxDifference);
            }
            else
            {
              // With a tolerance the text reads like "1,234 <word> > 0.5", where the word comes
              // from PluralizeWord, followed by the min and max difference lines.
              xDiffCount = string.Format(
                "{1} {2} > {0}\nmin diff {3}\nmax diff {4}"
                , c.Tolerance
                , c.DifferenceCount.ToString("#,##0")
                , DaldaTra.Common.clsAppUtility.PluralizeWord("difference", c.DifferenceCount)
                , c.MinDifference
                , c.MaxDifference);
            }

            // Approximate matches are differences within the tolerance, shown with "<=" against
            // the tolerance value.
            if (c.ApproxMatchCount != 0)
            {
              xApproxCount = string.Format("{1} {2} <= {0}"
                , c.Tolerance
                , c.ApproxMatchCount.ToString("#,##0")
                , DaldaTra.Common.clsAppUtility.PluralizeWord("difference", c.ApproxMatchCount));
            }
            else
            {
              xApproxCount = "0";
            }
          }

          // One row per column in collection order, key and ignored columns included.
          this._runSummaryTable.Rows.Add(new object[] { colName, xDiffCount, xApproxCount });
        }
      }
    }

    /// <summary>
    /// Writes one row element per table row, with one attribute per column named by the lower-cased
    /// column name, such as "name", "value" and "value2". Returns an empty string when there is no
    /// table.
    /// </summary>
    private string RunSummaryTableToXML()
    {
      // Reading the property may trigger the lazy parse of the stored XML.
      if (this.RunSummaryTable == null)
      {
        return string.Empty;
      }

      System.Text.StringBuilder ret = new System.Text.StringBuilder();
      using (System.Xml.XmlWriter w = XmlWriter.Create(ret))
      {
        w.WriteStartDocument();
        w.WriteStartElement("run_summary");
        foreach (DataRow dr in this.RunSummaryTable.Rows)
        {
          w.WriteStartElement("row");
          foreach (DataColumn dc in this.RunSummaryTable.Columns)
          {
            w.WriteAttributeString(dc.ColumnName.ToLower(), dr[dc.ColumnName].ToString());
          }

          w.WriteEndElement();
        }

        w.WriteEndElement();
        w.WriteEndDocument();
      }

      return ret.ToString();
    }

    /// <summary>
    /// Rebuilds the table written by RunSummaryTableToXML and returns null for empty input.
    /// </summary>
    private DataTable RunSummaryTableFromXML(string xml)
    {
      if (xml == string.Empty)
      {
        return null;
      }

      System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
      doc.LoadXml(xml);
      System.Data.DataTable ret = new DataTable();
      // Columns come only from the first row's attributes. Upper-casing the first letter turns
      // "value2" back into "Value2", which SetResultHTML looks up by name.
      foreach (System.Xml.XmlAttribute a in doc.SelectSingleNode("/run_summary/row").Attributes)
      {
        string colName = a.Name.Substring(0, 1).ToUpper() + a.Name.Substring(1);
        ret.Columns.Add(colName);
      }

      // Each attribute is stored by its capitalized name into the column of the same name created
      // above.
      foreach (System.Xml.XmlNode n in doc.SelectNodes("/run_summary/row"))
      {
        System.Data.DataRow dr = ret.NewRow();
        foreach (System.Xml.XmlAttribute a in n.Attributes)
        {
          string colName = a.Name.Substring(0, 1).ToUpper() + a.Name.Substring(1);
          dr[colName] = a.Value;
        }

        ret.Rows.Add(dr);
      }

      return ret;
    }

    /// <summary>
    /// Writes exactly these fourteen attributes per row in this order. Other column-table fields
    /// are not saved and are rebuilt on load. Returns an empty string when there is no column
    /// table.
    /// </summary>
    private string ColumnTableAsXML()
    {
      if (this.Columns == null)
      {
        return string.Empty;
      }

      if (this.Columns.ColumnTable == null)
      {
        return string.Empty;
      }

      System.Text.StringBuilder ret = new System.Text.StringBuilder();
      using (System.Xml.XmlWriter w = XmlWriter.Create(ret))
      {
        w.WriteStartDocument();
        w.WriteStartElement("column_table");
        foreach (DataRow dr in this.Columns.ColumnTable.Rows)
        {
          w.WriteStartElement("row");
          w.WriteAttributeString("number", dr[clsDataCompareSetColumns.COL_NUMBER].ToString());
          w.WriteAttributeString("category", dr[clsDataCompareSetColumns.COL_CATEGORY].ToString());
          w.WriteAttributeString("left_name", dr[clsDataCompareSetColumns.COL_LEFT_NAME].ToString());
          w.WriteAttributeString("left_type", dr[clsDataCompareSetColumns.COL_LEFT_TYPE].ToString());
          w.WriteAttributeString("tolerance", dr[clsDataCompareSetColumns.COL_TOLERANCE].ToString());
          w.WriteAttributeString("right_type", dr[clsDataCompareSetColumns.COL_RIGHT_TYPE].ToString());
          w.WriteAttributeString("right_name", dr[clsDataCompareSetColumns.COL_RIGHT_NAME].ToString());
          w.WriteAttributeString("error", dr[clsDataCompareSetColumns.COL_ERROR].ToString());
          w.WriteAttributeString("difference_count", dr[clsDataCompareSetColumns.COL_DIFFERENCE_COUNT].ToString());
          w.WriteAttributeString("approx_match_count", dr[clsDataCompareSetColumns.COL_APPROX_MATCH_COUNT].ToString());
          w.WriteAttributeString("min_difference", dr[clsDataCompareSetColumns.COL_MIN_DIFFERENCE].ToString());
          w.WriteAttributeString("max_difference", dr[clsDataCompareSetColumns.COL_MAX_DIFFERENCE].ToString());
          w.WriteAttributeString("left_affinity", dr[clsDataCompareSetColumns.COL_LEFT_AFFINITY].ToString());
          w.WriteAttributeString("right_affinity", dr[clsDataCompareSetColumns.COL_RIGHT_AFFINITY].ToString());
          w.WriteEndElement();
        }

        w.WriteEndElement();
        w.WriteEndDocument();
      }

      return ret.ToString();
    }

    /// <summary>
    /// Rebuilds the column table from saved XML and derives each row's display type, image, the
    /// lookup maps and the padding widths. Empty input returns at once, leaving the existing
    /// columns and maps in place.
    /// </summary>
    private void ColumnTableLoadFromXML(string xml)
    {
      if (xml == string.Empty)
      {
        return;
      }

      // Replaces any existing column collection.
      this._columns = new clsDataCompareSetColumns();
      System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
      doc.LoadXml(xml);
      foreach (System.Xml.XmlNode n in doc.SelectNodes("/column_table/row"))
      {
        // Values are added by position: true for the first column, two nulls, then the attributes.
        // The order must therefore match the column layout of clsDataCompareSetColumns' table. A
        // missing required attribute makes SelectSingleNode return null and throws. min/max
        // default to empty, and when per-side affinity is absent, one "affinity" attribute fills
        // both sides.
        this.Columns.ColumnTable.Rows.Add(new object[] { true
          , DBNull.Value
          , DBNull.Value
          , n.SelectSingleNode("@number").Value
          , n.SelectSingleNode("@category").Value
          , n.SelectSingleNode("@left_name").Value
          , n.SelectSingleNode("@left_type").Value
          , n.SelectSingleNode("@tolerance").Value
          , n.SelectSingleNode("@right_type").Value
          , n.SelectSingleNode("@right_name").Value
          , n.SelectSingleNode("@error").Value
          , n.SelectSingleNode("@difference_count").Value
          , n.SelectSingleNode("@approx_match_count").Value
          , n.SelectSingleNode("@min_difference")==null?string.Empty:n.SelectSingleNode("@min_difference").Value
          , n.SelectSingleNode("@max_difference")==null?string.Empty:n.SelectSingleNode("@max_difference").Value
          , n.SelectSingleNode("@left_affinity")==null?n.SelectSingleNode("@affinity").Value:n.SelectSingleNode("@left_affinity").Value
          , n.SelectSingleNode("@right_affinity")==null?n.SelectSingleNode("@affinity").Value:n.SelectSingleNode("@right_affinity").Value
                                   });
      }

      // The lookup maps are rebuilt from the new rows. When a left name appears twice, the first
      // row's category is kept.
      this._columnIsDifference = new List<string>();
      this._columnCatagory = new Dictionary<string, ColumnTypeEnum>();
      foreach (DataRow dr in this.Columns.ColumnTable.Rows)
      {
        string leftName = dr[clsDataCompareSetColumns.COL_LEFT_NAME].ToString();
        switch (dr[clsDataCompareSetColumns.COL_CATEGORY].ToString())
        {
          // Key and ignored rows take the marker, the matching image from AppMain.AppForm and a
          // map entry.
          case CATEGORY_KEY:
            dr[clsDataCompareSetColumns.COL_TYPE] = COLTYPE_KEY;
            dr[clsDataCompareSetColumns.COL_IMAGE] = AppMain.AppForm.usrImageColumnKey;
            if (!this._columnCatagory.ContainsKey(leftName))
            {
              this._columnCatagory.Add(leftName, ColumnTypeEnum.Key);
            }

            break;
          case CATEGORY_IGNORED:
            dr[clsDataCompareSetColumns.COL_TYPE] = COLTYPE_IGNORED;
            dr[clsDataCompareSetColumns.COL_IMAGE] = AppMain.AppForm.usrImageColumnIgnored;
            if (!this._columnCatagory.ContainsKey(leftName))
            {
              this._columnCatagory.Add(dr[clsDataCompareSetColumns.COL_LEFT_NAME].ToString(), ColumnTypeEnum.Ignored);
            }

            break;
          default:
            // Only an empty category with a difference count other than the text "0" counts as a
            // difference, so an empty count does too. Any other category text, including "{data}",
            // shows as a match.
            if (dr[clsDataCompareSetColumns.COL_CATEGORY].ToString() == string.Empty && dr[clsDataCompareSetColumns.COL_DIFFERENCE_COUNT].ToString() != "0")
            {
              dr[clsDataCompareSetColumns.COL_TYPE] = COLTYPE_DIFFERENCE;
              dr[clsDataCompareSetColumns.COL_IMAGE] = AppMain.AppForm.usrImageColumnDifference;
              if (!this._columnIsDifference.Contains(leftName))
              {
                this._columnIsDifference.Add(leftName);
              }
            }
            else
            {
              dr[clsDataCompareSetColumns.COL_TYPE] = COLTYPE_MATCH;
              dr[clsDataCompareSetColumns.COL_IMAGE] = AppMain.AppForm.usrImageColumnMatch;
            }

            if (!this._columnCatagory.ContainsKey(leftName))
            {
              this._columnCatagory.Add(leftName, ColumnTypeEnum.Data);
            }

            break;
        }

        // Each width becomes the larger of its left and right values across all rows.
        this._maxWidthColumnName = Math.Max(this._maxWidthColumnName, dr[clsDataCompareSetColumns.COL_LEFT_NAME].ToString().Length);
        this._maxWidthColumnName = Math.Max(this._maxWidthColumnName, dr[clsDataCompareSetColumns.COL_RIGHT_NAME].ToString().Length);
        this._maxWidthColumnType = Math.Max(this._maxWidthColumnType, dr[clsDataCompareSetColumns.COL_TYPE].ToString().Length);
        this._maxWidthColumnDataType = Math.Max(this._maxWidthColumnDataType, dr[clsDataCompareSetColumns.COL_LEFT_TYPE].ToString().Length);
        this._maxWidthColumnDataType = Math.Max(this._maxWidthColumnDataType, dr[clsDataCompareSetColumns.COL_RIGHT_TYPE].ToString().Length);
        this._maxWidthColumnAffinity = Math.Max(this._maxWidthColumnAffinity, dr[clsDataCompareSetColumns.COL_LEFT_AFFINITY].ToString().Length);
        this._maxWidthColumnAffinity = Math.Max(this._maxWidthColumnAffinity, dr[clsDataCompareSetColumns.COL_RIGHT_AFFINITY].ToString().Length);
      }

      // Example: 120 rows give a count of 3 digits, so the format is "000".
      this._maxWidthColumnNumberFormat = new string('0', this.Columns.ColumnTable.Rows.Count.ToString().Length);
    }

    /// <summary>
    /// Reads every field from a _set_tb row by column name; a missing column throws. It also
    /// records the original value of each configuration field for IsSetDirty, and it leaves run
    /// values as text.
    /// </summary>
    public void Load(DataRow dr)
    {
      this._id = dr["set_id"].ToString();

      // The original group is trimmed to match what the Group setter stores. The name is stored
      // untrimmed, so a stored name with outer spaces makes IsSetDirty true at once.
      this._origGroup = dr["set_group"].ToString().Trim();
      this.Group = this._origGroup;

      this._origName = dr["set_name"].ToString();
      this.Name = this._origName;

      // int.Parse throws on an empty or non-numeric value, so these columns must hold numbers.
      this._origKeyColumnCount = int.Parse(dr["set_key_column_count"].ToString());
      this.KeyColumnCount = this._origKeyColumnCount;

      this._origIgnoredColumnCount = int.Parse(dr["set_ignored_column_count"].ToString());
      this.IgnoredColumnCount = this._origIgnoredColumnCount;

      this._origMaxCaptureRows = int.Parse(dr["set_max_capture_rows"].ToString());
      this.MaxCaptureRows = this._origMaxCaptureRows;

      // bool.Parse accepts only true/false text and throws on anything else, including the empty
      // string from a null column.
      this._origIsCaptureMatchingRows = bool.Parse(dr["set_is_capture_matching"].ToString());
      this.IsCaptureMatchingRows = this._origIsCaptureMatchingRows;

      this._origIsCaptureDifferentRows = bool.Parse(dr["set_is_capture_different"].ToString());
      this.IsCaptureDifferentRows = this._origIsCaptureDifferentRows;

      this._origIsCaptureLeftOrphanRows = bool.Parse(dr["set_is_capture_left_orphan"].ToString());
      this.IsCaptureLeftOrphanRows = this._origIsCaptureLeftOrphanRows;

      this._origIsCaptureRightOrphanRows = bool.Parse(dr["set_is_capture_right_orphan"].ToString());
      this.IsCaptureRightOrphanRows = this._origIsCaptureRightOrphanRows;

      // Unlike the other flags, this one is true only for the exact trimmed text "True"; any other
      // value, empty included, reads as false.
      this._origIsCompareAsString = dr["set_is_compare_as_string"].ToString().Trim() == "True";
      this.IsCompareAsString = this._origIsCompareAsString;

      this._origLeftConnection = dr["set_left_connection"].ToString();
      this.LeftConnection = this._origLeftConnection;

      this._origRightConnection = dr["set_right_connection"].ToString();
      this.RightConnection = this._origRightConnection;

      this._origLeftSQL = dr["set_left_sql"].ToString();
      LeftSQL = this._origLeftSQL;
      this._origRightSQL = dr["set_right_sql"].ToString();
      RightSQL = this._origRightSQL;

      this._origIsEnabled = bool.Parse(dr["set_is_enabled"].ToString());
      this.IsEnabled = this._origIsEnabled;

      this._origIsLocked = bool.Parse(dr["set_is_locked"].ToString());
      this.IsLocked = this._origIsLocked;

      this._origIsCleared = bool.Parse(dr["set_is_cleared"].ToString());
      this.IsCleared = this._origIsCleared;

      this._origIsDeleted = bool.Parse(dr["set_is_deleted"].ToString());
      this.IsDeleted = this._origIsDeleted;

      // The column table is rebuilt before its XML is kept as the original. The original is the
      // rebuilt table's XML, so stored text in an older form leaves IsSetDirty false.
      this.ColumnTableLoadFromXML(dr["set_columns"].ToString());

      this._origColumnTableAsXML = this.ColumnTableAsXML();

      this._origSetComments = dr["set_comments"].ToString();
      this.SetComments = this._origSetComments;

      // DBNull values become empty strings here, so none of these run fields is null after Load.
      this.RunID = dr["run_id"].ToString();
      this.RunParentSetID = dr["run_parent_set_id"].ToString();
      this.RunTs = dr["run_ts"].ToString();
      this.RunStatus = dr["run_status"].ToString();
      this.RunErrorMsg = dr["run_error_msg"].ToString();
      this.RunLeftTimeToFirstRow = dr["run_left_time_to_first_row"].ToString();
      this.RunRightTimeToFirstRow = dr["run_right_time_to_first_row"].ToString();
      this.RunUniqueKeyRowCount = dr["run_unique_key_row_count"].ToString();
      this.RunElapsedTime = dr["run_elapsed_time"].ToString();
      this.RunAverageRPS = dr["run_average_rps"].ToString();
      this.RunLeftRowCount = dr["run_left_row_count"].ToString();
      this.RunRightRowCount = dr["run_right_row_count"].ToString();
      this.RunLeftOrphanCount = dr["run_left_orphan_count"].ToString();
      this.RunRightOrphanCount = dr["run_right_orphan_count"].ToString();
      this.RunMatchExactCount = dr["run_match_exact_count"].ToString();
      this.RunMatchApproxCount = dr["run_match_approx_count"].ToString();
      this.RunMatchDifferenceCount = dr["run_match_difference_count"].ToString();
      // Kept as text; RunSummaryTable parses it on first read.
      this._runSummaryTableXML = dr["run_summary"].ToString();
      this.RunComments = dr["run_comments"].ToString();

      // A null or unknown code reads as NotSet.
      if (dr["run_pass_fail"] == DBNull.Value)
      {
        this.RunPassFail = ResultRunPassFailEnum.NotSet;
      }
      else
      {
        // Any value that is neither null nor an integer throws in int.Parse.
        switch (int.Parse(dr["run_pass_fail"].ToString()))
        {
          case RESULT_FAIL:
            this.RunPassFail = ResultRunPassFailEnum.Fail;
            break;
          case RESULT_PASS:
            this.RunPassFail = ResultRunPassFailEnum.Pass;
            break;
          case RESULT_PROVISIONAL_PASS:
            this.RunPassFail = ResultRunPassFailEnum.Provisional;
            break;
          case RESULT_REVIEW:
            this.RunPassFail = ResultRunPassFailEnum.Review;
            break;
          default:
            this.RunPassFail = ResultRunPassFailEnum.NotSet;
            break;
        }
      }
    }

    /// <summary>
    /// Recomputes validity from scratch. It reads both query schemas, rebuilds the columns, marks
    /// key and ignored columns, and stores a per-row error text in the column table. A side is only
    /// checked when both its connection and its query are non-empty.
    /// </summary>
    public void Validate()
    {
      // State from any earlier run is cleared before checking.
      this._isValid = true;
      this._isValidColumns = true;
      this.ValidationMsg = new System.Text.StringBuilder();

      // validate that we can connect to the source databases...
      // connection properties are required
      bool isLeftEnabled = this.LeftConnection.Length > 0 && this.LeftSQL.Length > 0;
      // Stays null when a side is not defined or its schema read fails, and is handed to the
      // column constructor that way.
      System.Data.DataTable dtLeftSchema = null;
      if (!isLeftEnabled)
      {
        this.ValidationMsg.Append(string.Format("Left-Side Connection/Query: Not Defined{0}", Environment.NewLine));
      }

      bool isRightEnabled = this.RightConnection.Length > 0 && this.RightSQL.Length > 0;
      System.Data.DataTable dtRightSchema = null;
      if (!isRightEnabled)
      {
        this.ValidationMsg.Append(string.Format("Right-Side Connection/Query: Not Defined{0}", Environment.NewLine));
      }

      // try to get the left side schema
      if (isLeftEnabled)
      {
        // Any exception becomes a message line, so a failed side makes the set invalid instead of
        // escaping to the caller.
        try
        {
          // Snowflake commands use the per-side connection from AppMain.AppForm. Other database
          // types open their own connection, which the using block closes.
          if (DaldaTra.Database.clsDb.DatabaseType(LeftConnection) == DaldaTra.Database.DatabaseTypeEnum.e_snowflake)
          {
            IDbCommand ldbc = AppMain.AppForm.usrGetSnowflakeConnection(LeftRightSideEnum.LeftSide, this.LeftConnection).CreateCommand();
            ldbc.CommandText = this.LeftSQLNoComments;
            // In ADO.NET a CommandTimeout of 0 means no time limit.
            ldbc.CommandTimeout = 0;
            // SchemaOnly asks the provider for column metadata without fetching rows.
            IDataReader ldr = ldbc.ExecuteReader(CommandBehavior.SchemaOnly);
            // populate the columns collection via a dummy sql statement...
            dtLeftSchema = ldr.GetSchemaTable();
            int i = dtLeftSchema.Rows.Count;
          }
          else 
          { 
            using (System.Data.IDbConnection lcon = DaldaTra.Database.clsDb.GetDbConnection(this.LeftConnection))
            {
              lcon.Open();
              IDbCommand cmd = lcon.CreateCommand();
              cmd.CommandText = this.LeftSQLNoComments;
              cmd.CommandTimeout = 0;
              IDataReader dr = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
              // populate the columns collection via a dummy sql statement...
              dtLeftSchema = dr.GetSchemaTable();
              int i = dtLeftSchema.Rows.Count;
            }
          }
        }
        catch (Exception ex)
        {
          // Each error ends with two line breaks, so messages for the two sides appear as separate
          // paragraphs.
          this.ValidationMsg.Append(string.Format("Left-Side DB Error: {1}{0}{0}", Environment.NewLine, ex.Message));
        }
      }

      // try to get the right side schema
      if (isRightEnabled)
      {
        try
        {
          // Same steps as the left side, using the right connection and query.
          if (DaldaTra.Database.clsDb.DatabaseType(RightConnection) == DaldaTra.Database.DatabaseTypeEnum.e_snowflake)
          {
            IDbCommand ldbc = AppMain.AppForm.usrGetSnowflakeConnection(LeftRightSideEnum.RightSide, this.RightConnection).CreateCommand();
            ldbc.CommandText = this.RightSQLNoComments;
            ldbc.CommandTimeout = 0;
            IDataReader ldr = ldbc.ExecuteReader(CommandBehavior.SchemaOnly);
            // populate the columns collection via a dummy sql statement...
            dtRightSchema = ldr.GetSchemaTable();
            int i = dtRightSchema.Rows.Count;
          }
          else 
          { 
            using (System.Data.IDbConnection rcon = DaldaTra.Database.clsDb.GetDbConnection(this.RightConnection))
            {
              rcon.Open();
              IDbCommand cmd = rcon.CreateCommand();
              cmd.CommandText = this.RightSQLNoComments;
              cmd.CommandTimeout = 0;
              IDataReader dr = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
              // populate the columns collection via a dummy sql statement...
              dtRightSchema = dr.GetSchemaTable();
              int i = dtRightSchema.Rows.Count;
            }
          }
        }
        catch (Exception ex)
        {
          this.ValidationMsg.Append(string.Format("Right-Side DB Error: {1}{0}{0}", Environment.NewLine, ex.Message));
        }
      }

      // The column collection is always replaced here, even after a failure, with one built from
      // the two schemas. Any earlier column table is discarded.
      this._columns = new clsDataCompareSetColumns(dtLeftSchema, dtRightSchema, this.IsCompareAsString);

      // Any connection or schema message makes the set invalid and skips all column checks.
      if (this.ValidationMsg.Length > 0)
      {
        this._isValid = false;
      }
      else
      {
        // Example: with 10 columns, 2 key and 3 ignored, columns 0–1 become keys and 7–9 become
        // ignored. A key count of 8 with 3 ignored gives 11 > 10 and is rejected.
        if ((this.KeyColumnCount + this.IgnoredColumnCount) > this.Columns.ColumnCount)
        {
          this._isValid = false;
          this.ValidationMsg.Append(
            string.Format(
              "Key column count ({1}) + Ignored column count ({2}) must be less than or equal to Total column count ({3}){0}{0}"
              , Environment.NewLine
              , KeyColumnCount
              , IgnoredColumnCount
              , Columns.ColumnCount));
        }
        else
        {

          // update the columns to include the auto-added key columns
          for (int i = 0; i < this.KeyColumnCount; i++)
          {
            // Keys are always the leading columns of the query.
            this.Columns.Columns[i].Category = DataCompareSetColumnCatagoryEnum.Key;
          }

          // update the columns to include the auto-added ignored columns
          for (int i = 0; i < this.IgnoredColumnCount; i++)
          {
            // Ignored columns are counted back from the last one.
            this.Columns.Columns[this.Columns.ColumnCount - i - 1].Category = DataCompareSetColumnCatagoryEnum.Ignored;
          }

          // add the auto-add indicators to the column table (this was originally done only
          // to make the ui more understandable, however, late in database schema development
          // requirements for other operational needs caused the auto-add indicators to need
          // to be database-side...
          for (int i = 0; i < Columns.ColumnCount; i++)
          {
            // Assumes row i of the column table describes Columns[i].
            switch (Columns.Columns[i].Category)
            {
              case DataCompareSetColumnCatagoryEnum.Key:
                // The category marker is written into the table's category column. That is the
                // value saved in the column XML and read back as the category.
                Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_CATEGORY] = CATEGORY_KEY;
                break;
              case DataCompareSetColumnCatagoryEnum.Ignored:
                Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_CATEGORY] = CATEGORY_IGNORED;
                break;
            }
          }
        }

        // read through validation of the columns...
        System.Collections.Generic.List<string> leftList
          = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> rightList
          = new System.Collections.Generic.List<string>();

        // These row checks run even when the count check above failed. Only the first failing
        // structural or type check is recorded, while the duplicate-name checks are added on top
        // of it.
        foreach (System.Data.DataRow dr in Columns.ColumnTable.Rows)
        {
          string catagory = dr[clsDataCompareSetColumns.COL_CATEGORY].ToString();
          System.Text.StringBuilder msg = new System.Text.StringBuilder();

          // An empty type means the column is absent on that side.
          if (dr[clsDataCompareSetColumns.COL_LEFT_TYPE].ToString() == string.Empty)
          {
            msg.Append("Missing Left Field");
          }
          else if (dr[clsDataCompareSetColumns.COL_RIGHT_TYPE].ToString() == string.Empty)
          {
            msg.Append("Missing Right Field");
          }
          else if (dr[clsDataCompareSetColumns.COL_LEFT_NAME].ToString() == string.Empty)
          {
            msg.Append("Unnamed Left Field");
          }
          else if (dr[clsDataCompareSetColumns.COL_RIGHT_NAME].ToString() == string.Empty)
          {
            msg.Append("Unnamed Right Field");
          }
          else if (!IsCompareAsString && catagory != CATEGORY_IGNORED && dr[clsDataCompareSetColumns.COL_LEFT_TYPE].ToString() != dr[clsDataCompareSetColumns.COL_RIGHT_TYPE].ToString())
          {
            // Skipped for ignored columns and in compare-as-string mode, where values are compared
            // as text.
            msg.Append("Type Mismatch");
          }
          else
          {
            // "Undefined" is the literal type text for a column whose type could not be mapped.
            if (!IsCompareAsString
              && catagory != CATEGORY_IGNORED 
              && (dr[clsDataCompareSetColumns.COL_LEFT_TYPE].ToString() == "Undefined" 
                || dr[clsDataCompareSetColumns.COL_RIGHT_TYPE].ToString() == "Undefined"))
            {
              msg.Append("Undefined datatype. (Need to use 'compare as string' option)");
            }
            else if (catagory == CATEGORY_KEY && dr[clsDataCompareSetColumns.COL_TOLERANCE].ToString().Trim() != string.Empty)
            {
              // Key columns must match exactly, so any non-blank tolerance on a key row is
              // rejected.
              msg.Append("Tolerance testing is not available for key columns");
            }
            else if (IsCompareAsString
                && catagory == CATEGORY_DATA
                && dr[clsDataCompareSetColumns.COL_TOLERANCE].ToString().Trim() != string.Empty
              )
            {
              msg.Append("Tolerance testing is not available when 'compare as string' option is selected");
            }
          }

          // Duplicates are found case-insensitively: "ID" and "id" collide. Each side has its own
          // list.
          string name = dr[clsDataCompareSetColumns.COL_LEFT_NAME].ToString().ToLower();
          if (name.Length > 0)
          {
            if (leftList.Contains(name))
            {
              msg.Append(string.Format("{0}Duplicate Left Field Name", Environment.NewLine));
            }
            else
            {
              leftList.Add(name);
            }
          }

          name = dr[clsDataCompareSetColumns.COL_RIGHT_NAME].ToString().ToLower();
          if (name.Length > 0)
          {
            if (rightList.Contains(name))
            {
              msg.Append(string.Format("{0}Duplicate Right Field Name", Environment.NewLine));
            }
            else
            {
              rightList.Add(name);
            }
          }

          // Leading and trailing line breaks are removed, so a message that is only a duplicate
          // note does not start with a blank line.
          dr[clsDataCompareSetColumns.COL_ERROR] = msg.ToString().Trim(new char[] { '\r', '\n' });
          if (msg.Length > 0)
          {
            this._isValidColumns = false;
          }
        }

        // Any row error makes the whole set invalid.
        if (!this._isValidColumns)
        {
          this._isValid = false;
        }
      }
    }

    /// <summary>
    /// Carriage returns are removed, so text that differs only in CRLF versus LF line endings
    /// yields the same string.
    /// </summary>
    public string VersionStringSQL
    {
      get
      {
        return LeftSQL.Replace("\r", string.Empty) + RightSQL.Replace("\r", string.Empty);
      }
    }
    /// <summary>
    /// Same line-ending normalization, covering both connections as well as both queries.
    /// </summary>
    public string VersionStringFull
    {
      get
      {
        return 
            LeftConnection.Replace("\r", string.Empty) 
          + RightConnection.Replace("\r", string.Empty) 
          + LeftSQL.Replace("\r", string.Empty) 
          + RightSQL.Replace("\r", string.Empty);
      }
    }

    /// <summary>
    /// Creates the set's result table in the comparison file and prepares the insert command used
    /// to fill it. Columns must already be populated, by Validate or Load. The table has _row and
    /// _type columns followed by one lf_ and one rt_ column for each compared column, each declared
    /// with that side's affinity.
    /// </summary>
    public void PrepareCompare()
    {
      // The count comes from the column table but is used to index Columns.Columns, so the two
      // must have the same length.
      int countColumns = this.Columns.ColumnTable.Rows.Count;
      // Clears any statements still queued so that only the create statement runs.
      AppMain.CurrentComparisonFile.StatementsClear();

      System.Text.StringBuilder sbCreate = new System.Text.StringBuilder();
      System.Text.StringBuilder sbInsert = new System.Text.StringBuilder();

      this.exeCmdUnified = AppMain.CurrentComparisonFile.Connection.CreateCommand();
      // Two leading parameters plus one per side per column. Example: 3 columns need 8 parameters
      // and produce "values(?,?,?,?,?,?,?,?)".
      this.exeParamsUnified = new IDataParameter[2 * countColumns + 2];

      // {0} is left in these strings and filled with the set ID after the column list is built.
      sbCreate.Append("create table set_{0}_tb (_row integer ,_type text");
      sbInsert.Append("insert into set_{0}_tb values(?,?");

      // p counts parameter slots. Slots 0 and 1 are row and type, left columns take 2..n+1 and
      // right columns take n+2..2n+1.
      int p = 0;
      exeParamsUnified[p] = exeCmdUnified.CreateParameter();
      this.exeCmdUnified.Parameters.Add(exeParamsUnified[p]);
      p++;
      exeParamsUnified[p] = exeCmdUnified.CreateParameter();
      this.exeCmdUnified.Parameters.Add(exeParamsUnified[p]);

      for (int i = 0; i < countColumns; i++)
      {
        p++;
        // Column names are wrapped in square brackets, so names with spaces still form valid
        // identifiers.
        sbCreate.Append(string.Format(", [lf_{0}] {1}", this.Columns.Columns[i].ColumnNameLeft, this.Columns.Columns[i].AffinityLeft));
        sbInsert.Append(",?");
        exeParamsUnified[p] = exeCmdUnified.CreateParameter();
        this.exeCmdUnified.Parameters.Add(exeParamsUnified[p]);
      }

      for (int i = 0; i < countColumns; i++)
      {
        p++;
        sbCreate.Append(string.Format(", [rt_{0}] {1}", this.Columns.Columns[i].ColumnNameRight, this.Columns.Columns[i].AffinityRight));
        sbInsert.Append(",?");
        exeParamsUnified[p] = exeCmdUnified.CreateParameter();
        this.exeCmdUnified.Parameters.Add(exeParamsUnified[p]);
      }

      sbCreate.Append(")");
      sbInsert.Append(")");

      // Only the create statement is queued and executed. The insert is prepared here but not run,
      // and no value is assigned to its parameters in this class.
      AppMain.CurrentComparisonFile.StatementsAdd(string.Format(sbCreate.ToString(), this.ID));
      this.exeCmdUnified.CommandText = string.Format(sbInsert.ToString(), this.ID);

      AppMain.CurrentComparisonFile.StatementsExecute();
    }

    /// <summary>
    /// Builds an editable select over the set's result table, listing each selected column's left
    /// and right fields with a trailing comment showing number, display type, data type and
    /// affinity. The padding widths and number format come from ColumnTableLoadFromXML; when they
    /// are zero, names are left unpadded and numbers print unformatted.
    /// </summary>
    public string ResultSQL(bool isReturnAllColumns)
    {
      System.Text.StringBuilder ret = new System.Text.StringBuilder();
      System.Text.StringBuilder sbLeft = new System.Text.StringBuilder();
      System.Text.StringBuilder sbRight = new System.Text.StringBuilder();

      int colCount = 0;
      // The first entry gets a space and every later one a comma, so the two blocks form one
      // comma-separated list. Example for columns a and b: "[lf_a]", ",[lf_b]", ",[rt_a]",
      // ",[rt_b]".
      char pad = ' ';

      // colCount counts every row, selected or not, so the printed number is the column's position
      // in the table.
      foreach (System.Data.DataRow dr in this.Columns.ColumnTable.Rows)
      {
        colCount++;
        if ((bool)dr[clsDataCompareSetColumns.COL_SELECTED])
        {
          // The +7 width leaves room for the "[lf_" prefix and "]" around the longest name.
          sbLeft.Append(string.Format(
            "\n  {0}{1} -- {2}  {3}{4}{5}"
            , pad
            , string.Format("[lf_{0}]", dr[clsDataCompareSetColumns.COL_LEFT_NAME]).PadRight(this._maxWidthColumnName + 7)
            , colCount.ToString(this._maxWidthColumnNumberFormat)
            , dr[clsDataCompareSetColumns.COL_TYPE].ToString().PadRight(this._maxWidthColumnType + 2)
            , dr[clsDataCompareSetColumns.COL_LEFT_TYPE].ToString().PadRight(this._maxWidthColumnDataType + 2)
            , dr[clsDataCompareSetColumns.COL_LEFT_AFFINITY].ToString().PadRight(this._maxWidthColumnAffinity + 2)));

          pad = ',';

          sbRight.Append(string.Format(
            "\n  {0}{1} -- {2}  {3}{4}{5}"
            , pad
            , string.Format("[rt_{0}]", dr[clsDataCompareSetColumns.COL_RIGHT_NAME]).PadRight(this._maxWidthColumnName + 7)
            , colCount.ToString(this._maxWidthColumnNumberFormat)
            , dr[clsDataCompareSetColumns.COL_TYPE].ToString().PadRight(this._maxWidthColumnType + 2)
            , dr[clsDataCompareSetColumns.COL_RIGHT_TYPE].ToString().PadRight(this._maxWidthColumnDataType + 2)
            , dr[clsDataCompareSetColumns.COL_RIGHT_AFFINITY].ToString().PadRight(this._maxWidthColumnAffinity + 2)));
        }
      }

      // A fixed comment banner placed above the generated select.
      ret.Append("--------------------------------------------------------------------------------");
      ret.Append("\n-- *** PLEASE SEE JANE FOR RULES AND ASSUMPTIONS BEFORE USING ADVANCED FILTERING ***");
      ret.Append("\n--");
      ret.Append("\n-- This is an option to write raw SQL to perform more complex analysis of comparison results.");
      ret.Append("\n-- It assumes knowledge of both SQLite database characteristics and dbCompare internal table structures.");
      ret.Append("\n--");
      ret.Append("\n-- Currently there is minimal error checking on the SQL that you write here.  This means that ");
      ret.Append("\n-- there is a high potential for frustration and/or errors if the sql you write does not adhere");
      ret.Append("\n-- to the undocumented expectations.");
      ret.Append("\n--\n");
      ret.Append("--------------------------------------------------------------------------------");
      ret.Append(string.Format("\nselect"));
      ret.Append("\n");
      ret.Append("\n  ----------------------------------------");
      ret.Append("\n  -- left fields");
      ret.Append("\n  ----------------------------------------");
      ret.Append(sbLeft);
      ret.Append("\n");
      ret.Append("\n  ----------------------------------------");
      ret.Append("\n  -- right fields");
      ret.Append("\n  ----------------------------------------");
      ret.Append(sbRight);
      // The table name uses the same set ID as PrepareCompare's create statement.
      ret = ret.Append(string.Format("\n\nfrom set_{0}_tb", this.ID));


      return ret.ToString();
    }

    /// <summary>
    /// The getter reads run_filter from the database each time and falls back to the generated
    /// ResultSQL when the column is null. The setter writes straight to the database.
    /// </summary>
    public string CustomResultSQL
    {
      get
      {
        object o = AppMain.CurrentComparisonFile.ExecuteScalar(string.Format("select run_filter from _set_tb where set_id = {0}", this.DelimitString(this.ID)));
        // Setting blank text stores SQL null through DelimitString, so the getter then returns the
        // generated SQL again.
        if (o.Equals(DBNull.Value))
        {
          return this.ResultSQL(true);
        }
        else
        {
          return o.ToString();
        }
      }
      set
      {
        this._customResultSQL = value;
        AppMain.CurrentComparisonFile.StatementsClear();
        // DelimitString also trims the text before it is stored.
        AppMain.CurrentComparisonFile.StatementsAdd(string.Format(this._sqlRunUpdateFilter, this.DelimitString(this.ID), this.DelimitString(this._customResultSQL)));
        AppMain.CurrentComparisonFile.StatementsExecute();
      }
    }

    /// <summary>
    /// Chooses a status icon from the set's own run, or, for a plain set, from its first history
    /// run. With neither it returns 0. Base 1–5 covers: succeeded and clean, differences only,
    /// orphans only, differences and orphans, not succeeded. Pass adds 5, Fail 10, Provisional 15
    /// and Review 20. Example: succeeded, 3 differences, no orphans, Fail gives 2 + 10 = 12.
    /// </summary>
    public int IconIndex
    {
      get
      { 
        clsDataCompareSet ds;
        if (this.IsRun)
        {
          ds = this;
        }
        else if (this._history.Count > 0)
        {
          ds = this._history[0];
        }
        else
        {
          ds = null;
        }

        if (ds == null)
        {
          return 0;
        }
        // Counts are compared as text with "0", so an empty count counts as non-zero.
        if (ds.RunStatus == "Succeeded" && ds.RunMatchDifferenceCount == "0"
            && ds.RunLeftOrphanCount == "0" && ds.RunRightOrphanCount == "0")
        {
          switch (ds.RunPassFail)
          {
            case ResultRunPassFailEnum.Provisional:
              return 16;
            case ResultRunPassFailEnum.Pass:
              return 6;
            case ResultRunPassFailEnum.Fail:
              return 11;
            case ResultRunPassFailEnum.Review:
              return 21;
            default:
              return 1;
          }
        }
        else if (ds.RunStatus == "Succeeded" && ds.RunMatchDifferenceCount != "0"
          && ds.RunLeftOrphanCount == "0" && ds.RunRightOrphanCount == "0")
        {
          switch (ds.RunPassFail)
          {
            case ResultRunPassFailEnum.Provisional:
              return 17;
            case ResultRunPassFailEnum.Pass:
              return 7;
            case ResultRunPassFailEnum.Fail:
              return 12;
            case ResultRunPassFailEnum.Review:
              return 22;
            default:
              return 2;
          }
        }
        else if (ds.RunStatus == "Succeeded" && ds.RunMatchDifferenceCount == "0"
          && (ds.RunLeftOrphanCount != "0" || ds.RunRightOrphanCount != "0"))
        {
          switch (ds.RunPassFail)
          {
            case ResultRunPassFailEnum.Provisional:
              return 18;
            case ResultRunPassFailEnum.Pass:
              return 8;
            case ResultRunPassFailEnum.Fail:
              return 13;
            case ResultRunPassFailEnum.Review:
              return 23;
            default:
              return 3;
          }
        }
        else if (ds.RunStatus == "Succeeded"
          && (ds.RunMatchDifferenceCount != "0" || ds.RunLeftOrphanCount != "0" || ds.RunRightOrphanCount != "0"))
        {
          switch (ds.RunPassFail)
          {
            case ResultRunPassFailEnum.Provisional:
              return 19;
            case ResultRunPassFailEnum.Pass:
              return 9;
            case ResultRunPassFailEnum.Fail:
              return 14;
            case ResultRunPassFailEnum.Review:
              return 24;
            default:
              return 4;
          }
        }
        else
        {
          // Any status other than the exact text "Succeeded" lands here, whatever the counts.
          switch (ds.RunPassFail)
          {
            case ResultRunPassFailEnum.Provisional:
              return 20;
            case ResultRunPassFailEnum.Pass:
              return 10;
            case ResultRunPassFailEnum.Fail:
              return 15;
            case ResultRunPassFailEnum.Review:
              return 25;
            default:
              return 5;
          }
        }
      }
    }
    /// <summary>
    /// Writes the set's configuration, inserting a never-saved set or updating a loaded one, then
    /// refreshes the snapshot so that an unchanged set is skipped next time.
    /// </summary>
    public void SaveSet()
    {
      // The queue is cleared before the dirty check, so an early return also leaves it empty.
      AppMain.CurrentComparisonFile.StatementsClear();

      if (this._origName != null)
      {
        // this means that the set is an existing one (this is not a new instantiation)
        // if the name is changed, all existing (and existing run) result sets handling
        // needs to change appropriately.  to make this easy, renaming will be handled
        // outside of using this save function...

        if (!this.IsSetDirty)
        {
          return;
        }
      }

      // A null _origName is what separates a new instance, from the constructor, Clone or FromXML,
      // from one filled by Load.
      if (this._origName == null)
      {
        // then this is a new set instantiation
        AppMain.CurrentComparisonFile.StatementsAdd(
          string.Format(
          this._sqlSetInsert
          , this.DelimitString(this.ID)
          , this.DelimitString(this.Group)
          , this.DelimitString(this.Name)
          , this.KeyColumnCount
          , this.IgnoredColumnCount
          , this.MaxCaptureRows
          , this.DelimitString(this.IsCaptureMatchingRows.ToString())
          , this.DelimitString(this.IsCaptureDifferentRows.ToString())
          , this.DelimitString(this.IsCaptureLeftOrphanRows.ToString())
          , this.DelimitString(this.IsCaptureRightOrphanRows.ToString())
          , this.DelimitString(this.IsCompareAsString.ToString())
          , this.DelimitString(this.LeftConnection)
          , this.DelimitString(this.RightConnection)
          , this.DelimitString(this.LeftSQL)
          , this.DelimitString(this.RightSQL)
          , this.DelimitString(this.IsEnabled.ToString())
          , this.DelimitString(this.IsLocked.ToString())
          , this.DelimitString(this.IsCleared.ToString())
          , this.DelimitString(this.IsDeleted.ToString())
          , this.DelimitString(this.SetComments)
          , this.DelimitString(this.ColumnTableAsXML())));
      }
      else
      {
        // this is an existing set update
        AppMain.CurrentComparisonFile.StatementsAdd(
          string.Format(
          this._sqlSetUpdate
          , this.DelimitString(this.ID)
          , this.DelimitString(this.Group)
          , this.DelimitString(this.Name)
          , this.KeyColumnCount
          , this.IgnoredColumnCount
          , this.MaxCaptureRows
          , this.DelimitString(this.IsCaptureMatchingRows.ToString())
          , this.DelimitString(this.IsCaptureDifferentRows.ToString())
          , this.DelimitString(this.IsCaptureLeftOrphanRows.ToString())
          , this.DelimitString(this.IsCaptureRightOrphanRows.ToString())
          , this.DelimitString(this.IsCompareAsString.ToString())
          , this.DelimitString(this.LeftConnection)
          , this.DelimitString(this.RightConnection)
          , this.DelimitString(this.LeftSQL)
          , this.DelimitString(this.RightSQL)
          , this.DelimitString(this.IsEnabled.ToString())
          , this.DelimitString(this.IsLocked.ToString())
          , this.DelimitString(this.IsCleared.ToString())
          , this.DelimitString(this.IsDeleted.ToString())
          , this.DelimitString(this.SetComments)
          , this.DelimitString(this.ColumnTableAsXML())));
      }

      // The snapshot is refreshed only after the statement has run, so an exception in execution
      // leaves the set dirty.
      AppMain.CurrentComparisonFile.StatementsExecute();

      this._origGroup = this.Group;
      this._origName = this.Name;
      this._origKeyColumnCount = this.KeyColumnCount;
      this._origIgnoredColumnCount = this.IgnoredColumnCount;
      this._origMaxCaptureRows = this.MaxCaptureRows;
      this._origIsCaptureMatchingRows = this.IsCaptureMatchingRows;
      this._origIsCaptureDifferentRows = this.IsCaptureDifferentRows;
      this._origIsCaptureLeftOrphanRows = this.IsCaptureLeftOrphanRows;
      this._origIsCaptureRightOrphanRows = this.IsCaptureRightOrphanRows;
      this._origIsCompareAsString = this.IsCompareAsString;
      this._origLeftConnection = this.LeftConnection;
      this._origRightConnection = this.RightConnection;
      this._origLeftSQL = this.LeftSQL;
      this._origRightSQL = this.RightSQL;
      this._origIsEnabled = this.IsEnabled;
      this._origIsLocked = this.IsLocked;
      this._origSetComments = this.SetComments;
      this._origColumnTableAsXML = ColumnTableAsXML();
    }

    /// <summary>
    /// Updates group, name and comments on the set row and on all its run rows. It does not refresh
    /// the snapshot, so a later SaveSet still sees these fields as changed and rewrites the set
    /// row.
    /// </summary>
    public void SaveSetGroupNameComments()
    {
      AppMain.CurrentComparisonFile.StatementsClear();
      AppMain.CurrentComparisonFile.StatementsAdd(
        string.Format(
        this._sqlSetUpdateGroupNameComments
        , this.DelimitString(this.ID)
        , this.DelimitString(this.Group)
        , this.DelimitString(this.Name)
        , this.DelimitString(this.SetComments)));

      AppMain.CurrentComparisonFile.StatementsExecute();
    }

    public void SaveRunCommentPassFail()
    {
      AppMain.CurrentComparisonFile.StatementsClear();

      // NotSet, or any value not listed below, is stored as -1.
      int passFailFlag = RESULT_NOT_SET;
      switch (this.RunPassFail)
      {
        case ResultRunPassFailEnum.Fail:
          passFailFlag = RESULT_FAIL;
          break;
        case ResultRunPassFailEnum.Pass:
          passFailFlag = RESULT_PASS;
          break;
        case ResultRunPassFailEnum.Provisional:
          passFailFlag = RESULT_PROVISIONAL_PASS;
          break;
        case ResultRunPassFailEnum.Review:
          passFailFlag = RESULT_REVIEW;
          break;
      }
      AppMain.CurrentComparisonFile.StatementsAdd(
       string.Format(
       this._sqlRunUpdateCommentPassFail
       , this.DelimitString(this.ID)
       , this.DelimitString(this.RunComments)
       , passFailFlag));

      AppMain.CurrentComparisonFile.StatementsExecute();
    }

    /// <summary>
    /// Writes run identity and the current summary XML. Call InitializeRunSummaryTable first if the
    /// summary should reflect this run and not any previously loaded XML.
    /// </summary>
    public void SaveRunInitialize()
    {
      AppMain.CurrentComparisonFile.StatementsClear();
      AppMain.CurrentComparisonFile.StatementsAdd(
        string.Format(
        this._sqlRunUpdateInitialize
        , this.DelimitString(this.ID)
        , this.DelimitString(this.RunID)
        , this.DelimitString(this.RunParentSetID)
        , this.DelimitString(this.RunTs)
        , this.DelimitString(this.RunSummaryTableToXML())));

      AppMain.CurrentComparisonFile.StatementsExecute();
    }

    /// <summary>
    /// Writes the run's final statistics, summary XML and column XML to the row keyed by this
    /// instance's ID.
    /// </summary>
    public void SaveRunFinalize()
    {
      AppMain.CurrentComparisonFile.StatementsClear();
      AppMain.CurrentComparisonFile.StatementsAdd(
        string.Format(
        this._sqlRunUpdateFinalize
        , this.DelimitString(this.ID)
        , this.DelimitString(this.RunStatus)
        , this.DelimitString(this.RunErrorMsg)
        , this.DelimitString(this.RunLeftTimeToFirstRow)
        , this.DelimitString(this.RunRightTimeToFirstRow)
        , this.DelimitString(this.RunUniqueKeyRowCount)
        , this.DelimitString(this.RunElapsedTime)
        , this.DelimitString(this.RunAverageRPS)
        , this.DelimitString(this.RunLeftRowCount)
        , this.DelimitString(this.RunRightRowCount)
        , this.DelimitString(this.RunLeftOrphanCount)
        , this.DelimitString(this.RunRightOrphanCount)
        , this.DelimitString(this.RunMatchExactCount)
        , this.DelimitString(this.RunMatchApproxCount)
        , this.DelimitString(this.RunMatchDifferenceCount)
        , this.DelimitString(this.RunSummaryTableToXML())
        , this.DelimitString(this.ColumnTableAsXML())));

      AppMain.CurrentComparisonFile.StatementsExecute();
    }

    /// <summary>
    /// Rewrites only the summary XML, using the table as it stands now.
    /// </summary>
    public void SaveRunSummary()
    {
      AppMain.CurrentComparisonFile.StatementsClear();
      AppMain.CurrentComparisonFile.StatementsAdd(
          string.Format(
          this._sqlRunSummary
          , this.DelimitString(this.ID)
          , this.DelimitString(this.RunSummaryTableToXML())));

      AppMain.CurrentComparisonFile.StatementsExecute();
    }

    /***********************************************************************************************
     * 
     * routine: ToXML
     * 
     **********************************************************************************************/
    public string ToXML()
    {
      StringBuilder ret = new System.Text.StringBuilder();
      using (System.Xml.XmlWriter xml = XmlWriter.Create(ret))
      {
        xml.WriteStartDocument();
        xml.WriteStartElement("data_compare_set");
        xml.WriteElementString("group", this.Group);
        xml.WriteElementString("name", this.Name);
        xml.WriteElementString("key_column_count", this.KeyColumnCount.ToString());
        xml.WriteElementString("ignored_column_count", this.IgnoredColumnCount.ToString());
        xml.WriteElementString("max_capture_row_count", this.MaxCaptureRows.ToString());
        xml.WriteElementString("is_capture_matching_rows", this.IsCaptureMatchingRows.ToString());
        xml.WriteElementString("is_capture_different_rows", this.IsCaptureDifferentRows.ToString());
        xml.WriteElementString("is_capture_left_orphan_rows", this.IsCaptureLeftOrphanRows.ToString());
        xml.WriteElementString("is_capture_right_orphan_rows", this.IsCaptureRightOrphanRows.ToString());
        xml.WriteElementString("is_compare_as_string", this.IsCompareAsString.ToString());
        xml.WriteElementString("left_connection", this.LeftConnection);
        xml.WriteElementString("right_connection", this.RightConnection);
        xml.WriteElementString("left_sql", LeftSQL);
        xml.WriteElementString("right_sql", RightSQL);
        xml.WriteElementString("is_locked", this.IsLocked.ToString());
        xml.WriteElementString("comments", this.SetComments);
        xml.WriteEndElement();
        xml.WriteEndDocument();
      }

      // The declaration stays first, so the result still begins with "<?xml" as FromXML requires.
      ret = ret.Replace("<data_compare_set>", "\r\n<data_compare_set>");

      ret = ret.Replace("<group>", "\r\n\r\n<group>");
      ret = ret.Replace("<name>", "\r\n<name>");

      ret = ret.Replace("<key_column_count>", "\r\n\r\n<key_column_count>");
      ret = ret.Replace("<ignored_column_count>", "\r\n<ignored_column_count>");
      ret = ret.Replace("<max_capture_row_count>", "\r\n<max_capture_row_count>");
      ret = ret.Replace("<is_capture_matching_rows>", "\r\n\r\n<is_capture_matching_rows>");
      ret = ret.Replace("<is_capture_different_rows>", "\r\n<is_capture_different_rows>");
      ret = ret.Replace("<is_capture_left_orphan_rows>", "\r\n<is_capture_left_orphan_rows>");
      ret = ret.Replace("<is_capture_right_orphan_rows>", "\r\n<is_capture_right_orphan_rows>");

      ret = ret.Replace("<left_connection>", "\r\n\r\n<left_connection>");
      ret = ret.Replace("</left_connection>", "\r\n</left_connection>");
      ret = ret.Replace("<right_connection>", "\r\n\r\n<right_connection>");
      ret = ret.Replace("</right_connection>", "\r\n</right_connection>");

      ret = ret.Replace("<left_sql>", "\r\n\r\n<left_sql>");
      ret = ret.Replace("</left_sql>", "\r\n</left_sql>");
      ret = ret.Replace("<right_sql>", "\r\n\r\n<right_sql>");
      ret = ret.Replace("</right_sql>", "\r\n</right_sql>");

      ret = ret.Replace("<is_locked>", "\r\n\r\n<is_locked>");
      // With no '>' in the pattern, it matches the comments tag whatever follows the name.
      ret = ret.Replace("<comments", "\r\n<comments");
      ret = ret.Replace("</data_compare_set>", "\r\n\r\n</data_compare_set>");
      return ret.ToString();
    }

    /***********************************************************************************************
     * 
     * static routine: FromXML 
     * 
     **********************************************************************************************/
    public static clsDataCompareSet FromXML(string xml)
    {
      if (!xml.StartsWith(@"<?xml"))
      {
        return null;
      }

      System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
      // A null resolver means no external resources named in the document are fetched.
      doc.XmlResolver = null;
      try
      {
        doc.LoadXml(xml);
      }
      catch
      {
        return null;
      }

      if (doc.DocumentElement.Name != "data_compare_set")
      {
        return null;
      }

      System.Xml.XmlNode nd = doc.SelectSingleNode("/data_compare_set");
      // The result has a fresh ID and no _origName, so SaveSet inserts it as a new set. IsEnabled
      // keeps its default of true.
      clsDataCompareSet ret = new clsDataCompareSet();
      ret.Group = nd.SelectSingleNode("group").InnerText;
      ret.Name = nd.SelectSingleNode("name").InnerText;
      ret.KeyColumnCount = int.Parse(nd.SelectSingleNode("key_column_count").InnerText);
      ret.IgnoredColumnCount = int.Parse(nd.SelectSingleNode("ignored_column_count").InnerText);
      ret.MaxCaptureRows = int.Parse(nd.SelectSingleNode("max_capture_row_count").InnerText);
      ret.IsCaptureMatchingRows = bool.Parse(nd.SelectSingleNode("is_capture_matching_rows").InnerText);
      ret.IsCaptureDifferentRows = bool.Parse(nd.SelectSingleNode("is_capture_different_rows").InnerText);
      ret.IsCaptureLeftOrphanRows = bool.Parse(nd.SelectSingleNode("is_capture_left_orphan_rows").InnerText);
      ret.IsCaptureRightOrphanRows = bool.Parse(nd.SelectSingleNode("is_capture_right_orphan_rows").InnerText);
      ret.IsCompareAsString = bool.Parse(nd.SelectSingleNode("is_compare_as_string").InnerText);
      ret.LeftConnection = nd.SelectSingleNode("left_connection").InnerText;
      ret.RightConnection = nd.SelectSingleNode("right_connection").InnerText;
      ret.LeftSQL = nd.SelectSingleNode("left_sql").InnerText;
      ret.RightSQL = nd.SelectSingleNode("right_sql").InnerText;
      ret.IsLocked = false; // force the set to be editable on import...
      ret.SetComments = nd.SelectSingleNode("comments").InnerText;
      return ret;
    }

    /// <summary>
    /// Returns the query text unchanged, so any comments in it are sent to the server as part of
    /// the command.
    /// </summary>
    public string LeftSQLNoComments
    {
      get
      {
        return this.LeftSQL;
      }
    }

    public string RightSQLNoComments
    {
      get
      {
        return this.RightSQL;
      }
    }

    /// <summary>
    /// Turns a value into SQL text for the format templates: null or blank becomes unquoted null.
    /// Anything else is trimmed, has each single quote doubled and is wrapped in quotes. Example:
    /// "it's " becomes "'it''s'".
    /// </summary>
    private string DelimitString(string s)
    {
      if (s == null || s.Trim().Length == 0)
      {
        return "null";
      }

      return string.Format("'{0}'", s.Trim().Replace("'", "''"));
    }

    /// <summary>
    /// Labels are padded to a common width so the values line up. With default settings the capture
    /// line reads "-\differences\left orphans\right orphans".
    /// </summary>
    public string ConfigurationAsText
    {
      get
      {
        return string.Format("key column count    : {0}\n", KeyColumnCount)
          + string.Format("ignored column count: {0}\n", IgnoredColumnCount)
          + string.Format("compare as string   : {0}\n", IsCompareAsString.ToString().ToLower())
          + string.Format("max capture count   : {0}\n", MaxCaptureRows)
          + string.Format(
              "capture             : {0}\\{1}\\{2}\\{3}\n"
              , IsCaptureMatchingRows ? "matches" : "-"
              , IsCaptureDifferentRows ? "differences" : "-"
              , IsCaptureLeftOrphanRows ? "left orphans" : "-"
              , IsCaptureRightOrphanRows ? "right orphans" : "-");
      }
    }

    /// <summary>
    /// Shows the run values exactly as stored, without reformatting them.
    /// </summary>
    public string ResultsAsText
    {
      get
      {
        return
            string.Format("elapsed time          : {0}\n\n", RunElapsedTime)
          + string.Format("left-side row count   : {0}\n", RunLeftRowCount)
          + string.Format("right-side row count  : {0}\n\n", RunRightRowCount)
          + string.Format("match exact row count : {0}\n", RunMatchExactCount)
          + string.Format("match approx row count: {0}\n", RunMatchApproxCount)
          + string.Format("difference row count  : {0}\n", RunMatchDifferenceCount)
          + string.Format("left-orphan row count : {0}\n", RunLeftOrphanCount)
          + string.Format("right-orphan row count: {0}\n", RunRightOrphanCount);
      }
    }

    /// <summary>
    /// Wraps the trimmed connection and query between 60-dash lines. LeftSQL must be non-null,
    /// since Trim is called on it.
    /// </summary>
    public string LeftSideAsText
    {
      get
      {
        string dashRow = new string('-', 60) + "\n";
        return dashRow
          + "-- LEFT-SIDE\n"
          + dashRow
          + this.LeftConnection.Trim() + "\n\n"
          + dashRow
          + this.LeftSQL.Trim() + "\n\n"
          + dashRow;
      }
    }

    public string RightSideAsText
    {
      get
      {
        string dashRow = new string('-', 60) + "\n";
        return dashRow
          + "-- RIGHT-SIDE\n"
          + dashRow
          + this.RightConnection.Trim() + "\n\n"
          + dashRow
          + this.RightSQL.Trim() + "\n\n"
          + dashRow;
      }
    }

    /// <summary>
    /// Builds a standalone HTML report: header rows, an optional styled run-summary table and
    /// optional connection and SQL text. The CSS classes key, match, approx, orphan, difference and
    /// ignored set cell colors.
    /// </summary>
    public string SetResultHTML(bool isShowSummary, bool isShowSQL)
    {
      System.Text.StringBuilder ret = new System.Text.StringBuilder();

      ret.Append("<html>\n");
      ret.Append("<head>\n");
      ret.Append("<style type='text/css'>\n");
      ret.Append("<!--\n");
      ret.Append("body {font-family:arial; font-size:9pt;}\n");
      ret.Append("table {font-family:arial; font-size:9pt; border-style:solid; border-width:1px; border-collapse:collapse; border-color:'Gainsboro';}\n");
      ret.Append("th {border-style:solid; border-width: 1px; background-color:'Gainsboro'; color='DimGray'; text-align:left; padding=3px;}\n");
      ret.Append("td {border-style:solid; border-width: 1px; vertical-align:top; padding=3px;}\n");
      ret.Append("td.header {font-weight:bold;background-color:'Gainsboro';color='DimGray';}\n");
      ret.Append("td.key {background-color:'LightYellow';color='Black';}\n");
      ret.Append("td.match {background-color:'white';color='Green';}\n");
      ret.Append("td.approx {background-color:'white';color='Olive';}\n");
      ret.Append("td.orphan {background-color:'white';color='Blue';}\n");
      ret.Append("td.difference {background-color:'white';color='Red';}\n");
      ret.Append("td.ignored {background-color:'WhiteSmoke';color='DarkGray';}\n");
      ret.Append("pre {font-family:consolas; font-size:9pt;}\n");
      ret.Append("-->\n");
      ret.Append("</style>\n");
      ret.Append("</head>\n");
      ret.Append("<body>\n");

      // Review gets no color, and any other value leaves the cell empty.
      string res;
      switch (this.RunPassFail)
      {
        case ResultRunPassFailEnum.Pass:
          res = "<font color='green'>PASSED</font>";
          break;
        case ResultRunPassFailEnum.Fail:
          res = "<font color='red'>FAILED</font>";
          break;
        case ResultRunPassFailEnum.Provisional:
          res = "<font color='blue'>PROVISIONAL PASS</font>";
          break;
        case ResultRunPassFailEnum.Review:
          res = "NEED TO REVIEW";
          break;
        default:
          res = string.Empty;
          break;
      }

      ret.Append("<table>\n");
      ret.Append(string.Format("<tr><td>Run Group</td><td><h3>{0}</h3></td></tr>\n", usrHtmlEncode(this.Group)));
      ret.Append(string.Format("<tr><td>Run Name</td><td><h3>{0}</h3></td></tr>\n", usrHtmlEncode(this.Name)));
      ret.Append(string.Format("<tr><td>Run Timestamp</td><td><h3>{0}</h3></td></tr>\n", usrHtmlEncode(this.RunTs)));
      if (isShowSummary)
      {
        ret.Append(string.Format("<tr><td>Run Result</td><td><h3>{0}</h3></td></tr>\n", res));
        ret.Append(string.Format("<tr><td>&nbsp;</td><td>&nbsp;</td></tr>\n", res));
        ret.Append(string.Format("<tr><td>Set Comments</td><td>{0}</td></tr>\n", usrHtmlEncode(this.SetComments)));
        ret.Append(string.Format("<tr><td>&nbsp;</td><td>&nbsp;</td></tr>\n", res));
        ret.Append(string.Format("<tr><td>Run Comments</td><td>{0}</td></tr>\n", usrHtmlEncode(this.RunComments)));
      }
	  
      ret.Append("</table>\n");

      // Skipped when the summary table is null, which happens when there is no stored summary.
      if (isShowSummary && this.RunSummaryTable!=null)
      {
        ret.Append("<br>\n");
        ret.Append("<table>\n");
        // Cells past the twentieth column are never shown.
        ret.Append("<tr><td colspan='" + Math.Min(20, this.RunSummaryTable.Columns.Count).ToString() + "' class='header'>Run Detail</td></tr>\n");
        // Becomes true once the "Column Summary" row is reached. Later rows are then classed by
        // their values rather than by their labels.
        bool isColumnHeaderRow = false;
        foreach (DataRow dr in this.RunSummaryTable.Rows)
        {
          string td = string.Empty;
          if (isColumnHeaderRow)
          {
            // Per-column rows: the key and ignored markers pick their own class. Otherwise "0" in
            // both the difference and approximate text means match, any difference wins over
            // approximate, and the rest is approx.
            switch (dr[1].ToString())
            {
              case "{key}":
                td = "class='key'";
                break;
              case "{ignored}":
                td = "class='ignored'";
                break;
              default:
                string difference = dr[1].ToString();
                string approxdifference = "0";
                if(this.RunSummaryTable.Columns.Contains("Value2"))
                {
                  approxdifference = dr["Value2"].ToString();
                }

                if (difference == "0" && approxdifference == "0")
                {
                  td = "class='match'";
                }
                else if (difference != "0")
                {
                  td = "class='difference'";
                }
                else
                {
                  td = "class='approx'";
                }
                break;
            }
          }

          // This runs after the value check, so the "Column Summary" row itself gets the header
          // class.
          switch (dr[0].ToString())
          {
            case "Column Summary":
              td = "class='header'";
              isColumnHeaderRow = true;
              break;
            case "Left-Side Orphan Row Count":
            case "Right-Side Orphan Row Count":
              td = "class='orphan'";
              break;
            case "Match Exact Row Count":
            case "Match Exact Cell Count":
              td = "class='match'";
              break;
            case "Match Approximate Row Count":
            case "Match Approximate Cell Count":
              td = "class='approx'";
              break;
            case "Match Difference Row Count":
            case "Match Difference Cell Count":
              td = "class='difference'";
              break;
          }

          // Spaces become non-breaking spaces so a cell's text is not wrapped at them. Empty cells
          // get &nbsp; so they still take up space.
          ret.Append(string.Format(
            "<tr><td {0}>{1}</td><td {0}>{2}</td>"
            , td
            , dr[0].ToString().Length == 0 ? "&nbsp;" : usrHtmlEncode(dr[0].ToString()).Replace(" ", "&nbsp;")
            , dr[1].ToString().Length == 0 ? "&nbsp;" : usrHtmlEncode(dr[1].ToString()).Replace(" ", "&nbsp;")));
          if (this.RunSummaryTable.Columns.Count > 2)
          {
            for (int i = 2; i < Math.Min(20, this.RunSummaryTable.Columns.Count); i++)
            {
              // Any text that is not a known marker, including "0" and empty cells, is styled as
              // approx. The "Approximate" header from InitializeRunSummaryTable gets the header
              // class.
              string s = dr[i].ToString();
              if (s.StartsWith("Approximate"))
              {
                td = "class='header'";
              }
              else if (s == "=")
              {
                td = "class='match'";
              }
              else if (s == "~")
              {
                td = "class='approx'";
              }
              else if (s == "X")
              {
                td = "class='difference'";
              }
              else
              {
                td = "class='approx'";
              }

              ret.Append(string.Format("<td {0}>{1}</td>", td, s.Length == 0 ? "&nbsp;" : usrHtmlEncode(s).Replace(" ", "&nbsp;")));
            }
          }

          ret.Append("</tr>\n");
        }

        ret.Append("</table>\n");
        ret.Append("<br>\n");
      }

      if (isShowSQL)
      {
        ret.Append("<br>\n");
        ret.Append("<table>\n");
        ret.Append("<tr><th>Left-Side Data Source</th></tr>\n");
        ret.Append("<tr><td>\n");
        ret.Append("<pre>\n");
        // Plain HtmlEncode is enough here, because <pre> keeps the line breaks.
        ret.Append(System.Web.HttpUtility.HtmlEncode(this.LeftConnection));
        ret.Append("</pre>\n");
        ret.Append("<br>\n");
        ret.Append("<pre>\n");
        ret.Append(System.Web.HttpUtility.HtmlEncode(this.LeftSQL));
        ret.Append("</pre>\n");
        ret.Append("</td></tr>\n");

        ret.Append("<tr><th>Right-Side Data Source</th></tr>\n");
        ret.Append("<tr><td>\n");
        ret.Append("<pre>\n");
        ret.Append(System.Web.HttpUtility.HtmlEncode(this.RightConnection));
        ret.Append("</pre>\n");
        ret.Append("<br>\n");
        ret.Append("<pre>\n");
        ret.Append(System.Web.HttpUtility.HtmlEncode(this.RightSQL));
        ret.Append("</pre>\n");
        ret.Append("</td></tr>\n");
        ret.Append("</table>\n");
      }

      ret.Append(string.Format("report produced by dbCompare on {0}<br>\n", DateTime.Now.ToString("MM/dd/yyyy HH:mm")));
      ret.Append("( dbCompare is a general purpose data comparison utility created and supported by jane doe )\n");
      ret.Append("</body>\n");
      ret.Append("</html>");
      return ret.ToString();
    }

    /// <summary>
    /// Renders the configuration as HTML. Side by side, left and right connection and SQL sit in
    /// outer columns with "==" or "!=" between them, from exact string equality. Otherwise each
    /// item is stacked in a single column.
    /// </summary>
    public string SetConfigureHTML(bool isSideBySide)
    {
      System.Text.StringBuilder ret = new System.Text.StringBuilder();
      
      ret.Append("<html>\n");
      ret.Append("<head>\n");
      ret.Append("<style type='text/css'>\n");
      ret.Append("<!--\n");
      ret.Append("body {font-family:arial; font-size:9pt;}\n");
      ret.Append("table {font-family:arial; font-size:9pt; border-style:solid; border-width:1px; border-collapse:collapse; border-color:'Gainsboro';}\n");
      ret.Append("th {border-style:solid; border-width: 1px; background-color:'Gainsboro'; color='DimGray'; text-align:left; padding=3px;}\n");
      ret.Append("td {border-style:solid; border-width: 1px; vertical-align:top; padding=3px;}\n");
      ret.Append("td.header {font-weight:bold;background-color:'Gainsboro';color='Black';}\n");
      ret.Append("td.key {background-color:'LightYellow';color='Black';}\n");
      ret.Append("td.match {background-color:'white';color='Green';}\n");
      ret.Append("td.approx {background-color:'white';color='Olive';}\n");
      ret.Append("td.orphan {background-color:'white';color='Blue';}\n");
      ret.Append("td.difference {background-color:'white';color='Red';}\n");
      ret.Append("td.ignored {background-color:'WhiteSmoke';color='DarkGray';}\n");
      ret.Append("pre {font-family:consolas; font-size:9pt;}\n");
      ret.Append("-->\n");
      ret.Append("</style>\n");
      ret.Append("</head>\n");
      ret.Append("<body>\n");
      ret.Append(string.Format("<h3>{0}</h3>", usrHtmlEncode(this.Name)));
      if (isSideBySide)
      {
        ret.Append("<table>\n");
        ret.Append(string.Format("<tr><td>key column count</td><td>{0}</td></tr>\n", this.KeyColumnCount));
        ret.Append(string.Format("<tr><td>ignored column count</td><td>{0}</td></tr>\n", this.IgnoredColumnCount));
        ret.Append(string.Format("<tr><td>capture max rows</td><td>{0}</td></tr>\n", this.MaxCaptureRows));
        ret.Append(string.Format("<tr><td>capture</td><td>{0}</td></tr>\n", string.Format(
              "{0}\\{1}\\{2}\\{3}\n"
              , IsCaptureMatchingRows ? "matches" : "-"
              , IsCaptureDifferentRows ? "differences" : "-"
              , IsCaptureLeftOrphanRows ? "left orphans" : "-"
              , IsCaptureRightOrphanRows ? "right orphans" : "-")));
        ret.Append("</table>\n");
        ret.Append("<br><br>\n");
        ret.Append("<table>\n");
        ret.Append("<tr><th colspan='3'>notes</th></tr>\n");
        ret.Append(string.Format("<tr><td colspan='3'>{0}<br>&nbsp;</td></tr>\n", usrHtmlEncode(this.SetComments)));

        ret.Append("<tr><th>left connection</th><th>&nbsp;</th><th>right connection</th></tr>\n");
        // Argument {2} is placed in the middle cell, so the equality marker sits between the left
        // and right text.
        ret.Append(string.Format(
          "<tr><td><pre>{0}</pre></td><td><pre>{2}</pre></td><td><pre>{1}</pre></td></tr>\n"
          , System.Web.HttpUtility.HtmlEncode(LeftConnection)
          , System.Web.HttpUtility.HtmlEncode(RightConnection)
          , LeftConnection == RightConnection ? "==" : "!="));

        ret.Append("<tr><th>left sql</th><th>&nbsp;</th><th>right sql</th></tr>\n");
        ret.Append(string.Format(
          "<tr><td><pre>{0}</pre></td><td><pre>{2}</pre></td><td><pre>{1}</pre></td></tr>\n"
          , System.Web.HttpUtility.HtmlEncode(LeftSQL)
          , System.Web.HttpUtility.HtmlEncode(RightSQL)
          , LeftSQL == RightSQL ? "==" : "!="));

        ret.Append("</table>\n");
      }
      else
      {
        // The stacked layout shows the same settings, each in its own row.
        ret.Append("<table>\n");
        ret.Append("<tr><th colspan='2'>settings</th></tr>\n");
        ret.Append(string.Format("<tr><td>key column count</td><td>{0}</td></tr>\n", this.KeyColumnCount));
        ret.Append(string.Format("<tr><td>ignored column count</td><td>{0}</td></tr>\n", this.IgnoredColumnCount));
        ret.Append(string.Format("<tr><td>capture max rows</td><td>{0}</td></tr>\n", this.MaxCaptureRows));
        ret.Append(string.Format("<tr><td>capture</td><td>{0}</td></tr>\n", string.Format(
              "{0}\\{1}\\{2}\\{3}\n"
              , IsCaptureMatchingRows ? "matches" : "-"
              , IsCaptureDifferentRows ? "differences" : "-"
              , IsCaptureLeftOrphanRows ? "left orphans" : "-"
              , IsCaptureRightOrphanRows ? "right orphans" : "-")));

        ret.Append("</table>\n");
        ret.Append("<br><br>\n");
        ret.Append("<table>\n");

        ret.Append("<tr><th>notes</th></tr>\n");
        ret.Append(string.Format("<tr><td>{0}<br>&nbsp;</td></tr>\n", usrHtmlEncode(this.SetComments)));

        ret.Append("<tr><th>left connection</th></tr>\n");
        ret.Append(string.Format("<tr><td><pre>{0}</pre></td></tr>\n", System.Web.HttpUtility.HtmlEncode(LeftConnection)));

        ret.Append("<tr><th>left sql</th></tr>\n");
        ret.Append(string.Format("<tr><td><pre>{0}</pre></td></tr>\n", System.Web.HttpUtility.HtmlEncode(LeftSQL)));

        ret.Append("<tr><th>right connection</th></tr>\n");
        ret.Append(string.Format("<tr><td><pre>{0}</pre></td></tr>\n", System.Web.HttpUtility.HtmlEncode(RightConnection)));

        ret.Append("<tr><th>right sql</th></tr>\n");
        ret.Append(string.Format("<tr><td><pre>{0}</pre></td></tr>\n", System.Web.HttpUtility.HtmlEncode(RightSQL)));

        ret.Append("</table>\n");
      }

      ret.Append("<br><br>\n");
      ret.Append(string.Format("report produced by dbCompare on {0}<br>\n", DateTime.Now.ToString("MM/dd/yyyy HH:mm")));
      ret.Append("( dbCompare is a general purpose data comparison utility created and supported by jane doe )\n");
      ret.Append("</body>\n");
      ret.Append("</html>");
      return ret.ToString();
    }

    /// <summary>
    /// Encodes the text for HTML, turns each LF into &lt;br&gt; and drops CR, so a CRLF pair gives
    /// one line break.
    /// </summary>
    private string usrHtmlEncode(string text)
    {
      return System.Web.HttpUtility.HtmlEncode(text).Replace("\n", "<br>").Replace("\r", string.Empty);
    }
  }
}
