/*
 * Adds ODBC-specific SQL generation to a table-like object. It checks filter text by running it
 * against the server, builds row-count queries, decides which columns enter INSERT, UPDATE and
 * WHERE lists, and renders single values as SQL literals. ConvertDataToSQLString picks the literal
 * form from the column's CommonDatatype, falling back to NULL or the column default when a value
 * is null or a number cannot be cast. The index collection exists only after OnCreated runs.
 */
using System;
using System.Globalization;
using ElmeTro.PL;
using ElmeTro.PL.DataCompareOptions;
using ElmeTro.PL.Enumerators;
using ElmeTro.PLODBC.OdbcInterop;

namespace ElmeTro.PLODBC
{
	public class OdbcObjectWithColumns : ObjectWithColumns
	{
		protected DictionaryList m_indexes;
		/// <summary>
		/// Fixed separators, so numeric literals do not follow the current culture.
		/// </summary>
		private NumberFormatInfo numFormatInfo;

		public OdbcObjectWithColumns() : base()
		{
			this.numFormatInfo = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
			this.numFormatInfo.NumberDecimalSeparator = ".";
			this.numFormatInfo.NumberGroupSeparator = "";
		}
		public DictionaryList Indexes
		{
			get { return m_indexes; }
		}
		
		public override bool CheckCustomFilter(string filterText, out string errorMessage)
		{
			errorMessage = string.Empty;
			// An empty filter is accepted without touching the server.
			if (filterText == string.Empty)
			{
				return true;
			}
			// AND 1=0 lets the server parse and check the filter while returning no rows; for
			// filter a > 1 the text is select * from the quoted name WHERE a > 1 AND 1=0. Any
			// exception from running it becomes false with its message.
			string sqlCommand = "select * from " + this.NameQuoted + " WHERE " + filterText + " AND 1=0";

			try
			{
				this.Connection.ExecuteNonQuery(sqlCommand);
			}
			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
			return true;
		}

		protected override string StatementDelimiter
		{
			get
			{
				return ";";
			}
		}

		protected override bool ShouldIncludeColumnIntoInsert(SynchOptions syncOptions, ObjectColumn targetCol)
		{
			OdbcColumn col = (OdbcColumn)targetCol;
			// Timestamp and SQL_TYPE_TIMESTAMP columns are left out of inserts, and through
			// ShouldIncludeColumnIntoUpdate out of updates as well.
			return (!col.IsTypeTimestamp());
		}

		protected override bool ShouldIncludeColumnIntoUpdate(SynchOptions syncOptions, ObjectColumn targetCol)
		{
			return this.ShouldIncludeColumnIntoInsert(syncOptions, targetCol);
		}

		protected override bool ShouldIncludeColumnIntoWhere(SynchOptions syncOptions, ObjectColumn targetCol)
		{
			OdbcColumn col = (OdbcColumn)targetCol;
			// WHERE lists also skip blob types as IsTypeBlob defines them, which include long and
			// CLOB text.
			return ((!col.IsTypeTimestamp()) && (!col.IsTypeBlob()));
		}
		public override string GetQueryForRecordCount(string whereClause)
		{
			// Qualifies the object with its parent's quoted name, giving SELECT COUNT(*) FROM
			// parent.object, then adds WHERE and the clause when one is given.
			string sqlCommand = "SELECT " +
			"COUNT(*) FROM " +
			this.Parent.NameQuoted + "." +
			this.NameQuoted;

			if (!String.IsNullOrEmpty(whereClause))
			{
				sqlCommand += " WHERE " + whereClause;
			}
			return sqlCommand;
		}

		protected override void ConvertDataToSQLString(object data, ObjectColumn targetColumn, ElmeTro.PL.ScriptKeeper sk)
		{
			OdbcColumn mColumn = (OdbcColumn)targetColumn;
			if (mColumn == null)
			{
				return;
			}
			// A null for a nullable column becomes NULL; for a non-nullable one the column default
			// is rendered in its place.
			if (data == null)
			{
				if (mColumn.IsNullable)
				{
					sk.Write("NULL");
					return;

				}
				else
				{
					data = mColumn.DataDefault;
				}
			}

			ElmeTro.PL.Enumerators.CommonDatatype commonDatatype = mColumn.GetCompatibleType();
			switch (commonDatatype)
			{
				case CommonDatatype.CommonInteger:
					{
						sk.Write(data.ToString());
						break;
					}
				case CommonDatatype.CommonString:
				case CommonDatatype.CommonGUID:
					{
						sk.Write("'");
						// Single quotes are doubled, so it's is written as 'it''s'.
						sk.Write(data.ToString().Replace("'", "''"));
						sk.Write("'");
						break;
					}
				case CommonDatatype.CommonFloat:
					try
					{
						// With the fixed separators, 1234.5 is written as 1234.5 under any
						// culture; a value that cannot be cast falls back to
						// checkForNullDataNumberDataTypes.
						string sValue = Convert.ToDouble(data).ToString(this.numFormatInfo);
						sk.Write(sValue);
					}
					catch (InvalidCastException)
					{
						string sConvertedValue = checkForNullDataNumberDataTypes(mColumn);
						sk.Write(sConvertedValue);
					}
					break;

				case CommonDatatype.CommonDecimal:
					try
					{
						string convertedData = Convert.ToDecimal(data).ToString(this.numFormatInfo);
						sk.Write(convertedData);
					}
					catch (InvalidCastException)
					{
						string sConvertedValue = checkForNullDataNumberDataTypes(mColumn);
						sk.Write(sConvertedValue);
					}
					break;

				case CommonDatatype.CommonDate:
					{
						// Text containing getdate is passed through as an expression rather than
						// quoted.
						if (data.ToString().Contains("getdate"))
						{
							sk.Write(data.ToString());
							break;
						}

						if (!(data is DateTime))
						{
							data = Convert.ToDateTime(data);
						}


						System.Data.SqlTypes.SqlDateTime sqlDateTime;
						// Values outside the SqlDateTime range are replaced by
						// SqlDateTime.MinValue.
						if (((System.DateTime)data <= (System.DateTime)System.Data.SqlTypes.SqlDateTime.MaxValue) && ((System.DateTime)data >= (System.DateTime)System.Data.SqlTypes.SqlDateTime.MinValue))
						{
							sqlDateTime = new System.Data.SqlTypes.SqlDateTime((System.DateTime)data);
						}
						else
						{
							sqlDateTime = System.Data.SqlTypes.SqlDateTime.MinValue;
						}

						// The u pattern gives yyyy-MM-dd HH:mm:ss followed by Z; trimming the Z
						// leaves a quoted literal with no zone marker and no fractions of a
						// second.
						sk.Write("'" + sqlDateTime.Value.ToString("u").TrimEnd(new char[] { 'z', 'Z' }) + "'");

						break;
					}
				case CommonDatatype.CommonBoolean:
					{
						bool bool_val = false;
						try
						{
							// A non-bool value falls back to its text: TRUE in any letter case, or
							// 1, gives true, and anything else false; the literal is always 1 or
							// 0.
							bool_val = (bool)data;
						}
						catch
						{
							if (data.ToString().ToUpperInvariant() == "TRUE" || data.ToString() == "1")
							{
								bool_val = true;
							}
						}
						sk.Write(bool_val ? "1" : "0");
						break;
					}
				case CommonDatatype.CommonBlob:
					{
						// On AS400 connections byte arrays use the x'...' form, with x'' for an
						// empty array; elsewhere they get a 0x prefix, and an empty array is
						// written as 0x0.
						if (this.Connection as OdbcConnection != null && (this.Connection as OdbcConnection).IsAS400 && data is byte[])
						{
							byte[] hexValue = (byte[])data;
							if (hexValue.Length == 0)
							{
								sk.Write("x''");
							}
							else
							{
								sk.Write("x'");
								sk.Write(hexValue);
								sk.Write("'");
							}
						}
						else
						{
							if (data is byte[])//Binary data
							{
								byte[] hexValue = (byte[])data;
								if (hexValue.Length == 0)
								{
									sk.Write("0x0");
								}
								else
								{
									sk.Write("0x");
									sk.Write(hexValue);
								}
							}
							else if (data is string)
							{
								// Strings in a blob column are quoted and escaped like text; any
								// other object is written with ToString.
								sk.Write("'");
								sk.Write(data.ToString().Replace("'", "''"));
								sk.Write("'");

							}
							else
							{
								//Not basic value type -> ignore
								sk.Write(data.ToString());
							}
						}
						break;
					}
				default:
					{
						sk.Write(data.ToString());
						break;
					}
			}
		}
		/// <summary>
		/// Fallback text for numbers that could not be cast: NULL when the column is nullable,
		/// otherwise the column default, or 0 when that default is null or empty.
		/// </summary>
		private string checkForNullDataNumberDataTypes(OdbcColumn mColumn)
		{
			string convertedData;
			if (mColumn.IsNullable)
			{
				convertedData = "NULL";
			}
			else
			{
				convertedData = string.IsNullOrEmpty(mColumn.DataDefault) ? "0" : mColumn.DataDefault;
			}
			return convertedData;
		}
		public override void OnCreated()
		{
			//Create an index collection
			m_indexes = new DictionaryList(SQLObject.Index, true);
			// The index list is built before the base handler runs; until OnCreated is called,
			// Indexes returns null.
			base.OnCreated();
		}
	}
}
