/*
 * Starts the WinForms application: it registers custom SQLite functions, routes unhandled
 * UI-thread exceptions to an error box, and runs the main form, which it keeps in a static field
 * for the handler.
 */
using System;
using System.Windows.Forms;
using DaldaTra.Database;

namespace dbCompare
{
    public static class clsMain
    {
        public static frmMain frmMain;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Late binding of user-defined functions
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteReplicate));
            // Registration happens before the main form exists, so any SQLite connection the form
            // opens later can use these functions in its SQL.
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteRegExpLike));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteRegExpInStr));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteRegExpSubStr));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteRPad));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteLPad));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLitePatternA9));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLitePatternX));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteCDate));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteCDateFmt));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteSqrt));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(MySQLiteMD5));
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(CobolSNumToInt));
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(HandleAppThreadException);
            // This mode and the compatible-text-rendering default must both be set before any
            // window is created, which is why they come before frmMain is constructed.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.Automatic);
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            frmMain = new frmMain();
            AppMain.AppForm = frmMain;
            System.Windows.Forms.Application.Run(frmMain);
        }

        /// <summary>
        /// With the main form present, it first calls usrResetBooleanHandlingVariablesToDefault and
        /// then reports through AppMain; without it, the handler falls back to a plain MessageBox
        /// titled with the application name.
        /// </summary>
        private static void HandleAppThreadException(object sender, System.Threading.ThreadExceptionEventArgs eargs)
        {
            if (clsMain.frmMain != null)
            {
                frmMain.usrResetBooleanHandlingVariablesToDefault();
                AppMain.AppMessageBoxError(eargs.Exception.Message);
            }
            else
            {
                MessageBox.Show(eargs.Exception.Message, string.Format("{0} Error", "dbCompare 3.0"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
