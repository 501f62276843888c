/*
 * Runs a text SQL statement through the raw ODBC API and hands the results to an OdbcDataReader.
 * ExecuteDbDataReader locks the connection, allocates a fresh statement handle, executes the text
 * directly, then describes and binds every result column through BindColumns before building the
 * reader around that handle. ExecuteScalar reuses that path and closes the reader. Cancel works on
 * the handle last stored by ExecuteDbDataReader, falling back to the connection's own statement
 * handle. Parameters, transactions, preparation and ExecuteNonQuery do nothing here.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using ElmeTro.PLODBC.OdbcInterop;


namespace ElmeTro.PLODBC
{
	public class OdbcCommand : DbCommand
	{
		private OdbcConnection m_connection;
		private DbConnection m_dbConnection;
		private string m_sqlCommand = string.Empty;
		/// <summary>
		/// Statement handle of the latest reader; Cancel targets it while it is open.
		/// </summary>
		private OdbcHandle dataReaderStmt = null;
		/// <summary>
		/// Row count passed to OdbcDataReader; it drops to 1 only when setting the row array size
		/// throws.
		/// </summary>
		private ushort _rowSize = 1000;
		private int _rowLimit = -1;
		/// <summary>
		/// Starts true and is ANDed with each bound column's CanBind, so one unbindable column
		/// keeps it false for the rest of this command's life.
		/// </summary>
		private bool _allColumnsBound = true;
		/// <summary>
		/// Volatile, so a flag set by Cancel on one thread is seen by other threads without
		/// locking.
		/// </summary>
		private volatile bool m_cancelExecute = false;

		public OdbcCommand(string sqlString, OdbcConnection connection)
			: base()
		{
			this.m_connection = connection;
			this.m_sqlCommand = sqlString;
		}

		public override string CommandText
		{
			get
			{
				return m_sqlCommand;
			}
			set
			{
				m_sqlCommand = value;
			}
		}

		public override CommandType CommandType
		{
			get
			{
				return CommandType.Text;
			}
			set
			{
				// Only text commands exist here; any assignment throws, even of CommandType.Text.
				throw new Exception("Setting command type is not supported.");
			}
		}

		protected override DbConnection DbConnection
		{
			get
			{
				return this.m_dbConnection;
			}
			set
			{
				this.m_dbConnection = value;
			}
		}

		/// <summary>
		/// Describes each result column in order, from 1 to the count SQLNumResultCols reports, and
		/// registers a bound descriptor for it. A column whose description fails is skipped, but
		/// the index still advances.
		/// </summary>
		private ColumnDescriptorCollection BindColumns(OdbcHandle statementHandle)
		{
			short columnCount;
			ColumnDescriptorCollection columns = new ColumnDescriptorCollection();
			// Tells whether the driver lets SQLGetData read columns in any order; without it, long
			// columns trigger the handling below.
			bool supportsGetData = ((this.m_connection.DriverInfo.GetDataExtensions & OdbcAPI.GETDATA_EXTENSIONS.SQL_GD_ANY_ORDER) == OdbcAPI.GETDATA_EXTENSIONS.SQL_GD_ANY_ORDER);

			OdbcAPI.SQLNumResultCols(statementHandle, out columnCount);
			if (columnCount > 0)
			{
				short columnIndex = 1;
				bool hasVariableWidthColumns = false;
				do
				{
					StringBuilder columnName = new StringBuilder(1000);
					short nameLength;
					OdbcAPI.SQL_DATA_TYPES dataType;
					UIntPtr columnSize;
					short decimalDigits;
					short nullable;
					OdbcAPI.RETURNCODE rc = OdbcAPI.SQLDescribeColW(statementHandle, columnIndex, columnName, 1000,
					out nameLength, out dataType, out columnSize, out decimalDigits, out nullable);
					if (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO)
					{

						// Once a long, LOB or SQL_SS_UDT column is met on a driver without
						// any-order SQLGetData, the flag stays set for every later column.
						if (dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BINARY) ||
						dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BLOB) ||
						dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_CLOB) ||
						dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR) ||
						dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR) ||
						dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY) ||
						dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_SS_UDT))
						{
							if (!supportsGetData)
							{
								hasVariableWidthColumns = true;
							}
						}

						// Ordinary columns after the first long one are described as SQL_CHAR. For
						// INTEGER, LONGVARCHAR, INTEGER on such a driver, the first stays INTEGER
						// and the third becomes SQL_CHAR; earlier columns are untouched.
						if (!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BINARY) &&
						!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BLOB) &&
						!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_CLOB) &&
						!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR) &&
						!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR) &&
						!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY) &&
						!dataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_SS_UDT))
						{
							if (hasVariableWidthColumns)
							{
								dataType = OdbcAPI.SQL_DATA_TYPES.SQL_CHAR;
							}
						}

						// The column size arrives as UIntPtr and is narrowed to int here.
						UnManagedColumnDescriptor cd = columns.Add(this.m_connection, statementHandle, columnIndex, columnName.ToString(), dataType, (int)columnSize.ToUInt64(), decimalDigits, nullable, hasVariableWidthColumns, 1);
						cd.BindColumn(statementHandle);
						this._allColumnsBound = this._allColumnsBound && cd.CanBind;
					}
					columnIndex++;
				} while (columnIndex <= columnCount);
			}
			return columns;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			// The connection lock is held through allocation, execution and binding, so two
			// commands sharing a connection cannot interleave these calls.
			lock (this.m_connection)
			{
				this.dataReaderStmt = OdbcAPIManager.CreateStatementHandle(this.m_connection.ConnectionHandle);
				OdbcAPI.RETURNCODE rc = OdbcAPI.RETURNCODE.INVALID_HANDLE;
				try
				{
					// Asks for one row per fetch before executing.
					this.TrySetRowSize(this.dataReaderStmt, 1);
					if (!dataReaderStmt.IsClosed && !dataReaderStmt.IsInvalid)
					{
						rc = OdbcAPI.SQLExecDirectW(this.dataReaderStmt, this.CommandText, OdbcAPI.SQL_NTS);
					}
					// NO_DATA counts as success alongside the two success codes, so such a result
					// still gets a reader.
					if (rc != OdbcAPI.RETURNCODE.SUCCESS && rc != OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO && rc != OdbcAPI.RETURNCODE.NO_DATA)
						throw new OdbcException(OdbcDiagnostic.GetDiagnosticMessage(this.dataReaderStmt, rc));
				}
				catch (OdbcException)
				{
					// On failure the new handle is released before rethrowing; on success it
					// passes to the reader.
					this.dataReaderStmt.Dispose();
					throw;
				}

				if (rc == OdbcAPI.RETURNCODE.SUCCESS || rc == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO || rc == OdbcAPI.RETURNCODE.NO_DATA)
				{
					ColumnDescriptorCollection columnsCollection = this.BindColumns(this.dataReaderStmt);
					return new OdbcDataReader(this.dataReaderStmt, columnsCollection, this._rowSize);
				}
			}
			return null;
		}

		/// <summary>
		/// Failures reported as return codes are ignored; only an exception lowers _rowSize to 1.
		/// </summary>
		private void TrySetRowSize(OdbcHandle stmtHandle, int size)
		{
			try
			{
				if (!stmtHandle.IsClosed && !stmtHandle.IsInvalid)
				{
					OdbcAPI.SQLSetStmtAttrW(stmtHandle, (int)OdbcAPI.STATEMENT_ATTRIBUTES.SQL_ATTR_ROW_ARRAY_SIZE, (IntPtr)size, 0);
				}
			}
			catch (Exception)
			{
				_rowSize = 1;
			}
		}

		public int RowLimit
		{
			get { return this._rowLimit; }
			set { this._rowLimit = value; }
		}

		internal bool CancelExecute
		{
			get { return this.m_cancelExecute; }
			set { this.m_cancelExecute = value; }
		}

		public override void Cancel()
		{
			// The flag is set before the driver call, so it holds even when no open handle is
			// found.
			this.m_cancelExecute = true;
			OdbcAPI.RETURNCODE rc;
			// Prefers the reader's statement while it is open, otherwise the connection's own
			// statement handle.
			OdbcHandle statementHandle = (this.dataReaderStmt != null && !this.dataReaderStmt.IsClosed) ? this.dataReaderStmt : this.m_connection.StatementHandle;
			if (statementHandle != null && !statementHandle.IsClosed && !statementHandle.IsInvalid)
			{
				rc = OdbcAPI.SQLCancel(statementHandle);
				if ((rc != OdbcAPI.RETURNCODE.SUCCESS) && (rc != OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
				{
					OdbcDiagnostic.GetDiagnosticMessage(this.m_connection.ConnectionHandle, rc);
				}
			}
		}

		/// <summary>
		/// Returns the first column of the first row, or null when there is no reader or no row;
		/// the reader is closed in every case, even when reading throws.
		/// </summary>
		public override object ExecuteScalar()
		{
			DbDataReader reader = null;
			try
			{
				reader = this.ExecuteDbDataReader(CommandBehavior.Default);
				if (reader != null && reader.Read())
				{
					return reader.GetValue(0);
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return null;
		}

		public override int CommandTimeout
		{
			get
			{
				// Always reports 0; the setter writes the connection timeout attribute instead of
				// storing a value.
				return 0;
			}
			set
			{
				//for 3.51 driver managers,the timeout is a connection attribute
				OdbcAPI.SQLSetConnectAttrW(this.m_connection.ConnectionHandle, (ushort)OdbcAPI.CONNECTION_ATTRIBUTES.SQL_ATTR_CONNECTION_TIMEOUT, (IntPtr)value, OdbcAPI.SQL_IS_INTEGER);
			}
		}

		#region dummy implementations
		protected override DbParameter CreateDbParameter()
		{
			return null;
		}
		protected override DbParameterCollection DbParameterCollection
		{
			get { return null; }
		}
		protected override DbTransaction DbTransaction
		{
			get
			{
				return null;
			}
			set
			{

			}
		}
		public override bool DesignTimeVisible
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public override int ExecuteNonQuery()
		{
			return -1;
		}
		public override void Prepare()
		{
		}
		public override UpdateRowSource UpdatedRowSource
		{
			get
			{
				return UpdateRowSource.None;
			}
			set
			{
			}
		}
		#endregion

	}
}
