/*
 * Covers the main form's startup, a new comparison file, the recent-file dialog and the saved
 * application settings. Each test builds a frmMain through TestEnv and reaches its private fields
 * and handlers by name through TestEnv.Field and TestEnv.Invoke. It then checks the visible text,
 * AppMain.CurrentComparisonFile or clsAppSettings. Dialog answers are registered with
 * TestEnv.WhenShown before the call that opens the dialog, so registration must come before Show
 * or Invoke. The "ui" collection makes xUnit run these tests one at a time with the other classes
 * in that collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaTra.Common;
using Xunit;

namespace dbCompare.Tests
{
    /// <summary>Start, new and open comparison files, the recent-file list and the settings.</summary>
    [Collection("ui")]
    public class FileTests
    {
        /// <summary>
        /// Tab captions are compared in lower case, so only their text counts and not their casing.
        /// The form is never shown: the icon and the app-data label are already set once the
        /// constructor returns.
        /// </summary>
        [Fact]
        public void Start_MainFormHasSetsAndResultsTabs()
        {
            using (frmMain form = TestEnv.NewMainForm())
            {
                TabControl tabs = TestEnv.Field<TabControl>(form, "tabMain");
                Assert.Equal(new[] { "sets", "results" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text.ToLower()).ToArray());
                Assert.NotNull(form.usrImageColumnIgnored);
                Assert.StartsWith("app data: ", TestEnv.Field<ToolStripStatusLabel>(form, "tsslAppDataFolder").Text);
            }
        }

        [Fact]
        public void Start_FirstRunOfTheDayShowsAboutThenTheVersionWarningThenRecentFiles()
        {
            using (frmMain form = TestEnv.NewMainForm())
            {
                // A last-run date in the past makes this start count as the first run of the day.
                // That is the case in which Show brings up the about box, the version check and
                // the recent-file list.
                clsAppSettings.dbCompare_Application_LastRunDate = "2000-01-01";
                var shown = new System.Collections.Generic.List<string>();
                TestEnv.WhenShown<frmAbout>(dialog => { shown.Add("about"); dialog.DialogResult = DialogResult.OK; });
                // This handler records each dialog's caption, so the version check is identified
                // by its title. The recent-file dialog is canceled, so no file is opened.
                TestEnv.WhenShown<Form>(dialog => { shown.Add(dialog.Text); dialog.DialogResult = DialogResult.OK; });
                TestEnv.WhenShown<frmRecentFileList>(dialog => { shown.Add("recent"); dialog.DialogResult = DialogResult.Cancel; });
                form.Show();
                // DoEvents lets the dialogs that Show queued run before the order they appeared in
                // is asserted.
                Application.DoEvents();
                TestEnv.ThrowDialogError();
                Assert.Equal(new[] { "about", "dbCompare Version Check", "recent" }, shown);
                Assert.StartsWith("This version of dbCompare is becoming dated.", TestEnv.Messages.Last());
                // After that first-run sequence, today's date is stored in yyyy-MM-dd form, so the
                // next start on the same day no longer counts as a first run.
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), clsAppSettings.dbCompare_Application_LastRunDate);
            }
        }

        /// <summary>
        /// The file name comes from TestEnv.NewFileName, so opening it creates a new comparison
        /// file. That file must already hold _set_tb with its run_pass_fail column, have no rows in
        /// it, and leave the Sets grid empty.
        /// </summary>
        [Fact]
        public void NewFile_HoldsTheSetSchemaAndIsShownEmpty()
        {
            string fileName = TestEnv.NewFileName();
            using (frmMain form = TestEnv.NewMainForm())
            {
                TestEnv.Invoke(form, "usrDataCompareOpenFile", fileName);

                Assert.Contains(fileName, form.Text);
                Assert.Equal(fileName, AppMain.CurrentComparisonFile.FileName);
                Assert.Equal("0", AppMain.CurrentComparisonFile.ExecuteScalar("select count(*) from _set_tb").ToString());
                // The schema-only table has one row per column of the query, and each row names
                // its column in ColumnName.
                DataTable columns = AppMain.CurrentComparisonFile.GetDataTableSchemaOnly("select * from _set_tb");
                Assert.Contains("run_pass_fail", columns.Rows.Cast<DataRow>().Select(r => r["ColumnName"].ToString()));
                Assert.Equal(0, TestEnv.Field<DataGridView>(form, "_dgvManage").RowCount);
                Assert.StartsWith("file size: ", TestEnv.Field<ToolStripStatusLabel>(form, "tsslFileSize").Text);
            }
        }

        [Fact]
        public void OpenRecent_ListsOpenedFilesNewestFirstAndHandsBackThePick()
        {
            // Both files are opened in one form, and that form is disposed before the dialog is
            // built. The recent list is therefore read only from what was stored.
            string older = TestEnv.NewFileName(), newer = TestEnv.NewFileName();
            using (frmMain form = TestEnv.NewMainForm())
            {
                TestEnv.Invoke(form, "usrDataCompareOpenFile", older);
                TestEnv.Invoke(form, "usrDataCompareOpenFile", newer);
            }
            using (frmRecentFileList dialog = new frmRecentFileList(RecentFileTypeEnum.DcmpFile))
            {
                dialog.Show();
                ListView files = TestEnv.Field<ListView>(dialog, "lvwFiles");
                // Each item carries its full file path in Tag, while its text may differ.
                string[] listed = files.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToArray();
                // The file opened last must come first, at index 0, ahead of the older one.
                Assert.True(Array.IndexOf(listed, newer) < Array.IndexOf(listed, older));
                Assert.Equal(0, Array.IndexOf(listed, newer));

                // OK is pressed without clicking any item, so the newest file, listed first, is
                // what SelectedFile hands back.
                TestEnv.Invoke(dialog, "Handle_btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(RecentFileDialogResult.SelectedFile, dialog.usrRecentFileDialogResult);
                Assert.Equal(newer, dialog.SelectedFile);
                // On the same dialog, New replaces the earlier result with
                // RecentFileDialogResult.New.
                TestEnv.Invoke(dialog, "Handle_btnNew_Click", null, EventArgs.Empty);
                Assert.Equal(RecentFileDialogResult.New, dialog.usrRecentFileDialogResult);
            }
        }

        /// <summary>
        /// The second Initialize reloads the settings, so each value asserted afterwards must have
        /// been saved rather than only held in memory.
        /// </summary>
        [Fact]
        public void Settings_PersistBetweenRunsAndTheVersionWarningStaysDue()
        {
            clsAppSettings.Initialize();
            clsAppSettings.dbCompare_Application_LastSessionFolder = "/tmp/sessions";
            clsAppSettings.dbCompare_frmEditCompareSet_Width = 1234;
            clsAppSettings.Query_Timeout = 77;
            // The path contains a space, so the test checks that the recent-file key comes back
            // unchanged together with its date.
            clsAppSettings.dbCompare_RecentFileInsertUpdate(new DateTime(2020, 1, 2), "/tmp/a b.dbc");

            clsAppSettings.Initialize();

            Assert.Equal("/tmp/sessions", clsAppSettings.dbCompare_Application_LastSessionFolder);
            Assert.Equal(1234, clsAppSettings.dbCompare_frmEditCompareSet_Width);
            Assert.Equal(77, clsAppSettings.Query_Timeout);
            Assert.Contains(clsAppSettings.dbCompare_RecentFiles(), f => f.Key == "/tmp/a b.dbc" && f.Value == new DateTime(2020, 1, 2));
            // The refresh date must still lie in the past, so the version warning stays due on
            // every start.
            Assert.True(DateTime.Now > clsAppSettings.dbToolsRefreshDate);
        }
    }
}
