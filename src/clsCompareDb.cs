/*
 * Manages one SQLite file that holds compare-set definitions and their run results in the table
 * _set_tb, plus per-set result tables and views named set_<id>_…. The constructor creates _set_tb
 * if it is missing. It then upgrades older files by adding missing columns and creating "empty"
 * views for the orphan tables. Writes go through a statement queue: callers clear it, add SQL
 * strings, then call StatementsExecute, which runs them in order inside one transaction and
 * empties the queue. Reads use GetDataTable, ExecuteScalar or GetDataTableSchemaOnly against the
 * same shared connection, which is normally closed between calls. A run is stored as its own
 * _set_tb row whose run_parent_set_id holds the set_id of its defining set.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace dbCompare
{
    public class clsCompareDb
    {
        /// <summary>
        /// The one connection shared by every member. StatementsExecute, ExecuteScalar and
        /// GetDataTableSchemaOnly call Open on it unconditionally and close it in finally, so it
        /// must be closed whenever one of them is entered.
        /// </summary>
        private SQLiteConnection _con = null;
        /// <summary>
        /// Command reused for queued statements and scalars. GetDataTableSchemaOnly replaces it
        /// with a new command on the same connection, so later calls keep working on the same file.
        /// </summary>
        private SQLiteCommand    _cmd = null;

        private string _fileName = string.Empty;

        /// <summary>
        /// Pending SQL, run in insertion order by StatementsExecute and emptied after every run,
        /// whether the run succeeds or fails.
        /// </summary>
        private List<string> _statements = new List<string>();

        /// <summary>
        /// Every construction also migrates the file. Each step checks the current schema first, so
        /// opening an already current file changes nothing.
        /// </summary>
        public clsCompareDb(string fileName)
        {
            this._fileName = fileName;

            // The path is wrapped in double quotes so that a file name containing separators is
            // read as one value. With the provider's default settings, opening a path that does
            // not exist creates an empty database there.
            _con = new SQLiteConnection(string.Format(@"Data Source=""{0}""", this._fileName));
            _cmd = _con.CreateCommand();

            // Starts from an empty queue so that only the create statement below is run.
            this.StatementsClear();

            StringBuilder sb;

            sb = new StringBuilder();
            // A new file gets the full current layout, including every column the later checks
            // look for, so those checks all skip; on an existing file this statement does nothing.
            sb.Append("create table if not exists _set_tb (");
            sb.Append("  set_id                      text not null");
            sb.Append(" ,set_group                   text");
            sb.Append(" ,set_name                    text not null");
            sb.Append(" ,set_key_column_count        integer not null");
            sb.Append(" ,set_ignored_column_count    integer not null");
            sb.Append(" ,set_max_capture_rows        integer not null");
            sb.Append(" ,set_is_capture_matching     text not null");
            sb.Append(" ,set_is_capture_different    text not null");
            sb.Append(" ,set_is_capture_left_orphan  text not null");
            sb.Append(" ,set_is_capture_right_orphan text not null");
            sb.Append(" ,set_is_compare_as_string    text");
            sb.Append(" ,set_left_connection         text");
            sb.Append(" ,set_right_connection        text");
            sb.Append(" ,set_left_sql                text");
            sb.Append(" ,set_right_sql               text");
            sb.Append(" ,set_is_enabled              text not null");
            sb.Append(" ,set_is_locked               text not null");
            sb.Append(" ,set_is_cleared              text not null");
            sb.Append(" ,set_is_deleted              text not null");
            sb.Append(" ,set_columns                 text");
            sb.Append(" ,set_comments                text");
            sb.Append(" ,run_id                      text");
            sb.Append(" ,run_parent_set_id           text");
            sb.Append(" ,run_ts                      text");
            sb.Append(" ,run_status                  text");
            sb.Append(" ,run_error_msg               text");
            sb.Append(" ,run_left_time_to_first_row  text");
            sb.Append(" ,run_right_time_to_first_row text");
            sb.Append(" ,run_unique_key_row_count    text");
            sb.Append(" ,run_elapsed_time            text");
            sb.Append(" ,run_average_rps             text");
            sb.Append(" ,run_left_row_count          text");
            sb.Append(" ,run_right_row_count         text");
            sb.Append(" ,run_left_orphan_count       text");
            sb.Append(" ,run_right_orphan_count      text");
            sb.Append(" ,run_match_exact_count       text");
            sb.Append(" ,run_match_approx_count       text");
            sb.Append(" ,run_match_difference_count  text");
            sb.Append(" ,run_summary                 text");
            sb.Append(" ,run_comments                text");
            sb.Append(" ,run_pass_fail               integer");
            sb.Append(" ,run_filter                  text");
            sb.Append(" ,primary key(set_id)");
            sb.Append(")");
            this.StatementsAdd(sb.ToString());
            // Only one statement is queued, so it runs without an explicit transaction.
            this.StatementsExecute();

            // add or convert columns

            bool isNeedUpdate = true;
            // The schema-only reader returns one row per column of _set_tb, with its name in
            // ColumnName, even when the table has no data rows. The column is added only when no
            // row carries its name, which keeps the step repeatable.
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "run_pass_fail") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate)
            {
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column run_pass_fail integer");
                this.StatementsExecute();
            }

            // update empty views

            if (this.ExecuteScalar("select count(*) as row_count from sqlite_master where type = 'view' and name like '%empty_vw'").ToString() == "0")
            {
                this.StatementsClear();               
                // The connection is held open only for the table-name query and closed again
                // before the loop, because GetDataTableSchemaOnly opens the connection itself and
                // would fail on one that is already open.
                this.Open();

                DataTable dtLeftTables = GetDataTable("select name from sqlite_master where type = 'table' and name like '%left_orphan_tb'");
                this.Close();
                foreach (DataRow rowLeftTable in dtLeftTables.Rows)
                {
                    string tableNameLeft  = rowLeftTable["name"].ToString();
                    // Example: left table set_7_left_orphan_tb gives right table
                    // set_7_right_orphan_tb and view set_7_right_orphan_empty_vw. Replace acts on
                    // every occurrence of the searched text.
                    string tableNameRight = tableNameLeft.Replace("_left_", "_right_");
                    string viewName       = tableNameLeft.Replace("_left_", "_right_").Replace("_tb", "_empty_vw");

                    // Reads the other side's column list. The loop starts at index 1, so that
                    // table's first column is left out and a.[_row] from this table stands in its
                    // place.
                    DataTable dt = this.GetDataTableSchemaOnly(string.Format("select * from {0} ", tableNameRight));

                    sb = new StringBuilder();
                    sb.Append(string.Format("create view {0} as select a.[_row]", viewName));
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        sb.Append(string.Format(",b.[{0}]", dt.Rows[i]["ColumnName"].ToString()));
                    }
                    // The join condition 1=2 never holds, so the view yields one row per row of
                    // table a, with every b column null, shaped like the other side's table.
                    sb.Append(string.Format("from {0} a left outer join {1} b on 1=2", tableNameLeft, tableNameRight));
                    // Statements are only queued here; all views, left and right, are created
                    // together by the single StatementsExecute below.
                    this.StatementsAdd(sb.ToString());                    
                }

                this.Open();

                DataTable dtRightTables = GetDataTable("select name from sqlite_master where type = 'table' and name like '%right_orphan_tb'");
                this.Close();
                foreach (DataRow rowRightTable in dtRightTables.Rows)
                {
                    string tableNameRight = rowRightTable["name"].ToString();
                    string tableNameLeft  = tableNameRight.Replace("_right_", "_left_");
                    // Mirror of the left case: set_7_right_orphan_tb gives set_7_left_orphan_tb
                    // and view set_7_left_orphan_empty_vw.
                    string viewName       = tableNameRight.Replace("_right_", "_left_").Replace("_tb", "_empty_vw");

                    DataTable dt = this.GetDataTableSchemaOnly(string.Format("select * from {0} ", tableNameLeft));

                    sb = new StringBuilder();
                    sb.Append(string.Format("create view {0} as select a.[_row]", viewName));
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        sb.Append(string.Format(",b.[{0}]", dt.Rows[i]["ColumnName"].ToString()));
                    }
                    sb.Append(string.Format("from {0} a left outer join {1} b on 1=2", tableNameRight, tableNameLeft));
                    this.StatementsAdd(sb.ToString());
                }

                // With two or more views this is one transaction, so either every view is created
                // or none is. With no orphan tables, the queue is empty and the call only opens
                // and closes the connection.
                this.StatementsExecute();
            }

            // add or convert columns

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "set_columns") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate) 
            { 
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column set_columns text");
                this.StatementsExecute();
            }

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "run_summary") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate)
            {
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column run_summary text");
                this.StatementsExecute();
            }

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "run_filter") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate)
            {
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column run_filter text");
                this.StatementsExecute();
            }

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "set_is_deleted") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate)
            {
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column set_is_deleted text");
                // A column added by alter table is null in existing rows. Setting it to 'False'
                // keeps old sets visible to the queries that filter on set_is_deleted = 'False'.
                // Because two statements are queued, the add and the fill commit together.
                this.StatementsAdd("update _set_tb set set_is_deleted = 'False'");
                this.StatementsExecute();
            }

             
              isNeedUpdate = true; 
              foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
                  { if (row["ColumnName"].ToString() == "run_match_approx_count") { isNeedUpdate = false; break; } }
              if (isNeedUpdate) 
              { 
                  this.StatementsClear();
                  this.StatementsAdd("alter table _set_tb add column run_match_approx_count text"); 
                  this.StatementsExecute();
              }
            

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "set_group") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate) 
            { 
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column set_group text");
                this.StatementsExecute();
            }

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "set_is_compare_as_string") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate) 
            { 
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column set_is_compare_as_string text");
                this.StatementsExecute();
            }

            isNeedUpdate = true;
            foreach(DataRow row in this.GetDataTableSchemaOnly("select * from _set_tb").Rows)
            {
                if (row["ColumnName"].ToString() == "set_is_cleared") { isNeedUpdate = false; break; }
            }
            if (isNeedUpdate)
            {
                this.StatementsClear();
                this.StatementsAdd("alter table _set_tb add column set_is_cleared text");
                // Same pattern as set_is_deleted: existing rows get 'False' rather than null, in
                // the same transaction as the alter.
                this.StatementsAdd("update _set_tb set set_is_cleared = 'False'");
                this.StatementsExecute();
            }
        }

        public string FileName
        {
            get { return this._fileName; }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '…' SQL literal; for example
        /// ab'c becomes ab''c. Null is passed through, and string concatenation and string.Format
        /// turn it into empty text.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Discards all pending statements by replacing the list.
        /// </summary>
        public void StatementsClear()
        {
            this._statements = new List<string>();
        }

        public void StatementsAdd(string statement)
        {
            this._statements.Add(statement);
        }

        /// <summary>
        /// Precondition: the shared connection is closed. A transaction is opened only for two or
        /// more statements; a single one runs in SQLite's own autocommit. Example: with three
        /// statements, if the second throws, the first is rolled back and the exception reaches the
        /// caller. In every case the connection is closed and the queue is emptied.
        /// </summary>
        public void StatementsExecute()
        {
            SQLiteTransaction tran = null;
            bool isConnectionOpen = false;
            bool isTransactionOpen = false;

            try
            {
                _con.Open();
                isConnectionOpen = true;

                if (this._statements.Count > 1) 
                { 
                    tran = _con.BeginTransaction();
                    isTransactionOpen = true;
                }
                
                foreach (string statement in this._statements)
                {
                    this._cmd.CommandText = statement;
                    this._cmd.ExecuteNonQuery();
                }
            }
            catch
            {
                // Resetting the flag after the rollback stops the finally block from also trying
                // to commit.
                if (isConnectionOpen && isTransactionOpen) { tran.Rollback(); }
                isTransactionOpen = false;
                throw;
            }
            finally
            {
                // Reached with the flag still set only when every statement succeeded, so the
                // commit happens only on the success path.
                if (isConnectionOpen && isTransactionOpen) { tran.Commit(); }
                if (isConnectionOpen) { _con.Close(); }
                isConnectionOpen = false;
                // Clearing here also drops a failed batch, so the next call starts from an empty
                // queue rather than retrying it.
                this.StatementsClear();
            }
        }

         
        /// <summary>
        /// Returns a separate, unopened connection to the same file. It does not share _con's open
        /// or closed state, so the caller opens and disposes it.
        /// </summary>
        public System.Data.IDbConnection GetNewConnection()
        {
            return new SQLiteConnection(string.Format(@"Data Source=""{0}""", this._fileName));
        }

        /// <summary>
        /// Exposes the shared connection. A caller that opens it must close it again before calling
        /// StatementsExecute, ExecuteScalar or GetDataTableSchemaOnly.
        /// </summary>
        public System.Data.IDbConnection Connection
        {
            get { return _con; }
        }

        public void Open()
        {
            // Acts only in the Closed state, so calling Open twice is harmless.
            if (_con.State == System.Data.ConnectionState.Closed) { _con.Open(); }
        }

        public void Close()
        {
            // Acts only in the Open state; any other state is left unchanged.
            if (_con.State == System.Data.ConnectionState.Open) { _con.Close(); }
        }

        /// <summary>
        /// Returns the non-deleted defining sets, each carrying its runs in History. Rows are
        /// grouped by the parent id, or by their own id for a definition. In ascending order SQLite
        /// puts null first, so the definition comes before its runs, and the runs follow newest
        /// first. Example: definition A, then runs r2 and r1 of A, gives sets=[A] with
        /// A.History=[r2,r1].
        /// </summary>
        public List<clsDataCompareSet> x_GetSets2()
        {
            List<clsDataCompareSet> sets = new List<clsDataCompareSet>();
            clsDataCompareSet set = null;

            StringBuilder sb = new StringBuilder();
            sb.Append(" select * from _set_tb");
            sb.Append(" where set_is_deleted = 'False'");
            sb.Append(" order by");
            sb.Append("   case when run_parent_set_id is null then set_id else run_parent_set_id end");
            sb.Append("  ,run_parent_set_id");
            sb.Append("  ,run_ts desc");

            DataTable dt = this.GetDataTable(sb.ToString());

            string setID = string.Empty;
            clsDataCompareSet setHistory = null;

            foreach (DataRow row in dt.Rows)
            {
                set = new clsDataCompareSet();
                set.Load(row);

                // An empty RunParentSetID marks a definition, so its own ID becomes the group key.
                string currentSetID = set.RunParentSetID != string.Empty ? set.RunParentSetID : set.ID;

                // A new key starts a new top-level entry. If a parent row is absent, for instance
                // because it is deleted, its newest run becomes the top-level entry instead.
                if (currentSetID != setID)
                {
                    setHistory = set;
                    sets.Add(set);
                }
                else
                {
                    setHistory.History.Add(set);
                }

                setID = currentSetID;
            }

            return sets;
        }

        /// <summary>
        /// Counts every non-deleted row, definitions and runs alike, because nothing filters on
        /// run_parent_set_id. count(*) always returns one value, so the parse has input even for an
        /// empty table.
        /// </summary>
        public int CountOfNonDeletedSets
        {
            get
            {
                object rowCount = this.ExecuteScalar("select count(*) as set_count from _set_tb where set_is_deleted = 'False'");
                return int.Parse(rowCount.ToString());
            }
        }

        /// <summary>
        /// Returns every row, deleted ones included, keyed by set_id; the primary key rules out
        /// duplicate keys for Add. Rows are added in the order of the query.
        /// </summary>
        public Dictionary<string, clsDataCompareSet> GetSets()
        {
            Dictionary<string, clsDataCompareSet> sets = new Dictionary<string, clsDataCompareSet>();
            clsDataCompareSet set = null;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select");
            // sort_name is the lower-cased group plus name, taken from the parent row for runs so
            // they sort beside their definition. An empty or null group becomes one space: group
            // '' with name Orders gives ' orders', and group Daily with name Load gives
            // 'dailyload'.
            sb.AppendLine("  lower(case when a.run_id is null");
            sb.AppendLine("             then case when coalesce(a.set_group, '') = '' then ' ' else a.set_group end || a.set_name");
            sb.AppendLine("             else (select case when coalesce(b.set_group, '') = '' then ' ' else b.set_group end || b.set_name from _set_tb b where b.set_id = a.run_parent_set_id )");
            sb.AppendLine("        end) as sort_name");
            sb.AppendLine(" ,case when a.run_parent_set_id is null");
            sb.AppendLine("       then a.set_id");
            sb.AppendLine("       else a.run_parent_set_id");
            sb.AppendLine("  end as sort_id");
            sb.AppendLine(" ,a.run_ts as sort_ts");
            sb.AppendLine(" ,a.*");
            sb.AppendLine("from _set_tb a");
            // Orders by sort_name, then sort_id, then run_ts. A definition's null run_ts sorts
            // ahead of its runs.
            sb.AppendLine("order by 1,2,3");

            DataTable dt = GetDataTable(sb.ToString());

            foreach (DataRow row in dt.Rows)
            {
                set = new clsDataCompareSet();
                set.Load(row);
                sets.Add(set.ID, set);
            }

            return sets;
        }

        /// <summary>
        /// Returns null when no row matches. Because set_id is the primary key, at most one row can
        /// be returned.
        /// </summary>
        public clsDataCompareSet GetSet(string setID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from _set_tb where set_id = '" + EscapeLiteral(setID) + "'");

            DataTable dt = GetDataTable(sb.ToString());
            if (dt.Rows.Count == 0) { return null; }

            clsDataCompareSet set = new clsDataCompareSet();
            set.Load(dt.Rows[0]);

            return set;
        }

        /// <summary>
        /// Marks the set and all its runs deleted and empties their result tables. The tables
        /// themselves stay until EmptyTrash drops them. All lookups run before StatementsExecute,
        /// so they see the state from before any of the queued updates.
        /// </summary>
        public void DeleteLogical(string setID)
        {
            this.StatementsClear();

            DataTable dt = GetDataTable(string.Format("select set_id from _set_tb where set_id = '{0}' or run_parent_set_id = '{0}'", EscapeLiteral(setID)));

            foreach (DataRow row in dt.Rows)
            {
                this.StatementsAdd(string.Format("update _set_tb set set_is_deleted = 'True' where set_id = '{0}'", row["set_id"].ToString()));
                
                // The LIKE pattern lists every table whose name starts with set_<id>. Views are
                // not of type 'table', so the empty views are not emptied here.
                DataTable dtTables = GetDataTable(string.Format("select name from sqlite_master where type = 'table' and name like 'set_{0}%'", row["set_id"].ToString()));

                foreach (DataRow rowTable in dtTables.Rows)
                {
                    this.StatementsAdd(string.Format("delete from {0}", rowTable["name"].ToString()));
                }	
            }

            this.StatementsExecute();
        }

        /// <summary>
        /// Affects only run rows (run_id not null) for this id or its parent, marking them cleared
        /// and emptying their tables. The definition row itself keeps its flags.
        /// </summary>
        public void ClearResults(string setID)
        {
            this.StatementsClear();

            DataTable dt = GetDataTable(string.Format("select set_id from _set_tb where (set_id = '{0}' or run_parent_set_id = '{0}') and run_id is not null", EscapeLiteral(setID)));

            foreach (DataRow row in dt.Rows)
            {
                this.StatementsAdd(string.Format("update _set_tb set set_is_cleared = 'True' where set_id = '{0}'", row["set_id"].ToString()));

                DataTable dtTables = GetDataTable(string.Format("select name from sqlite_master where type = 'table' and name like 'set_{0}%'", row["set_id"].ToString()));

                foreach (DataRow rowTable in dtTables.Rows)
                {
                    this.StatementsAdd(string.Format("delete from {0}", rowTable["name"].ToString()));
                }
            }

            this.StatementsExecute();
        }

        /// <summary>
        /// Permanently removes every deleted set: its row, its five result tables and its two empty
        /// views. The "if exists" forms keep the batch from failing on objects a set never had.
        /// Everything is queued as one transaction.
        /// </summary>
        public void EmptyTrash()
        {
            DataTable dtSets = GetDataTable("select set_id from _set_tb where set_is_deleted = 'True'");

            this.StatementsClear();

            foreach (DataRow row in dtSets.Rows)
            {
                string setID = row[0].ToString();               
                this.StatementsAdd(string.Format("delete from _set_tb where set_id = '{0}'",                        setID));
                this.StatementsAdd(string.Format("drop table if exists set_{0}_tb",                                 setID));
                this.StatementsAdd(string.Format("drop table if exists set_{0}_left_match_tb",                      setID));
                this.StatementsAdd(string.Format("drop table if exists set_{0}_right_match_tb",                     setID));
                this.StatementsAdd(string.Format("drop table if exists set_{0}_left_orphan_tb",                     setID));
                this.StatementsAdd(string.Format("drop table if exists set_{0}_right_orphan_tb",                    setID));
                this.StatementsAdd(string.Format("drop view  if exists set_{0}_left_orphan_empty_vw", setID));
                this.StatementsAdd(string.Format("drop view  if exists set_{0}_right_orphan_empty_vw", setID));
            }

            this.StatementsExecute();

            // SQLite cannot run VACUUM inside a transaction, so it is executed alone afterwards. A
            // single queued statement gets no transaction from StatementsExecute. It still runs
            // when nothing was deleted.
            this.StatementsClear();
            this.StatementsAdd("vacuum");
            this.StatementsExecute();
        }

        /// <summary>
        /// Resets run_pass_fail to null on every row, definitions and runs alike, deleted or not.
        /// </summary>
        public void ClearAllResultFlags()
        {
            this.StatementsClear();
            this.StatementsAdd("update _set_tb set run_pass_fail = null");
            this.StatementsExecute();
        }

        /// <summary>
        /// A null set_group reads as DBNull, whose ToString() is empty, so it is dropped along with
        /// blank names. The list follows SQLite's default binary, case-sensitive ordering.
        /// </summary>
        public List<string> ExistingSetGroupNames
        {
            get
            {
                DataTable dt = GetDataTable("select distinct set_group from _set_tb order by set_group;");

                List<string> groupNames = new List<string>();
                foreach (DataRow row in dt.Rows)
                {
                    string groupName = row[0].ToString().Trim();
                    if (groupName.Length > 0) { groupNames.Add(groupName); }
                }

                return groupNames;
            }
        }

        /// <summary>
        /// Applies the group to the set and every run whose parent is that set. groupName must not
        /// be null because Trim is called on it. An empty name is stored as '', which GetSets sorts
        /// like an ungrouped set.
        /// </summary>
        public void ApplyGrouping(string setID, string groupName)
        {
            this.StatementsClear();

            DataTable dt = GetDataTable(string.Format("select set_id from _set_tb where set_id = '{0}' or run_parent_set_id = '{0}'", EscapeLiteral(setID)));

            groupName = groupName.Trim().Replace("'", "''");

            foreach (DataRow row in dt.Rows)
            {
                this.StatementsAdd(string.Format("update _set_tb set set_group = '{0}' where set_id = '{1}'", groupName, row["set_id"].ToString()));
            }

            this.StatementsExecute();
        }

        /// <summary>
        /// Marks every run row that is not yet deleted, leaving definitions untouched. Rows whose
        /// set_is_deleted is null fail the != comparison and are not selected.
        /// </summary>
        public void LogicallyDeleteAllResults()
        {
            string sql = string.Empty;
            sql += " select set_id";
            sql += " from _set_tb";
            sql += " where run_parent_set_id is not null";
            sql += "   and set_is_deleted != 'True'";

            DataTable dt = this.GetDataTable(sql);

            this.StatementsClear();

            foreach(DataRow row in dt.Rows)
            {
                this.StatementsAdd("update _set_tb set set_is_deleted = 'True' where set_id = '" + row["set_id"].ToString() + "'");
            }

            this.StatementsExecute();
        }

        /// <summary>
        /// Keeps only the first run per parent in run_ts-descending text order and marks the rest
        /// deleted. Example: runs of P at t3, t2 and t1 leave t3 and mark t2 and t1.
        /// </summary>
        public void LogicallyDeleteOldResults()
        {
            string sql = string.Empty;
            sql += " select run_parent_set_id, set_id";
            sql += " from _set_tb";
            sql += " where run_parent_set_id is not null";
            sql += "   and set_is_deleted != 'True'";
            sql += " order by run_parent_set_id, run_ts desc";

            DataTable dt = this.GetDataTable(sql);

            this.StatementsClear();

            string parentIDFirst = string.Empty;

            foreach(DataRow row in dt.Rows)
            {
                string parentIDCurrent = row["run_parent_set_id"].ToString();

                // The first row of each parent group is the one kept: it only records the parent
                // id and is skipped.
                if (parentIDCurrent != parentIDFirst)
                {
                    parentIDFirst = parentIDCurrent;
                    continue;
                }

                this.StatementsAdd("update _set_tb set set_is_deleted = 'True' where set_id = '" + row["set_id"].ToString() + "'");

                parentIDFirst = parentIDCurrent;
            }

            this.StatementsExecute();
        }
         
        /// <summary>
        /// Returns the first column of the first row, or null when there are no rows. Precondition:
        /// the shared connection is closed. The finally block closes it again even when the query
        /// throws.
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            bool isConnectionOpen = false;

            try
            {
                _con.Open();
                isConnectionOpen = true;

                _cmd.CommandText = sql;
                return _cmd.ExecuteScalar();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isConnectionOpen) { _con.Close(); }
                isConnectionOpen = false;
            }
        }

        /// <summary>
        /// Fill opens a closed connection for its own use and closes it afterwards, but leaves an
        /// already open one open. That is why the constructor can hold the connection open around
        /// its calls.
        /// </summary>
        public System.Data.DataTable GetDataTable(string sql)
        {
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, _con))
            {
                 System.Data.DataTable dt = new System.Data.DataTable();
                 adapter.Fill(dt);
                 return dt;
            }
        }

        /// <summary>
        /// Runs the query in SchemaOnly mode, so no data rows are read. The result has one row per
        /// result column, with its name in ColumnName. Precondition: the connection is closed. The
        /// reader is disposed before return so the finally block can close the connection.
        /// </summary>
        public System.Data.DataTable GetDataTableSchemaOnly(string sql)
        {
            bool isConnectionOpen = false;

            try
            {
                _con.Open();
                isConnectionOpen = true;

                // Replacing _cmd means later ExecuteScalar and StatementsExecute calls use this
                // command object, bound to the same connection.
                _cmd = new SQLiteCommand(sql, _con);
                _cmd.CommandTimeout = 0;

                System.Data.DataTable dt = null;

                using (SQLiteDataReader reader = _cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    dt = reader.GetSchemaTable();
                }

                return dt;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isConnectionOpen) { _con.Close(); }
                isConnectionOpen = false;
            }
        }

        /// <summary>
        /// Builds the table of sets and their runs. Optional regex filters select definitions,
        /// whose runs then come along with them. The flags control deleted rows and runs, and an
        /// optional date range limits the runs. An invalid pattern makes the Regex constructor
        /// throw ArgumentException.
        /// </summary>
        public System.Data.DataTable x_GetManageSets(string filterName, string filterConnection, string filterSQL, bool isIncludeDeletedItems, bool isIncludeResults, bool x_isIncludeResultsFrom, DateTime x_IncludeResultsFromDate, bool x_isIncludeResultsTo, DateTime x_IncludeResultsToDate)
        {
            StringBuilder sb;

            bool isUsingFilter = false;
            StringBuilder sbSetIDs = new StringBuilder();

            // A regex is built only for a non-empty filter. A missing one counts as matched, so
            // the active filters combine with AND.
            if (filterName.Length > 0 || filterConnection.Length > 0 || filterSQL.Length > 0)
            {
                isUsingFilter = true;

                Regex regexName = null;
                if (filterName.Length > 0)
                {
                    regexName = new Regex(filterName, RegexOptions.IgnoreCase);
                }

                Regex regexConnection = null;
                if (filterConnection.Length > 0)
                {
                    regexConnection = new Regex(filterConnection, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                }

                Regex regexSQL = null;
                if (filterSQL.Length > 0)
                {
                    regexSQL = new Regex(filterSQL, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                }

                sb = new StringBuilder();
                sb.Append("select");
                sb.Append("\n   set_id");
                sb.Append("\n  ,set_name");
                sb.Append("\n  ,set_left_connection");
                sb.Append("\n  ,set_right_connection");
                sb.Append("\n  ,set_left_sql");
                sb.Append("\n  ,set_right_sql");
                sb.Append("\nfrom _set_tb");
                // Filters are tested only against definition rows; runs are included later through
                // their run_parent_set_id.
                sb.Append("\nwhere run_parent_set_id is null");
                DataTable dtFilter = this.GetDataTable(sb.ToString());

                foreach (DataRow row in dtFilter.Rows)
                {
                    bool isNameMatchFilter = true;
                    if (regexName != null)
                    {
                        isNameMatchFilter = regexName.Match(row[1].ToString()).Success;
                    }

                    bool isConnectionMatchFilter = true;
                    if (regexConnection != null)
                    {
                        // Carriage returns are stripped so that Multiline ^ and $ anchor at the
                        // ends of lines stored with CRLF. Either the left or the right value may
                        // match.
                        isConnectionMatchFilter = regexConnection.Match(row[2].ToString().Replace("\r", string.Empty)).Success;
                        if (!isConnectionMatchFilter) { isConnectionMatchFilter = regexConnection.Match(row[3].ToString().Replace("\r", string.Empty)).Success; }
                    }

                    bool isSQLMatchFilter = true;
                    if (regexSQL != null)
                    {
                        isSQLMatchFilter = regexSQL.Match(row[4].ToString().Replace("\r", string.Empty)).Success;
                        if (!isSQLMatchFilter) { isSQLMatchFilter = regexSQL.Match(row[5].ToString().Replace("\r", string.Empty)).Success; }
                    }

                    if (isNameMatchFilter && isConnectionMatchFilter && isSQLMatchFilter)
                    {
                        // Builds a quoted list with a leading comma: ids 7 and 9 give ",'7','9'",
                        // and the Remove below turns it into "'7','9'".
                        sbSetIDs.Append(","); 
                        sbSetIDs.Append("'");
                        sbSetIDs.Append(row[0].ToString());
                        sbSetIDs.Append("'");
                    }
                }

                if (sbSetIDs.Length > 0) { sbSetIDs = sbSetIDs.Remove(0, 1); }
            }

            sb = new StringBuilder();
            sb.Append("select");
            sb.Append("\n lower(case when a.run_id is null");
            sb.Append("\n       then a.set_name");
            sb.Append("\n       else (select b.set_name from _set_tb b where b.set_id = a.run_parent_set_id )");
            sb.Append("\n  end) as sort_name");
            sb.Append("\n ,case when a.run_parent_set_id is null");
            sb.Append("\n       then a.set_id");
            sb.Append("\n       else a.run_parent_set_id");
            sb.Append("\n  end as sort_id");
            sb.Append("\n ,a.run_ts as sort_ts");
            sb.Append("\n ,a.set_id");
            sb.Append("\n ,a.run_parent_set_id");
            sb.Append("\n ,case when a.set_is_deleted = 'True' then 'deleted' else null end as deleted");
            sb.Append("\n ,case when a.run_parent_set_id is null");
            sb.Append("\n       then a.set_name");
            // A run shows eight spaces, then its timestamp and lower-cased status, as its name; a
            // definition shows set_name.
            sb.Append("\n       else '        ' || a.run_ts || ' ' || lower(a.run_status)");
            sb.Append("\n  end as name");
            sb.Append("\n ,case when a.run_status is null then '-' else a.run_status end as run_status");
            sb.Append("\n ,case when a.run_parent_set_id is null then null else a.run_match_exact_count      end as match_rows");
            sb.Append("\n ,case when a.run_parent_set_id is null then null else a.run_match_difference_count end as diff_rows");
            sb.Append("\n ,case when a.run_parent_set_id is null then null else a.run_left_orphan_count      end as [left orphan_rows]");
            sb.Append("\n ,case when a.run_parent_set_id is null then null else a.run_right_orphan_count     end as [right orphan_rows]");
            sb.Append("\n ,'' as [connect / sql_version]");
            sb.Append("\n ,a.set_key_column_count || ' / ' || a.set_ignored_column_count as [key /_ignore]");
            // Example: capturing matching and left orphans with a limit of 100 gives "M/-/L/-:
            // 100".
            sb.Append("\n ,case when set_is_capture_matching     = 'True' then  'M' else  '-' end");
            sb.Append("\n  || '/'  || case when a.set_is_capture_different    = 'True' then  'D' else  '-' end");
            sb.Append("\n  || '/'  || case when a.set_is_capture_left_orphan  = 'True' then  'L' else  '-' end");
            sb.Append("\n  || '/'  || case when a.set_is_capture_right_orphan = 'True' then  'R' else  '-' end");
            sb.Append("\n  || ': ' || a.set_max_capture_rows as capture\n");
            sb.Append("\n ,a.set_left_connection  as left_connect");
            sb.Append("\n ,a.set_right_connection as right_connect");
            sb.Append("\n ,a.set_left_sql         as left_sql");
            sb.Append("\n ,a.set_right_sql        as right_sql");
            sb.Append("\n ,run_pass_fail");
            sb.Append("\nfrom _set_tb a");

            StringBuilder sbFilter = new StringBuilder();

            if (isUsingFilter && sbSetIDs.Length > 0)
            {
                // Returns each matched definition and every run whose parent is in the list.
                sbFilter.Append("\nwhere (a.set_id in (" + sbSetIDs.ToString() + ") or a.run_parent_set_id in (" + sbSetIDs.ToString() + "))");
                if (!isIncludeDeletedItems) { sbFilter.Append("\n  and (a.set_is_deleted = 'False')"); }
            }
            else if (isUsingFilter && sbSetIDs.Length == 0)
            {
                // An active filter with no matches must yield no rows, so the always-false 1=2 is
                // used instead of dropping the where clause.
                sbFilter.Append("\nwhere (1=2)");
            }
            else if (!isIncludeDeletedItems)
            {
                sbFilter.Append("\nwhere (a.set_is_deleted = 'False')");
            }
            else
            {
                // 1=1 keeps a where clause in place so the "and" conditions below can always be
                // appended.
                sbFilter.Append("\nwhere (1=1)");
            }

            if (!isIncludeResults)
            {
                sbFilter.Append("\n  and (run_parent_set_id is null)");
            }
            else
            {
                // The date bounds apply only to runs; definition rows pass through them. The From
                // date is inclusive. The To bound is the day after To, compared as text, so runs
                // any time on the To date are kept.
                if (x_isIncludeResultsFrom) { sbFilter.Append("\n  and ((run_parent_set_id is null) or (run_ts >= '" + x_IncludeResultsFromDate.ToString("yyyy-MM-dd") + "'))"); }
                if (x_isIncludeResultsTo)   { sbFilter.Append("\n  and ((run_parent_set_id is null) or (run_ts < '" + x_IncludeResultsToDate.AddDays(1).ToString("yyyy-MM-dd") + "'))"); }
            }

            sb.Append(sbFilter.ToString());
            sb.Append("\norder by sort_name, sort_id, sort_ts"); 

            DataTable dt = this.GetDataTable(sb.ToString());

            // These columns are added after the fill and start empty in every row.
            dt.Columns.Add("selected", Type.GetType("System.Boolean"));
            dt.Columns.Add("image", Type.GetType("System.Byte[]"));
            dt.Columns.Add("left_connect_name", Type.GetType("System.String"));
            dt.Columns.Add("right_connect_name", Type.GetType("System.String"));

            return dt;
        }

        public void xDeletePhysical(string setID, bool isCheckResults)
        { 
        }
    }
}
