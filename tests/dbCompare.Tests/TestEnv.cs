using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dbCompare;

namespace dbCompare.Tests
{
    /// <summary>
    /// Shared helpers: temporary .dbc files, the main form made as clsMain.Main makes it, and calls
    /// of its private handlers. The settings live in XDG_CONFIG_HOME, which tests/run.sh points at
    /// a new folder.
    /// </summary>
    internal static class TestEnv
    {
        public const string PostgreSql = "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=dbcompare;Uid=dbcompare;Pwd=dbcompare;";
        public const string MariaDb = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=dbcompare;Uid=dbcompare;Pwd=dbcompare;";

        public const string LeftSql = "select id, name, amount as amount__TOL_0x1 from t_left order by id";
        public const string RightSql = "select id, name, amount from t_right order by id";
        private static bool _isTablesMade;

        /// <summary>
        /// t_left on PostgreSQL and t_right on MariaDB: ids 1 and 6 match exactly, 3 within the
        /// 0.1 tolerance, 2 differs, 4 is only left and 5 only right.
        /// </summary>
        public static void MakeTables()
        {
            if (_isTablesMade) return;
            Execute(PostgreSql, "drop table if exists t_left", "create table t_left (id int, name varchar(20), amount numeric(10,2))",
                "insert into t_left values (1,'a',1.00),(2,'b',2.00),(3,'c',3.00),(4,'d',4.00),(6,'f',6.00)");
            Execute(MariaDb, "drop table if exists t_right", "create table t_right (id int, name varchar(20), amount decimal(10,2))",
                "insert into t_right values (1,'a',1.00),(2,'b',2.50),(3,'c',3.05),(5,'e',5.00),(6,'f',6.00)");
            _isTablesMade = true;
        }

        public static void Execute(string connection, params string[] statements)
        {
            using (var odbc = new System.Data.Odbc.OdbcConnection(connection))
            {
                odbc.Open();
                foreach (string statement in statements)
                    using (var command = new System.Data.Odbc.OdbcCommand(statement, odbc)) command.ExecuteNonQuery();
            }
        }

        /// <summary>A saved set over the test tables, in the current file.</summary>
        public static clsDataCompareSet NewSet(string name)
        {
            MakeTables();
            clsDataCompareSet set = new clsDataCompareSet();
            set.Name = name;
            set.LeftConnection = PostgreSql;
            set.RightConnection = MariaDb;
            set.LeftSQL = LeftSql;
            set.RightSQL = RightSql;
            set.SaveSet();
            return set;
        }

        /// <summary>The main form with a new comparison file open.</summary>
        public static frmMain NewMainFormWithFile()
        {
            frmMain form = NewMainForm();
            Invoke(form, "usrDataCompareOpenFile", NewFileName());
            return form;
        }

        public static string NewFileName()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dbCompare.Tests");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + ".dbc");
        }

        /// <summary>A new comparison file, made current as frmMain.usrDataCompareOpenFile does.</summary>
        public static clsCompareDb NewComparisonFile()
        {
            AppMain.CurrentComparisonFile = new clsCompareDb(NewFileName());
            return AppMain.CurrentComparisonFile;
        }

        /// <summary>The main form, made and loaded as clsMain.Main and Application.Run do.</summary>
        public static frmMain NewMainForm()
        {
            RegisterFunctions();
            StartDialogTimer();
            _dialogHandlers.Clear();
            _dialogError = null;
            clsMain.frmMain = new frmMain();
            AppMain.AppForm = clsMain.frmMain;
            Invoke(clsMain.frmMain, "Handle_frmMain_Load", null, EventArgs.Empty);
            return clsMain.frmMain;
        }

        /// <summary>The texts of the message boxes that Dialogs answered.</summary>
        public static readonly List<string> Messages = new List<string>();
        private static readonly Queue<Func<Form, bool>> _dialogHandlers = new Queue<Func<Form, bool>>();
        private static readonly HashSet<Form> _handled = new HashSet<Form>();
        private static Timer _dialogTimer;
        private static Exception _dialogError;

        /// <summary>
        /// Answers the next modal dialog of type T with the action, once "when" holds, in the order
        /// queued. A timer on the test's thread runs inside the modal loop.
        /// </summary>
        public static void WhenShown<T>(Action<T> action, Func<T, bool> when = null) where T : Form
        {
            _dialogHandlers.Enqueue(form =>
            {
                if (!(form is T) || (when != null && !when((T)form))) return false;
                Handled(form);
                // Run outside the timer's tick, so that a dialog the action opens is answered too.
                form.BeginInvoke((Action)(() =>
                {
                    try { action((T)form); }
                    catch (Exception ex) { _dialogError = ex; form.DialogResult = DialogResult.Cancel; }
                }));
                return true;
            });
            StartDialogTimer();
        }

        /// <summary>Marks a showing of the form as answered, until the form is hidden again.</summary>
        private static void Handled(Form form)
        {
            _handled.Add(form);
            EventHandler hidden = null;
            hidden = (sender, e) => { if (!form.Visible) { _handled.Remove(form); form.VisibleChanged -= hidden; } };
            form.VisibleChanged += hidden;
        }

        private static void StartDialogTimer()
        {
            if (_dialogTimer != null) return;
            _dialogTimer = new Timer { Interval = 50 };
            _dialogTimer.Tick += (sender, e) =>
            {
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (!form.Modal || !form.Visible || _handled.Contains(form)) continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (_dialogHandlers.Count == 0)
                    {
                        // A message box nobody expected fails the test instead of hanging it.
                        if (text != null) { _dialogError = new Exception("Unexpected message: " + text.GetValue(form)); Handled(form); form.DialogResult = DialogResult.Cancel; }
                        continue;
                    }
                    if (_dialogHandlers.Peek()(form)) { _dialogHandlers.Dequeue(); if (text != null) Messages.Add((string)text.GetValue(form)); }
                }
            };
            _dialogTimer.Start();
        }

        /// <summary>Throws what failed in a dialog's handler, which closed that dialog.</summary>
        public static void ThrowDialogError()
        {
            Exception error = _dialogError;
            _dialogError = null;
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Answers the next message box with the result.</summary>
        public static void AnswerMessage(DialogResult answer)
        {
            WhenShown<Form>(form => form.DialogResult = answer);
        }

        private static bool _isRegistered;

        /// <summary>Registers the SQLite functions as clsMain.Main does before it makes the main form.</summary>
        public static void RegisterFunctions()
        {
            if (_isRegistered) return;
            foreach (Type type in new[] { typeof(DaldaTra.Database.MySQLiteReplicate), typeof(DaldaTra.Database.MySQLiteRegExpLike), typeof(DaldaTra.Database.MySQLiteRegExpInStr),
                typeof(DaldaTra.Database.MySQLiteRegExpSubStr), typeof(DaldaTra.Database.MySQLiteRPad), typeof(DaldaTra.Database.MySQLiteLPad), typeof(DaldaTra.Database.MySQLitePatternA9),
                typeof(DaldaTra.Database.MySQLitePatternX), typeof(DaldaTra.Database.MySQLiteCDate), typeof(DaldaTra.Database.MySQLiteCDateFmt), typeof(DaldaTra.Database.MySQLiteSqrt),
                typeof(DaldaTra.Database.MySQLiteMD5), typeof(DaldaTra.Database.CobolSNumToInt) })
                System.Data.SQLite.SQLiteFunction.RegisterFunction(type);
            _isRegistered = true;
        }

        /// <summary>Answers the next save or open file dialog with the path (OK).</summary>
        public static void AnswerFileDialog(string path)
        {
            WhenShown<Form>(form =>
            {
                List<Control> controls = new List<Control>();
                Stack<Control> open = new Stack<Control>(form.Controls.Cast<Control>());
                while (open.Count > 0) { Control c = open.Pop(); controls.Add(c); foreach (Control child in c.Controls) open.Push(child); }
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Name != "dirComboBox").Text = path;
                controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open" || b.Text == "&Save" || b.Text == "&Open").PerformClick();
            }, form => form.GetType().Name == "DialogForm");
        }

        /// <summary>Calls a control's click handler as a click does.</summary>
        public static void Click(object target, string handler)
        {
            Invoke(target, handler, null, EventArgs.Empty);
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            MethodInfo info = null;
            foreach (MethodInfo candidate in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (candidate.Name == method && candidate.GetParameters().Length == args.Length) info = candidate;
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
            finally { ThrowDialogError(); }
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null) return (T)property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }
    }
}
