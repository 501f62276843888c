/*
 * Describes one column read through ODBC. It keeps the SQL type and length the driver reported,
 * and maps that type onto the shared CommonDatatype groups and the type checks the base column
 * class asks for. Most checks switch on the stored type directly, while the ignore-case and
 * ignore-whitespace checks go through GetCompatibleType. The select and order-by fragments depend
 * on which engine the owning OdbcConnection reports, so Connection must be an OdbcConnection when
 * they are called.
 */
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
using ElmeTro.PLODBC.OdbcInterop;

namespace ElmeTro.PLODBC
{
	public class OdbcColumn : ObjectColumn
	{
		private OdbcAPI.SQL_DATA_TYPES m_XType;
		private int m_Length;

		public override int Length
		{
			get
			{
				return this.m_Length;
			}
			set
			{
				this.m_Length = value;
			}
		}

		public OdbcAPI.SQL_DATA_TYPES DataType
		{
			get
			{
				return this.m_XType;
			}
			set
			{
				this.m_XType = value;
			}
		}

		/// <summary>
		/// Returns the enum member name, such as SQL_VARCHAR; a value with no named member prints
		/// as its number.
		/// </summary>
		public override string NativeTypeName
		{
			get
			{
				return this.m_XType.ToString();
			}
		}

		public override bool IsTypeSupported
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Groups the ODBC types: character and CLOB types become string, integer widths integer,
		/// binary and BLOB blob, plain dates and times date, timestamps date-time-offset, and
		/// NUMERIC and DECIMAL decimal; any type not listed gives CommonUnknown.
		/// </summary>
		public override CommonDatatype GetCompatibleType()
		{
			switch (this.m_XType)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_CHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_CLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DBCLOB:
					{
						return CommonDatatype.CommonString;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_SMALLINT:
				case OdbcAPI.SQL_DATA_TYPES.SQL_INTEGER:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TINYINT:
				case OdbcAPI.SQL_DATA_TYPES.SQL_BIGINT:
					{
						return CommonDatatype.CommonInteger;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_FLOAT:
				case OdbcAPI.SQL_DATA_TYPES.SQL_REAL:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DOUBLE:
					{
						return CommonDatatype.CommonFloat;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_BINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_BLOB:
					{
						return CommonDatatype.CommonBlob;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_BIT:
					{
						return CommonDatatype.CommonBoolean;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_DATE:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIME:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIME:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DATETIME:
					{
						return CommonDatatype.CommonDate;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIMESTAMP:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP:
					{
						return CommonDatatype.CommonDateTimeOffset;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_GUID:
					{
						return CommonDatatype.CommonGUID;
					}
				case OdbcAPI.SQL_DATA_TYPES.SQL_NUMERIC:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DECIMAL:
					{
						return CommonDatatype.CommonDecimal;
					}
				default:
					{
						return CommonDatatype.CommonUnknown;
					}
			}
		}

		/// <summary>
		/// This group is wider than CommonBlob, because long and CLOB character types count here
		/// too. So SQL_LONGVARCHAR is a string by GetCompatibleType yet a blob here, which keeps it
		/// out of WHERE lists built in OdbcObjectWithColumns.
		/// </summary>
		public override bool IsTypeBlob()
		{
			switch (this.m_XType)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_BINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_CLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_BLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARCHAR:
				case OdbcAPI.SQL_DATA_TYPES.SQL_DBCLOB:
				case OdbcAPI.SQL_DATA_TYPES.SQL_WLONGVARCHAR:
					{
						return true;
					}
			}
			return false;
		}

		public override bool IsTypeTimestamp()
		{
			switch (this.m_XType)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_TIMESTAMP:
				case OdbcAPI.SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP:
					{
						return true;
					}
			}
			return false;
		}

		public override bool IsTypeGUID()
		{
			switch (this.m_XType)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_GUID:
					{
						return true;
					}
			}
			return false;
		}

		/// <summary>
		/// True only for types that GetCompatibleType maps to CommonString, long and CLOB text
		/// included.
		/// </summary>
		public override bool IsActualForIgnoreCase()
		{
			return (this.GetCompatibleType() == CommonDatatype.CommonString);
		}

		public override bool IsActualForIgnoreWhitespace()
		{
			return (this.GetCompatibleType() == CommonDatatype.CommonString);
		}

		/// <summary>
		/// Only the four binary types are refused; long text, CLOB and types mapped to
		/// CommonUnknown are still accepted as keys.
		/// </summary>
		public override bool CanUseAsKeyColumn()
		{
			switch (this.m_XType)
			{
				case OdbcAPI.SQL_DATA_TYPES.SQL_BINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_VARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_LONGVARBINARY:
				case OdbcAPI.SQL_DATA_TYPES.SQL_BLOB:
					{
						return false;
					}
			}
			return true;
		}

		/// <summary>
		/// The cast throws if Connection is not an OdbcConnection. With uniqueName c1, Jet yields
		/// the quoted name alone with no alias, Netezza yields it wrapped again in double quotes
		/// followed by as c1, and other engines yield the quoted name followed by as c1.
		/// </summary>
		public override string GetStringForSelect(string uniqueName)
		{
			OdbcConnection connection = (OdbcConnection)this.Connection;
			if (connection.IsJetEngineConnection)
			{
				return this.NameQuoted;
			}
			else if (connection.IsNetezzaConnection)
			{
				return "\"" + this.NameQuoted + "\" as " + uniqueName;
			}
			else
			{
				return this.NameQuoted + " as " + uniqueName;
			}
		}

		/// <summary>
		/// Jet, which got no alias in the select, and Recital sort by the quoted column name,
		/// Netezza by the name in extra double quotes, and all others by the alias given in the
		/// select; targetColumnDataType is not used.
		/// </summary>
		public override string GetStringForOrderBy(string uniqueName, CommonDatatype targetColumnDataType)
		{
			OdbcConnection connection = (OdbcConnection)this.Connection;
			if ((connection.IsJetEngineConnection) || (connection.IsRecital))
			{
				return this.NameQuoted;
			}
			else if (connection.IsNetezzaConnection)
			{
				return "\"" + this.NameQuoted + "\"";
			}
			else
			{
				return uniqueName;
			}
		}
		public override bool IsActualForIgnoreIdentity()
		{
			return false;
		}
	}
}
