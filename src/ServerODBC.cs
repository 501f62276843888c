/*
 * Supplies the ODBC-backed Server, plus an Access variant that reports a different server type,
 * has no database concept and shows a data-source-based display text. SelectedDatabase matches the
 * connection's current database against the connection's database list case-insensitively,
 * accepting an Access file name with or without its extension, and caches the match. SchemaList
 * then copies that database's schemas once and keeps the copy. Transactions are no-ops and
 * identifiers are double-quoted only for Access, Jet or PostgreSQL connections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
using ElmeTro.PLODBC.OdbcInterop;


namespace ElmeTro.PLODBC
{
    public class ServerODBC : Server
    {
        /// <summary>
        /// Returned by BeginTransaction; Commit and Rollback do nothing, so statements run under it
        /// are neither grouped nor undone.
        /// </summary>
        private class DummyTransaction : DbTransaction
        {
            private ServerODBC m_server;

            public DummyTransaction(ServerODBC server)
            {
                m_server = server;
            }
            public override void Commit()
            {
                //don't commit anything
                return;
            }

            public override void Rollback()
            {
                //never rollback anything
                return;
            }
            

            protected override DbConnection DbConnection
            {
                get {
                    // Exposes the server's underlying connection so code that asks the transaction
                    // for its connection still gets the live one.
                    return (DbConnection)m_server.Connection.Connection;
                }
            }

            public override IsolationLevel IsolationLevel
            {
                get
                {
                    // dummy value
                    return IsolationLevel.Unspecified;
                }
            }
        }

        public ServerODBC()
        {
            m_ioConnection = new OdbcConnection();
        }

        public override string Quote(string name)
        {
            if (name == null)
                return string.Empty;
            // Double quotes are added when the server type is ODBCaccess or the connection reports
            // a Jet or PostgreSQL engine; for example Order becomes "Order" there and stays Order
            // elsewhere. The Connection null check guards only the engine tests, not the
            // server-type test.
            if (ServerType == ServerType.ODBCaccess || (this.Connection != null && (((OdbcConnection)this.Connection).IsJetEngineConnection
                || ((OdbcConnection)this.Connection).IsPostgreSQL)))
                return "\"" + name + "\"";
            else
                return name;
        }

        public override IDbTransaction BeginTransaction()
        {
            return new DummyTransaction(this);
        }

        public override bool HasDatabaseConcept
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the non-case-sensitive version of Database in the instance that matches Connection.Parameters.CurrentDB (ignoring differences in case), if any
        /// </summary>
        /// <returns>The database in the instance that matches Connection.Parameters.CurrentDB, or null.</returns>
        public override Database SelectedDatabase
        {
            get
            {
                // The lookup runs only while m_Database is null, so a failed match returns null
                // and is retried on the next read.
                if (m_Database == null)
                {
                    string currentDB = Connection.Parameters.CurrentDB.ToUpperInvariant();
                    string currentDBWithoutExtension = string.Empty;
                    // The extension is searched anywhere in the upper-cased name; for
                    // C:\DATA\SALES.ACCDB the stem after cutting at the last dot is C:\DATA\SALES,
                    // which matches a listed database c:\data\sales.
                    bool currentDBIsAccessFile = currentDB.Contains(".MDB") || currentDB.Contains(".ACCDB") ||
                                                 currentDB.Contains(".MDA") || currentDB.Contains(".ACCDA");
                    if (currentDBIsAccessFile)
                        currentDBWithoutExtension = currentDB.Substring(0, currentDB.LastIndexOf('.'));

                    string[] dbsList = Connection.GetDBsList();
                    foreach (string db in dbsList)
                    {
                        string dbUpper = db.ToUpperInvariant();
                        if (currentDB == dbUpper ||
                            (currentDBIsAccessFile && currentDBWithoutExtension == dbUpper))
                        {
                            // The property returns m_Database right after this call, so it depends
                            // on CreateDatabaseObject filling that field from the listed name in
                            // its original casing.
                            CreateDatabaseObject(db);
                            return m_Database;
                        }
                    }
                }
                return m_Database;
            }
        }

        #region Overrides of Server

        protected override Database newDbObject()
        {
            return new OdbcSchema();
        }

        public override IList<Database> SchemaList
        {
            get 
            {
                if (m_schemaList == null)
                {
                    m_schemaList = new List<Database>();
                    // Requires m_Database to be set already, typically through SelectedDatabase;
                    // the list is built once and later schema changes are not picked up.
                    foreach (Database db in m_Database.Schemas)
                    {
                        m_schemaList.Add(db);
                    }
                }
                return m_schemaList;
            }
        }

        public override ServerType ServerType
        {
            get { return ServerType.ODBC; }
        }

        public override bool IsSpecificSqlException(Exception e)
        {
            // Only OdbcException counts as a driver-specific SQL error here.
            return e is OdbcException;
        }

        #endregion
    }

    public class ServerAccess : ServerODBC
    {
        public ServerAccess()
        {

        }

        public override ServerType ServerType
        {
            get { return ServerType.ODBCaccess; }
        }

        /// <summary>
        /// Returns value, which determines whether server object has 'Database' concept or not.
        /// Access connections don't expose any obtainable database names.
        /// </summary>
        public override bool HasDatabaseConcept
        {
            get
            {
                // Overrides the base ODBC value of true.
                return false;
            }
        }

        public override string DisplayText
        {
            get
            { 
                // Shows the data source followed by the server title for this type in brackets,
                // separated by two spaces.
                return Connection.Parameters.DataSource + "  [" + GetServerTitle(ServerType) + "]";
            }
        }
    }

}
