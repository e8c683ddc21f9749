using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DaldaTra.StandardFunctions;
using DaldaTra.Database;

namespace dbCompare {
    class AppMain {
        public const string AppTitle = "dbCompare 3.0";
        public const string AppNewComparisonName = "New Comparison";

        public static frmMain AppForm;

        /// <summary>
        /// These one-character codes mark each compared row's outcome. Their values may be stored
        /// or matched as text, so changing them changes what existing rows read as.
        /// </summary>
        public const string ROW_TYPE_MATCH_EQUAL    = "=";      // All keys and comparison columns are equal
        public const string ROW_TYPE_MATCH_APPROX   = "~";      // All keys are equal and comparison columns are approximately equal
        public const string ROW_TYPE_DIFFERENCE     = "x";      // All keys are equal and it has one or more differences on comparison columns
        public const string ROW_TYPE_ORPHAN_LEFT    = "l";      // Does not exist in the right database or right query
        public const string ROW_TYPE_ORPHAN_RIGHT   = "r";      // Does not exist in the left database or left query

        /// <summary>
        /// This holds the comparison currently open, and it is null when none is loaded. Callers
        /// must check for null before use.
        /// </summary>
        private static clsCompareDb _currentComparisonFile = null;
        /// <summary>
        /// Get or set the remote database comparison file used in the current comparison.
        /// </summary>
        public static clsCompareDb CurrentComparisonFile {
            get { return _currentComparisonFile; }
            set { _currentComparisonFile = value; }
        }

        /// <summary>
        /// The dictionary is shared across the whole application. A duplicate reference key throws
        /// on Add, while assigning through the indexer replaces the entry.
        /// </summary>
        private static Dictionary<string, clsDatabase> _databases = new Dictionary<string, clsDatabase>();

        /// <summary>
        /// Gets the dictionary of databases (remotes and locals) keyed by a database 'reference' string.
        /// </summary>
        public static Dictionary<string, clsDatabase> Databases {
            get { return _databases; }
        }

        /// <summary>
        /// Returns false and shows an info box when the name is rejected. Invalid file-name
        /// characters come from the platform set, and '%' and '?' are checked on their own as well.
        /// A null name throws before any check runs.
        /// </summary>
        public static bool IsValidSetName(string name) {
            // Do not allow % \ / : * ? " < > | characters in the set name as they will cause a
            // problem when saving.
            if (name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 ||
                name.IndexOf('%') >= 0 || name.IndexOf('?') >= 0) {
                AppMessageBoxInfo("A set name cannot contain any of the following characters:\n    % \\ / : * ? \" < > |");
                return false;
            } else
                return true;
        }

        /// <summary>
        /// The capitalised word marks the default button. Here Yes is the default, so pressing
        /// Enter confirms.
        /// </summary>
        public static DialogResult AppMessageBoxQuestion_YES_No(string text) {
            return AppMessageBoxQuestion_YES_No(text, AppTitle);
        }

        public static DialogResult AppMessageBoxQuestion_YES_No(string text, string caption) {
            // All boxes are owned by clsMain.frmMain, not by AppForm, so they stay modal to that
            // window.
            return MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

		/// <summary>
		/// No is the default (Button2), so pressing Enter declines. Use this one for destructive or
		/// irreversible questions.
		/// </summary>
		public static DialogResult AppMessageBoxQuestion_yes_NO(string text) {
			return AppMessageBoxQuestion_yes_NO(text, AppTitle);
		}

		public static DialogResult AppMessageBoxQuestion_yes_NO(string text, string caption) {
			return MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}

		public static void AppMessageBoxInfo(string text) {
            AppMessageBoxInfo(text, AppTitle);
        }

        /// <summary>
        /// This only changes the caption. It is still shown as an info box.
        /// </summary>
        public static void AppMessageBoxNotYetDone(string text) {
            AppMessageBoxInfo(text, "Not Yet Done");
        }

        public static void AppMessageBoxInfo(string text, string caption) {
            MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void AppMessageBoxWarning(string text) {
            AppMessageBoxWarning(text, AppTitle);
        }

        public static void AppMessageBoxWarning(string text, string caption) {
            MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void AppMessageBoxError(string text) {
            AppMessageBoxError(text, AppTitle);
        }

        public static void AppMessageBoxError(string text, string caption) {
            MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
