/*
 * Wraps one column of an ODBC result set and owns the unmanaged memory its values are read into.
 * The constructor queries the column's extended attributes through SQLColAttributeW and picks one
 * of two layouts. Small fixed-size columns get a row-array buffer of _rowSize slots that
 * BindColumn hands to SQLBindCol. Long, binary, LOB and forced columns get a single 1024-byte
 * chunk buffer that the string and byte-array readers refill with SQLGetData. After a fetch, the
 * GetBufferDataAs readers take a one-based rowOffset, test that row's length slot for -1 (NULL)
 * and decode the bytes at the row's offset. IsPartOfKey caches primary-key tables per base table
 * in the dictionary it is given, and Dispose frees both memory blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace ElmeTro.PLODBC.OdbcInterop
{
    /// <summary>
    /// Describes the unmanaged attributes of a column in a resultset.
    /// </summary>
    internal sealed class UnManagedColumnDescriptor : IDisposable
    {
        // loosely based on http://msdn.microsoft.com/en-us/library/ms714556(VS.85).aspx

        #region Members

        private const int blobChunkSize = 1024;

        /// <summary>
        /// Column number passed to SQLColAttributeW, SQLBindCol and SQLGetData.
        /// </summary>
        private readonly short _columnIndex;
        private readonly string _columnName;
        private readonly string _baseColumnName; // for mapping purposes
        private readonly OdbcAPI.SQL_DATA_TYPES _sqlDataType;
        /// <summary>
        /// Starts as the size reported for the column. For bindable columns the constructor
        /// replaces it with the per-row byte stride, which is also the buffer length given to
        /// SQLBindCol.
        /// </summary>
        private readonly int _columnSize;
        /// <summary>
        /// Total bytes of the bound row array (_rowSize times the stride); left at zero for columns
        /// that are not bound.
        /// </summary>
        private readonly int _actualColumnSizeTimesRows;
        private readonly short _decimalDigits;
        private readonly short _nullable;
        /// <summary>
        /// Number of rows in the bound row array, used in offset arithmetic and to decide whether
        /// SQLSetPos is needed. AlterRowSize can change it later, but the buffers keep the size
        /// computed in the constructor.
        /// </summary>
        private UInt16 _rowSize;

        // for strings and char[] - if true send/read as wchar_t else as char
        private readonly bool _unicodeEnabled;

        // for binary data - if true, can bind direct to memory.
        private readonly bool _canBind;

        // cached for performance of IsPartOfKey
        private readonly Dictionary<string, DataTable> _keys;
        /// <summary>
        /// Used only by IsPartOfKey, to fetch primary keys when the shared cache has no entry for
        /// the base table.
        /// </summary>
        private readonly OdbcConnection _conn;

        // this is a void* for a data buffer, for any data type, for variable or bindable
        private IntPtr _dataBuffer; // for reading/writing - if canBind then we bind it, else we don't
        /// <summary>
        /// When bound, one IntPtr-sized slot per row that receives each row's data length, or -1
        /// for NULL. When not bound, a single slot that each SQLGetData call overwrites.
        /// </summary>
        private IntPtr _dataBufferLength; // reading/writing variable-length data (i.e. strings/blobs)

        // extended column attributes
        private readonly bool _autoincrement;
        private readonly string _schemaName;
        private readonly string _baseTableName; // for mapping purposes
        private readonly string _catalogName;
        private readonly int _scale;
        private readonly int _precision;
        private readonly bool _rowVersion;
        private readonly bool _isReadOnly;
        /// <summary>
        /// Kept for SQLSetPos and SQLGetData in the unbound readers; BindColumn receives its handle
        /// as an argument instead.
        /// </summary>
        private readonly OdbcHandle _statementHandle;

        #endregion

        #region Creation and Cleanup.
        /// <summary>
        /// The buffers allocated here belong to this instance and are released only by Dispose.
        /// rowSize must be the number of rows fetched per call, because the bound buffer holds
        /// exactly that many slots.
        /// </summary>
        public UnManagedColumnDescriptor(
            OdbcConnection conn,
            OdbcHandle statementHandle,
            Dictionary<string, DataTable> keys,
            short columnIndex,
            string columnName,
            OdbcAPI.SQL_DATA_TYPES sqlDataType,
            int columnSize,
            short decimalDigits,
            short nullable,
            bool forceGetData,
            UInt16 rowSize)
        {
            _conn = conn;
            _keys = keys;
            _columnIndex = columnIndex;
            _columnName = columnName;
            _sqlDataType = sqlDataType;
            _columnSize = columnSize;
            _decimalDigits = decimalDigits;
            _nullable = nullable;
            _statementHandle = statementHandle;
            _rowSize = rowSize;

            // The wide types switch decoding to Encoding.Unicode in the string and decimal readers
            // and enlarge the bound stride below.
            if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_WVARCHAR) ||
                _sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_WCHAR) ||
                _sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR))
            {
                _unicodeEnabled = true;
            }

            // The integer helper returns -1 when the driver call fails, and Convert.ToBoolean(-1)
            // yields true.
            _autoincrement = Convert.ToBoolean(GetExtraColumnDataAsInteger(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_COLUMN_AUTO_INCREMENT));

            // Precision and scale stay -1 if the driver rejects the attribute request.
            _precision = GetExtraColumnDataAsInteger(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_DESC_PRECISION);

            _scale = GetExtraColumnDataAsInteger(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_DESC_SCALE);

            _schemaName = GetExtraColumnDataAsString(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_COLUMN_OWNER_NAME);

            _catalogName = GetExtraColumnDataAsString(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_COLUMN_QUALIFIER_NAME);

            _baseTableName = GetExtraColumnDataAsString(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_DESC_BASE_TABLE_NAME);

            _baseColumnName = GetExtraColumnDataAsString(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_DESC_BASE_COLUMN_NAME);

            // Falls back to the result-set name, so mapping code gets a name even when the driver
            // reports no base column.
            if (String.IsNullOrEmpty(_baseColumnName))
            {
                _baseColumnName = columnName;
            }

            // Always false; no driver attribute is queried for it.
            _rowVersion = false;

            // Inverted from the updatable attribute. A failed query yields -1, which is true, so
            // the column is then treated as writable.
            _isReadOnly = !Convert.ToBoolean(GetExtraColumnDataAsInteger(statementHandle, columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES.SQL_COLUMN_UPDATABLE));


            // Only columns declared smaller than 32767 that are not binary, LOB, long or UDT
            // types, and not forced to SQLGetData, get a fixed per-row slot. Every other column is
            // read in chunks after the fetch.
            if ((columnSize < 32767) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BINARY) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BLOB) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_CLOB) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY) &&
                !_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_SS_UDT) &&
                !forceGetData)
            {
                if (_unicodeEnabled)
                {
                    // because everything will end up being bound as SQL_C_CHAR and not SQL_C_WCHAR.
                    _columnSize = _columnSize * 4;
                }

                // Fixed-width types replace the reported size with the size of the C value they
                // are bound to. This keeps the stride equal to the width that the Int16, Int32,
                // Int64, Double and Float readers multiply by (rowOffset - 1).
                if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_SMALLINT))
                {
                    _columnSize = sizeof(Int16);

                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_INTEGER))
                {
                    _columnSize = sizeof(Int32);
                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_DOUBLE))
                {
                    _columnSize = sizeof(Double);
                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_FLOAT))
                {
                    _columnSize = sizeof(Single);
                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_BIGINT))
                {
                    _columnSize = sizeof(Int64);
                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE) ||
                         _sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME)
                    )
                {
                    // SQL_DATETIME shares the DATE_STRUCT layout, matching how
                    // GetBufferDataAsDateTime decodes the same pair of types.
                    _columnSize = Marshal.SizeOf(typeof(OdbcAPI.DATE_STRUCT));
                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME) ||
                         _sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TIME)
                    )
                {
                    _columnSize = Marshal.SizeOf(typeof(OdbcAPI.TIME_STRUCT));
                }
                else if (_sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP) ||
                         _sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TIMESTAMP)
                    )
                {
                    _columnSize = Marshal.SizeOf(typeof(OdbcAPI.TIMESTAMP_STRUCT));
                }
                else
                {
                    // Example: a column reported as 20 characters gets a 24-byte stride, and a
                    // 20-character wide column gets 20 * 4 + 4 = 84 bytes.
                    _columnSize = _columnSize + 4; // null character and the length
                }
                
                // Example: ten INTEGER rows take 10 * 4 = 40 bytes, and row n starts at byte (n -
                // 1) * 4.
                _actualColumnSizeTimesRows = _rowSize * _columnSize;
                _dataBuffer = Marshal.AllocHGlobal(_actualColumnSizeTimesRows);

                // One IntPtr-sized length slot per row. The readers take only its low 32 bits via
                // ReadInt32 at (rowOffset - 1) * IntPtr.Size.
                _dataBufferLength = Marshal.AllocHGlobal(IntPtr.Size * _rowSize);
                _canBind = true; // we can bind direct to memory
            }
            else
            {
                // The chunk buffer is reused for every SQLGetData call, and its single length slot
                // reflects only the latest call.
                _dataBuffer = Marshal.AllocHGlobal(blobChunkSize);
                _dataBufferLength = Marshal.AllocHGlobal(IntPtr.Size);

                // Zeroes the low four bytes, so BlobDataBufferLength reads 0 before any SQLGetData
                // call has run.
                Marshal.WriteInt32(_dataBufferLength, 0);
                _canBind = false; // we cannot bind direct to memory
            }
        }

        /// <summary>
        /// Numeric attributes come back through the out pointer value rather than a character
        /// buffer, truncated to int. Any return code other than SUCCESS or SUCCESS_WITH_INFO gives
        /// -1.
        /// </summary>
        private static int GetExtraColumnDataAsInteger(OdbcHandle statementHandle, short columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES colAttr)
        {
            OdbcAPI.RETURNCODE rc;
            IntPtr val;
            short len;
            rc = OdbcAPI.SQLColAttributeW(statementHandle, columnIndex, (short)colAttr, null, -3, out len, out val);
            if (rc.Equals(OdbcAPI.RETURNCODE.SUCCESS) || rc.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
            {
                return (int)val.ToInt64();
            }
            return -1;
        }

        /// <summary>
        /// Reads a character attribute into a 1000-character builder and returns "" on failure,
        /// which is why callers test IsNullOrEmpty.
        /// </summary>
        private static string GetExtraColumnDataAsString(OdbcHandle statementHandle, short columnIndex, OdbcAPI.SQL_COLUMN_ATTRIBUTES colAttr)
        {
            OdbcAPI.RETURNCODE rc;
            IntPtr val;
            short len;
            var databuf = new StringBuilder(1000);
            rc = OdbcAPI.SQLColAttributeW(statementHandle, columnIndex, (short)colAttr, databuf, 1000, out len, out val);
            if (rc.Equals(OdbcAPI.RETURNCODE.SUCCESS) || rc.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
            {
                return databuf.ToString();
            }
            return "";
        }


        /// <summary>
        /// True when the result-set column name matches, ignoring case, a COLUMN_NAME value among
        /// the base table's primary keys. The key lookup uses the schema name if present, else the
        /// catalog name, else null. Columns with no base table are never keys.
        /// </summary>
        public bool IsPartOfKey
        {
            get
            {
                if (String.IsNullOrEmpty(_baseTableName))
                {
                    return false;
                }

                string schemaOrCatalogName = !String.IsNullOrEmpty(_schemaName) ? _schemaName : _catalogName;
                if (String.IsNullOrEmpty(schemaOrCatalogName))
                {
                    schemaOrCatalogName = null;
                }
                // The cache is keyed by base table name alone, so tables of the same name in
                // different schemas share one entry. A null result from the connection is not
                // stored, so it is requested again on the next call.
                DataTable primaryKeyColumns = _keys.ContainsKey(_baseTableName) ? _keys[_baseTableName] : _conn.GetPrimaryKeys(schemaOrCatalogName, _baseTableName);
                if (primaryKeyColumns != null)
                {
                    if (!_keys.ContainsKey(_baseTableName))
                    {
                        _keys.Add(_baseTableName, primaryKeyColumns);
                    }

                    foreach (DataRow dr in primaryKeyColumns.Rows)
                    {
                        // Compares against the result-set name, not _baseColumnName, so an aliased
                        // column does not match its key.
                        if (dr["COLUMN_NAME"] != null &&
                            dr["COLUMN_NAME"].ToString().Equals(_columnName, StringComparison.InvariantCultureIgnoreCase)
                            )
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Sets both pointers to IntPtr.Zero after freeing them. Afterwards CanPullData fails every
        /// typed read and BlobDataBufferLength returns 0.
        /// </summary>
        public void Dispose()
        {
            Marshal.FreeHGlobal(_dataBuffer);
            _dataBuffer = IntPtr.Zero;

            Marshal.FreeHGlobal(_dataBufferLength);
            _dataBufferLength = IntPtr.Zero;

        }

        public bool IsAutoincrement
        {
            get { return _autoincrement; }
        }

        /// <summary>
        /// Always false; see the constructor.
        /// </summary>
        public bool RowVersion
        {
            get { return _rowVersion; }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public string SchemaName
        {
            get { return _schemaName; }
        }

        public string BaseTableName
        {
            get { return _baseTableName; }
        }

        public string CatalogName
        {
            get { return _catalogName; }
        }

        /// <summary>
        /// -1 when the driver did not report the attribute.
        /// </summary>
        public int Scale
        {
            get { return _scale; }
        }

        public int Precision
        {
            get { return _precision; }
        }
        #endregion

        #region Properties

        public short ColumnIndex
        {
            get { return _columnIndex; }
        }

        public string BaseColumnName
        {
            get { return _baseColumnName; }
        }


        public string ColumnName
        {
            get { return _columnName; }
        }


        public OdbcAPI.SQL_DATA_TYPES SqlDataType
        {
            get { return _sqlDataType; }
        }


        /// <summary>
        /// Recomputed from the SQL type on every access; the result is the C type passed to both
        /// SQLBindCol and SQLGetData.
        /// </summary>
        public OdbcAPI.SQL_C_DATA_TYPES CDataType
        {
            get { return OdbcAPIManager.ConvertSqlToCDatatype(_sqlDataType); }
        }

        /// <summary>
        /// CanPullData compares this with the type each reader asks for. A reader therefore returns
        /// null unless the mapping yields exactly its type.
        /// </summary>
        public Type NativeDataType
        {
            get { return OdbcAPIManager.ConvertSqlToNativeDatatype(_sqlDataType); }
        }

        /// <summary>
        /// For bound columns this is the adjusted stride, not the size the driver reported.
        /// </summary>
        public int ColumnSize
        {
            get { return _columnSize; }
        }


        public short DecimalDigits
        {
            get { return _decimalDigits; }
        }


        public short Nullable
        {
            get { return _nullable; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the length of the data that was retrieved into the buffer 'This is used for strings and blobs on rows other than rowNum1'.
        /// </summary>
        /// <param name="rowOffset">the rowoffset to read the buffer for</param>
        /// <returns>the data length within the buffer for the nominated row</returns>
        public int DataBufferLength(UInt16 rowOffset)
        {
            // Unbound columns always report 0 here, so IsDBNull is false for them; their NULL
            // check is BlobDataBufferLength after SQLGetData.
            if (_canBind)
            {
                // A single-row array reads the first slot whatever rowOffset is passed. Otherwise,
                // row 3 on a 64-bit process reads at byte 2 * 8 = 16.
                if (_rowSize == 1)
                {
                    return Marshal.ReadInt32(_dataBufferLength);
                }
                // Only the low 32 bits of the row's IntPtr-sized slot are read.
                return Marshal.ReadInt32(_dataBufferLength, (rowOffset - 1) * IntPtr.Size);
            }
            return 0;
        }

        /// <summary>
        /// Must run before fetching, because SQLBindCol tells the driver to write each fetched row
        /// into _dataBuffer and the lengths into _dataBufferLength. Unbound columns are skipped and
        /// read later with SQLGetData.
        /// </summary>
        public void BindColumn(OdbcHandle statementHandle)
        {
            if (_canBind)
            {
                OdbcAPI.SQLBindCol(statementHandle, _columnIndex,
                  CDataType, _dataBuffer,
                  _columnSize, _dataBufferLength
                  );
            }
        }
        /// <summary>
        /// Get the byte data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public byte? GetBufferDataAsByte(UInt16 rowOffset)
        {
            // Reads the single byte at index rowOffset - 1.
            if (CanPullData(typeof(byte), 1) && !IsDBNull(rowOffset))
            {
                return Marshal.ReadByte(_dataBuffer, (rowOffset - 1));
            }
            return null;
        }

        /// <summary>
        /// Get a byte array from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public Byte[] GetBufferDataAsBytes(UInt16 rowOffset)
        {

            // The bound path copies the row's reported length of bytes starting at (rowOffset - 1)
            // * _columnSize. A zero-length result falls through to null, because the second branch
            // requires an unbound column.
            int dataLen = DataBufferLength(rowOffset);
            if (CanPullData(typeof(Byte[]), dataLen) && _canBind && !IsDBNull(rowOffset))
            {
                Byte[] data = new byte[dataLen];

                for (int j = 0; j < dataLen; j++)
                {
                    data[j] = Marshal.ReadByte(_dataBuffer, (((rowOffset - 1) * _columnSize) + j));
                }

                if (data.Length > 0)
                {
                    return data;
                }
            }
            if (CanPullData(typeof(Byte[]), dataLen) && !_canBind && !IsDBNull(rowOffset))
            {
                if (_rowSize > 1)
                {
                    // SQLGetData reads from the current cursor row, so with a multi-row array the
                    // cursor is first positioned on rowOffset.
                    OdbcAPI.SQLSetPos(_statementHandle, rowOffset, (ushort)OdbcAPI.POSITION_OPERATIONS.SQL_POSITION, (ushort)OdbcAPI.LOCKTYPES.SQL_LOCK_NO_CHANGE);
                }
                OdbcAPI.RETURNCODE rc;
                // The first call fills the chunk buffer and writes the value's length into the
                // length slot, where -1 means NULL.
                rc = OdbcAPI.SQLGetData(_statementHandle, _columnIndex, CDataType, _dataBuffer, blobChunkSize, _dataBufferLength);
                int i = 0;
                if (BlobDataBufferLength == -1)
                {
                    return null;
                }
                // The array is sized from the length reported by the first call. Each loop pass
                // copies a chunk at offset i, advances i by 1024 and fetches the next chunk until
                // SQLGetData stops returning a success code.
                var blob = new Byte[BlobDataBufferLength];
                // SQL_SUCCESS if read ok - SQL_NO_DATA if no more data
                while (rc.Equals(OdbcAPI.RETURNCODE.SUCCESS) || rc.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
                {
                    int currentLen = blobChunkSize;
                    if (BlobDataBufferLength < blobChunkSize)
                    {
                        currentLen = BlobDataBufferLength;
                    }

                    Marshal.Copy(_dataBuffer, blob, i, currentLen);
                    i = i + blobChunkSize;
                    rc = OdbcAPI.SQLGetData(_statementHandle, _columnIndex, CDataType, _dataBuffer, blobChunkSize, _dataBufferLength);
                }
                return blob;
            }
            return null;
        }

        /// <summary>
        /// Get the int32 data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public int? GetBufferDataAsInt32(UInt16 rowOffset)
        {
            if (CanPullData(typeof(int), 4) && !IsDBNull(rowOffset))
            {
                // Example: row 3 is read from bytes 8 to 11 of the buffer.
                return Marshal.ReadInt32(_dataBuffer, ((rowOffset - 1) * 4));
            }
            return null;
        }

        /// <summary>
        /// Get the int16 data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public short? GetBufferDataAsInt16(UInt16 rowOffset)
        {
            if (CanPullData(typeof(short), 2) && !IsDBNull(rowOffset))
            {
                return Marshal.ReadInt16(_dataBuffer, ((rowOffset - 1) * 2));
            }
            return null;
        }

        /// <summary>
        /// Get the int64 data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public long? GetBufferDataAsInt64(UInt16 rowOffset)
        {
            if (CanPullData(typeof(long), 8) && !IsDBNull(rowOffset))
            {
                // Example: row 2 is read from bytes 8 to 15.
                return Marshal.ReadInt64(_dataBuffer, ((rowOffset - 1) * 8));
            }
            return null;
        }

        /// <summary>
        /// Get the boolean data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public bool? GetBufferDataAsBool(UInt16 rowOffset)
        {
            if (CanPullData(typeof(bool), 1) && !IsDBNull(rowOffset))
            {
                Byte[] b = new byte[1];
                b[0] = Marshal.ReadByte(_dataBuffer, (rowOffset - 1));
                // Any nonzero byte converts to true.
                return BitConverter.ToBoolean(b, 0);
            }
            return null;
        }

        /// <summary>
        /// Get the double data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public double? GetBufferDataAsDouble(UInt16 rowOffset)
        {
            if (CanPullData(typeof(double), 8) && !IsDBNull(rowOffset))
            {
                byte[] b = new byte[8];

                for (int i = 0; i < 8; i++)
                {
                    // Copies the row's eight bytes and reinterprets them in the host byte order
                    // through BitConverter.
                    b[i] = Marshal.ReadByte(_dataBuffer, (((rowOffset - 1) * 8) + i));
                }

                if (b.Length > 0)
                {
                    return BitConverter.ToDouble(b, 0);
                }
            }
            return null;
        }

        /// <summary>
        /// Get the float data from the raw bytes.
        /// </summary>
        /// <returns></returns>
        public float? GetBufferDataAsFloat(UInt16 rowOffset)
        {
            if (CanPullData(typeof(float), 4) && !IsDBNull(rowOffset))
            {
                byte[] b = new byte[4];

                for (int i = 0; i < 4; i++)
                {
                    // Same as the double reader, with a four-byte stride.
                    b[i] = Marshal.ReadByte(_dataBuffer, (((rowOffset - 1) * 4) + i));
                }

                if (b.Length > 0)
                {
                    return BitConverter.ToSingle(b, 0);
                }
            }
            return null;
        }


        /// <summary>
        /// The struct used is chosen by the sqlDataType argument, not the stored type. The row's
        /// _columnSize bytes must therefore match the struct layout picked here, and the stored
        /// type must map to DateTime or CanPullData refuses the read.
        /// </summary>
        public DateTime? GetBufferDataAsDateTime(OdbcAPI.SQL_DATA_TYPES sqlDataType, UInt16 rowOffset)
        {
            if (CanPullData(typeof(DateTime), _columnSize) && !IsDBNull(rowOffset))
            {
                byte[] b = new byte[_columnSize];
                for (int i = 0; i < _columnSize; i++)
                {
                    b[i] = Marshal.ReadByte(_dataBuffer, (((rowOffset - 1) * _columnSize) + i));
                }

                if (b.Length > 0)
                {
                    // Pinning gives PtrToStructure a fixed address. The finally block frees the
                    // handle on every path, including when DateTime's constructor throws on
                    // out-of-range fields.
                    GCHandle bHandle = GCHandle.Alloc(b, GCHandleType.Pinned);
                    try
                    {
                        if (sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME) || sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE))
                        {
                            var date =
                            (OdbcAPI.DATE_STRUCT)
                            Marshal.PtrToStructure(bHandle.AddrOfPinnedObject(), typeof(OdbcAPI.DATE_STRUCT));

                            return new DateTime(date.year, date.month, date.day);
                        }

                        if (sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TIME) || sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME))
                        {
                            var date =
                            (OdbcAPI.TIME_STRUCT)
                            Marshal.PtrToStructure(bHandle.AddrOfPinnedObject(), typeof(OdbcAPI.TIME_STRUCT));

                            // Time-only values get the date 0001-01-01.
                            return new DateTime(1, 1, 1, date.hour, date.minute, date.second);
                        }

                        if (sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TIMESTAMP) || sqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP))
                        {
                            var date =
                            (OdbcAPI.TIMESTAMP_STRUCT)
                            Marshal.PtrToStructure(bHandle.AddrOfPinnedObject(), typeof(OdbcAPI.TIMESTAMP_STRUCT));

                            // people say that fraction is expressed in billionths.
                            // However - this wasnt the case in limited testing. These
                            // numbers were expressed in hundred thousandths
                            // and dnt need to be converted
                            date.fraction = date.fraction / 100;

                            // Example: a fraction of 1234500 becomes 12345 after division, added
                            // as 12345 ticks, which is 1.2345 ms.
                            var timestamp = new DateTime(date.year, date.month, date.day, date.hour, date.minute, date.second);
                            timestamp = timestamp.AddTicks(date.fraction);
                            return timestamp;
                        }
                    }
                    finally
                    {
                        bHandle.Free();
                    }
                }
            }
            return null;
        }

        public decimal? GetBufferDataAsDecimal(UInt16 rowOffset)
        {
            // The length is capped at the stride so the copy never crosses into the next row's
            // slot.
            int dataLen = DataBufferLength(rowOffset);
            if (_columnSize < dataLen)
            {
                dataLen = _columnSize;
            }
            if (CanPullData(typeof(decimal), dataLen) && _canBind && !IsDBNull(rowOffset))
            {
                byte[] b = new byte[dataLen];
                int i;
                for (i = 0; i < dataLen; i++)
                {
                    b[i] = Marshal.ReadByte(_dataBuffer, (((rowOffset - 1) * _columnSize) + i));
                }

                // string datalen is always 2x that of the unicode bytes
                // (or that of the ansi length)
                string val = _unicodeEnabled ? Encoding.Unicode.GetString(b) : Encoding.Default.GetString(b);
                decimal retVal;
                // Works on a clone so the current culture's format is left unchanged. The currency
                // decimal separator is tried as "." and then as ","; the final decimal.Parse
                // throws if neither attempt succeeds.
                NumberFormatInfo current = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                current.CurrencyDecimalSeparator = ".";
                if (decimal.TryParse(val, System.Globalization.NumberStyles.Any, current, out retVal))
                {
                    return retVal;
                }
                current.CurrencyDecimalSeparator = ",";
                if (decimal.TryParse(val, System.Globalization.NumberStyles.Any, current, out retVal))
                {
                    return retVal;
                }
                return decimal.Parse(val);
            }
            return null;
        }

        /// <summary>
        /// Bound columns are decoded from their row slot. Unbound columns are streamed in 1024-byte
        /// chunks with SQLGetData, after SQLSetPos when several rows were fetched.
        /// </summary>
        public string GetBufferDataAsString(UInt16 rowOffset)
        {
            int dataLen = DataBufferLength(rowOffset);
            if (_columnSize < dataLen)
            {
                dataLen = _columnSize;
            }
            if (CanPullData(typeof(string), dataLen) && _canBind && !IsDBNull(rowOffset))
            {
                byte[] b = new byte[dataLen];
                int i;
                for (i = 0; i < dataLen; i++)
                {
                    b[i] = Marshal.ReadByte(_dataBuffer, (((rowOffset - 1) * _columnSize) + i));
                }


                string retVal = _unicodeEnabled ? Encoding.Unicode.GetString(b) : Encoding.Default.GetString(b);

                // Cuts at the first NUL unless it is at index 0, so "abc\0\0" becomes "abc".
                if (retVal.IndexOf('\0') > 0)
                {
                    retVal = retVal.Substring(0, retVal.IndexOf('\0'));
                }
                return retVal;
            }
            if (CanPullData(typeof(string), dataLen) && !_canBind && !IsDBNull(rowOffset))
            {
                OdbcAPI.RETURNCODE rc;
                if (_rowSize > 1)
                {
                    // The return code goes to OdbcDiagnostic; if that call throws, the read gives
                    // null instead of failing.
                    rc = OdbcAPI.SQLSetPos(_statementHandle, rowOffset, (ushort)OdbcAPI.POSITION_OPERATIONS.SQL_POSITION, (ushort)OdbcAPI.LOCKTYPES.SQL_LOCK_NO_CHANGE);
                    try
                    {
                        OdbcDiagnostic.GetDiagnosticMessage(_statementHandle, rc);
                    }
                    catch (Exception) // could reach here when rowcount = 1
                    {
                        return null;
                    }
                }
                rc = OdbcAPI.SQLGetData(_statementHandle, _columnIndex, CDataType, _dataBuffer, blobChunkSize, _dataBufferLength);
                // SQL_SUCCESS if read ok - SQL_NO_DATA if no more data
                // a null value is returned as null.
                if (BlobDataBufferLength == -1)
                {
                    return null;
                }

                // Each chunk is decoded separately and cut at its first NUL before being appended.
                // The loop ends when SQLGetData stops returning a success code.
                var databuf = new StringBuilder();
                while (rc.Equals(OdbcAPI.RETURNCODE.SUCCESS) || rc.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
                {
                    int currentLen = blobChunkSize;
                    if (BlobDataBufferLength < blobChunkSize)
                    {
                        currentLen = BlobDataBufferLength;
                    }
                    var buf = new byte[currentLen];
                    Marshal.Copy(_dataBuffer, buf, 0, currentLen);

                    string chunk = _unicodeEnabled ? Encoding.Unicode.GetString(buf) : Encoding.Default.GetString(buf);
                    if (chunk.IndexOf('\0') > 0)
                    {
                        chunk = chunk.Substring(0, chunk.IndexOf('\0'));
                    }
                    databuf.Append(chunk);
                    rc = OdbcAPI.SQLGetData(_statementHandle, _columnIndex, CDataType, _dataBuffer, blobChunkSize, _dataBufferLength);
                }
                return databuf.ToString();
            }
            return null;
        }

        /// <summary>
        /// Reads only the first length slot, which is the one SQLGetData writes for unbound
        /// columns; returns 0 once Dispose has cleared the pointer.
        /// </summary>
        public int BlobDataBufferLength
        {
            get
            {
                if (_dataBufferLength.Equals(IntPtr.Zero))
                {
                    return 0;
                }
                return Marshal.ReadInt32(_dataBufferLength);
            }
        }

        /// <summary>
        /// Meaningful only for bound columns; for unbound ones DataBufferLength is 0, so this is
        /// always false.
        /// </summary>
        public bool IsDBNull(UInt16 rowOffset)
        {
            return DataBufferLength(rowOffset) == -1;
        }

        #endregion

        #region protected helper methods

        /// <summary>
        /// Fails when the buffer has been freed, when the column's mapped .NET type differs from
        /// the requested one, or when a bound column's length is negative. A bound NULL (-1) is
        /// therefore rejected here as well.
        /// </summary>
        private bool CanPullData(Type type, int bufferLength)
        {
            bool val = true;

            if (_dataBuffer.Equals(IntPtr.Zero) ||
                !NativeDataType.Equals(type) ||
                (_canBind && (bufferLength < 0))
                )
            {
                val = false;
            }

            return val;
        }

        #endregion
        /// <summary>
        /// Changes the row count used for offsets and for the SQLSetPos decision only; neither
        /// buffer is reallocated.
        /// </summary>
        internal void AlterRowSize(UInt16 rowCount)
        {
            _rowSize = rowCount;
        }

        /// <summary>
        /// flags whether the data for this column can be bound to memory
        /// </summary>
        public bool CanBind
        {
            // Fixed in the constructor; when false, BindColumn does nothing and strings and bytes
            // are read through SQLGetData.
            get { return _canBind; }
        }
    }

    
}
