/*
 * Compares the results of two queries row by row, pairing rows on their leading key columns, and
 * records counts, per-column difference statistics and, optionally, sample rows. Execute runs the
 * left query, then the right query, then reads both readers together as a merge on the key. Each
 * key ends up as an exact match, an approximate match within column tolerances, a difference, or
 * an orphan on one side. Captured rows go through the set's shared parameterized command inside
 * one transaction that is committed when the walk ends. Counters live in fields read by the
 * formatted properties, so the UI events and the final save see the same numbers.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using DaldaTra;
using DaldaTra.Database;
using DaldaTra.SQLServer2005Extract;
using DaldaTra.Common;
using FileHelper;

namespace dbCompare
{
    /// <summary>
    /// One instance drives one run. Construct it with the set and the capture database, subscribe
    /// to all three events, then call Execute. Counters are never reset inside Execute, so calling
    /// it again on the same instance adds to the totals already held.
    /// </summary>
    public class clsComparison
    {

        //= = = = = = = = = = = = = = = = = = = = = = = = =
        //
        // Declare Variables
        //
        //= = = = = = = = = = = = = = = = = = = = = = = = =

        private clsDataCompareSet _set;
        /// <summary>
        /// Supplies a new connection for captured rows. Execute opens it, uses it for a single
        /// transaction and closes it in its finally block.
        /// </summary>
        private clsCompareDb _db;

        /// <summary>
        /// Written by Execute (Executing, Succeeded, Error) and by Cancel. The compare loop checks
        /// it at the top of each pass, so a cancel takes effect before the next key rather than in
        /// the middle of a row.
        /// </summary>
        public CompareStatusEnum Status;

        /// <summary>
        /// Number of keys classified so far. Each merge pass that handles a lone left row, a lone
        /// right row or a matched pair adds one, so the count can be less than the two side counts
        /// added together. Example: 3 rows on each side with 2 matching keys gives 4. It also
        /// serves as the sequence value of captured rows.
        /// </summary>
        private int _rowCount;
        /// <summary>
        /// Rows actually read from the left reader; the final Read that returns false is not
        /// counted.
        /// </summary>
        private int _rowCountLeftSide;
        /// <summary>
        /// Rows actually read from the right reader, counted the same way as the left side.
        /// </summary>
        public int _rowCountRightSide;
        /// <summary>
        /// Keys seen only on the left. Counted both when the key compare finds the left key smaller
        /// and when the right reader runs out first.
        /// </summary>
        private int _orphanCountLeftSide;
        /// <summary>
        /// Keys seen only on the right, counted in the mirror cases: right key smaller, or left
        /// reader exhausted.
        /// </summary>
        private int _orphanCountRightSide;
        /// <summary>
        /// Paired keys where some compared column differs and the row does not qualify as an
        /// approximate match.
        /// </summary>
        private int _differenceCount;
        /// <summary>
        /// Paired keys whose compared data columns are all equal under the active comparison mode.
        /// </summary>
        private int _matchExactCount;
        /// <summary>
        /// Paired keys whose every differing column falls within its tolerance. This only happens
        /// when at least one column defines a tolerance.
        /// </summary>
        private int _matchApproxCount;

        /// <summary>
        /// Per-column count of paired rows in which that column differed without being tolerated,
        /// indexed like the set's columns. The one-element array is a placeholder until Execute
        /// sizes both arrays to the column count.
        /// </summary>
        private int[] _columnCompareResults = new int[1];
        /// <summary>
        /// Per-column count of tolerated differences. For a given row, a differing column is
        /// counted either here or in the array above, not in both.
        /// </summary>
        private int[] _columnCompareResultsApproxMatch = new int[1];

        /// <summary>
        /// Set only through Error and stays empty on a successful run.
        /// </summary>
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Duration of the left ExecuteReader call formatted as HH:mm:ss. It stays empty if the
        /// left query never returns a reader.
        /// </summary>
        private string _timeToFirstRowLeftSide = string.Empty;
        private string _timeToFirstRowRightSide = string.Empty;
        /// <summary>
        /// Ticks spent in the compare loop. Refreshed every 10,000 keys for the statistics event,
        /// then set once more when the loop ends or fails.
        /// </summary>
        private long _elapsedTimeComparingInTicks = 0;

        /// <summary>
        /// The three events are raised directly with no null check, so a caller must subscribe to
        /// each one before calling Execute.
        /// </summary>
        public delegate void UpdateUIStatisticsDelegate();
        public delegate void UpdateUIStatusDelegate(string status);
        /// <summary>
        /// AllowUICancel is raised once, after both readers exist and just before the compare loop
        /// starts.
        /// </summary>
        public delegate void AllowUICancelDelegate();

        public event UpdateUIStatisticsDelegate UpdateUIStatistics;
        public event UpdateUIStatusDelegate UpdateUIStatus;
        public event AllowUICancelDelegate AllowUICancel;

        //= = = = = = = = = = = = = = = = = = = = = = = = =
        //
        // Constructor
        //
        //= = = = = = = = = = = = = = = = = = = = = = = = =
        public clsComparison(clsDataCompareSet set, clsCompareDb db)
        {
            // Only stores the references; no connection is opened and nothing is read until
            // Execute.
            _set = set;
            _db = db;
        }

        //= = = = = = = = = = = = = = = = = = = = = = = = =
        //
        // Public Properties
        //
        //= = = = = = = = = = = = = = = = = = = = = = = = =
        public string RowCountFmt
        {
            // Whole number with group separators, e.g. 1234567 shows as 1,234,567 under comma
            // grouping. Zero shows as "0" because of the final 0 in the pattern.
            get { return _rowCount.ToString("#,##0"); }
        }

        public string RowCountLeftSideFmt
        {
            get { return _rowCountLeftSide.ToString("#,##0"); }
        }

        public string RowCountRightSideFmt
        {
            get { return _rowCountRightSide.ToString("#,##0"); }
        }

        public string OrphanCountLeftSideFmt
        {
            get { return _orphanCountLeftSide.ToString("#,##0"); }
        }

        public string OrphanCountRightSideFmt
        {
            get { return _orphanCountRightSide.ToString("#,##0"); }
        }

        /// <summary>
        /// Raw number for callers that need arithmetic rather than display text.
        /// </summary>
        public int DifferenceCount
        {
            get { return _differenceCount; }
        }

        public string DifferenceCountFmt
        {
            get { return _differenceCount.ToString("#,##0"); }
        }

        public string MatchExactCountFmt
        {
            get { return _matchExactCount.ToString("#,##0"); }
        }

        public string MatchApproxCountFmt
        {
            get { return _matchApproxCount.ToString("#,##0"); }
        }

        public clsDataCompareSet DataCompareSet
        {
            get { return _set; }
        }

        /// <summary>
        /// Returns the live array, not a copy. Execute replaces it with a new array at the start of
        /// the compare phase, so a reference taken before that no longer reflects the run.
        /// </summary>
        public int[] ColumnCompareResults
        {
            get { return _columnCompareResults; }
        }

        public int[] ColumnCompareResultsApproxMatch
        {
            get { return _columnCompareResultsApproxMatch; }
        }

        //= = = = = = = = = = = = = = = = = = = = = = = = =
        //
        // Public Status Methods
        //
        //= = = = = = = = = = = = = = = = = = = = = = = = =
        public void Cancel()
        {
            // Only sets the flag. Execute notices it after each query and at every loop pass, and
            // then still commits the captures and closes the readers in its normal cleanup.
            Status = CompareStatusEnum.Canceled;
        }

        public bool IsCanceled
        {
            get { return Status == CompareStatusEnum.Canceled; }
        }

        public void Error(string error)
        {
            // Execute also calls this for query failures; any earlier message is overwritten.
            Status = CompareStatusEnum.Error;
            _errorMessage = error;
        }

        public bool IsError
        {
            get { return Status == CompareStatusEnum.Error; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public string TimeToFirstRowLeftSide
        {
            get { return _timeToFirstRowLeftSide; }
        }

        public string TimeToFirstRowRightSide
        {
            get { return _timeToFirstRowRightSide; }
        }

        public string ElapsedTimeComparingFmt
        {
            // Ticks are formatted as a time of day, so 90 seconds prints as 00:01:30 and the hour
            // field only covers 00 to 23.
            get { return new DateTime(_elapsedTimeComparingInTicks).ToString("HH:mm:ss"); }
        }

        public string AverageRowsPerSecondFmt
        {
            get
            {
                // A zero duration, as before the loop has run, returns "0" instead of dividing by
                // zero seconds. Otherwise keys are divided by seconds, e.g. 50,000 keys over 20
                // seconds gives 2,500.
                if (_elapsedTimeComparingInTicks == 0)
                {
                    return "0";
                }
                return (_rowCount / (new TimeSpan(_elapsedTimeComparingInTicks).TotalSeconds)).ToString("#,##0");
            }
        }

        //<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
        //<
        //<  FormatElapsedTime
        //<  Purpose: Format a timespan for display
        //<  
        //<  Called By: Execute
        //<
        //<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
        private string FormatElapsedTime(DateTime datStart, DateTime datEnd)
        {
            // Equal times return zeros directly. Otherwise the absolute gap is formatted, so
            // argument order does not matter: 10:00:00 and 10:02:05, passed either way round, give
            // 00:02:05.
            if (datEnd.Equals(datStart))
            {
                return "00:00:00";
            }
            if (datStart > datEnd)
            {
                return new DateTime(datStart.Ticks - datEnd.Ticks).ToString("HH:mm:ss");
            }
            return new DateTime(datEnd.Ticks - datStart.Ticks).ToString("HH:mm:ss");
        }

        //<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
        //<
        //<  Execute
        //<  Purpose: Compare the two result sets
        //<
        //<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
        public void Execute()
        {
            // Marks the run as in progress before any connection is touched, replacing any earlier
            // status.
            Status = CompareStatusEnum.Executing;

            DateTime datStart;
            IDataReader drLeft = null;
            IDbConnection cnLeft;
            // Snowflake connections come from the main form, and every close call in this method
            // skips them, so they are left open. All other connection types come from clsDb and
            // are closed when done.
            if (clsDb.DatabaseType(_set.LeftConnection) == DatabaseTypeEnum.e_snowflake)
            {
                cnLeft = AppMain.AppForm.usrGetSnowflakeConnection(LeftRightSideEnum.LeftSide, _set.LeftConnection);
            }
            else
            {
                cnLeft = clsDb.GetDbConnection(_set.LeftConnection);
            }
            // Set only after Open succeeds, so the error path closes only a connection that was
            // actually opened.
            bool blnCnLeft = false;
            try
            {
                // Query left-side

                UpdateUIStatus("Opening Left-Side Connection");

                // A connection that is already open is used as it is.
                if (cnLeft.State != ConnectionState.Open)
                {
                    cnLeft.Open();
                }
                blnCnLeft = true;

                IDbCommand cmLeft = cnLeft.CreateCommand();
                // The comment-free SQL is the one executed. LeftSQL itself is passed to the log at
                // the end of a normal run.
                cmLeft.CommandText = _set.LeftSQLNoComments;
                cmLeft.CommandTimeout = clsAppSettings.Query_Timeout;

                // The measured time covers only the ExecuteReader call, not the reading of rows,
                // which is timed separately in the compare loop.
                UpdateUIStatus("Executing Left-Side Query");

                //Start the stopwatch
                datStart = DateTime.Now;
                //<<<<<<<<
                drLeft = cmLeft.ExecuteReader();
                //>>>>>>>>
                _timeToFirstRowLeftSide = FormatElapsedTime(datStart, DateTime.Now);
            }
            catch (Exception ex)
            {
                // Failures while opening, building the command or executing all end here as an
                // Error status with a side prefix; no exception leaves Execute from this step.
                Error(string.Format("Left-Side Query Error: {0}", ex.Message));
            }

            // Leaves before the right side is touched. Only status and message are written to the
            // set on this path; counts and timings are not. The statistics event still fires so
            // the UI shows the final state.
            if (IsError || IsCanceled)
            {
                if (blnCnLeft)
                {
                    if (clsDb.DatabaseType(_set.LeftConnection) != DatabaseTypeEnum.e_snowflake)
                    {
                        cnLeft.Close();
                    }
                }
                cnLeft = null;
                UpdateUIStatus("Saving Results");
                UpdateUIStatistics();
                _set.RunStatus = Status.ToString();
                _set.RunErrorMsg = ErrorMessage;
                // SaveRunFinalize is also called on the normal end of Execute, after more Run
                // fields have been set.
                _set.SaveRunFinalize();
                return;
            }

            IDataReader drRight = null;
            IDbConnection cnRight;
            // Built the same way as the left side, but only after the left query has already
            // produced a reader.
            if (clsDb.DatabaseType(_set.RightConnection) == DatabaseTypeEnum.e_snowflake)
            {
                cnRight = AppMain.AppForm.usrGetSnowflakeConnection(LeftRightSideEnum.RightSide, _set.RightConnection);
            }
            else
            {
                cnRight = clsDb.GetDbConnection(_set.RightConnection);
            }
            bool blnCnRight = false;
            try
            {
                // Query right-side

                UpdateUIStatus("Opening Right-Side Connection");

                if (cnRight.State != ConnectionState.Open)
                {
                    cnRight.Open();
                }
                blnCnRight = true;

                IDbCommand cmRight = cnRight.CreateCommand();
                cmRight.CommandText = _set.RightSQLNoComments;
                cmRight.CommandTimeout = clsAppSettings.Query_Timeout;

                UpdateUIStatus("Executing Right-Side Query");

                //Start the stopwatch
                datStart = DateTime.Now;
                //<<<<<<<<
                drRight = cmRight.ExecuteReader();
                //>>>>>>>>
                _timeToFirstRowRightSide = FormatElapsedTime(datStart, DateTime.Now);
            }
            catch (Exception ex)
            {
                // A distinct prefix tells which query failed in the saved message.
                Error(string.Format("Right-Side Query Error: {0}", ex.Message));
            }

            // Same early stop for the right side; the left reader and connection are closed too.
            if (IsError || IsCanceled)
            {
                // The left query succeeded to get here, so its reader and any non-Snowflake left
                // connection are closed before saving.
                drLeft.Close();
                if (clsDb.DatabaseType(_set.LeftConnection) != DatabaseTypeEnum.e_snowflake)
                {
                    cnLeft.Close();
                }
                if (blnCnRight)
                {
                    if (clsDb.DatabaseType(_set.RightConnection) != DatabaseTypeEnum.e_snowflake)
                    {
                        cnRight.Close();
                    }
                }
                cnRight = null;
                UpdateUIStatus("Saving Results");
                UpdateUIStatistics();
                _set.RunStatus = Status.ToString();
                _set.RunErrorMsg = ErrorMessage;
                _set.SaveRunFinalize();
                return;
            }

            // The UI is told it may cancel only now, once both readers exist and the cleanup of
            // the loop covers them.
            AllowUICancel();

            // A phase text and a statistics refresh before the loop, so the UI shows the starting
            // counts.
            UpdateUIStatus("Comparing");
            UpdateUIStatistics();

            //Start the stopwatch
            datStart = DateTime.Now;
            //<<<<<<<<

            int intColCount = _set.Columns.ColumnCount;
            // Key columns are the first KeyColumnCount positions of each row, and every loop below
            // indexes rows by position.
            int intKeyColCount = _set.KeyColumnCount;
            // Starting at 0 makes the first pass read from both readers.
            int intCompareResult = 0;
            bool blnMatch = true;
            bool blnTolerated = true;
            bool blnColumnTolerated = true;
            // When no column has a tolerance, blnTolerated starts false for every pair, so no row
            // can ever count as an approximate match.
            bool blnAnyTolerance = _set.Columns.IsAnyToleranceDefined;
            // Separate capture tallies per category, each capped by MaxCaptureRows. Counting
            // continues past the cap; only the writes stop.
            int intCapturedMatching = 0;
            int intCapturedApproxMatching = 0;
            int intCapturedDifferent = 0;
            int intCapturedLeftOrphan = 0;
            int intCapturedRightOrphan = 0;
            // Re-created for each run with one zero-filled slot per column.
            _columnCompareResults = new int[intColCount];
            _columnCompareResultsApproxMatch = new int[intColCount];

            bool blnClRunNew;
            bool blnClRunOpen;
            IDbConnection cnCaptureComparison;
            IDbTransaction capture_db_transaction;
            blnClRunNew = false;
            blnClRunOpen = false;
            // Captures use their own connection and a single transaction for the whole run. The
            // two flags tell the finally block to commit that transaction and close the
            // connection.
            cnCaptureComparison = _db.GetNewConnection();
            capture_db_transaction = null;
            cnCaptureComparison.Open();
            blnClRunOpen = true;
            // The shared capture command is bound to this connection, and its parameters are
            // refilled for each captured row.
            _set.exeCmdUnified.Connection = cnCaptureComparison;
            capture_db_transaction = cnCaptureComparison.BeginTransaction();
            blnClRunNew = true;

            // leftRead and rightRead become true once that reader has no more rows, because they
            // hold the negated Read result. blnReadingLeft and blnReadingRight are true only while
            // Read runs, so the catch can tell a read failure from a compare or capture failure.
            bool leftRead = false;
            bool rightRead = false;
            bool blnReadingLeft = false;
            bool blnReadingRight = false;
            try
            {
                // Each pass reads the left reader when the last key compare was <= 0 and the right
                // reader when it was >= 0. Trace with left keys 1,2,4 and right keys 1,3,4: pass 1
                // reads both and matches 1; pass 2 reads both, 2<3 gives a left orphan; pass 3
                // reads left only, 4>3 gives a right orphan; pass 4 reads right only and matches
                // 4; pass 5 finds both exhausted. Pairing is correct only when both queries return
                // rows ordered by the key as this compare orders them.
                while (true)
                {

                    if (IsCanceled)
                    {
                        break;
                    }

                    // Refreshes the elapsed time and raises the statistics event every 10,000
                    // keys, including the very first pass when the count is 0.
                    if (_rowCount % 10000 == 0)
                    {
                        _elapsedTimeComparingInTicks = DateTime.Now.Ticks - datStart.Ticks;
                        UpdateUIStatistics();
                    }

                    if (intCompareResult <= 0)
                    {
                        // An exhausted reader is never read again; leftRead keeps its end state.
                        if (!leftRead)
                        {
                            blnReadingLeft = true;
                            //<<<<<<<<
                            leftRead = !drLeft.Read();
                            //>>>>>>>>
                            blnReadingLeft = false;
                            // Only a successful Read adds to the side count.
                            if (!leftRead)
                            {
                                _rowCountLeftSide += 1;
                            }
                        }
                    }
                    if (intCompareResult >= 0)
                    {
                        if (!rightRead)
                        {
                            blnReadingRight = true;
                            //<<<<<<<<
                            rightRead = !drRight.Read();
                            //>>>>>>>>
                            blnReadingRight = false;
                            if (!rightRead)
                            {
                                _rowCountRightSide += 1;
                            }
                        }
                    }

                    // The loop ends only when both sides are exhausted. If only one side is done,
                    // every remaining row of the other side becomes an orphan on later passes.
                    if (leftRead && rightRead)
                    {
                        break;
                    }

                    // One key per pass, counted before classification, so capture sequence numbers
                    // start at 1.
                    _rowCount += 1;

                    int paramSeq;

                    // The left side is exhausted, so the current right row is a right orphan.
                    // Resetting the compare result to 0 lets the next pass try both readers; the
                    // exhausted left one is skipped.
                    if (leftRead)
                    {
                        intCompareResult = 0;
                        _orphanCountRightSide += 1;
                        if (_set.IsCaptureRightOrphanRows)
                        {
                            // After MaxCaptureRows right orphans have been written, further ones
                            // are only counted.
                            if (intCapturedRightOrphan < _set.MaxCaptureRows)
                            {
                                intCapturedRightOrphan += 1;
                                paramSeq = 0;
                                // Every capture uses this parameter layout: slot 0 is the key
                                // sequence, slot 1 a marker (l, r, =, ~ or x), then one slot per
                                // left field, then one per right field. The absent side is filled
                                // with DBNull. The command needs 2 plus both field counts, e.g. 8
                                // parameters for 3 fields per side.
                                _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                _set.exeParamsUnified[++paramSeq].Value = "r";
                                // Only FieldCount is taken from the exhausted left reader, never
                                // its values.
                                for (int i = 0; i < drLeft.FieldCount; i++)
                                {
                                    _set.exeParamsUnified[++paramSeq].Value = DBNull.Value;
                                }
                                for (int i = 0; i < drRight.FieldCount; i++)
                                {
                                    _set.exeParamsUnified[++paramSeq].Value = drRight[i];
                                }
                                _set.exeCmdUnified.ExecuteNonQuery();
                            }
                        }
                    }
                    else if (rightRead)
                    {
                        // Mirror case: the right side is exhausted, so the current left row is a
                        // left orphan.
                        intCompareResult = 0;
                        _orphanCountLeftSide += 1;
                        if (_set.IsCaptureLeftOrphanRows)
                        {
                            if (intCapturedLeftOrphan < _set.MaxCaptureRows)
                            {
                                intCapturedLeftOrphan += 1;
                                paramSeq = 0;
                                _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                _set.exeParamsUnified[++paramSeq].Value = "l";
                                for (int i = 0; i < drLeft.FieldCount; i++)
                                {
                                    _set.exeParamsUnified[++paramSeq].Value = drLeft[i];
                                }
                                for (int i = 0; i < drRight.FieldCount; i++)
                                {
                                    _set.exeParamsUnified[++paramSeq].Value = DBNull.Value;
                                }
                                _set.exeCmdUnified.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        // Both rows are present. Key columns are compared left to right, stopping
                        // at the first one that differs; its sign orders the rows, and 0 means the
                        // keys are the same.
                        intCompareResult = 0;
                        for (int i = 0; i < intKeyColCount; i++)
                        {
                            // First decides whether the key values differ at all, by Equals on the
                            // raw values or, in string mode, by comparing their text. An ordering
                            // is computed only after that.
                            if ((!_set.IsCompareAsString && !drLeft[i].Equals(drRight[i])) || (_set.IsCompareAsString && string.Compare(drLeft[i].ToString(), drRight[i].ToString()) != 0))
                            {
                                // A null on either side, or string mode, orders by ordinal text.
                                // DBNull converts to an empty string, so a null key sorts before
                                // any non-empty value.
                                if (drLeft[i] == DBNull.Value || drRight[i] == DBNull.Value || _set.IsCompareAsString)
                                {
                                    intCompareResult = string.Compare(drLeft[i].ToString(), drRight[i].ToString(), StringComparison.Ordinal);
                                }
                                else
                                {
                                    // Otherwise the order follows the left column's declared type.
                                    // The values are already known to differ, so "not less" means
                                    // greater and gives 1.
                                    switch (_set.Columns.Columns[i].DataTypeLeft)
                                    {
                                        case DataCompareSetColumnTypeEnum.String:
                                            // String keys use ordinal order, by character code,
                                            // the same as the null and string-mode path above.
                                            intCompareResult = string.Compare(drLeft.GetString(i), drRight.GetString(i), StringComparison.Ordinal);
                                            break;
                                        case DataCompareSetColumnTypeEnum.Int32:
                                            // Example: left 7 and right 9 gives -1, so the left
                                            // row is an orphan; left 9 and right 7 gives 1.
                                            if (drLeft.GetInt32(i) < drRight.GetInt32(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Int64:
                                            if (drLeft.GetInt64(i) < drRight.GetInt64(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Int16:
                                            if (drLeft.GetInt16(i) < drRight.GetInt16(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.DateTime:
                                            if (drLeft.GetDateTime(i) < drRight.GetDateTime(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Decimal:
                                            if (drLeft.GetDecimal(i) < drRight.GetDecimal(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Double:
                                            if (drLeft.GetDouble(i) < drRight.GetDouble(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Single:
                                            if (drLeft.GetFloat(i) < drRight.GetFloat(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Byte:
                                            if (drLeft.GetByte(i) < drRight.GetByte(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Char:
                                            if (drLeft.GetChar(i) < drRight.GetChar(i))
                                            {
                                                intCompareResult = -1;
                                            }
                                            else
                                            {
                                                intCompareResult = 1;
                                            }
                                            break;
                                        case DataCompareSetColumnTypeEnum.Boolean:
                                            // Boolean and Guid keys are ordered by their text,
                                            // e.g. "False" sorts before "True".
                                            intCompareResult = string.Compare(drLeft.GetBoolean(i).ToString(), drRight.GetBoolean(i).ToString(), StringComparison.Ordinal);
                                            break;
                                        case DataCompareSetColumnTypeEnum.Guid:
                                            intCompareResult = string.Compare(drLeft.GetGuid(i).ToString(), drRight.GetGuid(i).ToString(), StringComparison.Ordinal);
                                            break;
                                        default:
                                            // An unsupported key type aborts the run through the
                                            // catch below, which adds the row position to the
                                            // message.
                                            throw new Exception(string.Format("Unanticipated 'Key' Datatype: {0}", drLeft.GetFieldType(i).ToString()));
                                    }
                                }
                            }
                            if (intCompareResult != 0)
                            {
                                break;
                            }
                        }
                        // Left key smaller: the left row has no partner, and only the left reader
                        // moves on the next pass.
                        if (intCompareResult < 0)
                        {
                            _orphanCountLeftSide += 1;
                            if (_set.IsCaptureLeftOrphanRows)
                            {
                                if (intCapturedLeftOrphan < _set.MaxCaptureRows)
                                {
                                    intCapturedLeftOrphan += 1;
                                    paramSeq = 0;
                                    _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                    _set.exeParamsUnified[++paramSeq].Value = "l";
                                    for (int i = 0; i < drLeft.FieldCount; i++)
                                    {
                                        _set.exeParamsUnified[++paramSeq].Value = drLeft[i];
                                    }
                                    for (int i = 0; i < drRight.FieldCount; i++)
                                    {
                                        _set.exeParamsUnified[++paramSeq].Value = DBNull.Value;
                                    }
                                    _set.exeCmdUnified.ExecuteNonQuery();
                                }
                            }
                        }
                        else if (intCompareResult > 0)
                        {
                            // Right key smaller: the right row has no partner, and only the right
                            // reader moves on the next pass.
                            _orphanCountRightSide += 1;
                            if (_set.IsCaptureRightOrphanRows)
                            {
                                if (intCapturedRightOrphan < _set.MaxCaptureRows)
                                {
                                    intCapturedRightOrphan += 1;
                                    paramSeq = 0;
                                    _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                    _set.exeParamsUnified[++paramSeq].Value = "r";
                                    for (int i = 0; i < drLeft.FieldCount; i++)
                                    {
                                        _set.exeParamsUnified[++paramSeq].Value = DBNull.Value;
                                    }
                                    for (int i = 0; i < drRight.FieldCount; i++)
                                    {
                                        _set.exeParamsUnified[++paramSeq].Value = drRight[i];
                                    }
                                    _set.exeCmdUnified.ExecuteNonQuery();
                                }
                            }
                        }
                        else
                        {
                            // Same key, so the data columns are compared. blnMatch tracks exact
                            // equality; blnTolerated stays true only while every differing column
                            // is within tolerance.
                            blnMatch = true;
                            blnTolerated = blnAnyTolerance;
                            // Data columns start after the keys and stop before the last
                            // IgnoredColumnCount columns, so ignored columns must come at the end
                            // of the column list.
                            for (int i = intKeyColCount; i < (intColCount - _set.IgnoredColumnCount); i++)
                            {
                                // Starts as whether the column has a tolerance at all; the typed
                                // checks below narrow it to whether this row's gap fits.
                                blnColumnTolerated = _set.Columns.Columns[i].IsToleranceDefined;
                                if ((_set.IsCompareAsString && string.Compare(drLeft[i].ToString(), drRight[i].ToString(), StringComparison.Ordinal) != 0) ||
                                    (!_set.IsCompareAsString && !drLeft[i].Equals(drRight[i])))
                                {
                                    blnMatch = false;
                                    // Counted as a difference first; the count is moved to
                                    // approximate matches further down if the gap turns out to be
                                    // tolerated.
                                    _columnCompareResults[i] += 1;
                                    // Tolerance checks and min/max gap tracking run only when
                                    // values are compared natively, not as text.
                                    if (!_set.IsCompareAsString)
                                    {
                                        // Covers the numeric types handled here. Null counts as 0,
                                        // the absolute gap is compared with the column's
                                        // tolerance, and only untolerated gaps update the column's
                                        // min and max. Example: tolerance 5, left 100, right NULL
                                        // gives a gap of 100 > 5, so the row is not tolerated and
                                        // 100 feeds MinDiffInt32 and MaxDiffInt32.
                                        if (blnColumnTolerated && _set.Columns.Columns[i].IsToleranceCapable)
                                        {
                                            switch (_set.Columns.Columns[i].DataTypeLeft)
                                            {
                                                case DataCompareSetColumnTypeEnum.Int32:
                                                    int int32Diff;
                                                    int int32Left;
                                                    int32Left = 0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        int32Left = drLeft.GetInt32(i);
                                                    }
                                                    int int32Right;
                                                    int32Right = 0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        int32Right = drRight.GetInt32(i);
                                                    }
                                                    int32Diff = Math.Abs(int32Left - int32Right);
                                                    // Inclusive limit: a gap exactly equal to the
                                                    // tolerance counts as tolerated.
                                                    blnColumnTolerated = (int32Diff <= _set.Columns.Columns[i].ToleranceInt32);
                                                    if (!blnColumnTolerated)
                                                    {
                                                        blnTolerated = false;
                                                        _set.Columns.Columns[i].MinDiffInt32 = Math.Min(_set.Columns.Columns[i].MinDiffInt32, int32Diff);
                                                        _set.Columns.Columns[i].MaxDiffInt32 = Math.Max(_set.Columns.Columns[i].MaxDiffInt32, int32Diff);
                                                    }
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Int64:
                                                    long int64Diff;
                                                    long int64Left;
                                                    int64Left = 0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        int64Left = drLeft.GetInt64(i);
                                                    }
                                                    long int64Right;
                                                    int64Right = 0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        int64Right = drRight.GetInt64(i);
                                                    }
                                                    int64Diff = Math.Abs(int64Left - int64Right);
                                                    blnColumnTolerated = (int64Diff <= _set.Columns.Columns[i].ToleranceInt64);
                                                    if (!blnColumnTolerated)
                                                    {
                                                        blnTolerated = false;
                                                        _set.Columns.Columns[i].MinDiffInt64 = Math.Min(_set.Columns.Columns[i].MinDiffInt64, int64Diff);
                                                        _set.Columns.Columns[i].MaxDiffInt64 = Math.Max(_set.Columns.Columns[i].MaxDiffInt64, int64Diff);
                                                    }
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Int16:
                                                    int int16Diff;
                                                    short int16Left;
                                                    int16Left = 0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        int16Left = drLeft.GetInt16(i);
                                                    }
                                                    short int16Right;
                                                    int16Right = 0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        int16Right = drRight.GetInt16(i);
                                                    }
                                                    // The gap is taken as an int, so values of opposite
                                                    // sign cannot wrap around.
                                                    int16Diff = Math.Abs(int16Left - int16Right);
                                                    blnColumnTolerated = (int16Diff <= _set.Columns.Columns[i].ToleranceInt16);
                                                    if (!blnColumnTolerated)
                                                    {
                                                        blnTolerated = false;
                                                        _set.Columns.Columns[i].MinDiffInt16 = Math.Min(_set.Columns.Columns[i].MinDiffInt16, int16Diff);
                                                        _set.Columns.Columns[i].MaxDiffInt16 = Math.Max(_set.Columns.Columns[i].MaxDiffInt16, int16Diff);
                                                    }
                                                    break;
                                                // Decimal gaps are exact. The Double and Single gaps
                                                // below use binary arithmetic, so 0.1 + 0.2 against
                                                // 0.3 gives a tiny non-zero gap instead of 0.
                                                case DataCompareSetColumnTypeEnum.Decimal:
                                                    decimal decDiff;
                                                    decimal decLeft;
                                                    decLeft = 0.0M;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        decLeft = drLeft.GetDecimal(i);
                                                    }
                                                    decimal decRight;
                                                    decRight = 0.0M;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        decRight = drRight.GetDecimal(i);
                                                    }
                                                    decDiff = Math.Abs(decLeft - decRight);
                                                    blnColumnTolerated = (decDiff <= _set.Columns.Columns[i].ToleranceDecimal);
                                                    if (!blnColumnTolerated)
                                                    {
                                                        blnTolerated = false;
                                                        _set.Columns.Columns[i].MinDiffDecimal = Math.Min(_set.Columns.Columns[i].MinDiffDecimal, decDiff);
                                                        _set.Columns.Columns[i].MaxDiffDecimal = Math.Max(_set.Columns.Columns[i].MaxDiffDecimal, decDiff);
                                                    }
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Double:
                                                    double dblDiff;
                                                    double dblLeft;
                                                    dblLeft = 0.0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        dblLeft = drLeft.GetDouble(i);
                                                    }
                                                    double dblRight;
                                                    dblRight = 0.0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        dblRight = drRight.GetDouble(i);
                                                    }
                                                    dblDiff = Math.Abs(dblLeft - dblRight);
                                                    blnColumnTolerated = (dblDiff <= _set.Columns.Columns[i].ToleranceDouble);
                                                    if (!blnColumnTolerated)
                                                    {
                                                        blnTolerated = false;
                                                        _set.Columns.Columns[i].MinDiffDouble = Math.Min(_set.Columns.Columns[i].MinDiffDouble, dblDiff);
                                                        _set.Columns.Columns[i].MaxDiffDouble = Math.Max(_set.Columns.Columns[i].MaxDiffDouble, dblDiff);
                                                    }
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Single:
                                                    float snglDiff;
                                                    float snglLeft;
                                                    snglLeft = 0.0f;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        snglLeft = drLeft.GetFloat(i);
                                                    }
                                                    float snglRight;
                                                    snglRight = 0.0f;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        snglRight = drRight.GetFloat(i);
                                                    }
                                                    snglDiff = Math.Abs(snglLeft - snglRight);
                                                    blnColumnTolerated = (snglDiff <= _set.Columns.Columns[i].ToleranceSingle);
                                                    if (!blnColumnTolerated)
                                                    {
                                                        blnTolerated = false;
                                                        _set.Columns.Columns[i].MinDiffSingle = Math.Min(_set.Columns.Columns[i].MinDiffSingle, snglDiff);
                                                        _set.Columns.Columns[i].MaxDiffSingle = Math.Max(_set.Columns.Columns[i].MaxDiffSingle, snglDiff);
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // No usable tolerance for this column, so any
                                            // difference rules out an approximate match. The gap
                                            // still feeds the column's min and max, using the same
                                            // null-as-zero rule as above.
                                            blnTolerated = false;
                                            switch (_set.Columns.Columns[i].DataTypeLeft)
                                            {
                                                case DataCompareSetColumnTypeEnum.Int32:
                                                    int int32Diff;
                                                    int int32Left;
                                                    int32Left = 0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        int32Left = drLeft.GetInt32(i);
                                                    }
                                                    int int32Right;
                                                    int32Right = 0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        int32Right = drRight.GetInt32(i);
                                                    }
                                                    int32Diff = Math.Abs(int32Left - int32Right);
                                                    _set.Columns.Columns[i].MinDiffInt32 = Math.Min(_set.Columns.Columns[i].MinDiffInt32, int32Diff);
                                                    _set.Columns.Columns[i].MaxDiffInt32 = Math.Max(_set.Columns.Columns[i].MaxDiffInt32, int32Diff);
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Int64:
                                                    long int64Diff;
                                                    long int64Left;
                                                    int64Left = 0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        int64Left = drLeft.GetInt64(i);
                                                    }
                                                    long int64Right;
                                                    int64Right = 0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        int64Right = drRight.GetInt64(i);
                                                    }
                                                    int64Diff = Math.Abs(int64Left - int64Right);
                                                    _set.Columns.Columns[i].MinDiffInt64 = Math.Min(_set.Columns.Columns[i].MinDiffInt64, int64Diff);
                                                    _set.Columns.Columns[i].MaxDiffInt64 = Math.Max(_set.Columns.Columns[i].MaxDiffInt64, int64Diff);
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Int16:
                                                    int int16Diff;
                                                    short int16Left;
                                                    int16Left = 0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        int16Left = drLeft.GetInt16(i);
                                                    }
                                                    short int16Right;
                                                    int16Right = 0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        int16Right = drRight.GetInt16(i);
                                                    }
                                                    int16Diff = Math.Abs(int16Left - int16Right);
                                                    _set.Columns.Columns[i].MinDiffInt16 = Math.Min(_set.Columns.Columns[i].MinDiffInt16, int16Diff);
                                                    _set.Columns.Columns[i].MaxDiffInt16 = Math.Max(_set.Columns.Columns[i].MaxDiffInt16, int16Diff);
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Decimal:
                                                    decimal decDiff;
                                                    decimal decLeft;
                                                    decLeft = 0.0M;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        decLeft = drLeft.GetDecimal(i);
                                                    }
                                                    decimal decRight;
                                                    decRight = 0.0M;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        decRight = drRight.GetDecimal(i);
                                                    }
                                                    decDiff = Math.Abs(decLeft - decRight);
                                                    _set.Columns.Columns[i].MinDiffDecimal = Math.Min(_set.Columns.Columns[i].MinDiffDecimal, decDiff);
                                                    _set.Columns.Columns[i].MaxDiffDecimal = Math.Max(_set.Columns.Columns[i].MaxDiffDecimal, decDiff);
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Double:
                                                    double dblDiff;
                                                    double dblLeft;
                                                    dblLeft = 0.0;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        dblLeft = drLeft.GetDouble(i);
                                                    }
                                                    double dblRight;
                                                    dblRight = 0.0;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        dblRight = drRight.GetDouble(i);
                                                    }
                                                    dblDiff = Math.Abs(dblLeft - dblRight);
                                                    _set.Columns.Columns[i].MinDiffDouble = Math.Min(_set.Columns.Columns[i].MinDiffDouble, dblDiff);
                                                    _set.Columns.Columns[i].MaxDiffDouble = Math.Max(_set.Columns.Columns[i].MaxDiffDouble, dblDiff);
                                                    break;
                                                case DataCompareSetColumnTypeEnum.Single:
                                                    float snglDiff;
                                                    float snglLeft;
                                                    snglLeft = 0.0f;
                                                    if (drLeft[i] != DBNull.Value)
                                                    {
                                                        snglLeft = drLeft.GetFloat(i);
                                                    }
                                                    float snglRight;
                                                    snglRight = 0.0f;
                                                    if (drRight[i] != DBNull.Value)
                                                    {
                                                        snglRight = drRight.GetFloat(i);
                                                    }
                                                    snglDiff = Math.Abs(snglLeft - snglRight);
                                                    _set.Columns.Columns[i].MinDiffSingle = Math.Min(_set.Columns.Columns[i].MinDiffSingle, snglDiff);
                                                    _set.Columns.Columns[i].MaxDiffSingle = Math.Max(_set.Columns.Columns[i].MaxDiffSingle, snglDiff);
                                                    break;
                                            }
                                        }
                                        // Moves this column's tally for this row from differences
                                        // to approximate matches, keeping each differing column in
                                        // one array only.
                                        if (blnColumnTolerated)
                                        {
                                            _columnCompareResultsApproxMatch[i] += 1;
                                            _columnCompareResults[i] -= 1;
                                        }
                                    }
                                }
                            }
                            // A row is exact when no compared column differed. It is approximate
                            // when some differed, all were tolerated and the set defines
                            // tolerances. Anything else is a difference.
                            if (blnMatch)
                            {
                                // Captured with marker "=" and the fields of both rows.
                                _matchExactCount += 1;
                                if (_set.IsCaptureMatchingRows)
                                {
                                    if (intCapturedMatching < _set.MaxCaptureRows)
                                    {
                                        intCapturedMatching += 1;
                                        paramSeq = 0;
                                        _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                        _set.exeParamsUnified[++paramSeq].Value = "=";
                                        for (int i = 0; i < drLeft.FieldCount; i++)
                                        {
                                            _set.exeParamsUnified[++paramSeq].Value = drLeft[i];
                                        }
                                        for (int i = 0; i < drRight.FieldCount; i++)
                                        {
                                            _set.exeParamsUnified[++paramSeq].Value = drRight[i];
                                        }
                                        _set.exeCmdUnified.ExecuteNonQuery();
                                    }
                                }
                            }
                            else if (_set.Columns.IsAnyToleranceDefined && blnTolerated)
                            {
                                // Approximate matches have their own cap, separate from exact
                                // matches, though both captures depend on IsCaptureMatchingRows.
                                _matchApproxCount += 1;
                                if (_set.IsCaptureMatchingRows)
                                {
                                    if (intCapturedApproxMatching < _set.MaxCaptureRows)
                                    {
                                        intCapturedApproxMatching += 1;
                                        paramSeq = 0;
                                        _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                        _set.exeParamsUnified[++paramSeq].Value = "~";
                                        for (int i = 0; i < drLeft.FieldCount; i++)
                                        {
                                            _set.exeParamsUnified[++paramSeq].Value = drLeft[i];
                                        }
                                        for (int i = 0; i < drRight.FieldCount; i++)
                                        {
                                            _set.exeParamsUnified[++paramSeq].Value = drRight[i];
                                        }
                                        _set.exeCmdUnified.ExecuteNonQuery();
                                    }
                                }
                            }
                            else
                            {
                                // Captured with marker "x" when IsCaptureDifferentRows is on, up
                                // to the cap.
                                _differenceCount += 1;
                                if (_set.IsCaptureDifferentRows)
                                {
                                    if (intCapturedDifferent < _set.MaxCaptureRows)
                                    {
                                        intCapturedDifferent += 1;
                                        paramSeq = 0;
                                        _set.exeParamsUnified[paramSeq].Value = _rowCount;
                                        _set.exeParamsUnified[++paramSeq].Value = "x";
                                        for (int i = 0; i < drLeft.FieldCount; i++)
                                        {
                                            _set.exeParamsUnified[++paramSeq].Value = drLeft[i];
                                        }
                                        for (int i = 0; i < drRight.FieldCount; i++)
                                        {
                                            _set.exeParamsUnified[++paramSeq].Value = drRight[i];
                                        }
                                        _set.exeCmdUnified.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
                // Reaching here means the loop ended through exhaustion or cancel; only exhaustion
                // counts as success.
                if (!IsCanceled)
                {
                    Status = CompareStatusEnum.Succeeded;
                }
                //Stop the stopwatch
                _elapsedTimeComparingInTicks = DateTime.Now.Ticks - datStart.Ticks;
                //>>>>>>>>
            }
            catch (Exception ex)
            {
                // The time is still recorded so the saved summary shows how long the loop ran
                // before failing.
                Status = CompareStatusEnum.Error;
                //Stop the stopwatch
                _elapsedTimeComparingInTicks = DateTime.Now.Ticks - datStart.Ticks;
                //>>>>>>>>
                string strErrorInTable = string.Empty;
                // Reads happen one at a time, so at most one flag is true. Neither being true
                // means the failure came from comparing or capturing.
                if (blnReadingLeft)
                {
                    strErrorInTable = "\n\n( error reading left-side data )";
                }
                else if (blnReadingRight)
                {
                    strErrorInTable = "\n\n( error reading right-side data )";
                }
                // The message carries the rows read on each side at failure, e.g. ( at left/right
                // row: 1,234 / 1,230 ), plus which reader was in a Read if one was.
                Error(string.Format("Error: {0}\n\n( at left/right row: {1} / {2} ){3}",
                    ex.Message, _rowCountLeftSide.ToString("#,##0"), _rowCountRightSide.ToString("#,##0"), strErrorInTable));
                // Shown to the user here as well as saved with the run below.
                AppMain.AppMessageBoxInfo(ErrorMessage);
            }
            finally
            {
                if (blnClRunNew)
                {
                    // The capture transaction is committed whether the loop succeeded, failed or
                    // was canceled, so rows captured before a failure are kept.
                    capture_db_transaction.Commit();
                }
                blnClRunNew = false;
                if (blnClRunOpen)
                {
                    // Closing after the commit releases the capture connection obtained from _db.
                    cnCaptureComparison.Close();
                }
                blnClRunOpen = false;
                // The readers are closed and the source connections too, also on cancel.
                drLeft.Close();
                drRight.Close();
                // Only non-Snowflake connections that were opened are closed, the same rule the
                // early exits use.
                if (blnCnLeft)
                {
                    if (clsDb.DatabaseType(_set.LeftConnection) != DatabaseTypeEnum.e_snowflake)
                    {
                        cnLeft.Close();
                    }
                }
                if (blnCnRight)
                {
                    if (clsDb.DatabaseType(_set.RightConnection) != DatabaseTypeEnum.e_snowflake)
                    {
                        cnRight.Close();
                    }
                }
                cnLeft = null;
                cnRight = null;
            }

            // Normal end of the run: final UI refresh, then every result is copied into the set's
            // Run fields before saving.
            UpdateUIStatus("Saving Results");
            UpdateUIStatistics();

            _set.RunStatus = Status.ToString();
            _set.RunErrorMsg = ErrorMessage;
            _set.RunLeftTimeToFirstRow = TimeToFirstRowLeftSide;
            _set.RunRightTimeToFirstRow = TimeToFirstRowRightSide;
            // The unique-key count saved with the run is _rowCount, the number of merge passes
            // that classified a key.
            _set.RunUniqueKeyRowCount = RowCountFmt;
            _set.RunElapsedTime = ElapsedTimeComparingFmt;
            _set.RunAverageRPS = AverageRowsPerSecondFmt;
            _set.RunLeftRowCount = RowCountLeftSideFmt;
            _set.RunRightRowCount = RowCountRightSideFmt;
            _set.RunLeftOrphanCount = OrphanCountLeftSideFmt;
            _set.RunRightOrphanCount = OrphanCountRightSideFmt;
            _set.RunMatchExactCount = MatchExactCountFmt;
            _set.RunMatchApproxCount = MatchApproxCountFmt;
            _set.RunMatchDifferenceCount = DifferenceCountFmt;
            // Per-column results are written only for Data columns. Each one goes to both the
            // column object and the column table row with the same index, so the table rows must
            // line up with Columns.
            for (int i = 0; i < intColCount; i++)
            {
                if (_set.Columns.Columns[i].Category == DataCompareSetColumnCatagoryEnum.Data)
                {
                    _set.Columns.Columns[i].DifferenceCount = _columnCompareResults[i];
                    _set.Columns.Columns[i].ApproxMatchCount = _columnCompareResultsApproxMatch[i];
                    _set.Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_DIFFERENCE_COUNT] = _columnCompareResults[i].ToString();
                    _set.Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_APPROX_MATCH_COUNT] = _columnCompareResultsApproxMatch[i].ToString();
                    _set.Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_MIN_DIFFERENCE] = _set.Columns.Columns[i].MinDifference;
                    _set.Columns.ColumnTable.Rows[i][clsDataCompareSetColumns.COL_MAX_DIFFERENCE] = _set.Columns.Columns[i].MaxDifference;
                }
            }
            // The summary table is rebuilt from the Run fields set above before SaveRunFinalize
            // stores the run. The log then receives the configuration, both connections, the SQL
            // text and the results text.
            _set.InitializeRunSummaryTable();
            _set.SaveRunFinalize();
            clsAppLog.LogComparison(_set.ConfigurationAsText, _set.LeftConnection, _set.RightConnection, _set.LeftSQL, _set.RightSQL, _set.ResultsAsText);
        }

    }
}
