using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Odbc;
using ElmeTro.PL;

namespace ElmeTro.PLODBC.OdbcInterop
{
	/// <summary>
	/// Internal class for wrapping column definitions and unmanaged buffer access
	/// </summary>
	sealed internal class ColumnDescriptorCollection : IDisposable
	{
		private readonly Dictionary<string, DataTable> _keyCollection = new Dictionary<string, DataTable>();
		private readonly OrderedDictionary _columns = new OrderedDictionary();

		/// <summary>
		/// Add a column to the columns dictionary. Use the ordinal as the key, and return the column descriptor.
		/// </summary>
		/// <param name="columnIndex"></param>
		/// <returns></returns>
		public UnManagedColumnDescriptor Add(OdbcConnection connection, OdbcHandle statementHandle, Int16 columnIndex, String columnName, OdbcAPI.SQL_DATA_TYPES sqlDataType, int columnSize, Int16 decimalDigits, Int16 nullable, bool forceSqlGetDataCalls, ushort rowSize)
		{
            // Every descriptor gets the same shared _keyCollection instance.
            UnManagedColumnDescriptor ucd = new UnManagedColumnDescriptor(connection, statementHandle, _keyCollection, columnIndex, columnName, sqlDataType, columnSize, decimalDigits, nullable, forceSqlGetDataCalls, rowSize);
			// The key joins the ordinal and the name, e.g. column 1 named "Id" gives "1Id"; adding
			// the same pair twice throws ArgumentException.
			_columns.Add(columnIndex.ToString() + columnName, ucd);
			return ucd;
		}
        
		/// <summary>
		/// Callback to free all of the individual column buffers.
		/// </summary>
		public void Dispose()
		{
			// Descriptors are disposed in insertion order; _columns is not cleared afterwards.
			foreach (UnManagedColumnDescriptor column in _columns.Values)
			{
                column.Dispose();
			}
		}

		/// <summary>
		/// Returns the column dictionary.
		/// </summary>
		public OrderedDictionary Columns
		{
			get
			{
				return _columns;
			}
		}

        public void ModifyNumberOfRowsFetched(ushort rowCount)
        {
            // The same rowCount is applied to every column, in insertion order.
            foreach (UnManagedColumnDescriptor column in _columns.Values)
            {
                column.AlterRowSize(rowCount);
            }
        }
	}
}
