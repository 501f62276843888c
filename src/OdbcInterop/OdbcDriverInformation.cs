/*
 * Wraps an open ODBC connection handle and exposes driver and data-source capabilities as typed
 * read-only properties. Every getter forwards the stored handle and one GETINFOFLAGS key to
 * OdbcAPIManager, reading it as a string, a 16-bit value or a 32-bit value, and casts numeric
 * results to the matching OdbcAPI enum where one exists. Nothing is cached, so each property read
 * queries the driver again and reflects the connection's current state.
 */
namespace ElmeTro.PLODBC.OdbcInterop
{
    /// <summary>
    /// Holds no state besides the handle, so an instance is only usable while that handle remains
    /// valid.
    /// </summary>
    public sealed class OdbcDriverInformation
    {
        /// <summary>
        /// Shared by every property getter as the handle passed to each OdbcAPIManager query.
        /// </summary>
        private readonly OdbcHandle _connectionHandle;

        /// <summary>
        /// Stores the handle as given; no query runs until a property is read.
        /// </summary>
        public OdbcDriverInformation(OdbcHandle connectionHandle)
        {
            _connectionHandle = connectionHandle;
        }

        /// <summary>
        /// The reader width differs per key (GetUInt16Data here, GetUInt32Data for most flag
        /// values), so changing a key or return type means choosing the matching reader as well.
        /// </summary>
        public ushort ActiveEnvironments { get { return OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ACTIVE_ENVIRONMENTS); } }
        /// <summary>
        /// Numeric results are cast straight to the enum, so a driver value with no named member
        /// still comes back as that raw number.
        /// </summary>
        public OdbcAPI.ASYNC_MODE AsyncMode { get { return (OdbcAPI.ASYNC_MODE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ASYNC_MODE); } }
        public OdbcAPI.BATCH_ROW_COUNT BatchRowCount { get { return (OdbcAPI.BATCH_ROW_COUNT)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_BATCH_ROW_COUNT); } }
        public OdbcAPI.BATCH_SUPPORT BatchSupport { get { return (OdbcAPI.BATCH_SUPPORT)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_BATCH_SUPPORT); } }

        public string DataSourceName { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DATA_SOURCE_NAME); } }
        public string DriverName { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DRIVER_NAME); } }
        public string DriverSupportedODBCVersion { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DRIVER_ODBC_VER); } }
        public string DriverVersion { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DRIVER_VER); } }

        /// <summary>
        /// The same DYNAMIC_CURSOR_ATTRIBUTES and DYNAMIC_CURSOR_ATTRIBUTES2 types are used for the
        /// dynamic, forward-only, keyset and static cursor keys, so all four cursor kinds share one
        /// flag vocabulary.
        /// </summary>
        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES CursorAttributes { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DYNAMIC_CURSOR_ATTRIBUTES1); } }
        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2 CursorAttributes2 { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DYNAMIC_CURSOR_ATTRIBUTES2); } }

        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES ForwardOnlyCursorAttributes { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_FORWARD_ONLY_CURSOR_ATTRIBUTES1); } }
        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2 ForwardOnlyCursorAttributes2 { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_FORWARD_ONLY_CURSOR_ATTRIBUTES2); } }

        /// <summary>
        /// FILE_USAGE is read with the 16-bit reader before the enum cast, unlike the 32-bit flag
        /// properties around it.
        /// </summary>
        public OdbcAPI.FILE_USAGE FileUsage { get { return (OdbcAPI.FILE_USAGE)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_FILE_USAGE); } }

        public OdbcAPI.GETDATA_EXTENSIONS GetDataExtensions { get { return (OdbcAPI.GETDATA_EXTENSIONS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_GETDATA_EXTENSIONS); } }

        public OdbcAPI.INFO_SCHEMA_VIEWS InfoSchemaViews { get { return (OdbcAPI.INFO_SCHEMA_VIEWS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_INFO_SCHEMA_VIEWS); } }
        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES KeysetCursorAttributes { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_KEYSET_CURSOR_ATTRIBUTES1); } }
        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2 KeysetCursorAttributes2 { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_KEYSET_CURSOR_ATTRIBUTES2); } }

        public uint MaxAsyncConcurrentStatements { get { return OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_MAX_ASYNC_CONCURRENT_STATEMENTS); } }
        /// <summary>
        /// Read from the SQL_ACTIVE_STATEMENTS key as a 16-bit value.
        /// </summary>
        public ushort MaxConcurrentActivities { get { return OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ACTIVE_STATEMENTS); } }
        public ushort MaxDriverConnections { get { return OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_MAX_DRIVER_CONNECTIONS); } }

        public OdbcAPI.INTERFACE_CONFORMANCE InterfaceConformance { get { return (OdbcAPI.INTERFACE_CONFORMANCE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ODBC_INTERFACE_CONFORMANCE); } }
        /// <summary>
        /// Returned as the driver's text value rather than parsed into a number.
        /// </summary>
        public string ODBCVersion { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ODBC_VER); } }

        public OdbcAPI.PARAM_ARRAY_ROW_COUNTS ParameterArrayRowCount { get { return (OdbcAPI.PARAM_ARRAY_ROW_COUNTS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_PARAM_ARRAY_ROW_COUNTS); } }
        public OdbcAPI.PARAM_ARRAY_SELECTS ParameterArraySelect { get { return (OdbcAPI.PARAM_ARRAY_SELECTS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_PARAM_ARRAY_SELECTS); } }

        /// <summary>
        /// Queried with the string reader, so the value arrives as text rather than as a flag or
        /// count.
        /// </summary>
        public string RowUpdates { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ROW_UPDATES); } }
        public string SearchPatternEscape { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_SEARCH_PATTERN_ESCAPE); } }

        public string ServerName { get { return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_SERVER_NAME); } }

        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES StaticCursorAttributes { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_STATIC_CURSOR_ATTRIBUTES1); } }
        public OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2 StaticCursorAttributes2 { get { return (OdbcAPI.DYNAMIC_CURSOR_ATTRIBUTES2)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_STATIC_CURSOR_ATTRIBUTES2); } }
    }
}
