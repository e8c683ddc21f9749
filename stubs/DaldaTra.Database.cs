// Stand-in for the DaldaTra.Database part of the maker's DaldaTra library, which cannot be had:
// the connection-string helpers, the schema loader behind the SQL editor and the SQLite functions
// that clsMain registers, written from their callers.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace DaldaTra.Database
{
    /// <summary>The kinds of connection string that clsDb tells apart.</summary>
    public enum DatabaseTypeEnum
    {
        e_unknown,
        e_sqlite,
        e_odbc,
        e_snowflake
    }

    public static class clsDb
    {
        /// <summary>
        /// An ODBC string names a Driver or a DSN; one whose driver is Snowflake's is Snowflake.
        /// A string with a Data Source and no driver is an SQLite file.
        /// </summary>
        public static DatabaseTypeEnum DatabaseType(string connection)
        {
            DbConnectionStringBuilder builder = Parse(connection);
            if (builder.ContainsKey("driver"))
                return builder["driver"].ToString().IndexOf("snowflake", StringComparison.OrdinalIgnoreCase) >= 0 ? DatabaseTypeEnum.e_snowflake : DatabaseTypeEnum.e_odbc;
            if (builder.ContainsKey("dsn")) return DatabaseTypeEnum.e_odbc;
            if (builder.ContainsKey("data source")) return DatabaseTypeEnum.e_sqlite;
            return DatabaseTypeEnum.e_unknown;
        }

        /// <summary>The matching connection, closed.</summary>
        public static IDbConnection GetDbConnection(string connection)
        {
            switch (DatabaseType(connection))
            {
                case DatabaseTypeEnum.e_sqlite: return new SQLiteConnection(connection);
                case DatabaseTypeEnum.e_odbc:
                case DatabaseTypeEnum.e_snowflake: return new OdbcConnection(connection);
                default: throw new ArgumentException("Unknown connection type: " + connection);
            }
        }

        public static string ResolveConnectionString(string connection)
        {
            return connection;
        }

        /// <summary>
        /// The short name of a connection: database@server, the DSN, or the SQLite file's name.
        /// </summary>
        public static string BuildDatabaseName2(string connection)
        {
            DbConnectionStringBuilder builder = Parse(connection);
            string database = Value(builder, "database");
            string server = Value(builder, "server");
            if (database.Length > 0) return server.Length > 0 ? database + "@" + server : database;
            if (Value(builder, "dsn").Length > 0) return Value(builder, "dsn");
            if (Value(builder, "data source").Length > 0) return Path.GetFileName(Value(builder, "data source"));
            return connection;
        }

        private static DbConnectionStringBuilder Parse(string connection)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            try { builder.ConnectionString = connection; } catch (ArgumentException) { }
            return builder;
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            return builder.ContainsKey(key) ? builder[key].ToString() : string.Empty;
        }
    }

    /// <summary>A database's tables and columns, read for the SQL editor.</summary>
    public class clsDatabase
    {
        private readonly string _connectionString;

        public clsDatabase(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>Used instead of opening a connection of its own, for Snowflake.</summary>
        public OdbcConnection SnowflakeOdbcConnection { get; set; }

        /// <summary>One row per column: table_schema, table_name, column_name.</summary>
        public DataTable Columns { get; private set; }

        /// <summary>Reads the schema; throws when the database cannot be reached.</summary>
        public void Load()
        {
            string sql = clsDb.DatabaseType(_connectionString) == DatabaseTypeEnum.e_sqlite
                ? "select 'main' as table_schema, m.name as table_name, p.name as column_name from sqlite_master m join pragma_table_info(m.name) p where m.type in ('table', 'view') order by m.name, p.cid"
                : "select table_schema, table_name, column_name from information_schema.columns order by table_schema, table_name, ordinal_position";
            IDbConnection connection = (IDbConnection)SnowflakeOdbcConnection ?? clsDb.GetDbConnection(_connectionString);
            try
            {
                if (connection.State != ConnectionState.Open) connection.Open();
                IDbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                DataTable columns = new DataTable();
                columns.Columns.Add("table_schema");
                columns.Columns.Add("table_name");
                columns.Columns.Add("column_name");
                using (IDataReader reader = command.ExecuteReader())
                    while (reader.Read()) columns.Rows.Add(reader[0].ToString(), reader[1].ToString(), reader[2].ToString());
                Columns = columns;
            }
            finally
            {
                if (SnowflakeOdbcConnection == null) connection.Dispose();
            }
        }
    }

    /// <summary>REPLICATE(text, count): the text repeated count times.</summary>
    [SQLiteFunction(Name = "REPLICATE", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class MySQLiteReplicate : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            return string.Concat(Enumerable.Repeat(Convert.ToString(args[0]), Math.Max(0, Convert.ToInt32(args[1]))));
        }
    }

    /// <summary>REGEXP_LIKE(text, pattern): 1 when the pattern matches the text, else 0.</summary>
    [SQLiteFunction(Name = "REGEXP_LIKE", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class MySQLiteRegExpLike : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            return Regex.IsMatch(Convert.ToString(args[0]), Convert.ToString(args[1])) ? 1 : 0;
        }
    }

    /// <summary>REGEXP_INSTR(text, pattern): the 1-based position of the first match, 0 for none.</summary>
    [SQLiteFunction(Name = "REGEXP_INSTR", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class MySQLiteRegExpInStr : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            Match match = Regex.Match(Convert.ToString(args[0]), Convert.ToString(args[1]));
            return match.Success ? match.Index + 1 : 0;
        }
    }

    /// <summary>REGEXP_SUBSTR(text, pattern): the first match, null for none.</summary>
    [SQLiteFunction(Name = "REGEXP_SUBSTR", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class MySQLiteRegExpSubStr : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            Match match = Regex.Match(Convert.ToString(args[0]), Convert.ToString(args[1]));
            return match.Success ? (object)match.Value : DBNull.Value;
        }
    }

    /// <summary>RPAD(text, length[, pad]): padded on the right to length, or cut to it.</summary>
    [SQLiteFunction(Name = "RPAD", Arguments = -1, FuncType = FunctionType.Scalar)]
    public class MySQLiteRPad : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return SQLiteFunctionArgs.Pad(args, false);
        }
    }

    /// <summary>LPAD(text, length[, pad]): padded on the left to length, or cut to it.</summary>
    [SQLiteFunction(Name = "LPAD", Arguments = -1, FuncType = FunctionType.Scalar)]
    public class MySQLiteLPad : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return SQLiteFunctionArgs.Pad(args, true);
        }
    }

    /// <summary>PATTERNA9(text): each letter becomes A and each digit 9; other characters stay.</summary>
    [SQLiteFunction(Name = "PATTERNA9", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MySQLitePatternA9 : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            return new string(Convert.ToString(args[0]).Select(c => char.IsLetter(c) ? 'A' : char.IsDigit(c) ? '9' : c).ToArray());
        }
    }

    /// <summary>PATTERNX(text): each letter or digit becomes X; other characters stay.</summary>
    [SQLiteFunction(Name = "PATTERNX", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MySQLitePatternX : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            return new string(Convert.ToString(args[0]).Select(c => char.IsLetterOrDigit(c) ? 'X' : c).ToArray());
        }
    }

    /// <summary>CDATE(text): the date as yyyy-MM-dd HH:mm:ss, null when it is not a date.</summary>
    [SQLiteFunction(Name = "CDATE", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MySQLiteCDate : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime date;
            if (SQLiteFunctionArgs.AnyNull(args) || !DateTime.TryParse(Convert.ToString(args[0]), CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return DBNull.Value;
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>CDATEFMT(text, format): the text read with a .NET date format, as yyyy-MM-dd HH:mm:ss.</summary>
    [SQLiteFunction(Name = "CDATEFMT", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class MySQLiteCDateFmt : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime date;
            if (SQLiteFunctionArgs.AnyNull(args) || !DateTime.TryParseExact(Convert.ToString(args[0]), Convert.ToString(args[1]), CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return DBNull.Value;
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>SQRT(x): the square root.</summary>
    [SQLiteFunction(Name = "SQRT", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MySQLiteSqrt : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            return Math.Sqrt(Convert.ToDouble(args[0], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>MD5(text): the MD5 hash of the UTF-8 text, as 32 lower-case hex digits.</summary>
    [SQLiteFunction(Name = "MD5", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MySQLiteMD5 : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(Convert.ToString(args[0]))).Select(b => b.ToString("x2")));
        }
    }

    /// <summary>
    /// COBOLSNUMTOINT(text): a COBOL signed display number to an integer. The last character may
    /// carry the sign overpunched: { and A-I are +0 to +9, } and J-R are -0 to -9. A leading or
    /// trailing + or - also counts. Null when the text is no such number.
    /// </summary>
    [SQLiteFunction(Name = "COBOLSNUMTOINT", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class CobolSNumToInt : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (SQLiteFunctionArgs.AnyNull(args)) return DBNull.Value;
            string text = Convert.ToString(args[0]).Trim();
            if (text.Length == 0) return DBNull.Value;
            bool negative = false;
            if (text[0] == '-' || text[0] == '+') { negative = text[0] == '-'; text = text.Substring(1); }
            else if (text.EndsWith("-") || text.EndsWith("+")) { negative = text.EndsWith("-"); text = text.Substring(0, text.Length - 1); }
            else
            {
                char last = char.ToUpperInvariant(text[text.Length - 1]);
                int positive = "{ABCDEFGHI".IndexOf(last), minus = "}JKLMNOPQR".IndexOf(last);
                if (positive >= 0 || minus >= 0)
                {
                    negative = minus >= 0;
                    text = text.Substring(0, text.Length - 1) + (char)('0' + Math.Max(positive, minus));
                }
            }
            long value;
            if (text.Length == 0 || !text.All(char.IsDigit) || !long.TryParse(text, out value)) return DBNull.Value;
            return negative ? -value : value;
        }
    }

    internal static class SQLiteFunctionArgs
    {
        public static bool AnyNull(object[] args)
        {
            return args.Any(a => a == null || a is DBNull);
        }

        public static object Pad(object[] args, bool left)
        {
            if (args.Length < 2 || AnyNull(args)) return DBNull.Value;
            string text = Convert.ToString(args[0]);
            int length = Math.Max(0, Convert.ToInt32(args[1]));
            string pad = args.Length > 2 ? Convert.ToString(args[2]) : " ";
            if (text.Length >= length || pad.Length == 0) return text.Substring(0, Math.Min(text.Length, length));
            string fill = string.Concat(Enumerable.Repeat(pad, (length - text.Length) / pad.Length + 1)).Substring(0, length - text.Length);
            return left ? fill + text : text + fill;
        }
    }
}
