/*
 * Reports which SQL features a data source supports by turning ODBC information types into typed
 * properties. The constructor keeps the connection handle, and each getter passes it with one
 * GETINFOFLAGS value to OdbcAPIManager. The getter calls GetUInt32Data, GetUInt16Data or
 * GetStringData to match the width the ODBC standard gives that information type. Nothing is
 * cached, so every property read queries again, and the handle must still be usable whenever a
 * property is read, not only at construction.
 */
namespace ElmeTro.PLODBC.OdbcInterop
{
    public sealed class OdbcSupportedSQLInformation
    {
        /// <summary>
        /// Stored without a null check and shared by all getters. This class never closes or frees
        /// it.
        /// </summary>
        readonly OdbcHandle _connectionHandle;

        public OdbcSupportedSQLInformation(OdbcHandle connectionHandle)
        {
            _connectionHandle = connectionHandle;
        }

        /// <summary>
        /// The 32-bit value is cast to the enum without any check, so bits the enum doesn't name
        /// pass through unchanged. Every enum-typed property below works the same way.
        /// </summary>
        public OdbcAPI.AGGREGATE_FUNCTIONS AggregateFunctions
        {
            get
            {
                return (OdbcAPI.AGGREGATE_FUNCTIONS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_AGGREGATE_FUNCTIONS);
            }
        }
        public OdbcAPI.ALTER_DOMAIN AlterDomain
        {
            get
            {
                return (OdbcAPI.ALTER_DOMAIN)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ALTER_DOMAIN);
            }
        }
        public OdbcAPI.ALTER_TABLE AlterTable
        {
            get
            {
                return (OdbcAPI.ALTER_TABLE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ALTER_TABLE);
            }
        }
        public OdbcAPI.DATETIME_LITERALS DateTimeLiterals
        {
            get
            {
                return (OdbcAPI.DATETIME_LITERALS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DATETIME_LITERALS);
            }
        }
        /// <summary>
        /// SQL_QUALIFIER_LOCATION is the older ODBC name for the same code as SQL_CATALOG_LOCATION.
        /// ODBC returns it as a 16-bit value, which is why this getter calls GetUInt16Data, and the
        /// width read must match the one ODBC defines.
        /// </summary>
        public OdbcAPI.CATALOG_LOCATION CatalogLocation
        {
            get
            {
                return (OdbcAPI.CATALOG_LOCATION)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_QUALIFIER_LOCATION);
            }
        }
        /// <summary>
        /// ODBC defines SQL_CATALOG_NAME as the text "Y" or "N". This property and the other Y/N
        /// string properties below return that raw text rather than a bool, so callers must compare
        /// it themselves.
        /// </summary>
        public string CatalogName
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CATALOG_NAME);
            }
        }
        /// <summary>
        /// SQL_QUALIFIER_NAME_SEPARATOR is the older name of SQL_CATALOG_NAME_SEPARATOR. The result
        /// is the separator text itself, such as "." placed between a catalog name and a table
        /// name.
        /// </summary>
        public string CatalogNameSeperator
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_QUALIFIER_NAME_SEPARATOR);
            }
        }
        /// <summary>
        /// SQL_QUALIFIER_USAGE is the older name of SQL_CATALOG_USAGE. It is read as a 32-bit mask
        /// of the statements in which catalog names may appear.
        /// </summary>
        public OdbcAPI.CATALOG_USAGE CatalogUsage
        {
            get
            {
                return (OdbcAPI.CATALOG_USAGE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_QUALIFIER_USAGE);
            }
        }
        /// <summary>
        /// This is another Y/N string, telling whether the data source accepts column aliases.
        /// </summary>
        public string ColumnAlias
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_COLUMN_ALIAS);
            }
        }
        /// <summary>
        /// ODBC defines this information type as 16-bit, like CatalogLocation, GroupBy,
        /// IdentifierCase, NullableColumns and QuotedIdentifierCase, so all of them use
        /// GetUInt16Data.
        /// </summary>
        public OdbcAPI.CORRELATION_NAME CorrelationName
        {
            get
            {
                return (OdbcAPI.CORRELATION_NAME)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CORRELATION_NAME);
            }
        }
        /// <summary>
        /// The CREATE_, DROP_ and DDL_INDEX properties from here through CreateView each read a
        /// 32-bit mask of the clauses the data source accepts for that statement. CreateView
        /// follows DropView in the source but uses the same pattern.
        /// </summary>
        public OdbcAPI.CREATE_ASSERTION CreateAssertion
        {
            get
            {
                return (OdbcAPI.CREATE_ASSERTION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_ASSERTION);
            }
        }
        public OdbcAPI.CREATE_CHARACTER_SET CreateCharacterSet
        {
            get
            {
                return (OdbcAPI.CREATE_CHARACTER_SET)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_CHARACTER_SET);
            }
        }
        public OdbcAPI.CREATE_COLLATION CreateCollation
        {
            get
            {
                return (OdbcAPI.CREATE_COLLATION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_COLLATION);
            }
        }
        public OdbcAPI.CREATE_DOMAIN CreateDomain
        {
            get
            {
                return (OdbcAPI.CREATE_DOMAIN)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_DOMAIN);
            }
        }
        public OdbcAPI.CREATE_SCHEMA CreateSchema
        {
            get
            {
                return (OdbcAPI.CREATE_SCHEMA)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_SCHEMA);
            }
        }
        public OdbcAPI.CREATE_TABLE CreateTable
        {
            get
            {
                return (OdbcAPI.CREATE_TABLE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_TABLE);
            }
        }
        public OdbcAPI.CREATE_TRANSLATION CreateTranslation
        {
            get
            {
                return (OdbcAPI.CREATE_TRANSLATION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_TRANSLATION);
            }
        }
        public OdbcAPI.DDL_INDEX DDLIndex
        {
            get
            {
                return (OdbcAPI.DDL_INDEX)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DDL_INDEX);
            }
        }
        public OdbcAPI.DROP_ASSERTION DropAssertion
        {
            get
            {
                return (OdbcAPI.DROP_ASSERTION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_ASSERTION);
            }
        }
        public OdbcAPI.DROP_CHARACTER_SET DropCharacterSet
        {
            get
            {
                return (OdbcAPI.DROP_CHARACTER_SET)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_CHARACTER_SET);
            }
        }
        public OdbcAPI.DROP_COLLATION DropCollation
        {
            get
            {
                return (OdbcAPI.DROP_COLLATION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_COLLATION);
            }
        }
        public OdbcAPI.DROP_DOMAIN DropDomain
        {
            get
            {
                return (OdbcAPI.DROP_DOMAIN)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_DOMAIN);
            }
        }
        public OdbcAPI.DROP_SCHEMA DropSchema
        {
            get
            {
                return (OdbcAPI.DROP_SCHEMA)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_SCHEMA);
            }
        }
        public OdbcAPI.DROP_TABLE DropTable
        {
            get
            {
                return (OdbcAPI.DROP_TABLE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_TABLE);
            }
        }
        public OdbcAPI.DROP_TRANSLATION DropTranslation
        {
            get
            {
                return (OdbcAPI.DROP_TRANSLATION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_TRANSLATION);
            }
        }
        public OdbcAPI.DROP_VIEW DropView
        {
            get
            {
                return (OdbcAPI.DROP_VIEW)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DROP_VIEW);
            }
        }
        public OdbcAPI.CREATE_VIEW CreateView
        {
            get
            {
                return (OdbcAPI.CREATE_VIEW)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_CREATE_VIEW);
            }
        }
        /// <summary>
        /// This is a Y/N string telling whether ORDER BY may contain expressions rather than only
        /// columns.
        /// </summary>
        public string ExpressionsInOrderBy
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_EXPRESSIONS_IN_ORDERBY);
            }
        }
        /// <summary>
        /// This is one 16-bit value describing how GROUP BY columns must relate to the select list,
        /// not a mask of bits.
        /// </summary>
        public OdbcAPI.GROUP_BY GroupBy
        {
            get
            {
                return (OdbcAPI.GROUP_BY)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_GROUP_BY);
            }
        }
        /// <summary>
        /// This is a single 16-bit code for how the data source stores unquoted identifiers: upper,
        /// lower, sensitive or mixed case.
        /// </summary>
        public OdbcAPI.IDENTIFIER_CASE IdentifierCase
        {
            get
            {
                return (OdbcAPI.IDENTIFIER_CASE)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_IDENTIFIER_CASE);
            }
        }
        /// <summary>
        /// ODBC returns a blank " " when quoted identifiers are unsupported. A caller that wraps
        /// names in this string without checking would therefore produce a space instead of a
        /// quote.
        /// </summary>
        public string IdentifierQuoteChar
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_IDENTIFIER_QUOTE_CHAR);
            }
        }
        /// <summary>
        /// This is a 32-bit mask of the keywords accepted in CREATE INDEX.
        /// </summary>
        public OdbcAPI.INDEX_KEYWORDS IndexKeywords
        {
            get
            {
                return (OdbcAPI.INDEX_KEYWORDS)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_INDEX_KEYWORDS);
            }
        }
        /// <summary>
        /// This is a 32-bit mask of the INSERT forms the data source supports.
        /// </summary>
        public OdbcAPI.INSERT_STATEMENT InsertStatemnet
        {
            get
            {
                return (OdbcAPI.INSERT_STATEMENT)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_INSERT_STATEMENT);
            }
        }
        /// <summary>
        /// This is a Y/N string from SQL_INTEGRITY, telling whether the data source supports the
        /// integrity enhancement facility.
        /// </summary>
        public string Integrety
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_INTEGRITY);
            }
        }
        /// <summary>
        /// ODBC returns all driver-specific keywords as one comma-separated string. This property
        /// does not split that list.
        /// </summary>
        public string Keywords
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_KEYWORDS);
            }
        }
        /// <summary>
        /// This is a Y/N string telling whether LIKE predicates accept an escape character.
        /// </summary>
        public string LikeEscapeClause
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_LIKE_ESCAPE_CLAUSE);
            }
        }
        /// <summary>
        /// The value comes from SQL_NON_NULLABLE_COLUMNS and is read at 16 bits, as ODBC defines
        /// for it.
        /// </summary>
        public OdbcAPI.NON_NULLABLE_COLUMNS NullableColumns
        {
            get
            {
                return (OdbcAPI.NON_NULLABLE_COLUMNS)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_NON_NULLABLE_COLUMNS);
            }
        }
        /// <summary>
        /// This is a single conformance level read as 32 bits, not a combination of flags.
        /// </summary>
        public OdbcAPI.SQL_CONFORMANCE SQLConformance
        {
            get
            {
                return (OdbcAPI.SQL_CONFORMANCE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_SQL_CONFORMANCE);
            }
        }
        /// <summary>
        /// This is a 32-bit mask of the outer join forms supported. OuterJoins below is a separate
        /// Y/N string from an older information type.
        /// </summary>
        public OdbcAPI.OJ_CAPABILITIES OuterJoinCapabilities
        {
            get
            {
                return (OdbcAPI.OJ_CAPABILITIES)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_OJ_CAPABILITIES);
            }
        }
        /// <summary>
        /// This is a Y/N string telling whether ORDER BY columns must also appear in the select
        /// list.
        /// </summary>
        public string OrderByColumnsInSelect
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_ORDER_BY_COLUMNS_IN_SELECT);
            }
        }
        public string OuterJoins
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_OUTER_JOINS);
            }
        }
        /// <summary>
        /// This is a Y/N string telling whether the data source supports procedures and the ODBC
        /// procedure-call escape.
        /// </summary>
        public string Procedures
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_PROCEDURES);
            }
        }
        /// <summary>
        /// This reuses the IDENTIFIER_CASE enum because ODBC gives quoted and unquoted identifier
        /// case the same set of values. Only the information type differs.
        /// </summary>
        public OdbcAPI.IDENTIFIER_CASE QuotedIdentifierCase
        {
            get
            {
                return (OdbcAPI.IDENTIFIER_CASE)OdbcAPIManager.GetUInt16Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_QUOTED_IDENTIFIER_CASE);
            }
        }
        /// <summary>
        /// SQL_OWNER_USAGE is the older name of SQL_SCHEMA_USAGE. It is read as a 32-bit mask of
        /// the statements in which schema names may appear.
        /// </summary>
        public OdbcAPI.SCHEMA_USAGE SchemaUsage
        {
            get
            {
                return (OdbcAPI.SCHEMA_USAGE)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_OWNER_USAGE);
            }
        }
        /// <summary>
        /// This returns the characters beyond letters, digits and underscore that may appear in
        /// identifiers, all in one string. It is empty when there are none.
        /// </summary>
        public string SpecialCharacters
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_SPECIAL_CHARACTERS);
            }
        }
        /// <summary>
        /// This is a 32-bit mask of the predicates that accept subqueries and whether those
        /// subqueries may be correlated.
        /// </summary>
        public OdbcAPI.SUBQUERIES Subqueries
        {
            get
            {
                return (OdbcAPI.SUBQUERIES)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_SUBQUERIES);
            }
        }
        /// <summary>
        /// This is a 32-bit mask telling whether UNION and UNION ALL are supported.
        /// </summary>
        public OdbcAPI.UNION Union
        {
            get
            {
                return (OdbcAPI.UNION)OdbcAPIManager.GetUInt32Data(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_UNION);
            }
        }

    }
}
