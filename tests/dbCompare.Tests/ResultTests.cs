/*
 * Drives the Results tab of frmMain over one finished run: loading both sides, the show choices,
 * difference navigation, widths and layout, filters, exports, pass/fail marks, and the SQLite
 * functions usable in result SQL. ShowResult creates a comparison file, runs the test set with
 * matching rows captured, selects the run in the Sets grid and switches to the Results tab. Every
 * UI test therefore starts from the same six captured rows. Shown reads the left grid as "type:id"
 * strings, and most assertions compare against that form.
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
    /// <summary>The result view, its filters and exports, marking results, and the SQLite functions.</summary>
    [Collection("ui")]
    public class ResultTests
    {
        /// <summary>The main form with one run of the test set selected and loaded in the Results tab.</summary>
        private static frmMain ShowResult(out clsDataCompareSet run, Action<clsDataCompareSet> change = null)
        {
            // Each call creates its own form and comparison file, and the caller disposes the
            // form.
            frmMain form = TestEnv.NewMainFormWithFile();
            clsDataCompareSet set = TestEnv.NewSet("result");
            // Matching rows must be captured, or the exact matches (ids 1 and 6) would be missing
            // from the result grids.
            set.IsCaptureMatchingRows = true;
            // The change runs after capture is turned on and before the run, so a caller can
            // replace the set's queries, as the key-only test does.
            change?.Invoke(set);
            RunTests.Run(set);
            run = RunTests.RunOf(set);
            // Passing the run's ID makes that run the current row of _dgvManage, which the Results
            // tab then loads.
            TestEnv.Invoke(form, "usrLoadSets", false, run.ID);
            // Reading Handle creates the form's window without showing it, before the tab switch
            // binds the grids.
            IntPtr handle = form.Handle;
            TestEnv.Field<TabControl>(form, "tabMain").SelectedIndex = 1;
            // The tab handler is invoked directly rather than relying on the SelectedIndex change
            // alone to load the results.
            TestEnv.Invoke(form, "tabMain_SelectedIndexChanged", null, EventArgs.Empty);
            return form;
        }

        private static DataGridView Left(frmMain form) { return TestEnv.Field<DataGridView>(form, "_dgvCompareDetailLeft"); }

        private static string[] Shown(frmMain form)
        {
            // Cells[1] holds _type and Cells[0] holds _row, following the column order asserted
            // below. For example, the left orphan with _row 4 reads "o:4". The grid marks both
            // orphan sides "o", while the stored table uses "l" and "r".
            return Left(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[0].Value).ToArray();
        }


        [Fact]
        public void ResultView_LoadsBothSidesWithTheRowCountColoursAndDetail()
        {
            clsDataCompareSet run;
            using (frmMain form = ShowResult(out run))
            {
                // Rows 1 and 6 match exactly, 2 differs, 3 matches within tolerance, 4 exists only
                // on the left and 5 only on the right.
                Assert.Equal(new[] { "=:1", "x:2", "~:3", "o:4", "o:5", "=:6" }, Shown(form));
                DataTable left = (DataTable)Left(form).DataSource, right = (DataTable)TestEnv.Field<DataGridView>(form, "_dgvCompareDetailRight").DataSource;
                // The left grid keeps the tolerance suffix on the amount column name, while the
                // right table's column is plain "amount".
                Assert.Equal(new[] { "_row", "_type", "id", "name", "amount__tol_0x1" }, left.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(2.5m, Convert.ToDecimal(right.Rows[1]["amount"]));
                // Index 4 is _row 5, the right orphan, so the left side has no id there.
                Assert.Equal(DBNull.Value, left.Rows[4]["id"]);
                Assert.Equal("6 displayed rows (6 captured rows)", TestEnv.Field<ToolStripStatusLabel>(form, "tsslResultsRowCount").Text);

                // Column 4 of index 1 is the differing amount of row 2, which is formatted red.
                // Column 3 of index 3 is the left orphan's name, which is formatted blue.
                var difference = new DataGridViewCellFormattingEventArgs(4, 1, left.Rows[1][4], typeof(string), new DataGridViewCellStyle());
                TestEnv.Invoke(form, "Handle_dgvCompareDetailLeftRight_CellFormatting", Left(form), difference);
                Assert.Equal(System.Drawing.Color.Red, difference.CellStyle.ForeColor);
                var orphan = new DataGridViewCellFormattingEventArgs(3, 3, left.Rows[3][3], typeof(string), new DataGridViewCellStyle());
                TestEnv.Invoke(form, "Handle_dgvCompareDetailLeftRight_CellFormatting", Left(form), orphan);
                Assert.Equal(System.Drawing.Color.Blue, orphan.CellStyle.ForeColor);

                // The timer handler is invoked directly to build the detail HTML for the current
                // set row. That HTML includes the set name "result".
                TestEnv.Invoke(form, "Handle_tmr_dgvManage_CurrentCellChanged_Tick", null, EventArgs.Empty);
                Assert.Contains("result", TestEnv.Field<string>(form, "_usrDetailHtmlContent"));

                // Escape on the Results tab returns to the Sets tab, and DoEvents lets that switch
                // finish.
                TestEnv.Invoke(form, "Handle_frmMain_KeyDown", null, new KeyEventArgs(Keys.Escape));
                Application.DoEvents();
                Assert.Equal(0, TestEnv.Field<TabControl>(form, "tabMain").SelectedIndex);
            }
        }

        [Fact]
        public void ShowChoices_ListOnlyTheirKindOfRow()
        {
            clsDataCompareSet run;
            using (frmMain form = ShowResult(out run))
            {
                var expected = new (string handler, string[] rows)[]
                {
                    ("Handle_tsmiResultsShowDifferencesAndOrphans_Click", new[] { "x:2", "o:4", "o:5" }),
                    ("Handle_tsmiResultsShowDifferences_Click", new[] { "x:2" }),
                    ("Handle_tsmiResultsShowOrphans_Click", new[] { "o:4", "o:5" }),
                    ("Handle_tsmiResultsShowLeftOrphans_Click", new[] { "o:4" }),
                    ("Handle_tsmiResultsShowRightOrphans_Click", new[] { "o:5" }),
                    ("Handle_tsmiResultsShowMatches_Click", new[] { "=:1", "=:6" }),
                    ("Handle_tsmiResultsShowApproxMatches_Click", new[] { "~:3" }),
                    ("Handle_tsmiResultsShowAll_Click", new[] { "=:1", "x:2", "~:3", "o:4", "o:5", "=:6" }),
                };
                // The handlers run one after another on one form. Each list is checked against all
                // six rows, so every choice replaces the previous one instead of narrowing it.
                // Differences and orphans leave out the approximate row 3.
                foreach (var show in expected)
                {
                    TestEnv.Click(form, show.handler);
                    Assert.Equal(show.rows, Shown(form));
                }
            }
        }

        [Fact]
        public void Navigation_NextAndPreviousDifferenceWidthsWhitespaceAndLayout()
        {
            clsDataCompareSet run;
            using (frmMain form = ShowResult(out run))
            {
                DataGridView left = Left(form);
                // Starting from the id cell of the first row, the next difference by row lands on
                // column 4 of index 1, the amount of row 2.
                left.CurrentCell = left[2, 0];
                TestEnv.Click(form, "Handle_tsbResultsNextDifferenceByRow_Click");
                Assert.Equal(new[] { 4, 1 }, new[] { left.CurrentCell.ColumnIndex, left.CurrentCell.RowIndex });
                // The message box is answered before the press. From the only differing cell no
                // further difference exists, so a second press reports that instead of moving.
                TestEnv.AnswerMessage(DialogResult.OK);
                TestEnv.Click(form, "Handle_tsbResultsNextDifferenceByRow_Click");
                Assert.Equal("No Further Differences Found", TestEnv.Messages.Last());
                // Starting from the amount of the last row, searching backwards returns to the
                // same single differing cell, and so does the column-wise search from the start.
                left.CurrentCell = left[4, 5];
                TestEnv.Click(form, "Handle_tsbResultsPrevDifferenceByRow_Click");
                Assert.Equal(new[] { 4, 1 }, new[] { left.CurrentCell.ColumnIndex, left.CurrentCell.RowIndex });
                left.CurrentCell = left[2, 0];
                TestEnv.Click(form, "Handle_tsbResultsNextDifferenceByCol_Click");
                Assert.Equal(new[] { 4, 1 }, new[] { left.CurrentCell.ColumnIndex, left.CurrentCell.RowIndex });

                // Width choices set the name column to 18 pixels and then back to 80.
                TestEnv.Click(form, "Handle_tsbResultsSetColumnWidthTiny_Click");
                Assert.Equal(18, left.Columns[3].Width);
                TestEnv.Click(form, "Handle_tsbResultsSetColumnWidthStandard_Click");
                Assert.Equal(80, left.Columns[3].Width);

                // Each whitespace press toggles the grid's NullValue between "<null>" and none.
                TestEnv.Click(form, "Handle_tsbResultsWhitespace_Click");
                Assert.Equal("<null>", left.DefaultCellStyle.NullValue);
                TestEnv.Click(form, "Handle_tsbResultsWhitespace_Click");
                Assert.Null(left.DefaultCellStyle.NullValue);

                // Sync scrolling and the side-by-side bottom layout start on, so one click turns
                // each off. The bottom grid keeps a data source after the layout change.
                TestEnv.Click(form, "Handle_tsbResultsSync_Click");
                Assert.False(TestEnv.Field<bool>(form, "_isSyncScrollRows"));
                TestEnv.Click(form, "Handle_tsbResultsBottomLayout_Click");
                Assert.False(TestEnv.Field<bool>(form, "_isResultsBottomSideBySide"));
                DataTable bottom = (DataTable)TestEnv.Field<DataGridView>(form, "_dgvCompareDetailBottom").DataSource;
                Assert.NotNull(bottom);
            }
        }

        [Fact]
        public void BottomDetail_SideBySideColoursTheOrphansSideOfAKeyOnlySet()
        {
            clsDataCompareSet run;
            // Both queries select only id, so the set compares keys alone. The left orphan is
            // still the fourth row, at index 3.
            using (frmMain form = ShowResult(out run, set => { set.LeftSQL = "select id from t_left order by id"; set.RightSQL = "select id from t_right order by id"; }))
            {
                Assert.Equal("o:4", Shown(form)[3]);
                Left(form).CurrentCell = Left(form)[2, 3];
                // With the left orphan's id cell current, refreshing builds a three-row bottom
                // grid. Column 1 takes the orphan blue and column 3 takes dark grey.
                TestEnv.Invoke(form, "usrRefreshCompareDetailBottom");
                DataGridView bottom = TestEnv.Field<DataGridView>(form, "_dgvCompareDetailBottom");
                Assert.Equal(3, bottom.RowCount);
                Assert.Equal(System.Drawing.Color.Blue, bottom.Columns[1].DefaultCellStyle.ForeColor);
                Assert.Equal(System.Drawing.Color.DarkGray, bottom.Columns[3].DefaultCellStyle.ForeColor);
            }
        }

        [Fact]
        public void Filters_ColumnsKeyErrorCustomAndDifferencesAreKeptWithTheResult()
        {
            clsDataCompareSet run;
            using (frmMain form = ShowResult(out run))
            {
                // With the differing amount cell current, the differences filter keeps the rows
                // whose amounts are unequal: row 2 and the within-tolerance row 3.
                Left(form).CurrentCell = Left(form)[4, 1];
                TestEnv.Click(form, "Handle_tsbResultsFilterDifferences_Click");
                Assert.Equal(new[] { "x:2", "~:3" }, Shown(form));
                TestEnv.Click(form, "Handle_tsbResultsRemoveFilters_Click");
                Assert.Equal(6, Left(form).RowCount);

                TestEnv.WhenShown<frmCustomResultFilter>(dialog =>
                {
                    // Item 1 of the column list is name here. Unchecking it and pressing OK drops
                    // that column from the grid's table.
                    TestEnv.Field<CheckedListBox>(dialog, "clbColumns").SetItemChecked(1, false);
                    TestEnv.Click(dialog, "Handle_btnOK_Click");
                });
                TestEnv.Click(form, "Handle_tsbResultsShowHideColumns_Click");
                Assert.DoesNotContain("name", ((DataTable)Left(form).DataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName));

                // Key/error only keeps _row, _type, the key id and the amount column holding the
                // difference.
                TestEnv.Click(form, "Handle_tsbResultsShowHideColumnsKeyErrorOnly_Click");
                Assert.Equal(new[] { "_row", "_type", "id", "amount__tol_0x1" }, ((DataTable)Left(form).DataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName));

                // The custom filter is plain SQL over the run's set_{ID}_tb table, whose columns
                // carry lf_ and rt_ prefixes. An id above 3 on either side keeps rows 4, 5 and 6.
                // The SQL is then read back from the stored set, so it outlives the view.
                string sql = string.Format("select [lf_id], [lf_name], [rt_id], [rt_name] from set_{0}_tb where [lf_id] > 3 or [rt_id] > 3", run.ID);
                TestEnv.WhenShown<frmCustomResultFilterAdvanced>(dialog =>
                {
                    TestEnv.Field<DaldaTra.SQLEditor.sbSQLEditor>(dialog, "txeSql").usrText = sql;
                    TestEnv.Click(dialog, "Handle_btnOK_Click");
                });
                TestEnv.Click(form, "Handle_tsbResultsCustomFilter_Click");
                Assert.Equal(new[] { "o:4", "o:5", "=:6" }, Shown(form));
                Assert.Equal(sql, AppMain.CurrentComparisonFile.GetSet(run.ID).CustomResultSQL);
            }
        }

        [Fact]
        public void Export_TextFileDetailHtmlAndExternalCompare()
        {
            clsDataCompareSet run;
            using (frmMain form = ShowResult(out run))
            {
                string text = TestEnv.NewFileName() + ".txt";
                // The file name and the No answer are queued before the click that asks for them.
                TestEnv.AnswerFileDialog(text);
                TestEnv.AnswerMessage(DialogResult.No);
                TestEnv.Click(form, "Handle_tsbResultsSaveAsText_Click");
                string[] lines = File.ReadAllText(text).Split('\n');
                // The export header prefixes each side's columns, and only the left amount keeps
                // its tolerance suffix. Seven pieces mean the header plus one line per captured
                // row.
                Assert.Equal("_row\t_type\tlf_id\tlf_name\tlf_amount__tol_0x1\trt_id\trt_name\trt_amount", lines[0].TrimEnd('\r'));
                Assert.Equal(7, lines.Length);
                // Index 4 is _row 4, the left orphan: type "l", id 4, name "d" and an amount
                // starting with 4. The export uses the stored "l", not the grid's "o".
                Assert.StartsWith("4\tl\t4\td\t4", lines[4]);
                Assert.StartsWith("Results successfully saved to: " + text, TestEnv.Messages.Last());

                // The detail HTML is rebuilt before saving, so the saved file must equal
                // _usrDetailHtmlContent apart from its trailing line break.
                TestEnv.Invoke(form, "Handle_tmr_dgvManage_CurrentCellChanged_Tick", null, EventArgs.Empty);
                string html = TestEnv.NewFileName() + ".html";
                TestEnv.AnswerFileDialog(html);
                TestEnv.Click(form, "Handle_tsbDetailSave_Click");
                Assert.Equal(TestEnv.Field<string>(form, "_usrDetailHtmlContent"), File.ReadAllText(html).TrimEnd('\r', '\n'));

                // The summary compare writes to copy through the utility SetTests provides, so the
                // test waits for that file before reading it.
                string copy = SetTests.ExternalCompareUtility();
                TestEnv.Click(form, "Handle_tsbResultSummaryCompare_Click");
                SetTests.WaitFor(copy);
                Assert.Contains(TestEnv.PostgreSql, File.ReadAllText(copy));
            }
        }

        [Fact]
        public void Marks_FlagNotesAndIconPersist()
        {
            clsDataCompareSet run;
            using (frmMain form = ShowResult(out run))
            {
                // Going back to the Sets tab and reloading with the run's ID makes the run the
                // current grid row. Its icon in cell 3 is kept for the final check.
                TestEnv.Field<TabControl>(form, "tabMain").SelectedIndex = 0;
                TestEnv.Invoke(form, "usrLoadSets", false, run.ID);
                DataGridView grid = TestEnv.Field<DataGridView>(form, "_dgvManage");
                string icon = grid.CurrentRow.Cells[3].Value.ToString();
                // Marking as fail changes both the stored RunPassFail and the row's icon.
                TestEnv.Click(form, "tsmiManageResultMarkAsFail_Click");
                Assert.Equal(ResultRunPassFailEnum.Fail, AppMain.CurrentComparisonFile.GetSet(run.ID).RunPassFail);
                Assert.NotEqual(icon, grid.CurrentRow.Cells[3].Value.ToString());

                // The edit dialog opens with the current mark, Fail. The Review mark and the notes
                // set here are saved as RunPassFail and RunComments.
                TestEnv.WhenShown<frmEditResults>(dialog =>
                {
                    Assert.Equal(ResultRunPassFailEnum.Fail, dialog.usrRunPassFail);
                    dialog.usrRunPassFail = ResultRunPassFailEnum.Review;
                    dialog.usrResultNotes = "checked by hand";
                    dialog.DialogResult = DialogResult.OK;
                });
                TestEnv.Click(form, "Handle_tsmiEditEdit_Click");
                clsDataCompareSet saved = AppMain.CurrentComparisonFile.GetSet(run.ID);
                Assert.Equal(ResultRunPassFailEnum.Review, saved.RunPassFail);
                Assert.Equal("checked by hand", saved.RunComments);

                // Mark as none returns the run to NotSet and restores the icon recorded before any
                // mark.
                TestEnv.Click(form, "tsmiManageResultMarkAsNone_Click");
                Assert.Equal(ResultRunPassFailEnum.NotSet, AppMain.CurrentComparisonFile.GetSet(run.ID).RunPassFail);
                Assert.Equal(icon, grid.CurrentRow.Cells[3].Value.ToString());
            }
        }

        /// <summary>
        /// Each case selects one expression through the comparison file. lpad('ab', 5, 'xy')
        /// repeats the pad to fill 3 characters, giving "xyx" + "ab". A target shorter than the
        /// text, lpad('abcdef', 3), cuts it to "abc", and rpad without a pad uses spaces. patterna9
        /// turns letters of either case into A and digits into 9, and patternx turns both into X,
        /// keeping other characters. cdate gives yyyy-MM-dd HH:mm:ss, or NULL when the text cannot
        /// be read. cobolsnumtoint reads the last character as a signed overpunch: 'J' is -1, so
        /// '0012J' gives -121, and '{' is +0.
        /// </summary>
        [Theory]
        [InlineData("replicate('ab', 3)", "ababab")]
        [InlineData("regexp_like('abc123', '[0-9]+$')", 1L)]
        [InlineData("regexp_instr('abc123', '[0-9]')", 4L)]
        [InlineData("regexp_instr('abc', '[0-9]')", 0L)]
        [InlineData("regexp_substr('abc123', '[0-9]+')", "123")]
        [InlineData("rpad('ab', 5, '*')", "ab***")]
        [InlineData("lpad('ab', 5, 'xy')", "xyxab")]
        [InlineData("lpad('abcdef', 3)", "abc")]
        [InlineData("rpad('ab', 4)", "ab  ")]
        [InlineData("patterna9('AB-12 c')", "AA-99 A")]
        [InlineData("patternx('AB-12 c')", "XX-XX X")]
        [InlineData("cdate('2024-02-29 13:05')", "2024-02-29 13:05:00")]
        [InlineData("cdate('not a date')", null)]
        [InlineData("cdatefmt('29/02/2024', 'dd/MM/yyyy')", "2024-02-29 00:00:00")]
        [InlineData("sqrt(6.25)", 2.5)]
        [InlineData("md5('abc')", "900150983cd24fb0d6963f7d28e17f72")]
        [InlineData("cobolsnumtoint('0012J')", -121L)]
        [InlineData("cobolsnumtoint('0012{')", 120L)]
        [InlineData("cobolsnumtoint('42-')", -42L)]
        [InlineData("replicate(null, 2)", null)]
        [InlineData("rpad(null, 3)", null)]
        public void SqliteFunctions_InResultSql(string expression, object expected)
        {
            // Functions are registered first, then a fresh comparison file is opened to run the
            // select.
            TestEnv.RegisterFunctions();
            TestEnv.NewComparisonFile();
            object value = AppMain.CurrentComparisonFile.ExecuteScalar("select " + expression);
            // A null expectation stands for SQL NULL, which comes back as DBNull.Value. Whole
            // results arrive as long and real results as double.
            Assert.Equal(expected ?? DBNull.Value, value);
        }
    }
}
