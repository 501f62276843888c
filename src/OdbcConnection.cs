/*
 * Wraps a native ODBC connection handle. connect() builds a connection string from Parameters, or
 * a Driver/Dbq string for ServerType.Access, and opens the handle without prompting. It then loads
 * driver, DBMS and supported-SQL information, sets the connection timeout and switches to
 * Parameters.CurrentDB. The Is... properties, HasCatalogSupport and ChangeDatabase read those
 * information objects, so they need connect() to have run first. ExecuteQuery and ExecuteNonQuery
 * open the connection on demand and publish a fresh statement handle in StatementHandle while the
 * statement runs. Afterwards they clear it and CurrentCommand. Catalog queries run SQLTablesW and
 * SQLPrimaryKeysW under static locks that all instances share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
using ElmeTro.PL.Helpers;
using ElmeTro.PLODBC.OdbcInterop;


namespace ElmeTro.PLODBC
{
    /// <summary>
    /// wrapper class for ODBC connection
    /// </summary>
    public class OdbcConnection : BaseConnection
    {
        /// <summary>
        /// Only connect() and Disconnect() set this, and Connected reads it; it is Open only after
        /// the driver connect succeeds.
        /// </summary>
        private ConnectionState                     m_state;
        private OdbcSupportedSQLInformation         m_supportedSQLInfo;
        private OdbcDriverInformation               m_driverInfo;
        private OdbcDBMSInformation                 m_dbmsInfo;
        /// <summary>
        /// Holds the handle of the statement running in ExecuteQuery or ExecuteNonQuery, and is
        /// null between calls; volatile so another thread reading StatementHandle sees the current
        /// value.
        /// </summary>
        private volatile OdbcHandle                 m_statementHandle = null;
        /// <summary>
        /// Set once ChangeDatabase catches an exception; after that, every ChangeDatabase call on
        /// this instance does nothing.
        /// </summary>
        private bool                                schemaChangeUnsupported = false;
        private OdbcHandle                          m_connectionHandle;
        /// <summary>
        /// The execute methods check its CancelExecute before running a statement and reset it to
        /// null after every call.
        /// </summary>
        private volatile OdbcCommand                m_currentCommand;
        
        /// <summary>
        /// constructor
        /// </summary>
        public OdbcConnection()
            : base()
        {
            // connect() replaces this handle when it is closed or invalid, so the object can
            // reconnect after Disconnect.
            m_connectionHandle = OdbcAPIManager.CreateConnectionHandle();
        }

        /// <summary>
        /// accessor for connection handle
        /// </summary>
        public OdbcHandle ConnectionHandle 
        {
            get { return m_connectionHandle; }
            set { m_connectionHandle = value; }
        }

        /// <summary>
        /// accessor for statement handle
        /// </summary>
        public OdbcHandle StatementHandle 
        {
            get { return m_statementHandle; }
            set { m_statementHandle = value; }
        }

        /// <summary>
        /// accessor for supported SQL information
        /// </summary>
        public OdbcSupportedSQLInformation SupportedSQLInfo 
        {
            get { return m_supportedSQLInfo; }
            set { m_supportedSQLInfo = value; }
        }

        /// <summary>
        /// accessor for driver information
        /// </summary>
        public OdbcDriverInformation DriverInfo 
        {
            get { return m_driverInfo; }
            set { m_driverInfo = value; }
        }

        /// <summary>
        /// accessor for DBMS information
        /// </summary>
        public OdbcDBMSInformation DbmsInfo 
        {
            get { return m_dbmsInfo; }
            set { m_dbmsInfo = value; }
        }

        /// <summary>
        /// connect to data source
        /// </summary>
        public override void Connect()
        {
            // On failure, the message comes from the connection handle's diagnostics, read with an
            // ERROR return code.
            if (!connect())
                throw new OdbcException(OdbcDiagnostic.GetDiagnosticMessage(m_connectionHandle, OdbcAPI.RETURNCODE.ERROR));
        }

        /// <summary>
        /// returns if connection is open
        /// </summary>
        public override bool Connected
        {
            get { return m_state == ConnectionState.Open; }
        }

        /// <summary>
        /// attempts to establish connection to data source
        /// </summary>
        /// <returns>true if connected, false otherwise</returns>
        private bool connect() 
        {
            if (m_connectionHandle.IsClosed || m_connectionHandle.IsInvalid)
                m_connectionHandle = OdbcAPIManager.CreateConnectionHandle();

            // The chosen string is stored in the inherited m_ConnectionOptions.CurrentSchema and
            // then passed to the driver from there.
            if (Parameters.ServerType == ServerType.Access)
                m_ConnectionOptions.CurrentSchema = CreateConnectionStringAccess();
            else
                m_ConnectionOptions.CurrentSchema = CreateConnectionString();

            OdbcAPI.RETURNCODE cnxResult;

            // SQL_DRIVER_NOPROMPT keeps the driver from showing a dialog, so incomplete connection
            // information makes the connect fail instead.
            if (OdbcAPIManager.PerformConnectionWithCompletionMode(m_connectionHandle, System.IntPtr.Zero, m_ConnectionOptions.CurrentSchema, OdbcAPI.DRIVER_COMPLETION_MODES.SQL_DRIVER_NOPROMPT))
            {
                m_state = ConnectionState.Open;
                cnxResult = OdbcAPI.RETURNCODE.SUCCESS;
            }
            else
            {
                m_state = ConnectionState.Closed;
                cnxResult = OdbcAPI.RETURNCODE.ERROR;
            }

            // These are built from the handle whether or not the connect succeeded, so after a
            // failed attempt they describe the failed handle rather than staying null.
            m_supportedSQLInfo  = new OdbcSupportedSQLInformation(m_connectionHandle);
            m_driverInfo        = new OdbcDriverInformation(m_connectionHandle);
            m_dbmsInfo          = new OdbcDBMSInformation(m_connectionHandle);

            // cnxResult is only ever SUCCESS or ERROR, so this returns false exactly when the
            // driver connect failed.
            if (!cnxResult.Equals(OdbcAPI.RETURNCODE.SUCCESS) &&
                !cnxResult.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
            {
                return false;
            }

            // set connection timeout
            OdbcAPI.SQLSetConnectAttrW(m_connectionHandle, (ushort)OdbcAPI.CONNECTION_ATTRIBUTES.SQL_ATTR_CONNECTION_TIMEOUT, new System.IntPtr(CommandTimeout), OdbcAPI.SQL_IS_INTEGER);

            // This comes after the information objects are built because ChangeDatabase reads
            // m_dbmsInfo and m_driverInfo.
            if (!string.IsNullOrEmpty(Parameters.CurrentDB))
            {
                ChangeDatabase(Parameters.CurrentDB);
            }

            return cnxResult.Equals(OdbcAPI.RETURNCODE.SUCCESS) ||
                   cnxResult.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO);
        }
        
        /// <summary>
        /// A non-empty Parameters.CurrentSchema is used verbatim as the whole connection string,
        /// and DataSource, Login and Password are then ignored. Otherwise only the non-empty values
        /// become Dsn, Uid and Pwd entries.
        /// </summary>
        private string CreateConnectionString()
        {
            if (!string.IsNullOrEmpty(Parameters.CurrentSchema))
                return Parameters.CurrentSchema;

            OdbcConnectionStringBuilder connectionStringBuilder = new OdbcConnectionStringBuilder();

            if (!string.IsNullOrEmpty(Parameters.DataSource))
                connectionStringBuilder.Dsn = Parameters.DataSource;  
            
            if (!string.IsNullOrEmpty(Parameters.Login))
                connectionStringBuilder["Uid"] = Parameters.Login;
            
            if (!string.IsNullOrEmpty(Parameters.Password))
                connectionStringBuilder["Pwd"] = Parameters.Password;
         
            return connectionStringBuilder.ConnectionString;
        }

        /// <summary>
        /// Prefers the newer driver name when it is installed. For example, DataSource "a.accdb"
        /// with empty Login and Password gives
        /// "Driver={...};ExtendedAnsiSQL=1;Dbq=a.accdb;Uid=Admin;Pwd=".
        /// </summary>
        private string CreateConnectionStringAccess()
        {
            string connectionString = string.Empty;

            if (OdbcAPIManager.IsDriverInstalled("Microsoft Access Driver (*.mdb, *.accdb)"))
            {
                connectionString = "Driver={Microsoft Access Driver (*.mdb, *.accdb)};";
            }
            else
                connectionString = "Driver={Microsoft Access Driver (*.mdb)};";

            connectionString += "ExtendedAnsiSQL=1;";

            connectionString += "Dbq=" + DataSource + ";";

            if (!string.IsNullOrEmpty(Login))
                connectionString += "Uid=" + Login + ";";
            else
                connectionString += "Uid=Admin;";
            
            // Pwd is always the last entry and has no trailing semicolon; an empty password yields
            // "Pwd=".
            if (!string.IsNullOrEmpty(Password))
                connectionString += "Pwd=" + Password;
            else
                connectionString += "Pwd=" + string.Empty;
          
            return connectionString;
        }

        /// <summary>
        /// disconnect from data source
        /// </summary>
        public override void Disconnect()
        {
            // Only an open, valid handle is disconnected, so a second call does nothing and leaves
            // m_state as it was.
            if (!ConnectionHandle.IsClosed && !ConnectionHandle.IsInvalid)
            {
                OdbcAPIManager.PerformDisconnect(ConnectionHandle);
                m_state = ConnectionState.Closed;
                ConnectionHandle.Close();
            }
        }

        /// <summary>
        /// test connection parameters
        /// </summary>
        /// <param name="Message">output message</param>
        /// <returns>true if connection test succeeds</returns>
        public override bool TestConnection(out string Message)
        {
            // The finally block always disconnects, so even a successful test leaves the
            // connection closed. On success, Message stays empty.
            bool bResult = false;
            try
            {
                bResult = connect();
                Message = string.Empty;
                if (!bResult)
                {
                    Message = OdbcDiagnostic.GetDiagnosticMessage(m_connectionHandle, OdbcAPI.RETURNCODE.ERROR);
                }
                else
                {
                    //alarm if currentDB not empty and switching current database not available
                    if (!string.IsNullOrEmpty(CurrentDB))
                    {
                        bResult = false;
                        // When CurrentDB is set, a successful connect still fails the test unless
                        // some name from the inherited GetList(SQLObject.Schema) matches
                        // CurrentDB.
                        ArrayList list = GetList(SQLObject.Schema);

                        foreach (string item in list)
                        {
                            if (compareSchemaNameWithCurrentDB(item, CurrentDB))
                            {
                                bResult = true;
                                break;
                            }
                        }

                        // For example, CurrentDB "x" gives the resource text followed by " 'x'".
                        if (!bResult)
                            Message = Invalid_DB_Name + " '" + CurrentDB + "'";
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from GetList, turns into a false result with the
                // exception's message; Disconnect still runs.
                Message = e.Message;
                bResult = false;
            }
            finally
            {
                Disconnect();
            }
            return bResult;
        }

        /// <summary>
        /// Matches when the culture-sensitive comparison is equal, either on the full name or on
        /// the name without its last extension. For example, "sales.mdb" yields "sales". If none of
        /// the listed extensions appears, modifiedName stays empty and only an empty schemaName
        /// matches.
        /// </summary>
        private bool compareSchemaNameWithCurrentDB(string schemaName, string currentDB)
        {
            if (schemaName.CompareTo(currentDB) == 0)
                return true;

            string modifiedName = string.Empty;
            if (currentDB.Contains(".mdb") || currentDB.Contains(".accdb") || currentDB.Contains(".mda") || currentDB.Contains(".accda"))
                modifiedName = currentDB.Substring( 0  , currentDB.LastIndexOf('.'));

            if (schemaName.CompareTo(modifiedName) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Create a command object for the specified query
        /// </summary>
        /// <param name="query">text query, must not be null</param>
        /// <param name="obj"> for table or select query - ObjectWithColumns, null - otherwise</param>
        /// <returns>command object</returns>
        public override DbCommand CreateDbCommand(string query, ObjectWithColumns obj)
        {
            // obj is not used; the command takes this connection's CommandTimeout.
            OdbcCommand cmd = new OdbcCommand(query, this);
            cmd.CommandTimeout = this.CommandTimeout;
            return cmd;
        }

        /// <summary>
        /// Get list of databases
        /// </summary>
        /// <returns>list of databases</returns>
        public override string[] GetDBsList()
        {
            // Lists catalogs when the driver supports them and schemas otherwise, tries fallback
            // argument forms when a call returns ERROR, and returns distinct names in first-seen
            // order.
            bool hasCatalogSupport;

	        DataTable dt = null;
        
	        if (!Connected)
		        Connect();

            // The lock is static, so schema listing is serialized across every connection in the
            // process.
            lock (schemaListLock)
	        {
                // Read once, so the same value picks the SQLTablesW form and later the result
                // column.
                hasCatalogSupport = HasCatalogSupport;

		        using (OdbcHandle hstmt = OdbcAPIManager.CreateStatementHandle(m_connectionHandle))
		        {
			        OdbcAPI.RETURNCODE retcode;
			        if (hasCatalogSupport)
			        {
				        // Per ODBC, a "%" catalog with empty schema and table names enumerates
				        // catalogs. The retry passes null schema, "%" table and SQL_NTS lengths.
				        retcode = OdbcAPI.SQLTablesW(hstmt, "%", OdbcAPI.SQL_NTS, "", 0, "", 0, null, 0);
				        if(retcode == OdbcAPI.RETURNCODE.ERROR)
					        retcode = OdbcAPI.SQLTablesW(hstmt, "%", OdbcAPI.SQL_NTS, null, OdbcAPI.SQL_NTS, "%", OdbcAPI.SQL_NTS, "", OdbcAPI.SQL_NTS);
			        }
			        else
			        {
				        // Per ODBC, a "%" schema with empty catalog and table names enumerates
				        // schemas; the retry passes nulls instead of empty strings.
				        retcode = OdbcAPI.SQLTablesW(hstmt, "", OdbcAPI.SQL_NTS, "%", OdbcAPI.SQL_NTS, "", OdbcAPI.SQL_NTS, "", OdbcAPI.SQL_NTS);
				        if(retcode == OdbcAPI.RETURNCODE.ERROR)
					        retcode = OdbcAPI.SQLTablesW(hstmt, null, OdbcAPI.SQL_NTS, "%", OdbcAPI.SQL_NTS, null, OdbcAPI.SQL_NTS, null, OdbcAPI.SQL_NTS);
			        }
			
			        #region fix for Vertica: fallback for Vertica version <= 4.1
			        if (IsVertica)
			        {
				        var dbmsVersion = new Version(DbmsInfo.DBMSVersion);
				        var justBeforeFix = new Version("4.1.0.999");
				
				        if (dbmsVersion < justBeforeFix)
					        retcode = OdbcAPI.RETURNCODE.ERROR;
			        }
			        #endregion 
			        // Final fallback for either branch: every argument is null except the schema
			        // pattern "%".
			        if(retcode == OdbcAPI.RETURNCODE.ERROR)
				        retcode = OdbcAPI.SQLTablesW(hstmt, null, OdbcAPI.SQL_NTS, "%", OdbcAPI.SQL_NTS, null, OdbcAPI.SQL_NTS, null, OdbcAPI.SQL_NTS);
			
			        if ((retcode == OdbcAPI.RETURNCODE.SUCCESS) || (retcode == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
			        {
				        // dt is filled only on success; otherwise it stays null and an empty array
				        // is returned.
				        dt = OdbcAPIManager.ObtainResultSet(this, hstmt, "SchemaList", null);
			        }
		        }
	        }
	        // The lookup below reads TABLE_CAT or TABLE_SCHEM by the names assigned here; these
	        // are the first two columns of an ODBC SQLTables result.
	        if (dt != null && dt.Columns.Count > 0)
	        {
		        OdbcUtils.AssignColumnName(dt, 0, "TABLE_CAT");
		        OdbcUtils.AssignColumnName(dt, 1, "TABLE_SCHEM");
		        OdbcUtils.AssignColumnName(dt, 2, "TABLE_NAME");
		        OdbcUtils.AssignColumnName(dt, 3, "TABLE_TYPE");
		        OdbcUtils.AssignColumnName(dt, 4, "REMARKS");
	        }

	        IList<string> dbNames = new List<string>();
	        if (dt != null && dt.Rows.Count > 0)
	        {
		        // For example, catalog values A, A, B give ["A", "B"].
		        string columnName = hasCatalogSupport ? "TABLE_CAT" : "TABLE_SCHEM";
		        foreach (DataRow row in dt.Rows)
		        {
			        object dbname = row[columnName];
			        if (dbname != null && !dbNames.Contains(dbname.ToString()))
				        dbNames.Add(dbname.ToString());
		        }
	        }

	        string[] dbList = new string[dbNames.Count];
	        dbNames.CopyTo(dbList, 0);
	        return dbList;
        }
                
        /// <summary>
        /// Skipped for an empty name, a Jet-engine driver, or after an earlier failure. It returns
        /// early when m_dbmsInfo.DatabaseName already equals the name, using a case-sensitive
        /// comparison. Otherwise it sends a session statement for some DBMS types and sets
        /// SQL_ATTR_CURRENT_CATALOG for the rest.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            //Database cannot be changed for Jet-engine connections (including access connections) (driver does not support this)
            if (!string.IsNullOrEmpty(databaseName) && !IsJetEngineConnection &&
                !schemaChangeUnsupported)
            {
                //No need to change db if current database is same as the newly selected database.
                if (m_dbmsInfo.DatabaseName.Equals(databaseName))
                    return;

                lock (this)
                {
                    try
                    {
                        // This DBMS is matched by a case-insensitive substring, unlike the exact
                        // matches in the Is... properties.
                        if (m_dbmsInfo.DBMSName.IndexOf("Oracle", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            ExecuteNonQuery(string.Format("ALTER SESSION SET CURRENT_SCHEMA={0}", databaseName));
                        }
                        else if(IsVertica)
                        {
                            ExecuteNonQuery(string.Format("SET SEARCH_PATH TO {0}", databaseName));   
                        }
                        else if(IsPostgreSQL)
                        {
                            // The session search path becomes the named schema followed by public.
                            ExecuteNonQuery(string.Format("SET search_path TO {0},public", databaseName));
                        }
                        else
                        {
                            // A failing return here raises no exception, so it does not set
                            // schemaChangeUnsupported; the diagnostic text is read and discarded.
                            var retcode = OdbcAPI.SQLSetConnectAttrW(m_connectionHandle, (ushort)OdbcAPI.CONNECTION_ATTRIBUTES.SQL_ATTR_CURRENT_CATALOG, Marshal.StringToHGlobalUni(databaseName), OdbcAPI.SQL_NTS);
                            if ((retcode != OdbcAPI.RETURNCODE.SUCCESS) && (retcode != OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
                                OdbcDiagnostic.GetDiagnosticMessage(m_connectionHandle, retcode);
                        }
                    }
                    catch
                    {
                        // Callers never see the exception, and later calls return immediately.
                        schemaChangeUnsupported = true;
                    }
                }
            }  
        }

        /// <summary>
        /// The execute methods read its CancelExecute flag before a statement runs and reset it to
        /// null after each call.
        /// </summary>
        internal OdbcCommand CurrentCommand
        {
            get { return m_currentCommand; }
            set { m_currentCommand = value; }
        }

        /// <summary>
        /// tran is not used; each call runs one statement on its own new statement handle.
        /// </summary>
        public override void ExecuteNonQuery(string sCommand, IDbTransaction tran)
        {
            if (!Connected)
                Connect();

            using (OdbcHandle hstmt = OdbcAPIManager.CreateStatementHandle(m_connectionHandle))
            {
                m_statementHandle = hstmt;
                try
                {
                    // A cancelled command returns without executing, and the finally block still
                    // clears the shared fields.
                    if (m_currentCommand != null && m_currentCommand.CancelExecute)
                        return;

                    OdbcAPI.RETURNCODE retcode = OdbcAPI.RETURNCODE.INVALID_HANDLE;
                    // An unusable handle leaves retcode as INVALID_HANDLE, which leads to the
                    // exception below.
                    if (!hstmt.IsInvalid && !hstmt.IsClosed)
                        retcode = OdbcAPI.SQLExecDirectW(hstmt, sCommand, OdbcAPI.SQL_NTS);

                    // NO_DATA counts as success; per ODBC, SQLExecDirect returns it for a searched
                    // update or delete that affects no rows.
                    if ((retcode != OdbcAPI.RETURNCODE.SUCCESS) && (retcode != OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO) && (retcode != OdbcAPI.RETURNCODE.NO_DATA))
                        throw new OdbcException(OdbcDiagnostic.GetDiagnosticMessage(hstmt, retcode));

                }
                finally
                {
                    // Clearing these fields here keeps StatementHandle null whenever no statement
                    // is running, even after an exception.
                    hstmt.Close();
                    m_statementHandle = null;
                    m_currentCommand = null;
                }
            }
        }

        /// <summary>
        /// execute query
        /// </summary>
        /// <param name="sQuery">query to execute</param>
        /// <param name="slParameters">parameters</param>
        /// <returns></returns>
        public override DataTable ExecuteQuery(string sQuery, SortedList slParameters)
        {
            // slParameters is not used. The method returns null when the command was cancelled or
            // the driver returns NO_DATA, and throws on any other failure.
            if (!Connected)
                Connect();

            using (OdbcHandle hstmt = OdbcAPIManager.CreateStatementHandle(m_connectionHandle))
            {
                m_statementHandle = hstmt;
                try
                {
                    if (m_currentCommand != null && m_currentCommand.CancelExecute)
                        return null;

                    OdbcAPI.RETURNCODE retcode = OdbcAPI.SQLExecDirectW(hstmt, sQuery, OdbcAPI.SQL_NTS);
                
                    if ((retcode == OdbcAPI.RETURNCODE.SUCCESS) || (retcode == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
                    {
                        // The result set is read before the finally block closes the handle.
                        return OdbcAPIManager.ObtainResultSet(this, hstmt, "ResultSet", null);
                    }
                    else if (retcode != OdbcAPI.RETURNCODE.NO_DATA)
                        throw new OdbcException(OdbcDiagnostic.GetDiagnosticMessage(hstmt, retcode));
                }
                finally
                {
                    hstmt.Close();
                    m_statementHandle = null;
                    m_currentCommand = null;
                }
            }
            
            return null;
        }

        /// <summary>
        /// False for four DBMS checks; otherwise it depends on CatalogName being exactly "Y", the
        /// ODBC Y/N answer for catalog-name support.
        /// </summary>
        public bool HasCatalogSupport
        {
            get
            {
                if (IsAS400 || IsProgress || IsPostgreSQL || IsVertica)
                    return false;

                return m_supportedSQLInfo.CatalogName.Equals("Y");
            }
        }

        /// <summary>
        /// Loaded once, when the type is initialized.
        /// </summary>
        public static readonly string Invalid_DB_Name = ResStrHelper.GetResString("Invalid_DB_Name");
        /// <summary>
        /// Both locks are static, so they serialize their operations across all instances.
        /// </summary>
        private static readonly object schemaListLock = new object();
        private static readonly object primaryKeyLock = new object();

        /// <summary>
        /// This does not call Connect, so the connection must already be open. The catalog argument
        /// is always null, and an empty owner is passed as a null schema. It returns null when
        /// SQLPrimaryKeysW fails.
        /// </summary>
        public DataTable GetPrimaryKeys(string owner, string TableName) 
        {
            lock (primaryKeyLock)
            {
                DataTable primaryKeys = null;

                using (OdbcHandle hstmt = OdbcAPIManager.CreateStatementHandle(m_connectionHandle)) 
                {
                    OdbcAPI.RETURNCODE retcode;

                    // An empty owner passes null with length 0 so the driver does not filter by
                    // schema.
                    if (string.IsNullOrEmpty(owner))
                        retcode = OdbcAPI.SQLPrimaryKeysW(hstmt, null, 0, null, 0, TableName, OdbcAPI.SQL_NTS);
                    else
                        retcode = OdbcAPI.SQLPrimaryKeysW(hstmt, null, 0, owner, OdbcAPI.SQL_NTS, TableName, OdbcAPI.SQL_NTS);

                    if ((retcode == OdbcAPI.RETURNCODE.SUCCESS) || (retcode == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO)) 
                    {
                        primaryKeys = OdbcAPIManager.ObtainResultSet(this, hstmt, "PrimaryKeys", null);
                    }
                }
                return primaryKeys;
            }
        }
        /// <summary>
        /// True when the driver file name matches either Jet-engine driver, compared
        /// case-insensitively.
        /// </summary>
        public bool IsJetEngineConnection
        {
            get { return m_driverInfo.DriverName.Equals("odbcjt32.dll", StringComparison.InvariantCultureIgnoreCase) ||
                         m_driverInfo.DriverName.Equals("ACEODBC.DLL", StringComparison.InvariantCultureIgnoreCase); }
        }

        /// <summary>
        /// A case-insensitive match on one driver file name.
        /// </summary>
        public bool IsNetezzaConnection
        {
            get
            {
                return m_driverInfo.DriverName.Equals("nsqlodbc.dll",StringComparison.InvariantCultureIgnoreCase);
            }
        }
        
        /// <summary>
        /// Exact, case-insensitive matches on the DBMS name, as in the properties below.
        /// </summary>
        public bool IsAS400
        {
            get { return m_dbmsInfo.DBMSName.Equals("AS", StringComparison.InvariantCultureIgnoreCase) ||
                         m_dbmsInfo.DBMSName.Equals("DB2/400 SQL", StringComparison.InvariantCultureIgnoreCase); }
        }

        public bool IsInformix
        {
            get { return m_dbmsInfo.DBMSName.Equals("Informix", StringComparison.InvariantCultureIgnoreCase); }
        }

        public bool IsVertica
        {
            get { return m_dbmsInfo.DBMSName.Equals("Vertica Database",StringComparison.InvariantCultureIgnoreCase)
                         || m_dbmsInfo.DBMSName.Equals("Vertica Analytic Database", StringComparison.InvariantCultureIgnoreCase); 
            }
        }

        public bool IsRecital
        {
            // A substring match, so any DBMS name containing the text qualifies.
            get { return m_dbmsInfo.DBMSName.IndexOf("Recital", StringComparison.InvariantCultureIgnoreCase) >= 0; }
        }

        public bool IsProgress
        {
            get { return m_dbmsInfo.DBMSName.Equals("Progress", StringComparison.InvariantCultureIgnoreCase); }
        }
        
        public bool IsPostgreSQL
        {
            get { return m_dbmsInfo.DBMSName.Equals("PostgreSQL", StringComparison.InvariantCultureIgnoreCase); }
        }
    }
}
