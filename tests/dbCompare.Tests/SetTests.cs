/*
 * Drives the set editor and the main form's set list through TestEnv, which calls private handlers
 * and reads private fields by reflection, and checks both the saved comparison file and what the
 * grid shows. A call that opens a modal dialog blocks until the dialog closes, so every answer is
 * queued first with TestEnv.WhenShown or AnswerMessage. The queue is taken in order, so answers
 * must be queued in the order the dialogs appear. Each test opens a new comparison file, and
 * TestEnv.NewSet saves each set into it. Static state such as the current file and the message
 * list is shared, and the "ui" collection keeps these tests from running side by side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaTra.Common;
using DaldaTra.SQLEditor;
using Xunit;

namespace dbCompare.Tests
{
    /// <summary>The set editor and the set list, against PostgreSQL and MariaDB.</summary>
    [Collection("ui")]
    public class SetTests
    {
        /// <summary>
        /// Reads the main form's private list grid by name; TestEnv.Field throws
        /// MissingMemberException if no such field or property exists.
        /// </summary>
        private static DataGridView Grid(frmMain form) { return TestEnv.Field<DataGridView>(form, "_dgvManage"); }

        /// <summary>
        /// Finds a row by the ID held in column 5, which holds set IDs, run IDs and the "GROUP"
        /// marker alike; First throws when no row matches, so a check for a removed row must use a
        /// search that does not throw.
        /// </summary>
        private static int RowOf(frmMain form, string setID)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().First(r => r.Cells[5].Value.ToString() == setID).Index;
        }

        /// <summary>
        /// Makes the first given row current and leaves exactly the given rows' column-7 cells
        /// selected; at least one row index is required, since rows[0] is read.
        /// </summary>
        private static void Select(frmMain form, params int[] rows)
        {
            DataGridView grid = Grid(form);
            // Setting the current cell can change the selection itself, so the selection is
            // cleared only after this and then rebuilt.
            grid.CurrentCell = grid[7, rows[0]];
            grid.ClearSelection();
            foreach (int row in rows) grid[7, row].Selected = true;
        }

        [Fact]
        public void NewSet_EditorSavesItAndTheListShowsItsShortNames()
        {
            // The editor here is filled by hand instead of through NewSet, so the test tables are
            // made explicitly.
            TestEnv.MakeTables();
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                // Queued before the editor opens at the call to Handle_tsmiEditNew_Click; the
                // connection-dialog answer is queued inside, because that dialog opens only after
                // the editor is showing.
                TestEnv.WhenShown<frmEditCompareSet>(editor =>
                {
                    TestEnv.Field<TextBox>(editor, "txtSetName").Text = "orders";
                    TestEnv.Field<ComboBox>(editor, "cboSetGroup").Text = "sales";
                    TestEnv.Field<NumericUpDown>(editor, "nudCaptureMaxCount").Value = 10;
                    TestEnv.WhenShown<frmConnection>(dialog =>
                    {
                        // The left connection goes in through the connection dialog, while the
                        // right one is typed straight into the editor's text box, so both paths
                        // are covered.
                        TestEnv.Field<TextBox>(dialog, "txtConnectionString").Text = TestEnv.PostgreSql;
                        TestEnv.Click(dialog, "Handle_btnOK_Click");
                    });
                    TestEnv.Invoke(editor, "Handle_lnkLeftConnection_LinkClicked", null, null);
                    TestEnv.Field<TextBox>(editor, "txeConnectionRight").Text = TestEnv.MariaDb;
                    TestEnv.Field<sbSQLEditor>(editor, "txeSqlLeft").usrText = TestEnv.LeftSql;
                    TestEnv.Field<sbSQLEditor>(editor, "txeSqlRight").usrText = TestEnv.RightSql;
                    // A width of 911 is set so the check below can show that OK stores the
                    // editor's width in the settings.
                    editor.Width = 911;
                    TestEnv.Invoke(editor, "Handle_btnOK_Click", null, EventArgs.Empty);
                });
                TestEnv.Invoke(form, "Handle_tsmiEditNew_Click", null, EventArgs.Empty);

                // Single also checks that the new file holds exactly one set.
                clsDataCompareSet saved = AppMain.CurrentComparisonFile.GetSets().Values.Single();
                // The five values are compared as one array, so a failure shows every mismatch at
                // once.
                Assert.Equal(new object[] { "orders", "sales", 10, TestEnv.PostgreSql, TestEnv.RightSql },
                    new object[] { saved.Name, saved.Group, saved.MaxCaptureRows, saved.LeftConnection, saved.RightSQL });
                DataGridViewRow row = Grid(form).Rows[RowOf(form, saved.ID)];
                // Column 17 shows the left connection in short form, built from the Uid and Server
                // parts of the PostgreSQL string.
                Assert.Equal("dbcompare@127.0.0.1", row.Cells[17].Value);
                // Column 18 shows the right connection in short form; its tooltip holds the full
                // connection string.
                Assert.Equal(TestEnv.MariaDb, row.Cells[18].ToolTipText);
                Assert.Equal(911, clsAppSettings.dbCompare_frmEditCompareSet_Width);
            }
        }

        /// <summary>
        /// Four bad names must each raise one message and keep the editor open; then Cancel after a
        /// change must ask before discarding, and answering No must keep the editor open.
        /// </summary>
        [Fact]
        public void SetEditor_RefusesMissingAndInvalidNamesAndAsksBeforeDiscarding()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("kept");
                TestEnv.Invoke(form, "usrLoadSets", false, set.ID);
                // Messages is static and only appended to, so it is cleared here; this way the
                // indexes checked at the end count only this editor's boxes.
                TestEnv.Messages.Clear();
                TestEnv.WhenShown<frmEditCompareSet>(editor =>
                {
                    TextBox name = TestEnv.Field<TextBox>(editor, "txtSetName");
                    // Counts FormClosing events to prove that OK with a bad name and the first
                    // Cancel leave the editor open.
                    int closings = 0;
                    editor.FormClosing += (sender, e) => closings++;
                    // One blank name and three names holding a refused character; the expected
                    // order of messages is "Missing set name." first, then three "cannot contain"
                    // messages.
                    foreach (string refused in new[] { " ", "a/b", "a?b", "50%" })
                    {
                        name.Text = refused;
                        // Each OK click raises one message box, so one answer is queued before
                        // each click.
                        TestEnv.AnswerMessage(DialogResult.OK);
                        TestEnv.Field<Button>(editor, "btnOK").PerformClick();
                        Assert.Equal(0, closings);
                    }
                    name.Text = "kept";
                    // Changing the key column count gives Cancel a change to ask about.
                    TestEnv.Field<NumericUpDown>(editor, "nudKeyColumnCount").Value = 2;
                    TestEnv.AnswerMessage(DialogResult.No);
                    TestEnv.Field<Button>(editor, "btnCancel").PerformClick();
                    Assert.Equal(0, closings);
                    // Yes discards the change and lets the editor close, which ends the blocking
                    // usrSetEdit call below.
                    TestEnv.AnswerMessage(DialogResult.Yes);
                    TestEnv.Field<Button>(editor, "btnCancel").PerformClick();
                });
                TestEnv.Invoke(form, "usrSetEdit", set.ID);

                Assert.Equal("Missing set name.", TestEnv.Messages[0]);
                Assert.All(TestEnv.Messages.Skip(1).Take(3), m => Assert.StartsWith("A set name cannot contain", m));
                Assert.Equal(new[] { "Discard changes to comparision ?", "Discard changes to comparision ?" }, TestEnv.Messages.Skip(4));
                // The discarded change leaves the stored key column count at 1.
                Assert.Equal(1, AppMain.CurrentComparisonFile.GetSet(set.ID).KeyColumnCount);
            }
        }

        [Fact]
        public void EditAndRename_RenameSavesTheNameAndADeletedSetRefusesEditing()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("before");
                TestEnv.Invoke(form, "usrLoadSets", false, set.ID);
                // The rename acts on the grid's current row, so the set's row is selected first.
                Select(form, RowOf(form, set.ID));
                TestEnv.WhenShown<frmRenameSet>(dialog =>
                {
                    dialog.usrSetName = "after";
                    TestEnv.Invoke(dialog, "Handle_btnOK_Click", null, EventArgs.Empty);
                });
                TestEnv.Invoke(form, "usrEditSetName");
                Assert.Equal("after", AppMain.CurrentComparisonFile.GetSet(set.ID).Name);
                // The grid row shows the new name in column 7 without a reload.
                Assert.Equal("after", Grid(form).CurrentRow.Cells[7].Value);

                AppMain.CurrentComparisonFile.DeleteLogical(set.ID);
                // The list is reloaded after the logical delete, so that the set's row reflects
                // its deleted state when editing is tried.
                TestEnv.Invoke(form, "usrLoadSets", false, set.ID);
                // Answers the refusal message that usrSetEdit shows for a deleted set.
                TestEnv.AnswerMessage(DialogResult.OK);
                TestEnv.Invoke(form, "usrSetEdit", set.ID);
                Assert.Equal("Deleted sets cannot be edited.", TestEnv.Messages.Last());
            }
        }

        /// <summary>
        /// The editor is made directly and never shown, so validation can be triggered by calling
        /// its handler with no dialog in the way.
        /// </summary>
        [Fact]
        public void Validate_ReadsBothSchemasAndShowsEachColumnsCategoryAndTypes()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            using (frmEditCompareSet editor = new frmEditCompareSet(new List<string>()))
            {
                editor.usrDataCompareSet = TestEnv.NewSet("validate");
                // An ignore count of 1 marks the last column: with the one key column, id, name
                // and amount read as key, plain and ignored.
                TestEnv.Field<NumericUpDown>(editor, "nudIgnoreColumnCount").Value = 1;
                TestEnv.Invoke(editor, "Handle_btnValidate_Click", null, EventArgs.Empty);

                DataTable columns = TestEnv.Field<DataGridView>(editor, "_dgvConfigureValidationResults").DataSource as DataTable;
                // The right-side types come from the MariaDB columns int, varchar and decimal,
                // read through ODBC as Int32, String and Decimal.
                Assert.Equal(new[] { "{key}", "", "{ignored}" }, columns.Rows.Cast<DataRow>().Select(r => r[(int)ColumnListFieldEnum.ColumnUsage].ToString()));
                Assert.Equal(new[] { "Int32", "String", "Decimal" }, columns.Rows.Cast<DataRow>().Select(r => r[(int)ColumnListFieldEnum.RightFieldType].ToString()));
                // The left name comes back in lower case although LeftSql writes the suffix in
                // upper case, since PostgreSQL folds unquoted identifiers to lower case.
                Assert.Equal("amount__tol_0x1", columns.Rows[2][(int)ColumnListFieldEnum.LeftFieldName]);
                // An empty validation message means the check found no error.
                Assert.Equal("", TestEnv.Field<TextBox>(editor, "txtValidateMsg").Text);
            }
        }

        /// <summary>
        /// The same names in swapped order are expected to give a type mismatch, which shows that
        /// the sides are paired by position. The other rows cover a column missing on the right, a
        /// name repeated on the left, and a tolerance suffix on the key column id.
        /// </summary>
        [Theory]
        [InlineData("select id, name from t_left", "select name, id from t_right", "Type Mismatch")]
        [InlineData("select id, name from t_left", "select id from t_right", "Missing Right Field")]
        [InlineData("select id, name, name from t_left", "select id, name, amount from t_right", "Duplicate Left Field Name")]
        [InlineData("select id as id__TOL_1, name from t_left", "select id, name from t_right", "Tolerance testing is not available for key columns")]
        public void Validate_ReportsColumnErrors(string leftSql, string rightSql, string error)
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("columns");
                set.LeftSQL = leftSql;
                set.RightSQL = rightSql;
                // Validate runs on the set itself, with no editor, and records remarks in the
                // set's column table.
                set.Validate();
                Assert.False(set.IsValid);
                // It is enough for any column row's remark to contain the expected text.
                Assert.Contains(set.Columns.ColumnTable.Rows.Cast<DataRow>(), r => r[(int)ColumnListFieldEnum.RemarkMsg].ToString().Contains(error));
            }
        }

        [Fact]
        public void Validate_ShowsTheDatabasesErrorForARejectedQuery()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("rejected");
                // The right query names a column t_right lacks, so MariaDB rejects it.
                set.RightSQL = "select no_such_column from t_right";
                set.Validate();
                Assert.False(set.IsValid);
                // The message names the side and includes the database's own error text, which
                // repeats the bad column name.
                Assert.Contains("Right-Side DB Error:", set.ValidationMsg.ToString());
                Assert.Contains("no_such_column", set.ValidationMsg.ToString());
            }
        }

        [Fact]
        public void Intellisense_LoadsTheSchemaAndTurnsGreenOrShowsTheErrorAndTurnsRed()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            using (frmEditCompareSet editor = new frmEditCompareSet(new List<string>()))
            {
                TestEnv.MakeTables();
                editor.usrDataCompareSet = TestEnv.NewSet("schema");
                // A successful schema read turns the link green and fills the left SQL editor's
                // schema tables.
                TestEnv.Invoke(editor, "lnkLeftConnectionValidate_LinkClicked", null, null);
                Assert.Equal(System.Drawing.Color.ForestGreen, TestEnv.Field<LinkLabel>(editor, "lnkLeftConnectionValidate").LinkColor);
                DataTable schema = TestEnv.Field<sbSQLEditor>(editor, "txeSqlLeft").usrDatabase.Columns;
                Assert.Contains(schema.Rows.Cast<DataRow>(), r => r["table_name"].ToString() == "t_left" && r["column_name"].ToString() == "amount");

                // A wrong password makes the right-side login fail; the queued OK answers the
                // error box.
                TestEnv.Field<TextBox>(editor, "txeConnectionRight").Text = TestEnv.MariaDb.Replace("Pwd=dbcompare", "Pwd=wrong");
                TestEnv.AnswerMessage(DialogResult.OK);
                TestEnv.Invoke(editor, "lnkRightConnectionValidate_LinkClicked", null, null);
                Assert.Equal(System.Drawing.Color.Firebrick, TestEnv.Field<LinkLabel>(editor, "lnkRightConnectionValidate").LinkColor);
                // A failed login loads no schema into the right SQL editor, and the link turns
                // red.
                Assert.Null(TestEnv.Field<sbSQLEditor>(editor, "txeSqlRight").usrDatabase);
                // The error text names the login or database, both called dbcompare.
                Assert.Contains("dbcompare", TestEnv.Messages.Last());
            }
        }

        [Fact]
        public void EditorTools_SwapSidesCompareFilesAndAllComparisonsAsText()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            using (frmEditCompareSet editor = new frmEditCompareSet(new List<string>()))
            {
                editor.usrDataCompareSet = TestEnv.NewSet("tools");
                // Swap exchanges the two sides' connections and SQL, so MariaDB moves to the left
                // and LeftSql moves to the right.
                TestEnv.Invoke(editor, "Handle_tsbSwap_Click", null, EventArgs.Empty);
                Assert.Equal(TestEnv.MariaDb, TestEnv.Field<TextBox>(editor, "txeConnectionLeft").Text);
                Assert.Equal(TestEnv.LeftSql, TestEnv.Field<sbSQLEditor>(editor, "txeSqlRight").usrText);

                // With no utility set, Compare only shows a message asking for one.
                clsAppSettings.Application_ExternalCompareUtility = "";
                TestEnv.AnswerMessage(DialogResult.OK);
                TestEnv.Invoke(editor, "Handle_tsbCompare_Click", null, EventArgs.Empty);
                Assert.StartsWith("Please define an External File Comparison Utility", TestEnv.Messages.Last());

                // The utility runs apart from the test, so the copy is waited for instead of read
                // at once.
                string copy = ExternalCompareUtility();
                TestEnv.Invoke(editor, "Handle_tsbCompare_Click", null, EventArgs.Empty);
                WaitFor(copy);
                // The script copies the first file and appends the second, so a copy that starts
                // with the MariaDB string shows the left side, after the swap, went first.
                Assert.StartsWith(TestEnv.MariaDb, File.ReadAllText(copy));

                // A Win32Exception from opening the text file is ignored; the test checks only the
                // temp file under the DbView data folder.
                try { TestEnv.Invoke(editor, "Handle_btnOpenAllComparesAsText_Click", null, EventArgs.Empty); }
                catch (System.ComponentModel.Win32Exception) { }
                string text = File.ReadAllText(Path.Combine(clsAppSettings.Application_TempDataFolder_DbView, "DbCompareTemp.txt"));
                Assert.Contains("tools", text);
                Assert.Contains(TestEnv.RightSql, text);
            }
        }

        /// <summary>Sets a script as the external compare utility that copies its first file; returns the copy's path.</summary>
        internal static string ExternalCompareUtility()
        {
            // The script and its copy go into the folder used for test files, under GUID names so
            // that runs never clash.
            string folder = Path.GetDirectoryName(TestEnv.NewFileName());
            string copy = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".txt");
            string script = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".sh");
            // The script writes to a .tmp file and renames it at the end, so the copy appears only
            // when complete; WaitFor tests only that the file exists and would otherwise read a
            // partial file.
            File.WriteAllText(script, "#!/bin/sh\ncp \"$1\" \"" + copy + ".tmp\" && cat \"$2\" >> \"" + copy + ".tmp\" && mv \"" + copy + ".tmp\" \"" + copy + "\"\n");
            // The script must be executable before the app can launch it, so chmod is awaited.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            clsAppSettings.Application_ExternalCompareUtility = script;
            return copy;
        }

        /// <summary>
        /// Polls at most 100 times at 50 ms, so it waits about five seconds before the assert
        /// fails.
        /// </summary>
        internal static void WaitFor(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++) System.Threading.Thread.Sleep(50);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void CopyPaste_ASetAndAConnectionCell()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet first = TestEnv.NewSet("first");
                clsDataCompareSet second = TestEnv.NewSet("second");
                // The second set gets its own connection and a group; the group puts a GROUP row
                // in the list for the check below. SaveSet is needed because NewSet saved before
                // these changes.
                second.LeftConnection = "Data Source=/tmp/other.sqlite";
                second.Group = "g";
                second.SaveSet();
                TestEnv.Invoke(form, "usrLoadSets", false, first.ID);
                Select(form, RowOf(form, first.ID));
                // Copy then Paste makes a new set whose name starts with "first -- Copy ", with
                // the same SQL and a new ID.
                TestEnv.Invoke(form, "Handle_tsmiEditCopy_Click", null, EventArgs.Empty);
                TestEnv.Invoke(form, "Handle_tsmiEditPaste_Click", null, EventArgs.Empty);
                clsDataCompareSet pasted = AppMain.CurrentComparisonFile.GetSets().Values.Single(s => s.Name.StartsWith("first -- Copy "));
                Assert.Equal(first.LeftSQL, pasted.LeftSQL);
                Assert.NotEqual(first.ID, pasted.ID);

                DataGridView grid = Grid(form);
                // Column 17 is the left-connection cell; copying it from the first set and pasting
                // it on the second moves the PostgreSQL string.
                grid.CurrentCell = grid[17, RowOf(form, first.ID)];
                TestEnv.Invoke(form, "Handle_tsmiEditCopyConnection_Click", null, EventArgs.Empty);
                grid.CurrentCell = grid[17, RowOf(form, second.ID)];
                TestEnv.Invoke(form, "Handle_tsmiEditPasteConnection_Click", null, EventArgs.Empty);
                Assert.Equal(TestEnv.PostgreSql, AppMain.CurrentComparisonFile.GetSet(second.ID).LeftConnection);
                Assert.Equal("dbcompare@127.0.0.1", grid.CurrentCell.Value);

                // A grouping row holds no set: the Edit menu offers no connection to copy or paste.
                grid.CurrentCell = grid[17, grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[5].Value.ToString() == "GROUP").Index];
                // The grid is made the active control before the Edit menu opening handler runs,
                // as when the user works in the list.
                form.ActiveControl = grid;
                TestEnv.Invoke(form, "Handle_tsmiEdit_DropDownOpening", null, EventArgs.Empty);
                Assert.False(TestEnv.Field<ToolStripMenuItem>(form, "tsmiEditCopyConnection").Enabled);
                Assert.False(TestEnv.Field<ToolStripMenuItem>(form, "tsmiEditPasteConnection").Enabled);
                // The clicks still run, and the second set's unchanged connection shows they did
                // nothing on a group row.
                TestEnv.Invoke(form, "Handle_tsmiEditCopyConnection_Click", null, EventArgs.Empty);
                TestEnv.Invoke(form, "Handle_tsmiEditPasteConnection_Click", null, EventArgs.Empty);
                Assert.Equal(TestEnv.PostgreSql, AppMain.CurrentComparisonFile.GetSet(second.ID).LeftConnection);
            }
        }

        [Fact]
        public void GroupExpandCollapseAndDelete_ChangeTheListAndTheFile()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet a = TestEnv.NewSet("a"), b = TestEnv.NewSet("b");
                // Running a set gives it a run row, found like a set by its ID in column 5, which
                // the expand and collapse checks use.
                RunTests.Run(a);
                string runID = RunTests.RunOf(a).ID;
                // The list is shown and scrolled sideways, so that each reload below paints it.
                clsAppSettings.dbCompare_Application_LastRunDate = DateTime.Now.ToString("yyyy-MM-dd");
                // The main form's showing is expected to open a recent-file list, which is
                // cancelled.
                TestEnv.WhenShown<frmRecentFileList>(dialog => dialog.DialogResult = DialogResult.Cancel);
                form.Show();
                form.Width = 500;
                TestEnv.Invoke(form, "usrLoadSets", false, a.ID);
                // Column 18, with the form 500 wide, makes the grid scroll sideways before each
                // reload.
                Grid(form).CurrentCell = Grid(form)[18, RowOf(form, a.ID)];
                // Both sets are selected, so the grouping applies to b as well as the current row
                // a.
                Select(form, RowOf(form, a.ID), RowOf(form, b.ID));
                TestEnv.WhenShown<frmRenameGroup>(dialog =>
                {
                    TestEnv.Field<ComboBox>(dialog, "cboGroupName").Text = "nightly";
                    dialog.DialogResult = DialogResult.OK;
                });
                TestEnv.Invoke(form, "Handle_tsmiManageSetApplyGrouping_Click", null, EventArgs.Empty);
                Assert.Equal("nightly", AppMain.CurrentComparisonFile.GetSet(b.ID).Group);
                DataGridViewRow group = Grid(form).Rows.Cast<DataGridViewRow>().Single(r => r.Cells[5].Value.ToString() == "GROUP");
                Assert.Equal("nightly", group.Cells[7].Value);

                TestEnv.Invoke(form, "Handle_tsbNavigatorExpandAll_Click", null, EventArgs.Empty);
                // Column 0 shows "-" for an expanded set, and its run row becomes visible.
                Assert.Equal("-", Grid(form).Rows[RowOf(form, a.ID)].Cells[0].Value);
                Assert.True(Grid(form).Rows[RowOf(form, runID)].Visible);
                TestEnv.Invoke(form, "Handle_tsbNavigatorCollapseAll_Click", null, EventArgs.Empty);
                Assert.False(Grid(form).Rows[RowOf(form, runID)].Visible);
                // Toggling a collapsed set expands only that one again.
                TestEnv.Invoke(form, "usrToggleSet", a.ID);
                Assert.Equal("-", Grid(form).Rows[RowOf(form, a.ID)].Cells[0].Value);
                Assert.True(Grid(form).Rows[RowOf(form, runID)].Visible);

                // The selection is made again before each delete, since a handler may change it.
                Select(form, RowOf(form, a.ID));
                // Answering No leaves the set undeleted.
                TestEnv.AnswerMessage(DialogResult.No);
                TestEnv.Invoke(form, "Handle_tsmiEditDelete_Click", null, EventArgs.Empty);
                Assert.False(AppMain.CurrentComparisonFile.GetSet(a.ID).IsDeleted);
                Select(form, RowOf(form, a.ID));
                TestEnv.AnswerMessage(DialogResult.Yes);
                TestEnv.Invoke(form, "Handle_tsmiEditDelete_Click", null, EventArgs.Empty);
                // The box counts two items although only one set row was selected.
                Assert.StartsWith("Delete 2 items ?", TestEnv.Messages.Last());
                Assert.True(AppMain.CurrentComparisonFile.GetSet(a.ID).IsDeleted);
                // The deleted set's row leaves the list; RowOf is not used here because it throws
                // when no row matches.
                Assert.DoesNotContain(Grid(form).Rows.Cast<DataGridViewRow>(), r => r.Cells[5].Value.ToString() == a.ID);

            }
        }

        [Fact]
        public void ListCompare_HandsOneSetsTwoSidesToTheExternalUtility()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                clsDataCompareSet set = TestEnv.NewSet("one");
                TestEnv.Invoke(form, "usrLoadSets", false, set.ID);
                Select(form, RowOf(form, set.ID));
                string copy = ExternalCompareUtility();
                // Compare from the list hands both SQL texts to the utility, and the script joins
                // both files into the copy.
                TestEnv.Invoke(form, "Handle_Compare_Click", null, EventArgs.Empty);
                WaitFor(copy);
                string text = File.ReadAllText(copy);
                Assert.Contains(TestEnv.LeftSql, text);
                Assert.Contains(TestEnv.RightSql, text);
            }
        }

        [Fact]
        public void ToXmlFromXml_KeepsTheDefinitionUnderANewID()
        {
            using (frmMain form = TestEnv.NewMainFormWithFile())
            {
                // The name holds XML special characters, so the round trip must escape and restore
                // them.
                clsDataCompareSet set = TestEnv.NewSet("xml <&> set");
                set.KeyColumnCount = 2;
                set.IsCompareAsString = true;
                clsDataCompareSet copy = clsDataCompareSet.FromXML(set.ToXML());
                Assert.Equal(new object[] { set.Name, 2, true, set.LeftConnection, set.RightSQL },
                    new object[] { copy.Name, copy.KeyColumnCount, copy.IsCompareAsString, copy.LeftConnection.TrimEnd(), copy.RightSQL.TrimEnd() });
                Assert.NotEqual(set.ID, copy.ID);
                // Text that is not a set definition yields null instead of an exception.
                Assert.Null(clsDataCompareSet.FromXML("not a set"));
            }
        }

        /// <summary>
        /// Driver and DSN strings give ODBC; a third driver name gets its own type value but still
        /// an OdbcConnection; a Data Source string gives SQLite.
        /// </summary>
        [Theory]
        [InlineData(TestEnv.PostgreSql, DaldaTra.Database.DatabaseTypeEnum.e_odbc, typeof(System.Data.Odbc.OdbcConnection))]
        [InlineData("DSN=warehouse", DaldaTra.Database.DatabaseTypeEnum.e_odbc, typeof(System.Data.Odbc.OdbcConnection))]
        [InlineData("Driver={SnowflakeDSIIDriver};Server=127.0.0.1;Database=dbcompare", DaldaTra.Database.DatabaseTypeEnum.e_snowflake, typeof(System.Data.Odbc.OdbcConnection))]
        [InlineData("Data Source=/tmp/a.sqlite", DaldaTra.Database.DatabaseTypeEnum.e_sqlite, typeof(System.Data.SQLite.SQLiteConnection))]
        public void ClsDb_ChoosesTheConnectionByTheConnectionString(string connection, DaldaTra.Database.DatabaseTypeEnum type, Type connectionType)
        {
            Assert.Equal(type, DaldaTra.Database.clsDb.DatabaseType(connection));
            using (IDbConnection made = DaldaTra.Database.clsDb.GetDbConnection(connection))
            {
                Assert.IsType(connectionType, made);
                // GetDbConnection only builds the connection and leaves it closed, so no server is
                // needed here.
                Assert.Equal(ConnectionState.Closed, made.State);
            }
        }
    }
}
