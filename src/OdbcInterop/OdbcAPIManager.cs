/*
 * Wraps native ODBC calls for .NET code: listing installed drivers, checking for a driver in the
 * registry, creating data sources, allocating handles, connecting and disconnecting, reading
 * driver information values, and copying a result set into a DataTable. One environment handle,
 * set to ODBC 3 behaviour, is kept in a static field and created when the type is first used.
 * Connection handles are allocated from it, and statement handles are allocated from a connection.
 * A lock on the environment object serializes handle allocation and disconnects. The expected
 * order is environment, connection handle, connect, statement handle, execute, then
 * ObtainResultSet, which closes the cursor when it is done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using ElmeTro.PL.Progress;

namespace ElmeTro.PLODBC.OdbcInterop
{
	/// <summary>
	/// Mutable holder for a table alias and the base table, schema and catalog names. The
	/// constructor stores the values exactly as given, including nulls, and every property can be
	/// reassigned later.
	/// </summary>
	public sealed class OdbcSqlInfo
	{
		public OdbcSqlInfo(string tableAlias, string baseTableName, string baseSchemaName, string baseCatalogName)
		{
			this.tableAlias = tableAlias;
			this.baseTableName = baseTableName;
			this.baseSchemaName = baseSchemaName;
			this.baseCatalogName = baseCatalogName;
		}

		public string TableAlias
		{
			get { return tableAlias; }
			set { tableAlias = value; }
		}

		public string BaseTableName
		{
			get { return baseTableName; }
			set { baseTableName = value; }
		}

		public string BaseSchemaName
		{
			get { return baseSchemaName; }
			set { baseSchemaName = value; }
		}

		public string BaseCatalogName
		{
			get { return baseCatalogName; }
			set { baseCatalogName = value; }
		}

		private string tableAlias;
		private string baseTableName;
		private string baseSchemaName;
		private string baseCatalogName;
	}

	public class OdbcUtils
	{
		/// <summary>
		/// Renames the column at index only when the table is not null and the index does not go
		/// past the last column. For example, with 3 columns an index of 3 is ignored.
		/// </summary>
		public static void AssignColumnName(DataTable originalTable, int index, string columnName)
		{
			if (originalTable != null && index <= originalTable.Columns.Count - 1)
			{
				originalTable.Columns[index].ColumnName = columnName;
			}
		}
	}

	static public class OdbcAPIManager
	{
		static public string GetVersion()
		{
			// The connection handle is only allocated and never connected, and the using block
			// frees it once the value has been read.
			using (OdbcHandle connectionHandle = CreateConnectionHandle())
			{
				return GetStringData(connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ODBC_VER);
			}
		}

		static public DataTable GetDrivers()
		{
			// Both buffers hold 1028 characters. The attribute buffer is raw bytes, so it is twice
			// that size because each UTF-16 character takes two bytes.
			const int kStringBufferSize = 1028;
			var result = new DataTable("ODBCDrivers");
			result.Columns.Add("DriverDescription", typeof(System.String));
			result.Columns.Add("DriverAttributes", typeof(System.String));
			StringBuilder driverDescription = new StringBuilder(kStringBufferSize);
			byte[] driverAttributes = new byte[kStringBufferSize * 2];
			short driverDescriptionLength = 0;
			short driverAttributesLength = 0;
			OdbcAPI.RETURNCODE rc;
			do
			{
				// Each SQL_FETCH_NEXT call moves to the next driver. The loop stops at the first
				// return code that is neither success code, such as after the last driver. An
				// error ends the loop the same way and adds no row.
				rc = OdbcAPI.SQLDriversW(GetEnvironmentHandle(),
							  OdbcAPI.SQL_FETCH_NEXT,
										 driverDescription, kStringBufferSize, ref driverDescriptionLength,
										 driverAttributes, kStringBufferSize, ref driverAttributesLength);
				// The reported attribute length is in characters, so it is doubled to get bytes
				// and then clamped to the buffer size. For example, 40 characters decode 80 bytes,
				// while a reported 1500 characters would give 3000, which is cut to 2056. The
				// value is decoded before rc is checked but only used on success.
				string attributes = Encoding.Unicode.GetString(driverAttributes, 0, Math.Min(driverAttributesLength * 2, driverAttributes.Length));
				if (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO)
				{
					result.Rows.Add(new object[] { driverDescription, attributes });
					// A fresh builder is created after each row, so every driver description is
					// written into its own buffer.
					driverDescription = new StringBuilder(kStringBufferSize);
				}
			} while (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO);
			return result;
		}

		static public bool IsDriverInstalled(string driverName)
		{
			// The driver counts as installed when its subkey exists under ODBCINST.INI in
			// HKEY_LOCAL_MACHINE, whatever the key contains.
			string key = string.Format(@"SOFTWARE\ODBC\ODBCINST.INI\{0}", driverName);
			using (var driver = Registry.LocalMachine.OpenSubKey(key))
			{
				return driver != null;
			}
		}

		static public bool CreateDataSource(string driver, string attributes, OdbcAPI.CONFIG_DATA_SOURCE_REQUEST_FLAGS flags)
		{
			// IntPtr.Zero means no parent window is given. The flags decide which data source
			// operation is requested, and the call's boolean result is returned unchanged.
			return OdbcAPI.SQLConfigDataSourceW(IntPtr.Zero, flags, driver, attributes);
		}

		/// <summary>
		/// Reads every column description and then every row of a statement that has already been
		/// executed into a DataTable named tableName. It returns null if cancellation is requested.
		/// The caller still owns the statement handle, but its cursor is closed on every exit.
		/// </summary>
		static internal DataTable ObtainResultSet(OdbcConnection conn, OdbcHandle statementHandle, string tableName, ICommandProgress progress = null)
		{
			const int kMaxColumnNameLength = 1000;
			var table = new DataTable();
			table.TableName = tableName;
			short columnCount;
			OdbcAPI.SQLNumResultCols(statementHandle, out columnCount);
			var colsToRetrieve = new ColumnDescriptorCollection();
			try
			{
				// With zero columns nothing is described or fetched, and an empty named table is
				// returned.
				if (columnCount > 0)
				{
					// ODBC numbers result columns from 1, not 0.
					short columnNo = 1;
					do
					{
						// Cancellation is checked before each column is described and before each
						// row is fetched. Returning null here still runs the finally block.
						if (progress != null && progress.IsCancellationRequested)
						{
							return null;
						}
						StringBuilder colName = new StringBuilder(kMaxColumnNameLength);
						OdbcAPI.SQL_DATA_TYPES dataType;
						short colNameLength;
						UIntPtr precisionLength;
						short decimalDigits;
						short nullable;
						OdbcAPI.RETURNCODE rc = OdbcAPI.SQLDescribeColW(statementHandle, columnNo,
															colName, kMaxColumnNameLength, out colNameLength,
															out dataType, out precisionLength,
															out decimalDigits, out nullable);

						// If a column cannot be described it is skipped entirely: no DataTable
						// column is added and no buffer is bound for it.
						if (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO)
						{
							// A repeated column name is replaced by null, so DataTable gives it a
							// generated default name. For example, a second "ID" column does not
							// collide with the first one.
							var col = table.Columns.Add(table.Columns.Contains(colName.ToString()) ? null : colName.ToString());
							var colToRetrieve = colsToRetrieve.Add(conn, statementHandle, columnNo, colName.ToString(),
																	dataType, (int)precisionLength.ToUInt64(), decimalDigits,
																	nullable, false, 1);
							// Columns are bound before any fetch, so each SQLFetch writes the
							// row's values straight into these buffers.
							colToRetrieve.BindColumn(statementHandle);
							// The DataTable column takes the .NET type that the descriptor chose
							// for the SQL type.
							col.DataType = colToRetrieve.NativeDataType;
						}
						columnNo++;
					} while (columnNo <= columnCount);

					var list = new List<object>();
					OdbcAPI.RETURNCODE returnCode;
					do
					{
						if (progress != null && progress.IsCancellationRequested)
						{
							return null;
						}
						// Each successful fetch overwrites the bound buffers with the next row.
						// Both no-data and an error end the loop.
						returnCode = OdbcAPI.SQLFetch(statementHandle);
						if (returnCode == OdbcAPI.RETURNCODE.SUCCESS || returnCode == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO)
						{
							// One list is reused for every row and cleared first, so values from
							// the previous row never leak into the next one.
							list.Clear();
							foreach (UnManagedColumnDescriptor col in colsToRetrieve.Columns.Values)
							{
								// Only Int32 and Int16 columns are read as numbers. Every other
								// column is read from its buffer as a string.
								if (col.NativeDataType.Equals(typeof(int)))
								{
									list.Add(col.GetBufferDataAsInt32(1));
								}
								else if (col.NativeDataType.Equals(typeof(Int16)))
								{
									list.Add(col.GetBufferDataAsInt16(1));
								}
								else
								{
									list.Add(col.GetBufferDataAsString(1));
								}
							}
							table.Rows.Add(list.ToArray());
						}
					} while (returnCode == OdbcAPI.RETURNCODE.SUCCESS || returnCode == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO);
				}
			}
			finally
			{
				// Runs on a normal finish, on cancellation and on an exception. The column buffers
				// are freed and the cursor is closed, so the statement handle can be executed
				// again.
				colsToRetrieve.Dispose();
				OdbcAPI.SQLCloseCursor(statementHandle);
			}
			return table;
		}

		/// <summary>
		/// Create a new Evironment handle or return the stored environment handle
		/// Single instance of Environment handle is recommended, and all
		/// connections are allocated from the same Environment handle
		/// </summary>
		static internal OdbcHandle GetEnvironmentHandle()
		{
			// The first call comes from the static initializer, when the field is still null. A
			// handle that has become invalid is also replaced. The ODBC version attribute has to
			// be set on the environment before any connection handle is allocated from it.
			if (_envHandle == null || _envHandle.IsInvalid)
			{
				_envHandle = CreateEnvironmentHandle();
				OdbcAPI.SQLSetEnvAttr(_envHandle, OdbcAPI.SQL_ATTR_ODBC_VERSION, new IntPtr(OdbcAPI.SQL_OV_ODBC3), 0);
			}
			return _envHandle;
		}

		static internal OdbcHandle CreateEnvironmentHandle()
		{
			var hEnv = new OdbcHandle(OdbcAPI.HANDLETYPE.ENV);
			IntPtr tempHandle;
			// The environment is the top-level ODBC handle, so it has no input handle and
			// IntPtr.Zero is passed.
			OdbcAPI.SQLAllocHandle(OdbcAPI.HANDLETYPE.ENV, IntPtr.Zero, out tempHandle);  //get the native handle
			hEnv.WrapHandle(tempHandle); //wrap it in our SafeHandle compatible object
			return hEnv;
		}

		/// <summary>
		/// This will allocate a connection handle from the ODBC environment.
		/// </summary>
		/// <returns>A SQLHDBC handle</returns>
		static internal OdbcHandle CreateConnectionHandle()
		{
			// Locking on the environment object makes connection allocation, statement allocation
			// and disconnects run one at a time.
			lock (_envHandle)
			{
				var result = new OdbcHandle(OdbcAPI.HANDLETYPE.DBC);
				// The environment handle is read again inside the lock and is recreated first if
				// it has become invalid.
				OdbcHandle envHandle = GetEnvironmentHandle();
				IntPtr tempHandle;
				OdbcAPI.SQLAllocHandle(OdbcAPI.HANDLETYPE.DBC, envHandle.Handle, out tempHandle);  //get the native handle
				result.WrapHandle(tempHandle); //wrap it in our SafeHandle compatible object
				return result;
			}
		}

		static internal OdbcHandle CreateStatementHandle(OdbcHandle connectionHandle)
		{
			lock (_envHandle)
			{
				// An invalid connection handle throws before anything is allocated, so no
				// statement is ever wrapped on a bad parent.
				if (connectionHandle.IsInvalid)
				{
					throw new Exception("Connection handle is invalid.  Can not continue.");
				}
				var result = new OdbcHandle(OdbcAPI.HANDLETYPE.STMT);
				IntPtr tempHandle;
				OdbcAPI.SQLAllocHandle(OdbcAPI.HANDLETYPE.STMT, connectionHandle.Handle, out tempHandle);  //get the native handle
				result.WrapHandle(tempHandle); //wrap it in our SafeHandle compatible object
				return result;
			}
		}

		static public bool PerformDSNConnection(OdbcHandle connectionHandle, string DSN, string username, string password)
		{
			// Null credentials become empty strings, so their lengths are 0. A null DSN throws
			// NullReferenceException at DSN.Length before the native call. Lengths are passed as
			// UTF-16 character counts.
			if (username == null)
			{
				username = "";
			}
			if (password == null)
			{
				password = "";
			}
			OdbcAPI.RETURNCODE rc = OdbcAPI.SQLConnectW(connectionHandle, DSN, (short)DSN.Length, username, (short)username.Length, password, (short)password.Length);
			return ((rc == OdbcAPI.RETURNCODE.SUCCESS) || (rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO));
		}

		static public bool PerformConnectionWithCompletionMode(OdbcHandle connectionHandle, IntPtr parentWindowHandle, string connectionStringIn, OdbcAPI.DRIVER_COMPLETION_MODES completionMode)
		{
			const int kMaxConnectionStringSize = 1024;
			// The completed connection string the driver writes back, up to 1024 characters, is
			// discarded. SQL_NTS tells the driver that the input string ends with a null
			// terminator.
			var connectionStringOut = new StringBuilder(kMaxConnectionStringSize);
			short connectionStringOutLength;

			OdbcAPI.RETURNCODE rc = OdbcAPI.SQLDriverConnectW(connectionHandle, parentWindowHandle, connectionStringIn,
								OdbcAPI.SQL_NTS, connectionStringOut, kMaxConnectionStringSize,
								out connectionStringOutLength, completionMode);
			return (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO);
		}

		static public bool PerformDisconnect(OdbcHandle connectionHandle)
		{
			OdbcAPI.RETURNCODE rc;
			// The disconnect and the diagnostic call run under the environment lock. The
			// diagnostic call's result is not used, and only the return code decides the outcome.
			lock (_envHandle)
			{
				rc = OdbcAPI.SQLDisconnect(connectionHandle);
				OdbcDiagnostic.GetDiagnosticMessage(connectionHandle, rc);
			}
			return (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO);
		}

		static private bool CheckHandle(OdbcHandle handle)
		{
			// A null or invalid handle returns false, and the Get...Data methods then return 0 or
			// an empty string instead of calling ODBC.
			return (handle != null) && (!handle.IsInvalid);
		}

		/// <summary>
		/// Reads a 2-byte info value and converts it with BitConverter in the machine's byte order.
		/// A bad handle returns 0, which looks the same as a real value of 0.
		/// </summary>
		static internal UInt16 GetUInt16Data(OdbcHandle connectionHandle, OdbcAPI.GETINFOFLAGS flag)
		{
			if (CheckHandle(connectionHandle))
			{
				byte[] buffer = new byte[2];
				short stringLengthPtr = 0;
				OdbcAPI.SQLGetInfoW(connectionHandle, flag, buffer, 2, ref stringLengthPtr);
				return BitConverter.ToUInt16(buffer, 0);
			}
			else return 0;
		}

		/// <summary>
		/// Same as GetUInt16Data but with a 4-byte buffer and a UInt32 result. It returns 0 for a
		/// null or invalid handle.
		/// </summary>
		static internal UInt32 GetUInt32Data(OdbcHandle connectionHandle, OdbcAPI.GETINFOFLAGS flag)
		{
			if (CheckHandle(connectionHandle))
			{
				byte[] buffer = new byte[4];
				short stringLengthPtr = 0;
				OdbcAPI.SQLGetInfoW(connectionHandle, flag, buffer, 4, ref stringLengthPtr);
				return BitConverter.ToUInt32(buffer, 0);
			}
			else return 0;
		}

		/// <summary>
		/// SQLGetInfoW reports string length in bytes, so that count is decoded directly as UTF-16.
		/// For example, a 10-character value reports 20 and decodes buffer bytes 0 to 19.
		/// </summary>
		static internal string GetStringData(OdbcHandle connectionHandle, OdbcAPI.GETINFOFLAGS flag)
		{
			if (CheckHandle(connectionHandle))
			{
				const int kMaxDriverStringLen = 15000;
				byte[] buffer = new byte[kMaxDriverStringLen];
				short stringLengthPtr = 0;
				OdbcAPI.SQLGetInfoW(connectionHandle, flag, buffer, kMaxDriverStringLen, ref stringLengthPtr);
				return Encoding.Unicode.GetString(buffer, 0, stringLengthPtr);
			}
			else return String.Empty;
		}

		/// <summary>
		/// Picks the C buffer type that a column of a given SQL type is bound with. Any type
		/// without its own case falls back to SQL_C_CHAR and is fetched as text.
		/// </summary>
		static internal OdbcAPI.SQL_C_DATA_TYPES ConvertSqlToCDatatype(OdbcAPI.SQL_DATA_TYPES datatype)
		{
			switch (datatype)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_BIT: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_BIT;
				// All binary and large-object types, including the SQL Server user-defined type,
				// are bound as raw bytes.
				case OdbcAPI.SQL_DATA_TYPES.SQL_SS_UDT: //Sql Server User defined datatype
				case OdbcAPI.SQL_DATA_TYPES.SQL_BLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_CLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_BINARY: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_BINARY;
				case OdbcAPI.SQL_DATA_TYPES.SQL_SMALLINT: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_SHORT;
				case OdbcAPI.SQL_DATA_TYPES.SQL_TINYINT: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_TINYINT;
				case OdbcAPI.SQL_DATA_TYPES.SQL_REAL: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_FLOAT;
				case OdbcAPI.SQL_DATA_TYPES.SQL_DOUBLE: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_DOUBLE;
				case OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_DATE;
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_TYPE_DATE;
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIME: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_TIME;
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_TYPE_TIME;
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_TYPE_TIMESTAMP;
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIMESTAMP: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_TIMESTAMP;

				// GUID and narrow character types are bound as narrow text, so a GUID arrives as
				// its string form.
				case OdbcAPI.SQL_DATA_TYPES.SQL_GUID:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_CHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARCHAR: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_CHAR;
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTEGER: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_LONG;
				case OdbcAPI.SQL_DATA_TYPES.SQL_BIGINT: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_SBIGINT;
				case OdbcAPI.SQL_DATA_TYPES.SQL_FLOAT: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_FLOAT;
				// Wide character types, including DBCLOB, keep their UTF-16 data by binding as
				// SQL_C_WCHAR.
				case OdbcAPI.SQL_DATA_TYPES.SQL_DBCLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WCHAR: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_WCHAR;

				// Numeric, decimal, interval and the two SQL Server time types all go to the
				// SQL_C_CHAR default, so the driver formats them as text.
				case OdbcAPI.SQL_DATA_TYPES.SQL_NUMERIC:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DECIMAL:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_YEAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_MONTH:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_HOUR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_MINUTE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_YEAR_TO_MONTH:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_HOUR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_MINUTE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_HOUR_TO_MINUTE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_HOUR_TO_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_MINUTE_TO_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_SS_TIMESTAMPOFFSET:
				case OdbcAPI.SQL_DATA_TYPES.SQL_SS_TIME2:
				// According to Microsoft, this is the only way to retrieve a datetime offset column from SQL Server via a named column
				// http://msdn.microsoft.com/en-us/library/dd338151.aspx
				// Note that "When retrieving datetimeoffset data in an unsigned character string, only the local date and time will be returned. 
				// If related information such as the time zone offset (the difference, in hours and minutes, between local time and Greenwich Mean Time) 
				// or time zone areas is needed, the application must retrieve the data in the version of the structure that contains the time zone offset
				// data by using SQL_C_BINARY."
				case OdbcAPI.SQL_DATA_TYPES.SQL_UNKNOWN_TYPE:
				default: return OdbcAPI.SQL_C_DATA_TYPES.SQL_C_CHAR;
			}
		}//ConvertSqlToCDatatype

		/// <summary>
		/// Picks the .NET type used for a DataTable column. Any type without its own case falls
		/// back to String.
		/// </summary>
		static internal Type ConvertSqlToNativeDatatype(OdbcAPI.SQL_DATA_TYPES datatype)
		{
			switch (datatype)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_GUID:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_CHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARCHAR: return typeof(System.String);
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTEGER: return typeof(System.Int32);

				case OdbcAPI.SQL_DATA_TYPES.SQL_NUMERIC:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DECIMAL: return typeof(System.Decimal);
				case OdbcAPI.SQL_DATA_TYPES.SQL_BIGINT: return typeof(System.Int64);
				case OdbcAPI.SQL_DATA_TYPES.SQL_SMALLINT: return typeof(System.Int16);
				case OdbcAPI.SQL_DATA_TYPES.SQL_TINYINT: return typeof(System.Byte);

				// SQL_FLOAT and SQL_REAL both become Single, matching the SQL_C_FLOAT binding that
				// the other mapping gives both of them.
				case OdbcAPI.SQL_DATA_TYPES.SQL_FLOAT:
				case OdbcAPI.SQL_DATA_TYPES.SQL_REAL: return typeof(System.Single);
				case OdbcAPI.SQL_DATA_TYPES.SQL_DOUBLE: return typeof(System.Double);
				case OdbcAPI.SQL_DATA_TYPES.SQL_BIT: return typeof(System.Boolean);
				case OdbcAPI.SQL_DATA_TYPES.SQL_SS_UDT: //Sql Server User defined datatype
				case OdbcAPI.SQL_DATA_TYPES.SQL_BLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_CLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_BINARY: return typeof(System.Byte[]);
				case OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIME:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIMESTAMP:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP: return typeof(DateTime);

				// Interval, SQL Server time, DBCLOB and unknown types are all represented as
				// String.
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_YEAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_MONTH:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_HOUR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_MINUTE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_YEAR_TO_MONTH:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_HOUR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_MINUTE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_HOUR_TO_MINUTE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_HOUR_TO_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTERVAL_MINUTE_TO_SECOND:
				case OdbcAPI.SQL_DATA_TYPES.SQL_SS_TIMESTAMPOFFSET:
				case OdbcAPI.SQL_DATA_TYPES.SQL_SS_TIME2:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DBCLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_UNKNOWN_TYPE:
				default: return typeof(System.String);
			}
		}//ConvertSqlToNativeDatatype

		/// <summary>
		/// Runs when the type is first used, so _envHandle already refers to an object before any
		/// method locks on it.
		/// </summary>
		static OdbcHandle _envHandle = GetEnvironmentHandle();
	}
}
