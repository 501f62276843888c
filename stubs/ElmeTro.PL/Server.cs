// Stand-in for the host's provider-layer library ElmeTro.PL: only the members that src/ uses.
using System;
using System.Collections.Generic;
using System.Data;
using ElmeTro.PL.Enumerators;

namespace ElmeTro.PL
{
    /// <summary>
    /// A database server as the host sees it, with the connection its provider made.
    /// </summary>
    public abstract class Server
    {
        protected BaseConnection m_ioConnection;
        protected Database m_Database;
        protected List<Database> m_schemaList;

        public BaseConnection Connection
        {
            get { return m_ioConnection; }
        }

        public virtual string Quote(string name)
        {
            return name;
        }

        public virtual IDbTransaction BeginTransaction()
        {
            return Connection.Connection.BeginTransaction();
        }

        public virtual bool HasDatabaseConcept
        {
            get { return true; }
        }

        public virtual Database SelectedDatabase
        {
            get { return m_Database; }
        }

        public virtual bool IsSpecificSqlException(Exception e)
        {
            return false;
        }

        public virtual string DisplayText
        {
            get { return Connection.Parameters.DataSource; }
        }

        protected internal abstract Database newDbObject();
        public abstract IList<Database> SchemaList { get; }
        public abstract ServerType ServerType { get; }

        public void CreateDatabaseObject(string name)
        {
            m_Database = newDbObject();
            m_Database.Name = name;
            m_Database.m_server = this;
        }

        public static string GetServerTitle(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.ODBCaccess:
                    return "MS Access (ODBC)";
                case ServerType.Access:
                    return "MS Access";
                default:
                    return "ODBC";
            }
        }
    }
}
