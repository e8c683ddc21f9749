// Stand-in for the DaldaTra.Common part of the maker's DaldaTra library, which cannot be had:
// the application settings, a few utilities and the application log, written from their callers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DaldaTra.Common
{
    /// <summary>
    /// Settings kept between runs in dbCompare.settings in the application data folder, one
    /// "name<TAB>value" line each; recent files are "recent<TAB>ticks<TAB>path" lines.
    /// </summary>
    public static class clsAppSettings
    {
        private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private static readonly Dictionary<string, DateTime> _recentFiles = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The date after which this version warns that it is dated. It is not a setting.</summary>
        public static readonly DateTime dbToolsRefreshDate = new DateTime(2021, 6, 30);

        public static string Application_DataFolder
        {
            get { return Folder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dbCompare")); }
        }
        public static string Application_TempDataFolder_DbView
        {
            get { return Folder(Path.Combine(Application_DataFolder, "temp")); }
        }
        public static string Application_CompareLeftFileName
        {
            get { return Path.Combine(Application_TempDataFolder_DbView, "CompareLeft.txt"); }
        }
        public static string Application_CompareRightFileName
        {
            get { return Path.Combine(Application_TempDataFolder_DbView, "CompareRight.txt"); }
        }
        private static string SettingsFileName
        {
            get { return Path.Combine(Application_DataFolder, "dbCompare.settings"); }
        }

        public static string Application_ExternalCompareUtility { get { return Get("ExternalCompareUtility", ""); } set { Set("ExternalCompareUtility", value); } }
        public static int Query_Timeout { get { return int.Parse(Get("QueryTimeout", "0")); } set { Set("QueryTimeout", value.ToString()); } }
        public static int Editor_TabSize { get { return int.Parse(Get("EditorTabSize", "4")); } set { Set("EditorTabSize", value.ToString()); } }
        public static bool Editor_IsAutoConvertTabsToSpaces { get { return bool.Parse(Get("EditorAutoConvertTabsToSpaces", "True")); } set { Set("EditorAutoConvertTabsToSpaces", value.ToString()); } }
        public static bool Editor_IsShowLineNumbers { get { return bool.Parse(Get("EditorShowLineNumbers", "True")); } set { Set("EditorShowLineNumbers", value.ToString()); } }
        public static bool Editor_IsVirtualSpaceAtLineEndEnabled { get { return bool.Parse(Get("EditorVirtualSpaceAtLineEnd", "False")); } set { Set("EditorVirtualSpaceAtLineEnd", value.ToString()); } }
        public static string dbCompare_Application_LastRunDate { get { return Get("LastRunDate", ""); } set { Set("LastRunDate", value); } }
        public static string dbCompare_Application_LastSaveFolder { get { return Get("LastSaveFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal)); } set { Set("LastSaveFolder", value); } }
        public static string dbCompare_Application_LastSessionFolder { get { return Get("LastSessionFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal)); } set { Set("LastSessionFolder", value); } }
        public static string dbCompare_Application_LastSessionFile { get { return Get("LastSessionFile", ""); } set { Set("LastSessionFile", value); } }
        public static int dbCompare_frmEditCompareSet_Width { get { return int.Parse(Get("EditCompareSetWidth", "1000")); } set { Set("EditCompareSetWidth", value.ToString()); } }
        public static int dbCompare_frmEditCompareSet_Height { get { return int.Parse(Get("EditCompareSetHeight", "700")); } set { Set("EditCompareSetHeight", value.ToString()); } }

        /// <summary>Reads the settings file, if there is one.</summary>
        public static void Initialize()
        {
            _values.Clear();
            _recentFiles.Clear();
            if (!File.Exists(SettingsFileName)) return;
            foreach (string line in File.ReadAllLines(SettingsFileName))
            {
                string[] parts = line.Split('\t');
                if (parts[0] == "recent" && parts.Length == 3)
                    _recentFiles[parts[2]] = new DateTime(long.Parse(parts[1]));
                else if (parts.Length == 2)
                    _values[parts[0]] = parts[1];
            }
        }

        /// <summary>Records a file as opened at the given time.</summary>
        public static void dbCompare_RecentFileInsertUpdate(DateTime openedAt, string fileName)
        {
            _recentFiles[Path.GetFullPath(fileName)] = openedAt;
            Save();
        }

        /// <summary>The recorded files, newest first.</summary>
        public static List<KeyValuePair<string, DateTime>> dbCompare_RecentFiles()
        {
            return _recentFiles.OrderByDescending(f => f.Value).ToList();
        }

        private static string Get(string name, string defaultValue)
        {
            string value;
            return _values.TryGetValue(name, out value) ? value : defaultValue;
        }

        private static void Set(string name, string value)
        {
            _values[name] = (value ?? "").Replace('\t', ' ').Replace('\n', ' ');
            Save();
        }

        private static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> value in _values)
                sb.AppendLine(value.Key + "\t" + value.Value);
            foreach (KeyValuePair<string, DateTime> file in _recentFiles)
                sb.AppendLine("recent\t" + file.Value.Ticks + "\t" + file.Key);
            File.WriteAllText(SettingsFileName, sb.ToString());
        }

        private static string Folder(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public static class clsAppUtility
    {
        /// <summary>
        /// The word as given for any count but 1. A word given in its plural form (ending in "s")
        /// loses that "s" for a count of 1; any other word gains an "s" for other counts.
        /// </summary>
        public static string PluralizeWord(string word, int count)
        {
            if (word.EndsWith("s"))
                return count == 1 ? word.Substring(0, word.Length - 1) : word;
            return count == 1 ? word : word + "s";
        }

        public static void StartProcess(string fileName, string arguments)
        {
            Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false });
        }

        /// <summary>Opens a file or folder with the program the system associates with it.</summary>
        public static void ShellExecute(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }

    /// <summary>
    /// The application log: AppLog.txt in the application data folder, one record per comparison,
    /// each starting with a line "==== timestamp".
    /// </summary>
    public static class clsAppLog
    {
        public const string RecordMarker = "==== ";

        public static string LogFileName
        {
            get { return Path.Combine(clsAppSettings.Application_DataFolder, "AppLog.txt"); }
        }

        public static void Initialize()
        {
            if (!File.Exists(LogFileName)) File.WriteAllText(LogFileName, string.Empty);
        }

        public static void LogComparison(string configurationAsText, string leftConnection, string rightConnection, string leftSQL, string rightSQL, string resultsAsText)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(RecordMarker + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            sb.AppendLine(configurationAsText);
            sb.AppendLine("Left Connection: " + leftConnection);
            sb.AppendLine("Right Connection: " + rightConnection);
            sb.AppendLine("Left SQL:");
            sb.AppendLine(leftSQL);
            sb.AppendLine("Right SQL:");
            sb.AppendLine(rightSQL);
            sb.AppendLine(resultsAsText);
            lock (typeof(clsAppLog)) File.AppendAllText(LogFileName, sb.ToString());
        }

        /// <summary>The logged records, oldest first.</summary>
        public static List<string> ReadRecords()
        {
            List<string> records = new List<string>();
            if (!File.Exists(LogFileName)) return records;
            foreach (string line in File.ReadAllLines(LogFileName))
            {
                if (line.StartsWith(RecordMarker) || records.Count == 0) records.Add(line);
                else records[records.Count - 1] += Environment.NewLine + line;
            }
            return records;
        }
    }
}
