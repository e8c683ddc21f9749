/*
 * Runs one SQL query through OLE DB on a background thread and exposes the result and progress for
 * polling. SpinUp starts Execute, and the caller watches IsDone and Status and then reads DataSet.
 * Failures are not thrown; they are written to the shared clsConnection's IsError and
 * ErrorMessage.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.Odbc;
using sb = DaldaTra.Database;
using System.Data.Common;
using System.Data.OleDb;

namespace dbCompare
{
    public class clsDataSetThread
    {
        public clsDataSetThread(clsConnection connection, string sql)
        {
            this._isDone = false;
            this._status = string.Empty;
            this._connection = connection;
            this._sql = sql;
            this._ds = null;
        }

        /// <summary>
        /// Must run before Cancel, which otherwise dereferences a null thread.
        /// </summary>
        public void SpinUp()
        {
            ThreadStart entryPoint = new ThreadStart(Execute);
            this._thread = new Thread(entryPoint);
            this._thread.Start();
        }

        private void Execute()
        {
            bool isConnectionOpen = false;
            OleDbConnection conn = null;
            try
            {
                conn = new OleDbConnection(this._connection.Connection);
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(this._sql, conn))
                {
                    _status = "Opening Connection";
                    conn.Open();
                    isConnectionOpen = true;

                    _status = "Executing Query";
                    _ds = new System.Data.DataSet();
                    // DataSet is assigned before Fill, so after a failed Fill it is non-null even
                    // though IsError is set.
                    adapter.Fill(_ds);
                }
            }
            catch (Exception ex)
            {
                this._connection.IsError = true;
                this._connection.ErrorMessage = ex.Message;
                // The finally block still runs after this return, so IsDone becomes true on
                // failure as well.
                return;
            }
            finally
            {
                // Close is skipped when Open failed, because the flag is set only after Open
                // returns.
                if (isConnectionOpen)
                {
                    conn.Close();
                }
                _status = "Done";
                _isDone = true;
            }
        }

        public void Cancel()
        {
            this._thread.Abort();
        }

        private Thread _thread;
        private clsConnection _connection;
        private string _sql;
        private DataSet _ds;
        public DataSet DataSet
        {
            get { return _ds; }
        }

        private string _status;
        public string Status
        {
            get { return _status; }
        }

        private bool _isDone;
        public bool IsDone
        {
            get { return _isDone; }
        }
    }
}
