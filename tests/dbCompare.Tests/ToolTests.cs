/*
 * UI tests for the main form that call its menu and toolbar handlers by name through TestEnv, and
 * then check the comparison file, the set grid and the form's labels. Every confirmation answer
 * (AnswerMessage) and dialog script (WhenShown) is queued before the click that raises it, so the
 * handler finds its reply already waiting. Each test opens its own main form with a file. The
 * helpers read the listed names, collect a set's runs, and build a set with two runs whose
 * timestamps differ.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaTra.Common;
using Xunit;

namespace dbCompare.Tests
{
    /// <summary>The Tools, View and Help menus and the set-list filter.</summary>
    [Collection("ui")]
    public class ToolTests
    {

        private static string[] Listed(frmMain form)
        {
            // Takes the trimmed value of the eighth cell (index 7) of every grid row, in grid
            // order; the tests treat this as the item's name.
            return TestEnv.Field<DataGridView>(form, "_dgvManage").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[7].Value.ToString().Trim()).ToArray();
        }

        private static List<clsDataCompareSet> Runs(clsDataCompareSet set)
        {
            // Returns every run whose RunParentSetID is this set's ID, including logically deleted
            // runs, so callers filter on IsDeleted themselves.
            return AppMain.CurrentComparisonFile.GetSets().Values.Where(s => s.RunParentSetID == set.ID).ToList();
        }

        /// <summary>Two runs of a set, the first an hour older than the second.</summary>
        private static clsDataCompareSet RunTwice(string name, out string olderRunID)
        {
            clsDataCompareSet set = TestEnv.NewSet(name);
            RunTests.Run(set);
            // Right after the first run, exactly one run exists, and Single throws otherwise.
            olderRunID = Runs(set).Single().ID;
            // Moves the first run's run_ts to a fixed past timestamp through the file's statement
            // queue, so the second run is clearly the newer one; StatementsExecute must run before
            // the second Run.
            AppMain.CurrentComparisonFile.StatementsAdd(string.Format("update _set_tb set run_ts = '2020-01-01 00:00:00' where set_id = '{0}'", olderRunID));
            AppMain.CurrentComparisonFile.StatementsExecute();
            RunTests.Run(set);
            return set;
        }

        [Fact]
        public void ResultTools_DeleteOldThenAllResultsAndClearFlagsAndResults()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                string older;
                clsDataCompareSet set = RunTwice("twice", out older);
                clsDataCompareSet newer = Runs(set).Single(r => r.ID != older);
                // Flags the newer run as failed and saves it, so that clearing all flags later has
                // a value to reset.
                newer.RunPassFail = ResultRunPassFailEnum.Fail;
                newer.SaveRunCommentPassFail();

                TestEnv.AnswerMessage(DialogResult.Yes);
                TestEnv.Click(form, "Handle_tsmiToolsDeleteOldResults_Click");
                // Deleting old results keeps only the newest run undeleted.
                Assert.Equal(new[] { newer.ID }, Runs(set).Where(r => !r.IsDeleted).Select(r => r.ID));
                // The grid still has two rows here, but only the set's own name once every run is
                // deleted at the end.
                Assert.Equal(2, Listed(form).Length);

                TestEnv.AnswerMessage(DialogResult.Yes);
                TestEnv.Click(form, "Handle_tsmiToolsClearAllResultFlags_Click");
                Assert.Equal(ResultRunPassFailEnum.NotSet, AppMain.CurrentComparisonFile.GetSet(newer.ID).RunPassFail);

                // Reloads the set list on this set so that Edit > Clear acts on it; the
                // confirmation is expected to name 2 items.
                TestEnv.Invoke(form, "usrLoadSets", false, set.ID);
                TestEnv.AnswerMessage(DialogResult.Yes);
                TestEnv.Click(form, "Handle_tsmiEditClear_Click");
                Assert.StartsWith("Clear results for 2 items ?", TestEnv.Messages.Last());
                Assert.True(AppMain.CurrentComparisonFile.GetSet(newer.ID).IsCleared);

                TestEnv.AnswerMessage(DialogResult.Yes);
                TestEnv.Click(form, "Handle_tsmiToolsDeleteAllResults_Click");
                // Checks every run, including the one deleted earlier.
                Assert.All(Runs(set), r => Assert.True(r.IsDeleted));
                Assert.Equal(new[] { "twice" }, Listed(form));
            }
        }

        [Fact]
        public void Compact_EmptiesTheTrashAndShowsTheNewFileSize()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet kept = TestEnv.NewSet("kept"), deleted = TestEnv.NewSet("deleted");
                // The set to be deleted gets a run first, so compaction has run tables to remove
                // as well as the set row.
                RunTests.Run(deleted);
                string runID = Runs(deleted).Single().ID;
                AppMain.CurrentComparisonFile.DeleteLogical(deleted.ID);
                TestEnv.Invoke(form, "usrLoadSets", false, kept.ID);

                // The compact dialog is scripted to press its own Compact button and then close
                // with OK.
                TestEnv.WhenShown<frmCompactFile>(dialog => { TestEnv.Click(dialog, "Handle_btnCompact_Click"); dialog.DialogResult = DialogResult.OK; });
                TestEnv.Click(form, "Handle_tsmiToolsCompact_Click");

                // Only the kept set's row is left in _set_tb, so compaction physically removed
                // both the logically deleted set and its run.
                Assert.Equal("1", AppMain.CurrentComparisonFile.ExecuteScalar("select count(*) from _set_tb").ToString());
                // No SQLite object whose name starts with set_ plus the run ID is left.
                Assert.Equal("0", AppMain.CurrentComparisonFile.ExecuteScalar(string.Format("select count(*) from sqlite_master where name like 'set_{0}%'", runID)).ToString());
                long size = new FileInfo(AppMain.CurrentComparisonFile.FileName).Length;
                // The status label uses the "#,##0" format of the current culture, so a file of
                // 1234567 bytes shows as "1,234,567" where the group separator is a comma.
                Assert.Equal(string.Format("file size: {0} bytes", size.ToString("#,##0")), TestEnv.Field<ToolStripStatusLabel>(form, "tsslFileSize").Text);
            }
        }

        [Fact]
        public void Options_AreSavedKeptBetweenRunsAndUsedByTheEditor()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                // The options dialog is scripted to change four settings and confirm with OK.
                TestEnv.WhenShown<frmOptions>(dialog =>
                {
                    TestEnv.Field<TextBox>(dialog, "txtExternalCompareUtility").Text = "/usr/bin/meld";
                    TestEnv.Field<NumericUpDown>(dialog, "nudQueryTimeout").Value = 45;
                    TestEnv.Field<NumericUpDown>(dialog, "nudTabSize").Value = 2;
                    TestEnv.Field<CheckBox>(dialog, "chkShowLineNumbers").Checked = false;
                    TestEnv.Click(dialog, "Handle_btnOK_Click");
                });
                TestEnv.Click(form, "Handle_tsmiToolsOptions_Click");
                // Initialize runs before the values are read, so the check requires the saved
                // settings to survive a re-initialisation.
                clsAppSettings.Initialize();
                Assert.Equal(new object[] { "/usr/bin/meld", 45, 2, false },
                    new object[] { clsAppSettings.Application_ExternalCompareUtility, clsAppSettings.Query_Timeout, clsAppSettings.Editor_TabSize, clsAppSettings.Editor_IsShowLineNumbers });
                // An editor built after the change must pick up the new settings: a Tab key sent
                // to its inner text box inserts two spaces (tab size 2), and the line-number
                // margin is hidden.
                using (frmEditCompareSet editor = new frmEditCompareSet(new List<string>()))
                {
                    var sql = TestEnv.Field<DaldaTra.SQLEditor.sbSQLEditor>(editor, "txeSqlLeft");
                    TestEnv.Invoke(TestEnv.Field<TextBox>(sql, "_text"), "OnKeyDown", new KeyEventArgs(Keys.Tab));
                    Assert.Equal("  ", sql.usrText);
                    Assert.False(sql.usrIsLineNumberMarginVisible);
                }
                // Cancelling the dialog leaves the saved timeout at 45.
                TestEnv.WhenShown<frmOptions>(dialog => dialog.DialogResult = DialogResult.Cancel);
                TestEnv.Click(form, "Handle_tsmiToolsOptions_Click");
                Assert.Equal(45, clsAppSettings.Query_Timeout);
            }
        }

        [Fact]
        public void SetFilter_ShowsOnlyMatchingSetsAndUnfilterRestoresThem()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet alpha = TestEnv.NewSet("Alpha"), beta = TestEnv.NewSet("beta"), gone = TestEnv.NewSet("alpha gone");
                // Only beta's right-hand SQL contains "id > 0", so the SQL filter selects beta
                // alone.
                beta.RightSQL = "select id, name, amount from t_right where id > 0 order by id";
                beta.SaveSet();
                AppMain.CurrentComparisonFile.DeleteLogical(gone.ID);

                // Each tuple holds the name pattern, connection text, SQL text, include-deleted
                // flag and the expected sorted names. "^al" picking "Alpha" shows that the name
                // pattern is matched without regard to case. "MariaDB" matches both live sets, and
                // only the last filter brings back "alpha gone".
                foreach (var filter in new[] { ("^al", "", "", false, new[] { "Alpha" }), ("", "", "id > 0", false, new[] { "beta" }),
                    ("", "MariaDB", "", false, new[] { "Alpha", "beta" }), ("^al", "", "", true, new[] { "Alpha", "alpha gone" }) })
                {
                    TestEnv.WhenShown<frmSetFilter>(dialog =>
                    {
                        TestEnv.Field<TextBox>(dialog, "txtSetFilterName").Text = filter.Item1;
                        TestEnv.Field<TextBox>(dialog, "txtSetFilterConnection").Text = filter.Item2;
                        TestEnv.Field<TextBox>(dialog, "txtSetFilterSQL").Text = filter.Item3;
                        TestEnv.Field<CheckBox>(dialog, "chkSetFilterIsIncludeDeletedItems").Checked = filter.Item4;
                        dialog.DialogResult = DialogResult.OK;
                    });
                    TestEnv.Click(form, "Handle_tsbNavFilter_Click");
                    // Names are sorted before comparing, so the grid's row order does not matter.
                    Assert.Equal(filter.Item5, Listed(form).OrderBy(n => n).ToArray());
                }
                // An invalid pattern is refused and changes no part of the filter.
                TestEnv.WhenShown<frmSetFilter>(dialog =>
                {
                    TestEnv.Field<TextBox>(dialog, "txtSetFilterName").Text = "^be";
                    TestEnv.Field<TextBox>(dialog, "txtSetFilterSQL").Text = "(";
                    dialog.DialogResult = DialogResult.OK;
                });
                // Queues the OK for the error message that the invalid SQL pattern raises.
                TestEnv.AnswerMessage(DialogResult.OK);
                TestEnv.Click(form, "Handle_tsbNavFilter_Click");
                Assert.Contains("(", TestEnv.Messages.Last());
                // After a reload, the last filter from the loop still applies and "^be" was never
                // taken, as the label below confirms.
                TestEnv.Click(form, "Handle_tsmiFileReload_Click");
                Assert.Equal(new[] { "Alpha", "alpha gone" }, Listed(form).OrderBy(n => n).ToArray());
                Assert.Equal("filter: ( [name] = '^al' ) and ( [deleted] = true )", TestEnv.Field<Label>(form, "lblNavigatorFilter").Text);

                // Unfiltering brings back only the live sets, because the deleted item is hidden
                // again.
                TestEnv.Click(form, "Handle_tsbNavUnfilter_Click");
                Assert.Equal(new[] { "Alpha", "beta" }, Listed(form).OrderBy(n => n).ToArray());
                Assert.Equal("", TestEnv.Field<Label>(form, "lblNavigatorFilter").Text);
            }
        }

        [Fact]
        public void ViewAndHelp_SwitchTabsHideTheDetailAndShowAbout()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                // Today's date as the last run date, together with cancelling any recent-file
                // list, keeps showing the form from blocking on a dialog.
                clsAppSettings.dbCompare_Application_LastRunDate = DateTime.Now.ToString("yyyy-MM-dd");
                TestEnv.WhenShown<frmRecentFileList>(dialog => dialog.DialogResult = DialogResult.Cancel);
                form.Show();
                // Processes pending window messages so the shown form finishes loading before its
                // tabs are switched.
                Application.DoEvents();
                TabControl tabs = TestEnv.Field<TabControl>(form, "tabMain");
                TestEnv.Click(form, "Handle_tsmiViewShowResults_Click");
                Assert.Equal(1, tabs.SelectedIndex);
                TestEnv.Click(form, "Handle_tsmiViewShowSets_Click");
                Assert.Equal(0, tabs.SelectedIndex);

                // The detail panel starts out visible, so this menu item hides it and the toolbar
                // button switches to offering "show detail".
                TestEnv.Click(form, "Handle_tsmiViewShowDetail_Click");
                Assert.False(TestEnv.Field<Panel>(form, "pnlDetail").Visible);
                Assert.Equal("show detail", TestEnv.Field<ToolStripButton>(form, "tsbAppShowHideDetail").Text);
                TestEnv.Click(form, "tsbHide_Click");
                Assert.True(TestEnv.Field<Panel>(form, "pnlDetail").Visible);

                // The flag is set only inside the About dialog's script, which proves the dialog
                // was opened.
                bool isAboutShown = false;
                TestEnv.WhenShown<frmAbout>(dialog => { isAboutShown = true; dialog.DialogResult = DialogResult.OK; });
                TestEnv.Click(form, "Handle_tsmiHelpAbout_Click");
                Assert.True(isAboutShown);
            }
        }
    }
}
