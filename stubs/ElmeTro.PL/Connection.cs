// Stand-in for the host's provider-layer library ElmeTro.PL: only the members that src/ uses.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using ElmeTro.PL.Enumerators;

namespace ElmeTro.PL
{
    /// <summary>
    /// What the host knows of a connection. CurrentSchema carries a whole ODBC connection string when one is given.
    /// </summary>
    public class ConnectionParameters
    {
        public ServerType ServerType { get; set; }
        public string DataSource { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string CurrentDB { get; set; }
        public string CurrentSchema { get; set; }
    }

    /// <summary>
    /// A provider's connection as the host drives it.
    /// </summary>
    public abstract class BaseConnection
    {
        protected ConnectionParameters m_ConnectionOptions = new ConnectionParameters();

        public ConnectionParameters Parameters
        {
            get { return m_ConnectionOptions; }
        }

        public string DataSource
        {
            get { return Parameters.DataSource; }
        }

        public string Login
        {
            get { return Parameters.Login; }
        }

        public string Password
        {
            get { return Parameters.Password; }
        }

        public string CurrentDB
        {
            get { return Parameters.CurrentDB; }
        }

        public int CommandTimeout { get; set; }

        /// <summary>
        /// The ADO.NET connection of providers that have one; null for those that connect through a handle of their own.
        /// </summary>
        public IDbConnection Connection { get; protected set; }

        public abstract void Connect();
        public abstract bool Connected { get; }
        public abstract void Disconnect();
        public abstract bool TestConnection(out string message);
        public abstract DbCommand CreateDbCommand(string query, ObjectWithColumns obj);
        public abstract string[] GetDBsList();
        public abstract void ChangeDatabase(string databaseName);
        public abstract void ExecuteNonQuery(string command, IDbTransaction transaction);
        public abstract DataTable ExecuteQuery(string query, SortedList parameters);

        public void ExecuteNonQuery(string command)
        {
            ExecuteNonQuery(command, null);
        }

        public ArrayList GetList(SQLObject type)
        {
            if (type != SQLObject.Schema)
                throw new NotSupportedException("No list of " + type);
            return new ArrayList(GetDBsList());
        }
    }
}
