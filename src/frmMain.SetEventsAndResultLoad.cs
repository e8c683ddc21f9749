/*
 * Drives the set list and the compare-result screen of the main form. Set-grid events toggle a
 * set's run rows, rename a set, edit run notes and save a set as HTML. Command methods pick
 * dbCompare files, open one into AppMain.CurrentComparisonFile, and run a batch of comparisons
 * that share one run ID. The result loader wraps the chosen result query with standard columns and
 * a type filter, runs it against the current comparison file, and splits the rows into matching
 * left and right grids. The _loadedResultID and _resultDetailIsLoading fields carry state between
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DaldaTra.Common;
using DaldaTra.Controls.sbDataGridView;
using DaldaTra.SQLEditor;

namespace dbCompare {
	public partial class frmMain: Form {

		#region context menu and button events --------------------

		/// <summary>
		/// Writes the selected set's configuration HTML to a file the user picks, offering the
		/// set's name as the default file name.
		/// </summary>
		private void Handle_tsbSetSave_Click(Object sender, EventArgs e) {
			if(usrSelectedSet == null)
				return;
			String _setSaveFile = usrSelectedSet.Name;
			// Builds a regex character class from every escaped invalid file-name character, so
			// that a set named "Sales: Q1/Q2" is offered as "Sales Q1Q2".
			String pattern = "[";
			Char[] regexInvalidFileChars = Path.GetInvalidFileNameChars();
			foreach(Char invalidChar in regexInvalidFileChars)
				pattern += Regex.Escape(invalidChar.ToString());
			pattern += "]";

			Regex r = new Regex(pattern, RegexOptions.Compiled | RegexOptions.Singleline |
									RegexOptions.CultureInvariant);

			//Remove invalid chars

			_setSaveFile = r.Replace(_setSaveFile, "");			
			using(SaveFileDialog _dialogSaveSession = new SaveFileDialog()) {
				_dialogSaveSession.FileName = _setSaveFile;
				_dialogSaveSession.InitialDirectory = clsAppSettings.dbCompare_Application_LastSaveFolder;
				_dialogSaveSession.Title = "Save Set";
				_dialogSaveSession.CheckFileExists = false;
				_dialogSaveSession.CheckPathExists = true;
				_dialogSaveSession.OverwritePrompt = true;
				_dialogSaveSession.DefaultExt = "html";
				_dialogSaveSession.Filter = "HTML files (*.html)|*.html|All files (*.*)|*.*";
				_dialogSaveSession.RestoreDirectory = true;
				_dialogSaveSession.ValidateNames = true;
				if(_dialogSaveSession.ShowDialog(this) != DialogResult.OK)
					return;

				// The last-save folder is stored only after the user confirms, so a cancelled
				// dialog leaves the setting unchanged.
				clsAppSettings.dbCompare_Application_LastSaveFolder = new FileInfo(_dialogSaveSession.FileName).DirectoryName;
				_setSaveFile = _dialogSaveSession.FileName;
			}

			// The read-only attribute is cleared first so that opening the StreamWriter over an
			// existing read-only file does not fail.
			if(File.Exists(_setSaveFile) && (File.GetAttributes(_setSaveFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				File.SetAttributes(_setSaveFile, FileAttributes.Normal);

			// The false argument makes the writer overwrite the file rather than append to it.
			using(StreamWriter _streamWriter = new StreamWriter(_setSaveFile, false)) {
				_streamWriter.WriteLine(usrSelectedSet.SetConfigureHTML(false));
				_streamWriter.Flush();
				_streamWriter.Close();
			}
		}

		private void Handle_dgvManage_KeyDown(Object sender, KeyEventArgs e) {
			// Plus and minus keys, on the main or numeric keypad, both call the same toggle, which
			// expands or collapses according to the row's current toggle character.
			if((e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)) {
				if(!usrAppStateIsSelectedSet)
					return;

				this.usrToggleSet(this.usrSelectedSet.ID);
				return;
			}

			// F2 renames only when the app state allows set editing; usrEditSetName then applies
			// its own checks.
			if(e.KeyCode == Keys.F2 && usrAppStateCanEditSet) {
				usrEditSetName();
				return;
			}
		}

		private void Handle_dgvManage_CellDoubleClick(Object sender, DataGridViewCellEventArgs e) {
			// A double-click on the column header row arrives with RowIndex -1 and is ignored.
			if(e.RowIndex < 0)
				return;

			if(usrAppStateIsSelectedSet) {
				Handle_tsmiEditEdit_Click(null, null);
				return;
			}

			if(usrAppStateIsSelectedResult) {
				//force refresh of result tab since its changing content but same row/column...user shift-f2 to retrieve freshed dataset
				this.BeginInvoke(new Action(() => { this.tabMain.SelectTab(1); }));

				return;
			}

		}

		private void Handle_dgvManage_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs e) {
			// Only a click in the toggle column expands or collapses the set; clicks in other
			// columns are left to selection handling.
			if(e.ColumnIndex != _COL_MANAGE_TOGGLE)
				return;
			
			if(!usrAppStateIsSelectedSet)
				return;

			this.usrToggleSet(this.usrSelectedSet.ID);
			return;
		}

		/// <summary>
		/// Expands or collapses the run rows under a set and moves the run summary between the set
		/// row and its run rows.
		/// </summary>
		private void usrToggleSet(String setID) {
			Int32 _indexSelectedSet = -1;

			// A linear search for the row whose set-ID cell matches; if no row matches, nothing
			// changes.
			for(Int32 i = 0; i < _dgvManage.RowCount; i++) {
				if(_dgvManage[_COL_MANAGE_SET_ID, i].Value.ToString() != setID)
					continue;

				_indexSelectedSet = i;
				break;
			}
			if(_indexSelectedSet < 0)
				return;

			String _setToggle = _dgvManage[_COL_MANAGE_TOGGLE, _indexSelectedSet].Value.ToString();
			// Rows whose toggle cell holds neither the expand nor the collapse character cannot be
			// toggled, so the method stops here.
			if(_setToggle != SET_RESULTS_EXPAND_CHAR && _setToggle != SET_RESULTS_COLLAPSE_CHAR)
				return;

			// The character shown is the action the click performs: the expand character makes the
			// run rows visible and is then replaced by the collapse character.
			Boolean _isExpand = (_setToggle == SET_RESULTS_EXPAND_CHAR);
			Boolean _isContract = (_setToggle == SET_RESULTS_COLLAPSE_CHAR);

			// Run rows must directly follow their parent set row; the scan stops at the first row
			// whose trimmed parent-set ID differs.
			for(Int32 i = _indexSelectedSet + 1; i < _dgvManage.RowCount; i++) {
				if(_dgvManage[_COL_MANAGE_RUN_PARENT_SET_ID, i].Value.ToString().Trim() != setID)
					break;

				_dgvManage.Rows[i].Visible = _isExpand;
			}

			// The image index column stores the set's image index as text; a non-numeric value makes Parse
			// throw.
			Int32 _imageIndex = Int32.Parse(_dgvManage[_COL_MANAGE_RESULT_IMAGE_INDEX, _indexSelectedSet].Value.ToString());

			// On expand, the set icon is replaced by the blank image unless the set is marked not
			// run; on collapse, the icon is restored from imgSets at the stored index.
			if(_isExpand) {
				_dgvManage[_COL_MANAGE_TOGGLE, _indexSelectedSet].Value = SET_RESULTS_COLLAPSE_CHAR;
				if(_imageIndex != _ICO_SET_NOT_RUN)
					_dgvManage[_COL_MANAGE_IMAGE, _indexSelectedSet].Value = imgApp.Images[_ICO_NOTHING];
			}
			else {
				_dgvManage[_COL_MANAGE_TOGGLE, _indexSelectedSet].Value = SET_RESULTS_EXPAND_CHAR;
				_dgvManage[_COL_MANAGE_IMAGE, _indexSelectedSet].Value = imgSets.Images[_imageIndex];
			}

			// The result-values cell holds six slash-separated fields, in the same order as the
			// summary columns written below; for example "a/10/2/3/1/0" puts 10 in exact matches
			// and 0 in right orphans.
			String[] _setComments = _dgvManage[_COL_MANAGE_RESULT_VALUES, _indexSelectedSet].Value.ToString().Split('/');
			// When collapsing with exactly six fields, the summary is copied onto the set row;
			// when expanding, or when the count differs, the summary cells are blanked.
			if(_isContract && _setComments.Length == 6) {
				_dgvManage[_COL_MANAGE_LAST_RUN_TS, _indexSelectedSet].Value = _setComments[0];
				_dgvManage[_COL_MANAGE_MATCH_EXACT_ROWS, _indexSelectedSet].Value = _setComments[1];
				_dgvManage[_COL_MANAGE_MATCH_APPROX_ROWS, _indexSelectedSet].Value = _setComments[2];
				_dgvManage[_COL_MANAGE_DIFF_ROWS, _indexSelectedSet].Value = _setComments[3];
				_dgvManage[_COL_MANAGE_LEFT_ORPHAN_ROWS, _indexSelectedSet].Value = _setComments[4];
				_dgvManage[_COL_MANAGE_RIGHT_ORPHAN_ROWS, _indexSelectedSet].Value = _setComments[5];
				return;
			}

			_dgvManage[_COL_MANAGE_LAST_RUN_TS, _indexSelectedSet].Value = String.Empty;
			_dgvManage[_COL_MANAGE_MATCH_EXACT_ROWS, _indexSelectedSet].Value = String.Empty;
			_dgvManage[_COL_MANAGE_MATCH_APPROX_ROWS, _indexSelectedSet].Value = String.Empty;
			_dgvManage[_COL_MANAGE_DIFF_ROWS, _indexSelectedSet].Value = String.Empty;
			_dgvManage[_COL_MANAGE_LEFT_ORPHAN_ROWS, _indexSelectedSet].Value = String.Empty;
			_dgvManage[_COL_MANAGE_RIGHT_ORPHAN_ROWS, _indexSelectedSet].Value = String.Empty;
			return;
		}

		/// <summary>
		/// Renames the set under the current cell through a dialog, saves the name, and updates
		/// only the displayed cell.
		/// </summary>
		private void usrEditSetName() {
			if(_dgvManage.CurrentCell == null)
				return;

			// Rename is reachable only from the name column and never for run sets.
			if(_dgvManage.CurrentCell.ColumnIndex != _COL_MANAGE_NAME)
				return;

			// Grouping rows carry a reserved ID and have no entry to rename, so they are skipped
			// before the _sets lookup.
			if(_dgvManage[_COL_MANAGE_SET_ID, _dgvManage.CurrentCell.RowIndex].Value.ToString() == _GROUPING_ROW_ID)
				return;

			// The _sets dictionary is keyed by the set-ID cell text; an ID missing from it makes
			// the indexer throw.
			clsDataCompareSet _set = _sets[_dgvManage[_COL_MANAGE_SET_ID, _dgvManage.CurrentCell.RowIndex].Value.ToString()];
			if(_set.IsRun)
				return;

			using(frmRenameSet _frm = new frmRenameSet()) {
				_frm.usrSetName = _set.Name;
				if(_frm.ShowDialog(this) != DialogResult.OK)
					return;

				// An unchanged name skips the save, so closing the dialog with OK but no edit does
				// not write to the file.
				if(_set.Name == _frm.usrSetName)
					return;

				_set.Name = _frm.usrSetName;
				_set.SaveSetGroupNameComments();

				//update current display row
				_dgvManage[_COL_MANAGE_NAME, _dgvManage.CurrentCell.RowIndex].Value = _set.Name;
			}
		}

		/// <summary>
		/// Lets the user edit the notes and pass/fail flag of run setID, then saves them and
		/// reloads the set list with that run selected.
		/// </summary>
		private void usrResultEdit(String setID) {
			if(this.usrSelectedResult == null)
				return;

			using(frmEditResults _frm = new frmEditResults()) {
				// The dialog title joins the set name and run timestamp, giving for example
				// "result: Orders @ 2020-01-31 10:00:00".
				_frm.Text = String.Format("result: {0} @ {1}", _sets[setID].Name, _sets[setID].RunTs);
				_frm.usrResultNotes = _sets[setID].RunComments;
				_frm.usrRunPassFail = _sets[setID].RunPassFail;
				if(_frm.ShowDialog(this) != DialogResult.OK)
					return;

				// The edited values are copied back only on OK; on cancel the method returns
				// before the save and the reload.
				_sets[setID].RunComments = _frm.usrResultNotes;
				_sets[setID].RunPassFail = _frm.usrRunPassFail;
			}

			_sets[setID].SaveRunCommentPassFail();

			//refresh displayed set
			usrLoadSets(false, setID);

		}

		#endregion
		#region app command methods
		/// <summary>
		/// Runs a user-chosen batch of comparisons one after another, then reloads the set list.
		/// </summary>
		private void usrDataCompareStart() {
			if(_dgvManage.DataSource == null)
				return;

			if(_dgvManage.Rows.Count == 0)
				return;

			List<clsDataCompareSet> _availableSets = new List<clsDataCompareSet>();
			// Deleted sets and run sets are excluded from the choice, and each remaining set is
			// passed to the dialog as a clone.
			foreach(clsDataCompareSet _set in _sets.Values) {
				if(_set.IsDeleted)
					continue;

				if(_set.IsRun)
					continue;

				_availableSets.Add(_set.Clone(true));
			}

			List<clsDataCompareSet> _selectedSets = new List<clsDataCompareSet>();
			using(frmSelectSets _frm = new frmSelectSets(_availableSets, usrSelectedSet)) {
				if(_frm.ShowDialog(this) != DialogResult.OK)
					return;

				_selectedSets = _frm.usrSelectedSets;
				String _runGUID;
				{
					Guid _g = Guid.NewGuid();
					// One GUID, with dashes changed to underscores so it holds only letters,
					// digits and underscores, is shared as RunID by every set in the batch.
					_runGUID = _g.ToString().Replace('-', '_');
				}

				// For each selected set, the set is saved, its run record is initialized, and its
				// compare tables are prepared, all before any comparison executes.
				foreach(clsDataCompareSet _set in _selectedSets) {
					_set.SaveSet();
					_set.RunStatus = "Not Executed";
					_set.RunTs = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					_set.RunID = _runGUID;
					_set.InitializeRunSummaryTable();
					_set.SaveRunInitialize();
					_set.PrepareCompare(); //create actual compare tables for capture side

				}
			}

			if(_selectedSets.Count == 0)
				return;

			String _newRunIDToSelect = String.Empty;
			try {
				Int32 _setCounter = 1;
				foreach(clsDataCompareSet _set in _selectedSets) {
					// The first set's ID is remembered so the reload in finally can select it.
					if(_setCounter == 1)
						_newRunIDToSelect = _set.ID;

					clsComparison _newComparison = new clsComparison(_set, AppMain.CurrentComparisonFile);

					// The counter is incremented inside the format call, so the first message
					// reads "(1 of 3)" and the next reads "(2 of 3)".
					String _statusMessage = String.Format("({0} of {1}) - Executing Comparision '{2}' ...", _setCounter++, _selectedSets.Count, _set.Name);
					// The cancel form is shown modally while the comparison runs, and its dialog
					// result is ignored; the outcome is read from IsError and IsCanceled
					// afterwards.
					using(frmCancelCompare _frmCancelCompare = new frmCancelCompare(_newComparison, _statusMessage)) {
						_frmCancelCompare.ShowDialog(this);
					}
					// An error or a cancel stops the rest of the batch, but the sets that already
					// ran stay saved.
					if(_newComparison.IsError) {
						MessageBox.Show(this, _newComparison.ErrorMessage, this.Text);
						break;
					}

					if(_newComparison.IsCanceled)
						break;
				}
			}
			catch(Exception ex) {
				MessageBox.Show(this, ex.Message, this.Text);
			}
			finally {
				// The finally block clears the status and reloads the sets even when the loop
				// threw or stopped early.
				usrClearStatus();

				usrLoadSets(false, _newRunIDToSelect);
			}
		}

		/// <summary>
		/// Returns the chosen dbCompare file path, or an empty string when the dialog is cancelled.
		/// </summary>
		private String usrOpenFileDialog() {
			using(OpenFileDialog _dialogOpenFile = new OpenFileDialog()) {
				_dialogOpenFile.InitialDirectory = clsAppSettings.dbCompare_Application_LastSessionFolder;
				_dialogOpenFile.FileName = String.Empty;
				_dialogOpenFile.Title = "Open dbCompare File";
				_dialogOpenFile.CheckFileExists = true;
				_dialogOpenFile.CheckPathExists = true;
				_dialogOpenFile.Multiselect = false;
				_dialogOpenFile.DefaultExt = "dbc";
				_dialogOpenFile.Filter = "dbCompare files (*.dbc,*.dbcomp)|*.dbc;*.dbcomp|All files (*.*)|*.*";
				_dialogOpenFile.RestoreDirectory = true;
				_dialogOpenFile.ValidateNames = true;
				if(_dialogOpenFile.ShowDialog(this) != DialogResult.OK)
					return String.Empty;

				// The folder and file name are both stored for the next session, and only after
				// the user confirms.
				clsAppSettings.dbCompare_Application_LastSessionFolder = new FileInfo(_dialogOpenFile.FileName).DirectoryName;
				clsAppSettings.dbCompare_Application_LastSessionFile = new FileInfo(_dialogOpenFile.FileName).Name;

				return _dialogOpenFile.FileName;
			}
		}

		/// <summary>
		/// Asks for a path for a new dbCompare file, asking before overwrite, and returns an empty
		/// string on cancel.
		/// </summary>
		private String usrNewFileDialog() {
			using(SaveFileDialog _dialogSaveFile = new SaveFileDialog()) {
				_dialogSaveFile.InitialDirectory = clsAppSettings.dbCompare_Application_LastSessionFolder;
				_dialogSaveFile.Title = "Create New dbCompare File";
				_dialogSaveFile.CheckFileExists = false;
				_dialogSaveFile.CheckPathExists = true;
				_dialogSaveFile.OverwritePrompt = true;
				_dialogSaveFile.DefaultExt = "dbc";
				_dialogSaveFile.Filter = "dbCompare files (*.dbc,*.dbcomp)|*.dbc;*.dbcomp|All files (*.*)|*.*";
				_dialogSaveFile.RestoreDirectory = true;
				_dialogSaveFile.ValidateNames = true;
				if(_dialogSaveFile.ShowDialog(this) != DialogResult.OK)
					return String.Empty;

				clsAppSettings.dbCompare_Application_LastSessionFolder = new FileInfo(_dialogSaveFile.FileName).DirectoryName;
				clsAppSettings.dbCompare_Application_LastSessionFile = new FileInfo(_dialogSaveFile.FileName).Name;

				return _dialogSaveFile.FileName;
			}
		}

		/// <summary>
		/// Records the file in recent history, shows it in the title bar, and makes it the current
		/// comparison file before the sets are loaded.
		/// </summary>
		private void usrDataCompareOpenFile(String fileName) {
			//Save Recent History
			clsAppSettings.dbCompare_RecentFileInsertUpdate(DateTime.Now, fileName);

			this.Text = String.Format("{0} - [{1}]", "dbCompare 3.0", fileName);

			// Later code in this form, such as GetDataTable and ExecuteScalar in the result
			// loader, reads AppMain.CurrentComparisonFile, so it must be assigned before loading.
			AppMain.CurrentComparisonFile = new clsCompareDb(fileName);

			usrLoadSets(false);
		}
		#endregion app command methods

		#region result screen
		/// <summary>
		/// Unbinds all four detail grids and resets the remembered row and column positions to -1,
		/// the no-position value.
		/// </summary>
		private void usrCompareResultsClear() {
			// Clearing _loadedResultID makes the next usrCompareResultLoadDetail reload even when
			// the same result is selected again.
			_loadedResultID = String.Empty;
			// The loading flag is held true while the grids are unbound, the same pattern the
			// loader uses around its own grid changes.
			_resultDetailIsLoading = true;
			_dgvCompareDetailLeft.DataSource = null;
			_dgvCompareDetailRight.DataSource = null;
			_dgvCompareDetailBottom.DataSource = null;
			_dgvCompareDetailMiddle.DataSource = null;
			_resultDetailIsLoading = false;
			_resultDetailLastRowLeft = -1;
			_resultDetailLastRowRight = -1;
			_resultDetailLastRowMiddle = -1;
			_resultDetailLastColLeft = -1;
			_resultDetailLastColRight = -1;
			tsslResultsRowCount.Text = String.Empty;
			tsbResultsCustomFilter.Checked = false;
			tsbResultsShowHideColumns.Checked = false;
		}

		/// <summary>
		/// Loads the selected result into the detail grids unless it is already loaded; with no
		/// selection, the screen is cleared.
		/// </summary>
		private void usrCompareResultLoadDetail() {
			if(usrSelectedResult == null) {
				usrCompareResultsClear();
				return;
			}

			if(_loadedResultID == usrSelectedResult.ID)
				return; //still same result, no work

			//custom select filter is independent of other two display types
			switch(usrSelectedResult.DisplayFilterType) {
				case ResultDisplayFilterEnum.ColumnSelect:
					tsbResultsCustomFilter.Checked = false;
					tsbResultsShowHideColumns.Checked = true;
					break;
				case ResultDisplayFilterEnum.CustomSelect:
					tsbResultsCustomFilter.Checked = true;
					tsbResultsShowHideColumns.Checked = false;
					break;
				default:
					tsbResultsCustomFilter.Checked = false;
					tsbResultsShowHideColumns.Checked = false;
					break;
			}

			usrLoadResultDetailLeftRightDataGridviews();
			_dgvCompareDetailLeft.Focus();
			// The ID is stored only after a load, so a load that throws inside the loader still
			// records it and is not retried for the same result.
			_loadedResultID = usrSelectedResult.ID; //save copy to know if result should be reloaded after a refresh

		}

		/// <summary>
		/// The overload with -1 loads without restoring a column position.
		/// </summary>
		private void usrLoadResultDetailLeftRightDataGridviews() {
			usrLoadResultDetailLeftRightDataGridviews(-1);
		}
		/// <summary>
		/// orchestration of loading both left and right identical data grids from their respective result query extracts
		/// in order to enable the effect of ceding the whole panel to one result data grid or another.
		/// </summary>
		private void usrLoadResultDetailLeftRightDataGridviews(Int32 currentColumnIndex) {
			if(usrSelectedResult == null)
				return;

			_resultDetailIsLoading = true;
			try {
				// The panel is hidden and the UI is pumped once after unbinding, so the cleared
				// grids repaint before the query runs.
				pnlCompareDetail.Visible = false;
				Cursor = Cursors.WaitCursor;
				usrSetStatus(String.Format("Loading: '{0}'", usrSelectedResult.Name));

				_dgvCompareDetailLeft.DataSource = null;
				_dgvCompareDetailRight.DataSource = null;
				_dgvCompareDetailBottom.DataSource = null;
				_dgvCompareDetailMiddle.DataSource = null;
				Application.DoEvents();

				_resultDetailLastRowLeft = -1;
				_resultDetailLastRowRight = -1;
				_resultDetailLastRowMiddle = -1;
				_resultDetailLastColLeft = -1;
				_resultDetailLastColRight = -1;

				_dgvCompareDetailLeft.SelectionMode = DataGridViewSelectionMode.CellSelect;
				_dgvCompareDetailRight.SelectionMode = DataGridViewSelectionMode.CellSelect;
				_dgvCompareDetailBottom.SelectionMode = DataGridViewSelectionMode.CellSelect;
				_dgvCompareDetailMiddle.SelectionMode = DataGridViewSelectionMode.CellSelect;
				String _sql = String.Empty;

				// ColumnSelect uses the full result SQL, CustomSelect uses the user's stored
				// query, and any other type asks ResultSQL(true) for a narrower column list.
				switch(usrSelectedResult.DisplayFilterType) {
					case ResultDisplayFilterEnum.ColumnSelect: //default; all columns
						//just select all columns 
						_sql = usrSelectedResult.ResultSQL(false);
						break;
					case ResultDisplayFilterEnum.CustomSelect:
						_sql = usrSelectedResult.CustomResultSQL.Trim();
						break;
					default:
						//select only match and difference columns
						_sql = usrSelectedResult.ResultSQL(true);
						break;
				}

				//make this standard for getting clean sql of irrelevant comment
				usrSQLEditor.usrText = _sql;
				_sql = usrSQLEditor.usrTextNoComment.Trim();

				// The query must start with the word select; otherwise an exception is thrown and
				// reported by the catch.
				Regex r = new Regex(@"^select\b", RegexOptions.IgnoreCase);
				Match m = r.Match(_sql);
				if(!m.Success)
					throw new Exception("invalid result query");

				//insert standard column after select (so _row is always first column)
				StringBuilder _sqlstmt = new StringBuilder();
				// Substring(6) drops the leading "select", so "select a from t" becomes "select
				// _row, <type expr>, a from t", with _row and _type always at columns 0 and 1.
				_sqlstmt.Append("select\n_row\n,case when _type in ('l','r') then 'o' else _type end as _type\n,");
				_sqlstmt.Append(_sql.Substring(6));

				//filter second grid to compress left & right orphan typing

				Regex rx = new Regex(@"\bwhere\b", RegexOptions.IgnoreCase);
				m = rx.Match(_sqlstmt.ToString());
				if(m.Success) {
					// When a where clause exists, its condition is wrapped in parentheses
					// (inserted after the five letters of "where" and at the end), so the appended
					// "and _type ..." applies to the whole condition.
					_sqlstmt = _sqlstmt.Insert(m.Index + 5, "\n(\n"); //insert subselect paren
					_sqlstmt = _sqlstmt.Append("\n)\n"); //insert subselect paren
					switch(_currentResultsShowSelection) {
						case ResultsShowEnum.ResultsShowOrphans:
							_sqlstmt.Append("\nand _type in ('l','r')");
							break;
						case ResultsShowEnum.ResultsShowLeftOrphans:
							_sqlstmt.Append("\nand _type = 'l'");
							break;
						case ResultsShowEnum.ResultsShowRightOrphans:
							_sqlstmt.Append("\nand _type = 'r'");
							break;
						case ResultsShowEnum.ResultsShowDifferences:
							_sqlstmt.Append("\nand _type = 'x'");
							break;
						case ResultsShowEnum.ResultsShowDifferencesAndOrphans:
							_sqlstmt.Append("\nand _type in ('l','r','x')");
							break;
						case ResultsShowEnum.ResultsShowMatches:
							_sqlstmt.Append("\nand _type = '='");
							break;
						case ResultsShowEnum.ResultsShowApproxMatches:
							_sqlstmt.Append("\nand _type = '~'");
							break;
					}
				}
				else {
					// Without a where clause the type filter starts a new one; for any show
					// selection not listed here, no filter is added.
					switch(_currentResultsShowSelection) {
						case ResultsShowEnum.ResultsShowOrphans:
							_sqlstmt.Append("\nwhere _type in ('l','r')");
							break;
						case ResultsShowEnum.ResultsShowLeftOrphans:
							_sqlstmt.Append("\nwhere _type = 'l'");
							break;
						case ResultsShowEnum.ResultsShowRightOrphans:
							_sqlstmt.Append("\nwhere _type = 'r'");
							break;
						case ResultsShowEnum.ResultsShowDifferences:
							_sqlstmt.Append("\nwhere _type = 'x'");
							break;
						case ResultsShowEnum.ResultsShowDifferencesAndOrphans:
							_sqlstmt.Append("\nwhere _type in ('l','r','x')");
							break;
						case ResultsShowEnum.ResultsShowMatches:
							_sqlstmt.Append("\nwhere _type = '='");
							break;
						case ResultsShowEnum.ResultsShowApproxMatches:
							_sqlstmt.Append("\nwhere _type = '~'");
							break;
					}
				}


				// Ordering by column 1 sorts on _row, so the left and right tables built from the
				// same rows line up row for row.
				_sqlstmt.Append("\norder by 1");
				// A max-rows entry such as "1,000" becomes "limit 1000"; the "All" entry adds no
				// limit.
				if(tscboResultsMaxRows.Text.Trim().Length > 0 && tscboResultsMaxRows.SelectedItem.ToString() != "All")
					_sqlstmt.Append(String.Format("\nlimit {0}", tscboResultsMaxRows.SelectedItem.ToString().Trim().Replace(",", String.Empty)));

				DataTable _myResultsLeft = AppMain.CurrentComparisonFile.GetDataTable(_sqlstmt.ToString());
				// The right table is a full copy, so both tables hold the same rows and start with
				// the same columns.
				DataTable _myResultsRight = _myResultsLeft.Copy();
				char[] _trimChars = new char[] { '[', ']' };
				// Walking backwards from the last column down to index 2 keeps each removal from
				// shifting the columns still to be visited, and leaves _row and _type untouched.
				for(Int32 colCounter = _myResultsLeft.Columns.Count - 1; colCounter >= 2; colCounter--) { //backward so delete doesn't reshuffle
																										 //have to trim after using .Copy if not then only new copy gets trimmed 
					_myResultsLeft.Columns[colCounter].ColumnName = _myResultsLeft.Columns[colCounter].ColumnName.Trim(_trimChars);
					_myResultsRight.Columns[colCounter].ColumnName = _myResultsRight.Columns[colCounter].ColumnName.Trim(_trimChars);
					if(_myResultsLeft.Columns[colCounter].ColumnName.StartsWith("rt_"))
						_myResultsLeft.Columns.RemoveAt(colCounter);

					if(_myResultsRight.Columns[colCounter].ColumnName.StartsWith("lf_"))
						_myResultsRight.Columns.RemoveAt(colCounter);
				}

				// The loop removes the first three characters of each data column name, so
				// "lf_amount" becomes "amount"; it pairs columns by index, so both tables must be
				// left with the same number of columns.
				for(Int32 colCounter = 2; colCounter < _myResultsLeft.Columns.Count; colCounter++) {
					_myResultsLeft.Columns[colCounter].ColumnName = _myResultsLeft.Columns[colCounter].ColumnName.Substring(3);
					_myResultsRight.Columns[colCounter].ColumnName = _myResultsRight.Columns[colCounter].ColumnName.Substring(3);
				}

				usrSetStatus("Loading Results");

				_dgvCompareDetailLeft.DataSource = _myResultsLeft;
				_dgvCompareDetailRight.DataSource = _myResultsRight;

				// Freezing through column 1 keeps _row and _type in view while the data columns
				// scroll.
				_dgvCompareDetailLeft.Columns[1].Frozen = true;
				_dgvCompareDetailRight.Columns[1].Frozen = true;

				// The captured-row count comes from the set_<ID>_tb table, regardless of filter or
				// limit, and is shown next to the displayed count.
				Int32 _reportedRows = Convert.ToInt32(AppMain.CurrentComparisonFile.ExecuteScalar(String.Format("select count(*) from set_{0}_tb", usrSelectedResult.ID)));
				tsslResultsRowCount.Text = String.Format("{0} displayed rows ({1} captured rows)", _dgvCompareDetailLeft.RowCount.ToString("#,##0"), _reportedRows.ToString("#,##0"));

				if(_isShowWhitespaceNulls) {
					usrSetStatus("Formatting Result Whitespace");
					usrShowWhitespace(true);
				}


				// set definitions
				_dgvcsDifference = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsDifference.ForeColor = Color.Red;

				_dgvcsDifferenceKey = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsDifferenceKey.BackColor = Color.LightYellow;

				_dgvcsOrphanData = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsOrphanData.ForeColor = Color.Blue;

				_dgvcsOrphanKey = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsOrphanKey.ForeColor = Color.Blue;
				_dgvcsOrphanKey.BackColor = Color.LightYellow;

				_dgvcsMatchData = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsMatchData.ForeColor = Color.DarkGray;

				_dgvcsMatchKey = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsMatchKey.ForeColor = Color.DarkGray;
				_dgvcsMatchKey.BackColor = Color.LightYellow;

				_dgvcsIgnored = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsIgnored.ForeColor = Color.Gray;
				_dgvcsIgnored.BackColor = Color.WhiteSmoke;

				_dgvcsControl = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsControl.BackColor = Color.Gainsboro;

				_dgvcsOrphanEmptyRow = new DataGridViewCellStyle(_dgvCompareDetailLeft.DefaultCellStyle);
				_dgvcsOrphanEmptyRow.BackColor = Color.WhiteSmoke;

				usrSetStatus("Configuring Results");

				// The _row and _type columns get blank headers and sit as control columns at the
				// left of each grid.
				_dgvCompareDetailLeft.Columns[0].HeaderText = String.Empty;
				_dgvCompareDetailRight.Columns[0].HeaderText = String.Empty;
				_dgvCompareDetailLeft.Columns[1].HeaderText = String.Empty;
				_dgvCompareDetailRight.Columns[1].HeaderText = String.Empty;
				usrSetResultColumnWidths(ResultAutoSizeModeEnum.DisplayedCellsExceptHeader);

				_resultDetailIsLoading = true;
				// Sorting is disabled in both grids so they keep the _row order from the query and
				// stay aligned.
				foreach(DataGridViewColumn _column in _dgvCompareDetailLeft.Columns) {
					_column.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				foreach(DataGridViewColumn _column in _dgvCompareDetailRight.Columns) {
					_column.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				//tag differences display counts in headers
				Dictionary<String, String> _differenceCounts = new Dictionary<string, string>();
				foreach(DataRow _differenceColumn in usrSelectedResult.Columns.ColumnTable.Rows) {
					_differenceCounts.Add(_differenceColumn["left_name"].ToString(), _differenceColumn["difference_count"].ToString());
				}
				// Difference columns get a red header with their count appended in both grids, for
				// example "amount (12)", looked up by the stripped left column name.
				for(Int32 i = 2; i < _dgvCompareDetailLeft.ColumnCount; i++) {
					if(usrSelectedResult.ColumnIsDifference(_dgvCompareDetailLeft.Columns[i].Name)) {
						_dgvCompareDetailLeft.Columns[i].HeaderCell.Style.ForeColor = Color.Red;
						_dgvCompareDetailRight.Columns[i].HeaderCell.Style.ForeColor = Color.Red;
						_dgvCompareDetailLeft.Columns[i].HeaderText = _dgvCompareDetailLeft.Columns[i].HeaderText + " (" + _differenceCounts[_myResultsLeft.Columns[i].ColumnName] + ")";
						_dgvCompareDetailRight.Columns[i].HeaderText = _dgvCompareDetailRight.Columns[i].HeaderText + " (" + _differenceCounts[_myResultsLeft.Columns[i].ColumnName] + ")";
					}

				}

				// When a column index is given and rows exist, the current cell is set on row 0 of
				// that column in both grids to restore the previous position.
				if(currentColumnIndex >= 0 && _dgvCompareDetailLeft.RowCount > 0) {
					_resultDetailIsLoading = true;
					_dgvCompareDetailLeft.CurrentCell = _dgvCompareDetailLeft[currentColumnIndex, 0];
					_dgvCompareDetailRight.CurrentCell = _dgvCompareDetailRight[currentColumnIndex, 0];
					// Horizontal scrolling is restored only past the frozen control columns, and a
					// failure to scroll is ignored rather than aborting the load.
					if(currentColumnIndex > 1) {
						try {
							_dgvCompareDetailLeft.FirstDisplayedScrollingColumnIndex = currentColumnIndex;
							_dgvCompareDetailRight.FirstDisplayedScrollingColumnIndex = currentColumnIndex;
						}
						catch { 
							//usrControlFreeze got called early
						}
					} //else dgv1 already sorted to 1st column and resetting first columnindex throws error
				}
			}
			catch(Exception ex) {
				// On any failure the cursor is reset before the error box appears, and the finally
				// block still restores the panel and status.
				Cursor = Cursors.Default;
				AppMain.AppMessageBoxError(ex.Message);
			}
			finally {
				// The loading flag is lowered before the current-cell handler is called, so the
				// handler runs on the newly loaded grids.
				_resultDetailIsLoading = false;
				pnlCompareDetail.Visible = true;
				Cursor = Cursors.Default;
				_dgvCompareDetailLeft.Cursor = Cursors.Default;
				_dgvCompareDetailRight.Cursor = Cursors.Default;
				_dgvCompareDetailBottom.Cursor = Cursors.Default;

				usrClearStatus();
				Handle_dgvCompareDetailLeft_CurrentCellChanged(null, null);
			}
		}

		#endregion result screen
	}
}
