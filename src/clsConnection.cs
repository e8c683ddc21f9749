/*
 * Holds a named connection string with status and error fields that callers set later; name and
 * connection cannot change after construction.
 */
namespace dbCompare
{
    public class clsConnection
    {
        string _name;
        string _connection;
        /// <summary>
        /// Starts false, and setting it leaves ErrorMessage unchanged, so the two are updated
        /// separately.
        /// </summary>
        bool _isError;
        /// <summary>
        /// Start as empty strings rather than null, so they can be read before anything sets them.
        /// </summary>
        string _status = string.Empty;
        string _errorMessage = string.Empty;

        /// <summary>
        /// Neither argument is checked, so a null passes straight through to Name or Connection.
        /// </summary>
        public clsConnection(string name, string connection)
        {
            this._name = name;
            this._connection = connection;
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public string Connection
        {
            get
            {
                return this._connection;
            }
        }

        public string Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public bool IsError
        {
            get
            {
                return this._isError;
            }
            set
            {
                this._isError = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }
            set
            {
                this._errorMessage = value;
            }
        }

    }
}
