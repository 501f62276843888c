using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using ElmeTro.PL;
using ElmeTro.PLODBC.OdbcInterop;

namespace ElmeTro.PLODBC
{
    /// <summary>
    /// A basic implementation of DbDataReader over ODBC.
    /// 
    /// Do manage the lifetime of this object as well as the parent command.
    /// </summary>
    public class OdbcDataReader : DbDataReader
    {
        DataTable m_data = null;
        int m_currentIndex = -1;

        /// <summary>
        /// Reads blocks of rows that SQLFetch places into the column buffers. _rowSize is the block
        /// size, and _currentRecord is the position in the block from 1 to _rowSize, with 0 meaning
        /// nothing has been fetched yet. _currentRecord and RowsFetched are ushort, so a block must
        /// not exceed 65535 rows. The reader disposes the statement handle and the column
        /// collection when it closes.
        /// </summary>
        readonly OdbcHandle _statementHandle;
        bool _isClosed;
        readonly ColumnDescriptorCollection _columnData;
        ushort _currentRecord = 0;
        int _rowSize = 1; //when row size is not initatialised, setting default to 1, was set
        //to 0 earlier. Getting an exception in Read() method as rowSize 
        //is checked against _currentRecord which is 1 when Read is called
        //for the first time.

        IntPtr _rowsFetchedBuffer;

        /// <summary>
        /// The buffer receives the driver's rows-fetched count. It is allocated here and freed only
        /// by Free, through Close.
        /// </summary>
        internal OdbcDataReader(OdbcHandle stmtHandle, ColumnDescriptorCollection columnData, int rowSize)
        {
            _statementHandle = stmtHandle;
            _columnData = columnData;
            _rowSize = rowSize;
            _rowsFetchedBuffer = Marshal.AllocHGlobal(IntPtr.Size);
        }
        /// <summary>
        /// Returns at once after the first call. The cursor is closed only while the handle is
        /// open, but buffers and handles are always released. Read calls this itself at the end of
        /// data or on a fetch exception.
        /// </summary>
        public override void Close()
        {
            if (_isClosed) return;
            if (_statementHandle != null && !_statementHandle.IsClosed)
                OdbcAPI.SQLCloseCursor(_statementHandle);

            Free();
        }

        /// <summary>
        /// After Close the column collection is cleared, so this returns 0.
        /// </summary>
        public override int FieldCount
        {
            get
            {
                //Return the count of the number of columns, which in this case
                //is the size of the column metadata dictionaryn.
                return _columnData.Columns.Count;
            }
        }

        /// <summary>
        /// values must have at least FieldCount slots, or CopyTo throws. Slots past FieldCount are
        /// left untouched. Returns FieldCount.
        /// </summary>
        public override int GetValues(Object[] values)
        {
            //Return all of the columns as objects based on their data type.
            List<object> returnValues = new List<object>();
            foreach (UnManagedColumnDescriptor column in _columnData.Columns.Values)
            {
                //The current buffer for this column was bound with a specific c type
                //Depending on the native c buffer type, call the version of 
                //get bufferdata with the correct return value type.
                if (column.NativeDataType.Equals(typeof(Int32)))
                    returnValues.Add(column.GetBufferDataAsInt32(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(Int16)))
                    returnValues.Add(column.GetBufferDataAsInt16(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(Double)))
                    returnValues.Add(column.GetBufferDataAsDouble(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(float)))
                    returnValues.Add(column.GetBufferDataAsFloat(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(decimal)))
                    returnValues.Add(column.GetBufferDataAsDecimal(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(DateTime)))
                {
                    // DATE and DATETIME columns come back as strings from ToShortDateString, and
                    // TIME columns as strings from ToShortTimeString, both in the current culture.
                    // Other date types, such as timestamps, stay DateTime.
                    DateTime? date = column.GetBufferDataAsDateTime(column.SqlDataType, _currentRecord);
                    if (date != null)
                    {
                        if (
                            //If the sql data type of this column is datetime or timestamp, fetch string representation
                            //and output only the date part
                            (column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME)
                            || column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE))
                        )
                        {
                            returnValues.Add(date.Value.ToShortDateString());
                        } 
                        //This is a timestamp column, so output ony time portion.
                        else if ((column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TIME))
                            || column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME))
                        {
                            returnValues.Add(date.Value.ToShortTimeString());
                        }
                        else
                        {
                            returnValues.Add(date);
                        }
                    }
                    else
                        returnValues.Add(date);
                }
                else if (column.NativeDataType.Equals(typeof(bool)))
                    returnValues.Add(column.GetBufferDataAsBool(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(Int64)))
                    returnValues.Add(column.GetBufferDataAsInt64(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(byte)))
                    returnValues.Add(column.GetBufferDataAsByte(_currentRecord));
                else if (column.NativeDataType.Equals(typeof(byte[])))
                    returnValues.Add(column.GetBufferDataAsBytes(_currentRecord));
                else
                {
                    returnValues.Add(column.GetBufferDataAsString(_currentRecord));
                }

                // Every null from the buffer accessors becomes DBNull, so callers test against
                // DBNull rather than null.
                if (returnValues[returnValues.Count - 1] == null) returnValues[returnValues.Count - 1] = DBNull.Value;
            }

            returnValues.CopyTo(values, 0);

            return _columnData.Columns.Count;
        }

        /// <summary>
        /// Get the column value of the specified column ordinal as an object.
        /// </summary>
        /// <param name="i">The column to be retrieved.</param>
        /// <returns>An object representing the column data.</returns>
        /// 
        /// GetValue should only return supported field types, see http://msdn.microsoft.com/en-us/library/system.data.idatarecord.getvalue.aspx
        public override object GetValue(int i)
        {
            // The cast requires every column to be an UnManagedColumnDescriptor. The conversions
            // match GetValues, but only the DateTime branch maps null to DBNull. The other
            // branches return whatever the accessor gives.
            UnManagedColumnDescriptor column = (UnManagedColumnDescriptor)_columnData.Columns[i];

            if (column.NativeDataType.Equals(typeof(Int32)))
                return column.GetBufferDataAsInt32(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(Int16)))
                return column.GetBufferDataAsInt16(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(Double)))
                return column.GetBufferDataAsDouble(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(float)))
                return column.GetBufferDataAsFloat(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(decimal)))
                return column.GetBufferDataAsDecimal(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(DateTime)))
            {
                DateTime? date = column.GetBufferDataAsDateTime(column.SqlDataType, _currentRecord);
                
                if (date != null)
                {
                    if (
                        //If the sql data type of this column is datetime or timestamp, fetch string representation
                        //and output only the date part
                        (column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME)
                        || column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE))
                    )
                    {
                        return date.Value.ToShortDateString();
                    }
                    //This is a timestamp column, so output ony time portion.
                    else if ((column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TIME))
                        || column.SqlDataType.Equals(OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME))
                    {
                        return date.Value.ToShortTimeString();
                    }
                }

                return (object)date ?? DBNull.Value;
            }
            else if (column.NativeDataType.Equals(typeof(bool)))
                return column.GetBufferDataAsBool(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(Int64)))
                return column.GetBufferDataAsInt64(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(byte)))
                return column.GetBufferDataAsByte(_currentRecord);
            else if (column.NativeDataType.Equals(typeof(byte[])))
                return column.GetBufferDataAsBytes(_currentRecord);
            else
            {
                return column.GetBufferDataAsString(_currentRecord);
            }
        }

        /// <summary>
        /// With a block size of 3, the first Read fetches and points at record 1. The next two
        /// reads move to records 2 and 3 without calling the driver, and the fourth fetches the
        /// next block.
        /// </summary>
        public override bool Read()
        {
            lock (_statementHandle)
            {
                if (!_statementHandle.IsClosed)
                {
                    // A _currentRecord of 0 forces the first fetch.
                    if ((_currentRecord != 0) && (_currentRecord < _rowSize))
                    {
                        _currentRecord++;
                        return true;
                    }

                    OdbcAPI.RETURNCODE returnCode = OdbcAPI.RETURNCODE.ERROR;
                    try
                    {
                        // Reset before the fetch so the first row of the new block is record 1.
                        _currentRecord = 1;
                        TrySetRowsFetched(_statementHandle);
                        returnCode = OdbcAPI.SQLFetch(_statementHandle);

                        //for reducing the last block from 10000 to spillover value, we need this new fetched rowcount
                        if (RowsFetched < _rowSize)
                        {
                            // With 10000-row blocks and 25000 rows, the third fetch reports 5000.
                            // The columns and _rowSize shrink to 5000, so Read stops handing out
                            // rows after record 5000 of that block.
                            _columnData.ModifyNumberOfRowsFetched(RowsFetched);
                            _rowSize = RowsFetched;
                        }
                    }
                    catch (Exception)
                    {
                        // The reader is released before the exception propagates, so a failed
                        // fetch leaves nothing to close.
                        Close(); 
                        throw;
                    }

                    if (returnCode == OdbcAPI.RETURNCODE.SUCCESS || returnCode == OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO)
                    {
                        return true;
                    }
                    else
                    {
                        // End of data and a fetch error both close the reader and return false. An
                        // error return code raises no exception.
                        Close();
                        return false;
                    }
                }
                else
                {
                    // After Close the handle reports closed, so further Read calls keep returning
                    // false.
                    Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// Helper method to set the number of rows to fetch...etc. 
        /// 
        /// THIS PORTION HAS TO HAPPEN WITHIN THE READ ROUTINE AND HAS TO HAPPEN VERY TIMELY
        ///	(right before SQLFetch)
        /// </summary>
        /// <param name="stmtHandle"></param>
        private void TrySetRowsFetched(OdbcHandle stmtHandle)
        {
            try
            {
                // Failures are swallowed so the fetch itself still runs.
                if (!stmtHandle.IsClosed && !stmtHandle.IsInvalid)
                {
                    //Set for the actual rows fetched
                    OdbcAPI.SQLSetStmtAttrW(stmtHandle,
                       (int)OdbcAPI.STATEMENT_ATTRIBUTES.SQL_ATTR_ROWS_FETCHED_PTR, _rowsFetchedBuffer, 0);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Reads only the first two bytes of the pointer-sized buffer, in the machine's byte order.
        /// On little-endian machines this is the low part of the count, exact up to 65535.
        /// </summary>
        private ushort RowsFetched
        {
            get
            {
                byte[] bytes = new byte[sizeof(ushort)];
                Marshal.Copy(_rowsFetchedBuffer, bytes, 0, 2);
                return bytes.Length > 0 ? BitConverter.ToUInt16(bytes, 0) : (ushort)0;
            }
        }

        /// <summary>
        /// Free the internal buffer memory.
        /// </summary>
        void Free()
        {
            //Need to free the unmanaged buffer!
            Marshal.FreeHGlobal(_rowsFetchedBuffer);
            // The unmanaged count buffer goes first, then the column buffers, then the statement
            // handle. _isClosed is set last, and Close checks it so this runs only once.
            _columnData.Dispose();
            _columnData.Columns.Clear();
            _statementHandle.Dispose();
            _isClosed = true;
        }

        // Summary:
        //     Gets the value of the specified column in its native format given the column
        //     ordinal.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the specified column in its native format.
        public override object this[int ordinal]
        {
            get
            {
                // Same as GetValue, including the date and time string conversions.
                return GetValue(ordinal);
            }
        }
        //
        // Summary:
        //     Gets a value that indicates the depth of nesting for the current row. (Inherited
        //     from System.Data.Common.DbDataReader.)
        //
        // Returns:
        //     The depth of nesting for the current row.
        public override int Depth
        {
            get
            {
                // Always 0, because rows are flat.
                return 0;
            }
        }
        //
        // Summary:
        //     Gets a value that indicates whether this System.Data.Common.DbDataReader contains
        //     one or more rows. (Inherited from System.Data.Common.DbDataReader.)
        //
        // Returns:
        //     true if the System.Data.Common.DbDataReader contains one or more rows; otherwise
        //     false.
        public override bool HasRows
        {
            get
            {
                // Always false, even when rows exist, so loop on Read instead.
                return false;
            }
        }
        //
        // Summary:
        //     Gets a value that indicates whether the data reader is closed. (Inherited
        //     from System.Data.Common.DbDataReader.)
        //
        // Returns:
        //     true if the data reader is closed; otherwise false.
        public override bool IsClosed
        {
            get
            {
                // Always false, even after Close. Use the return value of Read to detect the end.
                return false;
            }
        }
        //
        // Summary:
        //     Gets the number of rows changed, inserted, or deleted by execution of the
        //     Transact-SQL statement. (Inherited from System.Data.Common.DbDataReader.)
        //
        // Returns:
        //     The number of rows changed, inserted, or deleted; 0 if no rows were affected
        //     or the statement failed; and -1 for SELECT statements.
        public override int RecordsAffected
        {
            get
            {
                // Always 0.
                return 0;
            }
        }
        //
        // Summary:
        //     Retrieves the value of the specified column in its native format given the
        //     column name.
        //
        // Parameters:
        //   name:
        //     The name of the column.
        //
        // Returns:
        //     The value of the specified column in its native format.
        public override object this[string name]
        {
            get
            {
                // Always null. Column values are reachable only by ordinal, through GetValue,
                // GetValues or this[int].
                return null;
            }
        }

        // Summary:
        //     Gets the value of the specified column as a Boolean.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override bool GetBoolean(int ordinal)
        {
            // This and the other typed getters below ignore the column and return a fixed default,
            // so callers must use GetValue or GetValues.
            return false;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a byte.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override byte GetByte(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Reads a stream of bytes from the specified column offset into the buffer as
        //     an array, starting at the given buffer offset.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        //   dataOffset:
        //     The index within the field from which to begin the read operation.
        //
        //   buffer:
        //     The buffer into which to read the stream of bytes.
        //
        //   bufferOffset:
        //     The index for buffer to begin the read operation.
        //
        //   length:
        //     The maximum length to copy into the buffer.
        //
        // Returns:
        //     The actual number of bytes read.
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return 0;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a single character.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override char GetChar(int ordinal)
        {
            return ' ';
        }
        //
        // Summary:
        //     Reads a stream of characters from the specified column offset into the buffer
        //     as an array, starting at the given buffer offset.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        //   dataOffset:
        //     The index within the row from which to begin the read operation.
        //
        //   buffer:
        //     The buffer into which to copy the data.
        //
        //   bufferOffset:
        //     The index with the buffer to which the data will be copied.
        //
        //   length:
        //     The maximum number of characters to read.
        //
        // Returns:
        //     The actual number of characters read.
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return 0;
        }
        //
        // Summary:
        //     Gets the name of the source data type.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     A string representing the name of the data type.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override string GetDataTypeName(int ordinal)
        {
            return null;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a System.DateTime object.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override DateTime GetDateTime(int ordinal)
        {
            return DateTime.MinValue;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a System.Decimal object.
        //
        // Parameters:
        //   ordinal:
        //     The column to be retrieved.
        //
        // Returns:
        //     The value of the column.
        public override decimal GetDecimal(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a double-precision floating point
        //     number.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override double GetDouble(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Returns an System.Collections.IEnumerator that can be used to iterate through
        //     the rows in the data reader.
        //
        // Returns:
        //     An System.Collections.IEnumerator that can be used to iterate through the
        //     rows in the data reader.
        public override IEnumerator GetEnumerator()
        {
            // Returns null, so a foreach over the reader throws a NullReferenceException.
            return null;
        }
        //
        // Summary:
        //     Gets the Type that is the data type of the object.
        //
        // Parameters:
        //   ordinal:
        //     The column to be retrieved.
        //
        // Returns:
        //     The Type that is the data type of the object.
        public override Type GetFieldType(int ordinal)
        {
            // Always null. Callers get the runtime type from the object that GetValue returns.
            return null;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a single-precision floating point
        //     number.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override float GetFloat(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Returns the value of the specified column as a globally-unique identifier
        //     (GUID).
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the specified column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override Guid GetGuid(int ordinal)
        {
            return Guid.Empty;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a 16-bit signed integer.
        //
        // Parameters:
        //   ordinal:
        //     The column to be retrieved.
        //
        // Returns:
        //     The value of the column.
        public override Int16 GetInt16(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a 32-bit signed integer.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override int GetInt32(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a 64-bit signed integer.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override long GetInt64(int ordinal)
        {
            return 0;
        }
        //
        // Summary:
        //     Gets the name of the column, given the zero-based column ordinal.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The name of the specified column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override string GetName(int ordinal)
        {
            // Always null, because column names are not exposed by this reader.
            return null;
        }
        //
        // Summary:
        //     Return the index of the named field.
        //
        // Parameters:
        //   name:
        //     The name of the field to find.
        //
        // Returns:
        //     The index of the named field.
        public override int GetOrdinal(string name)
        {
            return 0;
        }
        //
        // Summary:
        //     Retrieves a System.Data.DataTable that describes the column metadata of the
        //     current result set.
        //
        // Returns:
        //     A System.Data.DataTable that describes the column metadata.
        //
        // Exceptions:
        //   System.InvalidOperationException:
        //     The data reader is closed.
        public override DataTable GetSchemaTable()
        {
            // Always null. Column metadata is not available from this reader.
            return null;
        }
        //
        // Summary:
        //     Gets the value of the specified column as a string.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     The value of the column.
        //
        // Exceptions:
        //   System.IndexOutOfRangeException:
        //     The index passed was outside the range of 0 through System.Data.Common.DbDataReader.FieldCount.
        public override string GetString(int ordinal)
        {
            return string.Empty;
        }
        //
        // Summary:
        //     Gets a value that indicates whether the column contains nonexistent or missing
        //     values.
        //
        // Parameters:
        //   ordinal:
        //     The zero-based column ordinal.
        //
        // Returns:
        //     true if the specified column is equivalent to System.DBNull; otherwise false.
        public override bool IsDBNull(int ordinal)
        {
            // Always false. Compare the result of GetValue or GetValues with DBNull instead.
            return false;
        }
        //
        // Summary:
        //     Advances the reader to the next result when reading the results of a batch
        //     of statements.
        //
        // Returns:
        //     true if there are more result sets; otherwise false.
        public override bool NextResult()
        {
            // Only one result set is ever read.
            return false;
        }
    }
}
