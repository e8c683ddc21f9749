using System;
using System.IO;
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
            clsMain.frmMain = new frmMain();
            AppMain.AppForm = clsMain.frmMain;
            Invoke(clsMain.frmMain, "Handle_frmMain_Load", null, EventArgs.Empty);
            return clsMain.frmMain;
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            MethodInfo info = null;
            foreach (MethodInfo candidate in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (candidate.Name == method && candidate.GetParameters().Length == args.Length) info = candidate;
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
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
