/*
 * Runs comparisons end to end and checks what gets stored: counts, captured rows, status, error
 * text, cancellation, tolerance and string options, the app log and kept Snowflake connections.
 * Run repeats frmMain's start sequence on a set: it saves the set, clones it as a run, validates,
 * saves, initializes the run, and prepares it. It then hands the run to clsComparison inside a
 * modal frmCancelCompare. RunOf finds the stored run by its parent set, and Captured and Counts
 * read the run back; ResultTests reuses all three. With the default queries the data holds exact
 * matches 1 and 6, a difference at 2, an approximate match at 3, a left orphan 4 and a right
 * orphan 5.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using DaldaTra.Common;
using Xunit;

namespace dbCompare.Tests
{
    /// <summary>Running comparisons: frmSelectSets, frmCancelCompare and clsComparison, and the app log.</summary>
    [Collection("ui")]
    public class RunTests
    {
        /// <summary>
        /// Used both to build frmConnection and as the left connection of a set.
        /// </summary>
        private const string Snowflake = "Driver={SnowflakeDSIIDriver};Server=127.0.0.1;Port=5432;Database=dbcompare;Uid=dbcompare;Pwd=dbcompare;";

        /// <summary>What the last Run's frmCancelCompare closed with.</summary>
        internal static DialogResult LastDialogResult;

        /// <summary>Runs a set as frmMain.usrDataCompareStart does once frmSelectSets is closed.</summary>
        internal static clsComparison Run(clsDataCompareSet set, Action<clsDataCompareSet> changeRun = null)
        {
            // The set is saved first because RunOf later finds the run through RunParentSetID.
            set.SaveSet();
            clsDataCompareSet run = set.Clone(true);
            run.Validate();
            // Validation messages become the assertion text, so a rejected set shows its reasons.
            Assert.True(run.IsValid, run.ValidationMsg.ToString());
            run.SaveSet();
            // Status, timestamp and a GUID RunID with underscores in place of hyphens are set
            // before SaveRunInitialize writes the run.
            run.RunStatus = "Not Executed";
            run.RunTs = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            run.RunID = Guid.NewGuid().ToString().Replace('-', '_');
            run.InitializeRunSummaryTable();
            run.SaveRunInitialize();
            run.PrepareCompare();
            // changeRun runs after validation and preparation. This lets a test break only the
            // run's query, as QueryError does, while the set itself still passes validation.
            changeRun?.Invoke(run);
            clsComparison comparison = new clsComparison(run, AppMain.CurrentComparisonFile);
            // ShowDialog blocks until the comparison finishes or is canceled. How it closed is
            // kept in LastDialogResult.
            using (frmCancelCompare dialog = new frmCancelCompare(comparison, "test")) LastDialogResult = dialog.ShowDialog();
            TestEnv.ThrowDialogError();
            return comparison;
        }

        internal static clsDataCompareSet RunOf(clsDataCompareSet set)
        {
            // Single throws unless exactly one stored set has this parent. Each test uses a new
            // file and runs its set once.
            return AppMain.CurrentComparisonFile.GetSets().Values.Single(s => s.RunParentSetID == set.ID);
        }

        /// <summary>The captured rows' types, as "type:id" in row order.</summary>
        internal static string[] Captured(clsDataCompareSet run)
        {
            // coalesce takes the id from whichever side has it, so the right orphan, which has no
            // lf_id, still shows "r:5".
            DataTable rows = AppMain.CurrentComparisonFile.GetDataTable(string.Format("select _type, coalesce(lf_id, rt_id) from set_{0}_tb order by _row", run.ID));
            return rows.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray();
        }

        private static string[] Counts(clsDataCompareSet run)
        {
            // The order is exact, approximate, difference, left orphan, right orphan, all as
            // stored strings.
            return new[] { run.RunMatchExactCount, run.RunMatchApproxCount, run.RunMatchDifferenceCount, run.RunLeftOrphanCount, run.RunRightOrphanCount };
        }

        [Fact]
        public void Run_ComparesPostgreSqlWithMariaDbSavesCountsCapturedRowsAndTheAppLog()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("nightly orders");
                set.IsCaptureMatchingRows = true;
                // The literal condition changes nothing in the result but marks the left query, so
                // the log search below finds only this run.
                set.LeftSQL = TestEnv.LeftSql.Replace("order by", "where 'nightly' = 'nightly' order by");
                set.SaveSet();
                // A second set makes frmSelectSets list two names, and only the set loaded as
                // current must be preselected.
                TestEnv.NewSet("another");
                TestEnv.Invoke(form, "usrLoadSets", false, set.ID);
                TestEnv.WhenShown<frmSelectSets>(dialog =>
                {
                    ListView list = TestEnv.Field<ListView>(dialog, "lvwSets");
                    Assert.Equal(new[] { "another", "nightly orders" }, list.Items.Cast<ListViewItem>().Select(i => i.Text.Trim()).ToArray());
                    Assert.Equal("nightly orders", list.SelectedItems.Cast<ListViewItem>().Single().Text.Trim());
                    TestEnv.Invoke(dialog, "Handle_btnOK_Click", null, EventArgs.Empty);
                });
                TestEnv.Invoke(form, "Handle_tsmiRunRun_Click", null, EventArgs.Empty);

                clsDataCompareSet run = RunOf(set);
                Assert.Equal("Succeeded", run.RunStatus);
                // Counts and captured types follow the default data: "2", "1", "1", "1", "1" and
                // one row per id.
                Assert.Equal(new[] { "2", "1", "1", "1", "1" }, Counts(run));
                Assert.Equal(new[] { "=:1", "x:2", "~:3", "l:4", "r:5", "=:6" }, Captured(run));
                DataGridViewRow row = TestEnv.Field<DataGridView>(form, "_dgvManage").CurrentRow;
                // The Sets grid's current row moves to the new run, with its ID in cell 5.
                Assert.Equal(run.ID, row.Cells[5].Value);
                Assert.Equal("2", row.Cells[10].Value);

                string record = clsAppLog.ReadRecords().Last();
                Assert.Contains(set.LeftSQL, record);
                Assert.Contains(TestEnv.RightSql, record);
                using (frmAppLog log = new frmAppLog())
                {
                    log.Show();
                    // The search text is upper case while the query is lower case, and exactly one
                    // record must match.
                    TestEnv.Field<TextBox>(log, "txtSearch").Text = "'NIGHTLY'";
                    TestEnv.Invoke(log, "Handle_btnSearch_Click", null, EventArgs.Empty);
                    Assert.Single(TestEnv.Field<ListBox>(log, "lstRecords").Items);
                    Assert.Contains(set.LeftSQL, TestEnv.Field<TextBox>(log, "txtRecord").Text);
                }
            }
        }

        [Fact]
        public void SelectSets_StartIsRefusedWithNoSetOrAnInvalidSet()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet invalid = TestEnv.NewSet("invalid");
                invalid.RightSQL = "select id from t_right";
                using (frmSelectSets dialog = new frmSelectSets(new List<clsDataCompareSet> { TestEnv.NewSet("valid"), invalid }, null))
                {
                    dialog.Show();
                    ListView list = TestEnv.Field<ListView>(dialog, "lvwSets");
                    // Each refusal shows a message, so an answer is queued before every press. It
                    // is refused first with nothing selected, then with both sets selected because
                    // one is invalid.
                    TestEnv.AnswerMessage(DialogResult.OK);
                    TestEnv.Invoke(dialog, "Handle_btnOK_Click", null, EventArgs.Empty);
                    Assert.Equal("At least one set must be selected", TestEnv.Messages.Last());

                    foreach (ListViewItem item in list.Items) item.Selected = true;
                    TestEnv.AnswerMessage(DialogResult.OK);
                    TestEnv.Invoke(dialog, "Handle_btnOK_Click", null, EventArgs.Empty);
                    Assert.Equal("All sets must be valid", TestEnv.Messages.Last());
                    // Item text shows each set's validity before its name. Double spaces are
                    // collapsed and the texts sorted to compare without depending on the list
                    // order.
                    Assert.Equal(new[] { "(invalid) invalid", "(valid) valid" }, list.Items.Cast<ListViewItem>().Select(i => i.Text.Replace("  ", " ")).OrderBy(t => t).ToArray());
                    Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                }
            }
        }

        [Theory]
        [InlineData("amount__TOL_0x05", new[] { "2", "1", "1" })]
        [InlineData("amount__TOL_0x01", new[] { "2", "0", "2" })]
        [InlineData("amount", new[] { "2", "0", "2" })]
        public void Tolerance_CountsDifferencesWithinItAsApproximateMatches(string amountName, string[] exactApproxDifferent)
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("tolerance");
                // Only the left column name changes, so the suffix alone sets the tolerance. With
                // 0x05 row 3 counts as approximate (2, 1, 1). With 0x01, or no suffix, it counts
                // as a difference (2, 0, 2).
                set.LeftSQL = "select id, name, amount as " + amountName + " from t_left order by id";
                Run(set);
                Assert.Equal(exactApproxDifferent, Counts(RunOf(set)).Take(3).ToArray());
            }
        }

        [Theory]
        [InlineData("de-DE", "amount as amount__TOL_0x05", "amount", new[] { "2", "1", "1" })]
        [InlineData("en-US", "cast(amount as bigint) as amount__TOL_1x5", "cast(amount as signed) as amount", new[] { "3", "1", "0" })]
        public void Tolerance_AFractionalSuffixHoldsUnderACommaCultureAndOnWholeNumbers(string culture, string leftAmount, string rightAmount, string[] exactApproxDifferent)
        {
            // The thread culture is swapped and restored in finally, so other tests in the
            // collection keep theirs. de-DE writes decimals with a comma.
            System.Globalization.CultureInfo was = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            try
            {
                using (frmMain form = TestEnv.NewMainFormWithFile())
                {
                    clsDataCompareSet set = TestEnv.NewSet("fractional tolerance");
                    set.LeftSQL = "select id, name, " + leftAmount + " from t_left order by id";
                    // In the whole-number case both sides cast amount with each database's own
                    // syntax. The result then has 3 exact matches, 1 approximate and no
                    // differences.
                    set.RightSQL = "select id, name, " + rightAmount + " from t_right order by id";
                    Run(set);
                    Assert.Equal(exactApproxDifferent, Counts(RunOf(set)).Take(3).ToArray());
                }
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = was; }
        }

        [Fact]
        public void CompareAsString_ComparesTheTextOfMismatchedTypes()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("as string");
                set.LeftSQL = "select id, name, cast(amount as varchar(10)) as amount from t_left order by id";
                set.RightSQL = "select id, name, amount from t_right order by id";
                // The left amount is text and the right is numeric, and comparing as strings
                // counts the rows by their text. This gives 2, 0, 2, 1, 1, so row 3 counts as a
                // difference instead of approximate.
                set.IsCompareAsString = true;
                Run(set);
                Assert.Equal(new[] { "2", "0", "2", "1", "1" }, Counts(RunOf(set)));
            }
        }

        [Fact]
        public void KeyOrder_RowsOutOfKeyOrderOnOneSideBecomeOrphans()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("unordered");
                // The right rows come in descending id order, so they cannot pair in key order.
                // More than the one usual left orphan appears, while all 5 left rows are still
                // counted.
                set.RightSQL = "select id, name, amount from t_right order by id desc";
                Run(set);
                clsDataCompareSet run = RunOf(set);
                Assert.Equal("Succeeded", run.RunStatus);
                Assert.NotEqual("1", run.RunLeftOrphanCount);
                Assert.Equal(5, int.Parse(run.RunLeftRowCount));
            }
        }

        [Fact]
        public void CaptureOptions_LimitTheCapturedRowsOfEachKind()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("capture");
                set.IsCaptureMatchingRows = true;
                set.IsCaptureDifferentRows = false;
                // Matching rows are captured and differing ones are not, with at most one row of
                // each kind. The second exact match 6 and the difference 2 are left out, yet the
                // exact count stays 2.
                set.MaxCaptureRows = 1;
                Run(set);
                clsDataCompareSet run = RunOf(set);
                Assert.Equal(new[] { "=:1", "~:3", "l:4", "r:5" }, Captured(run));
                Assert.Equal("2", run.RunMatchExactCount);
            }
        }

        [Fact]
        public void QueryError_EndsTheRunWithTheDatabasesMessage()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("error");
                // The failing query replaces only the run's right SQL after validation, so the run
                // starts and fails at the database. The stored message names the side and the
                // missing table, and a summary table is still saved.
                clsComparison comparison = Run(set, run => run.RightSQL = "select id from no_such_table");
                Assert.True(comparison.IsError);
                clsDataCompareSet saved = RunOf(set);
                Assert.Equal("Error", saved.RunStatus);
                Assert.Contains("Right-Side Query Error", saved.RunErrorMsg);
                Assert.Contains("no_such_table", saved.RunErrorMsg);
                Assert.NotNull(saved.RunSummaryTable);
            }
        }

        [Fact]
        public void Cancel_StopsTheRunAndSavesItAsCanceled()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("cancel");
                // sleep slows every right row, so the run is still going when cancel is pressed.
                // The second WhenShown argument waits until btnCancel is enabled.
                set.RightSQL = "select id, name, amount from t_right where sleep(0.05) = 0 order by id";
                TestEnv.WhenShown<frmCancelCompare>(dialog => TestEnv.Invoke(dialog, "btnCancel_Click", null, EventArgs.Empty),
                    dialog => TestEnv.Field<Button>(dialog, "btnCancel").Enabled);
                clsComparison comparison = Run(set);
                Assert.True(comparison.IsCanceled);
                Assert.Equal(DialogResult.Cancel, LastDialogResult);
                Assert.Equal("Canceled", RunOf(set).RunStatus);
            }
        }

        [Fact]
        public void Snowflake_KeepsOneOpenedConnectionPerSideAndCancelLeadsToTheException()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                using (frmConnection dialog = new frmConnection(Snowflake))
                {
                    // OK on frmConnection with this string yields an OdbcConnection in
                    // usrSnowflakeConnection.
                    TestEnv.Invoke(dialog, "Handle_btnOK_Click", null, EventArgs.Empty);
                    Assert.IsType<OdbcConnection>(dialog.usrSnowflakeConnection);
                }
                clsDataCompareSet set = TestEnv.NewSet("snowflake");
                set.LeftConnection = Snowflake;
                TestEnv.WhenShown<frmConnectionOpen>(dialog => TestEnv.Invoke(dialog, "Handle_btnOpen_Click", null, EventArgs.Empty));
                Run(set);
                Assert.Equal(new[] { "2", "1", "1", "1", "1" }, Counts(RunOf(set)));
                // After the run exactly one kept connection remains, it is open, and the same
                // instance is handed back for the left side.
                OdbcConnection kept = form.usrSnowflakeConnections.Values.Single();
                Assert.Equal(ConnectionState.Open, kept.State);
                Assert.Same(kept, form.usrGetSnowflakeConnection(LeftRightSideEnum.LeftSide, Snowflake));

                TestEnv.WhenShown<frmConnectionOpen>(dialog => dialog.DialogResult = DialogResult.Cancel);
                // The right side with the same string does not reuse the left connection and asks
                // again. Canceling that dialog throws an Exception whose message starts "Snowflake
                // connection canceled."
                Exception canceled = Assert.Throws<Exception>(() => form.usrGetSnowflakeConnection(LeftRightSideEnum.RightSide, Snowflake));
                Assert.StartsWith("Snowflake connection canceled.", canceled.Message);
            }
        }
    }
}
