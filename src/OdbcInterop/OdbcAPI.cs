/*
 * Declares the ODBC constants, enumerations, C-compatible structures and P/Invoke entry points
 * that the rest of the library uses to call the Windows ODBC driver manager (odbc32.dll) and its
 * setup library (ODBCCP32.DLL). The enums group numeric codes by the native argument they feed or
 * the SQLGetInfoW or SQLColAttributeW result they decode, and their underlying types match the
 * width the native API uses for that value. A session follows ODBC's handle chain: allocate an
 * environment with SQLAllocHandle, set SQL_ATTR_ODBC_VERSION to SQL_OV_ODBC3 through
 * SQLSetEnvAttr, allocate a connection under it, connect, allocate statements under the
 * connection, execute and fetch, then free in reverse order. Every odbc32.dll import returns a
 * RETURNCODE, and failure details are read back as diagnostic records with SQLGetDiagRecW. Most
 * string-taking imports use the UTF-16 W entry points with CharSet.Unicode, so their lengths count
 * characters unless ODBC defines that argument in bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Data.Common;

namespace ElmeTro.PLODBC.OdbcInterop
{
    /// <summary>
    /// Holds no state at all: every member is a constant, a nested type or an extern declaration,
    /// so nothing here needs initialising before the native calls are made.
    /// </summary>
    public static class OdbcAPI
    {
        /// <summary>
        /// Passed as a length argument to let the driver measure a null-terminated string itself;
        /// this works with the string and StringBuilder parameters below because the marshaller
        /// appends a terminator. Being a short, it widens to -3 for int length parameters such as
        /// SQLExecDirectW's.
        /// </summary>
        public const short SQL_NTS = -3;
        /// <summary>
        /// Written by the driver into a length/indicator buffer (the StrLen_or_Ind of SQLBindCol or
        /// SQLGetData) when a column is NULL, and placed there before execution to send a NULL
        /// parameter; the data buffer is then neither read nor written.
        /// </summary>
        public const short SQL_NULL_DATA = -1;
        /// <summary>
        /// StringLength value for the attribute setters telling the driver that attrValue carries
        /// an unsigned 32-bit integer by value rather than pointing at a buffer.
        /// </summary>
        public const int SQL_IS_UINTEGER = -5;
        /// <summary>
        /// Same as SQL_IS_UINTEGER but for signed integer attribute values.
        /// </summary>
        public const int SQL_IS_INTEGER = -6;
        /// <summary>
        /// One comma-separated string of uppercase reserved words with no spaces; entries such as
        /// END-EXEC contain a hyphen, so splitting must be on commas alone. Matching needs whole
        /// entries after upper-casing, since a substring search would find AT inside AUTHORIZATION.
        /// </summary>
        public const string SQL_ODBC_KEYWORDS = "ABSOLUTE,ACTION,ADA,ADD,ALL,ALLOCATE,ALTER,AND,ANY,ARE,AS,ASC,ASSERTION,AT,AUTHORIZATION,AVG,BEGIN,BETWEEN,BIT,BIT_LENGTH,BOTH,BY,CASCADE,CASCADED,CASE,CAST,CATALOG,CHAR,CHAR_LENGTH,CHARACTER,CHARACTER_LENGTH,CHECK,CLOSE,COALESCE,COLLATE,COLLATION,COLUMN,COMMIT,CONNECT,CONNECTION,CONSTRAINT,CONSTRAINTS,CONTINUE,CONVERT,CORRESPONDING,COUNT,CREATE,CROSS,CURRENT,CURRENT_DATE,CURRENT_TIME,CURRENT_TIMESTAMP,CURRENT_USER,CURSOR,DATE,DAY,DEALLOCATE,DEC,DECIMAL,DECLARE,DEFAULT,DEFERRABLE,DEFERRED,DELETE,DESC,DESCRIBE,DESCRIPTOR,DIAGNOSTICS,DISCONNECT,DISTINCT,DOMAIN,DOUBLE,DROP,ELSE,END,END-EXEC,ESCAPE,EXCEPT,EXCEPTION,EXEC,EXECUTE,EXISTS,EXTERNAL,EXTRACT,FALSE,FETCH,FIRST,FLOAT,FOR,FOREIGN,FORTRAN,FOUND,FROM,FULL,GET,GLOBAL,GO,GOTO,GRANT,GROUP,HAVING,HOUR,IDENTITY,IMMEDIATE,IN,INCLUDE,INDEX,INDICATOR,INITIALLY,INNER,INPUT,INSENSITIVE,INSERT,INT,INTEGER,INTERSECT,INTERVAL,INTO,IS,ISOLATION,JOIN,KEY,LANGUAGE,LAST,LEADING,LEFT,LEVEL,LIKE,LOCAL,LOWER,MATCH,MAX,MIN,MINUTE,MODULE,MONTH,NAMES,NATIO";

        /// <summary>
        /// SQLSetEnvAttr attribute declaring which ODBC behaviour the application expects; ODBC
        /// requires it on a new environment handle before any connection handle is allocated from
        /// it.
        /// </summary>
        public const ushort SQL_ATTR_ODBC_VERSION = 200;
        /// <summary>
        /// With this value drivers use ODBC 3 behaviour, for example reporting date, time and
        /// timestamp columns as codes 91, 92 and 93; the 3 travels directly in SQLSetEnvAttr's
        /// IntPtr attrValue, not through a pointer.
        /// </summary>
        public const int SQL_OV_ODBC3 = 3;
        /// <summary>
        /// Direction for SQLDataSourcesW and SQLDriversW: each call returns the entry after the
        /// previous one, and the loop ends when a call returns NO_DATA.
        /// </summary>
        public const short SQL_FETCH_NEXT = 1;
        /// <summary>
        /// Longest data source name in characters; a StringBuilder buffer for it needs one more
        /// slot for the terminator, so capacity 33 for a 32-character name.
        /// </summary>
        public const short SQL_MAX_DSN_LENGTH = 32;
        /// <summary>
        /// Upper bound in characters for a data source description, used the same way as
        /// SQL_MAX_DSN_LENGTH with one extra slot for the terminator.
        /// </summary>
        public const short SQL_MAX_DESC_LENGTH = 128;


        /// <summary>
        /// FieldIdentifier codes for SQLColAttributeW, which takes an Int16, so a cast from this
        /// short enum loses nothing. The older SQL_COLUMN_* names and the ODBC 3 SQL_DESC_* names
        /// share many numbers (both LABEL names are 18), so ToString on such a value may print
        /// either name and a switch cannot list both aliases as separate cases.
        /// </summary>
        public enum SQL_COLUMN_ATTRIBUTES : short
        {
            // FieldIdentifier

            SQL_COLUMN_COUNT = 0,
            /// <summary>
            /// Names for the same property do not always share a value: SQL_COLUMN_NAME is 1 while
            /// SQL_DESC_NAME is 1011, and SQL_COLUMN_COUNT is 0 while SQL_DESC_COUNT is 1001, so
            /// mixing the two families asks for a different field.
            /// </summary>
            SQL_COLUMN_NAME = 1,
            SQL_COLUMN_TYPE = 2,
            /// <summary>
            /// SQL_COLUMN_LENGTH (3) and SQL_DESC_LENGTH (1003) also differ; ODBC defines the
            /// former as the byte length transferred and the latter as a character length for text
            /// columns.
            /// </summary>
            SQL_COLUMN_LENGTH = 3,
            SQL_COLUMN_PRECISION = 4,
            SQL_COLUMN_SCALE = 5,
            SQL_COLUMN_DISPLAY_SIZE = 6,
            SQL_COLUMN_NULLABLE = 7,

            SQL_COLUMN_UNSIGNED = 8,
            SQL_COLUMN_MONEY = 9,
            SQL_COLUMN_UPDATABLE = 10,
            SQL_COLUMN_AUTO_INCREMENT = 11,
            SQL_COLUMN_CASE_SENSITIVE = 12,
            SQL_COLUMN_SEARCHABLE = 13,
            SQL_COLUMN_TYPE_NAME = 14,
            SQL_COLUMN_TABLE_NAME = 15,
            SQL_COLUMN_OWNER_NAME = 16,
            SQL_COLUMN_QUALIFIER_NAME = 17,
            SQL_COLUMN_LABEL = 18,
            /// <summary>
            /// Highest of the older codes; it equals SQL_COLUMN_LABEL, so it serves only as a bound
            /// in range checks and is not a separate field.
            /// </summary>
            SQL_COLATT_OPT_MAX = 18,

            SQL_DESC_ARRAY_SIZE = 20,

            SQL_DESC_ARRAY_STATUS_PTR = 21,

            /// <summary>
            /// From here the ODBC 3 names reuse the older numbers where a property exists in both
            /// families, e.g. SQL_DESC_AUTO_UNIQUE_VALUE is 11 like SQL_COLUMN_AUTO_INCREMENT.
            /// </summary>
            SQL_DESC_AUTO_UNIQUE_VALUE = 11,
            SQL_DESC_BASE_COLUMN_NAME = 22,
            SQL_DESC_BASE_TABLE_NAME = 23,
            SQL_DESC_BIND_OFFSET_PTR = 24,
            SQL_DESC_BIND_TYPE = 25,
            SQL_DESC_CASE_SENSITIVE = 12,
            SQL_DESC_CATALOG_NAME = 17,
            SQL_DESC_CONCISE_TYPE = 2,
            SQL_DESC_DATETIME_INTERVAL_PRECISION = 26,

            SQL_DESC_DISPLAY_SIZE = 6,

            SQL_DESC_FIXED_PREC_SCALE = 9,

            SQL_DESC_LABEL = 18,
            SQL_DESC_LITERAL_PREFIX = 27,
            SQL_DESC_LITERAL_SUFFIX = 28,
            SQL_DESC_LOCAL_TYPE_NAME = 29,
            SQL_DESC_MAXIMUM_SCALE = 30,
            SQL_DESC_MINIMUM_SCALE = 31,
            SQL_DESC_NUM_PREC_RADIX = 32,
            SQL_DESC_PARAMETER_TYPE = 33,
            SQL_DESC_ROWS_PROCESSED_PTR = 34,
            SQL_DESC_ROWVER = 35,
            SQL_DESC_SCHEMA_NAME = 16,
            SQL_DESC_SEARCHABLE = 13,
            SQL_DESC_TYPE_NAME = 14,
            SQL_DESC_TABLE_NAME = 15,
            SQL_DESC_UNSIGNED = 8,
            SQL_DESC_UPDATABLE = 10,
            /// <summary>
            /// Codes from 1001 upward are ODBC 3 descriptor fields with no older counterpart.
            /// </summary>
            SQL_DESC_COUNT = 1001,
            SQL_DESC_TYPE = 1002,
            SQL_DESC_LENGTH = 1003,
            SQL_DESC_OCTET_LENGTH_PTR = 1004,
            SQL_DESC_PRECISION = 1005,
            SQL_DESC_SCALE = 1006,
            SQL_DESC_DATETIME_INTERVAL_CODE = 1007,
            SQL_DESC_NULLABLE = 1008,
            SQL_DESC_INDICATOR_PTR = 1009,
            SQL_DESC_DATA_PTR = 1010,
            SQL_DESC_NAME = 1011,
            SQL_DESC_UNNAMED = 1012,
            SQL_DESC_OCTET_LENGTH = 1013,
            SQL_DESC_ALLOC_TYPE = 1099,
            /// <summary>
            /// Identifiers defined by individual drivers start at this value.
            /// </summary>
            SQL_COLUMN_DRIVER_START = 1000
        }

        /// <summary>
        /// Bits of the 32-bit mask SQLGetInfoW returns for SQL_UNION; a driver may set both, so 3
        /// means UNION and UNION ALL are both accepted and each bit must be tested with a bitwise
        /// AND.
        /// </summary>
        [Flags]
        public enum UNION : uint
        {
            SQL_U_UNION = 0x00000001,
            SQL_U_UNION_ALL = 0x00000002
        }

        /// <summary>
        /// Result of the SQL_ASYNC_MODE info type, read as a 32-bit integer; the values are codes,
        /// so compare with equality.
        /// </summary>
        public enum ASYNC_MODE : int
        {
            SQL_AM_NONE = 0,
            SQL_AM_CONNECTION = 1,
            SQL_AM_STATEMENT = 2,
        }

        /// <summary>
        /// Bitmask for SQL_AGGREGATE_FUNCTIONS; 0x1F (31) means AVG, COUNT, MAX, MIN and SUM are
        /// all available.
        /// </summary>
        [Flags]
        public enum AGGREGATE_FUNCTIONS : uint
        {
            SQL_AF_AVG = 0x00000001,
            SQL_AF_COUNT = 0x00000002,
            SQL_AF_MAX = 0x00000004,
            SQL_AF_MIN = 0x00000008,
            SQL_AF_SUM = 0x00000010,
            SQL_AF_DISTINCT = 0x00000020,
            SQL_AF_ALL = 0x00000040,
        }

        /// <summary>
        /// Bitmask for SQL_ALTER_DOMAIN, one bit for each supported clause of ALTER DOMAIN.
        /// </summary>
        [Flags]
        public enum ALTER_DOMAIN : uint
        {
            SQL_AD_CONSTRAINT_NAME_DEFINITION = 0x00000001,
            SQL_AD_ADD_DOMAIN_CONSTRAINT = 0x00000002,
            SQL_AD_DROP_DOMAIN_CONSTRAINT = 0x00000004,
            SQL_AD_ADD_DOMAIN_DEFAULT = 0x00000008,
            SQL_AD_DROP_DOMAIN_DEFAULT = 0x00000010,
            SQL_AD_ADD_CONSTRAINT_INITIALLY_DEFERRED = 0x00000020,
            SQL_AD_ADD_CONSTRAINT_INITIALLY_IMMEDIATE = 0x00000040,
            SQL_AD_ADD_CONSTRAINT_DEFERRABLE = 0x00000080,
            SQL_AD_ADD_CONSTRAINT_NON_DEFERRABLE = 0x00000100,
        }

        /// <summary>
        /// Bitmask for SQL_ALTER_TABLE; bits 0x04 and 0x10 have no name here, and if a driver sets
        /// one of them the Flags ToString output becomes the bare number instead of a list of
        /// names.
        /// </summary>
        [Flags]
        public enum ALTER_TABLE : uint
        {
            SQL_AT_ADD_COLUMN = 0x00000001,
            SQL_AT_DROP_COLUMN = 0x00000002,
            SQL_AT_ADD_CONSTRAINT = 0x00000008,
            SQL_AT_ADD_COLUMN_SINGLE = 0x00000020,
            SQL_AT_ADD_COLUMN_DEFAULT = 0x00000040,
            SQL_AT_ADD_COLUMN_COLLATION = 0x00000080,
            SQL_AT_SET_COLUMN_DEFAULT = 0x00000100,
            SQL_AT_DROP_COLUMN_DEFAULT = 0x00000200,
            SQL_AT_DROP_COLUMN_CASCADE = 0x00000400,
            SQL_AT_DROP_COLUMN_RESTRICT = 0x00000800,
            SQL_AT_ADD_TABLE_CONSTRAINT = 0x00001000,
            SQL_AT_DROP_TABLE_CONSTRAINT_CASCADE = 0x00002000,
            SQL_AT_DROP_TABLE_CONSTRAINT_RESTRICT = 0x00004000,
            SQL_AT_CONSTRAINT_NAME_DEFINITION = 0x00008000,
            SQL_AT_CONSTRAINT_INITIALLY_DEFERRED = 0x00010000,
            SQL_AT_CONSTRAINT_INITIALLY_IMMEDIATE = 0x00020000,
            SQL_AT_CONSTRAINT_DEFERRABLE = 0x00040000,
            SQL_AT_CONSTRAINT_NON_DEFERRABLE = 0x00080000,
        }

        /// <summary>
        /// Bitmask for SQL_BATCH_ROW_COUNT describing how a batch reports affected rows; ROLLED_UP
        /// means one combined count instead of one per statement.
        /// </summary>
        [Flags]
        public enum BATCH_ROW_COUNT : uint
        {
            SQL_BRC_PROCEDURES = 0x0000001,
            SQL_BRC_EXPLICIT = 0x0000002,
            SQL_BRC_ROLLED_UP = 0x0000004,
        }

        /// <summary>
        /// Bitmask for SQL_BATCH_SUPPORT; zero means the driver accepts no batches of statements.
        /// </summary>
        [Flags]
        public enum BATCH_SUPPORT : uint
        {
            SQL_BS_SELECT_EXPLICIT = 0x00000001,
            SQL_BS_ROW_COUNT_EXPLICIT = 0x00000002,
            SQL_BS_SELECT_PROC = 0x00000004,
            SQL_BS_ROW_COUNT_PROC = 0x00000008,
        }

        /// <summary>
        /// Bitmask for SQL_BOOKMARK_PERSISTENCE listing the operations after which bookmarks stay
        /// valid.
        /// </summary>
        [Flags]
        public enum BOOKMARK_PERSISTENCE : uint
        {
            SQL_BP_CLOSE = 0x00000001,
            SQL_BP_DELETE = 0x00000002,
            SQL_BP_DROP = 0x00000004,
            SQL_BP_TRANSACTION = 0x00000008,
            SQL_BP_UPDATE = 0x00000010,
            SQL_BP_OTHER_HSTMT = 0x00000020,
            SQL_BP_SCROLL = 0x00000040,
        }

        /// <summary>
        /// A code, not a bitmask: SQLGetInfoW returns a 16-bit value for SQL_CATALOG_LOCATION,
        /// matching this ushort base, and 0 (absent from the enum) means catalogs are not
        /// supported.
        /// </summary>
        public enum CATALOG_LOCATION : ushort
        {
            SQL_CL_START = 0x0001,
            SQL_CL_END = 0x0002,
        }

        /// <summary>
        /// Bitmask for SQL_CATALOG_USAGE, with the same bit layout as SCHEMA_USAGE: one bit per
        /// kind of statement in which a catalog-qualified name may appear.
        /// </summary>
        [Flags]
        public enum CATALOG_USAGE : uint
        {
            SQL_CU_DML_STATEMENTS = 0x00000001,
            SQL_CU_PROCEDURE_INVOCATION = 0x00000002,
            SQL_CU_TABLE_DEFINITION = 0x00000004,
            SQL_CU_INDEX_DEFINITION = 0x00000008,
            SQL_CU_PRIVILEGE_DEFINITION = 0x00000010,
        }

        /// <summary>
        /// 16-bit code: SQL_CB_NULL means concatenating with NULL yields NULL, SQL_CB_NON_NULL
        /// means the non-NULL operand is kept.
        /// </summary>
        public enum CONCAT_NULL_BEHAVIOR : ushort
        {
            SQL_CB_NULL = 0x0000,
            SQL_CB_NON_NULL = 0x0001,
        }

        /// <summary>
        /// 16-bit code returned for both SQL_CURSOR_COMMIT_BEHAVIOR and
        /// SQL_CURSOR_ROLLBACK_BEHAVIOR; DELETE and CLOSE both close cursors when a transaction
        /// ends, and DELETE also discards prepared statements, which must then be prepared again
        /// before SQLExecute.
        /// </summary>
        public enum CURSOR_COMMIT_ROLLBACK_BEHAVIOR : ushort
        {
            SQL_CB_DELETE = 0x0000,
            SQL_CB_CLOSE = 0x0001,
            SQL_CB_PRESERVE = 0x0002,
        }

        /// <summary>
        /// Bitmask for SQL_CONVERT_FUNCTIONS telling whether CONVERT, CAST or both scalar functions
        /// are available.
        /// </summary>
        [Flags]
        public enum CONVERT_FUNCTIONS : uint
        {
            SQL_FN_CVT_CONVERT = 0x00000001,
            SQL_FN_CVT_CAST = 0x00000002,
        }

        /// <summary>
        /// 16-bit code for SQL_CORRELATION_NAME: DIFFERENT means a table alias must differ from
        /// every table name, ANY allows any valid name.
        /// </summary>
        public enum CORRELATION_NAME : ushort
        {
            SQL_CN_NONE = 0x0000,
            SQL_CN_DIFFERENT = 0x0001,
            SQL_CN_ANY = 0x0002,
        }
        /// <summary>
        /// Bitmask for SQL_CREATE_ASSERTION; bits 0x02 to 0x08 are unused, so the constraint timing
        /// bits start at 0x10.
        /// </summary>
        [Flags]
        public enum CREATE_ASSERTION : uint
        {
            SQL_CA_CREATE_ASSERTION = 0x00000001,
            SQL_CA_CONSTRAINT_INITIALLY_DEFERRED = 0x00000010,
            SQL_CA_CONSTRAINT_INITIALLY_IMMEDIATE = 0x00000020,
            SQL_CA_CONSTRAINT_DEFERRABLE = 0x00000040,
            SQL_CA_CONSTRAINT_NON_DEFERRABLE = 0x00000080,
        }

        [Flags]
        public enum CREATE_CHARACTER_SET : uint
        {
            SQL_CCS_CREATE_CHARACTER_SET = 0x00000001,
            SQL_CCS_COLLATE_CLAUSE = 0x00000002,
            SQL_CCS_LIMITED_COLLATION = 0x00000004,
        }

        [Flags]
        public enum CREATE_COLLATION : uint
        {
            SQL_CCOL_CREATE_COLLATION = 0x00000001,
        }

        /// <summary>
        /// Bitmask for SQL_CREATE_DOMAIN, one bit for each supported clause of CREATE DOMAIN.
        /// </summary>
        [Flags]
        public enum CREATE_DOMAIN : uint
        {
            SQL_CDO_CREATE_DOMAIN = 0x00000001,
            SQL_CDO_DEFAULT = 0x00000002,
            SQL_CDO_CONSTRAINT = 0x00000004,
            SQL_CDO_COLLATION = 0x00000008,
            SQL_CDO_CONSTRAINT_NAME_DEFINITION = 0x00000010,
            SQL_CDO_CONSTRAINT_INITIALLY_DEFERRED = 0x00000020,
            SQL_CDO_CONSTRAINT_INITIALLY_IMMEDIATE = 0x00000040,
            SQL_CDO_CONSTRAINT_DEFERRABLE = 0x00000080,
            SQL_CDO_CONSTRAINT_NON_DEFERRABLE = 0x00000100,
        }

        [Flags]
        public enum CREATE_SCHEMA : uint
        {
            SQL_CS_CREATE_SCHEMA = 0x00000001,
            SQL_CS_AUTHORIZATION = 0x00000002,
            SQL_CS_DEFAULT_CHARACTER_SET = 0x00000004,
        }

        /// <summary>
        /// Bitmask for SQL_CREATE_TABLE; the COMMIT_PRESERVE and COMMIT_DELETE bits describe ON
        /// COMMIT handling for temporary tables.
        /// </summary>
        [Flags]
        public enum CREATE_TABLE : uint
        {
            SQL_CT_CREATE_TABLE = 0x00000001,
            SQL_CT_COMMIT_PRESERVE = 0x00000002,
            SQL_CT_COMMIT_DELETE = 0x00000004,
            SQL_CT_GLOBAL_TEMPORARY = 0x00000008,
            SQL_CT_LOCAL_TEMPORARY = 0x00000010,
            SQL_CT_CONSTRAINT_INITIALLY_DEFERRED = 0x00000020,
            SQL_CT_CONSTRAINT_INITIALLY_IMMEDIATE = 0x00000040,
            SQL_CT_CONSTRAINT_DEFERRABLE = 0x00000080,
            SQL_CT_CONSTRAINT_NON_DEFERRABLE = 0x00000100,
            SQL_CT_COLUMN_CONSTRAINT = 0x00000200,
            SQL_CT_COLUMN_DEFAULT = 0x00000400,
            SQL_CT_COLUMN_COLLATION = 0x00000800,
            SQL_CT_TABLE_CONSTRAINT = 0x00001000,
            SQL_CT_CONSTRAINT_NAME_DEFINITION = 0x00002000,
        }

        [Flags]
        public enum CREATE_TRANSLATION : uint
        {
            SQL_CTR_CREATE_TRANSLATION = 0x00000001,
        }

        /// <summary>
        /// Bitmask for SQL_CREATE_VIEW; CASCADED and LOCAL qualify the check option bit.
        /// </summary>
        [Flags]
        public enum CREATE_VIEW : uint
        {
            SQL_CV_CREATE_VIEW = 0x00000001,
            SQL_CV_CHECK_OPTION = 0x00000002,
            SQL_CV_CASCADED = 0x00000004,
            SQL_CV_LOCAL = 0x00000008,
        }

        /// <summary>
        /// Bitmask for SQL_DATETIME_LITERALS with sixteen single bits, so a driver supporting every
        /// literal form reports 0xFFFF.
        /// </summary>
        [Flags]
        public enum DATETIME_LITERALS : uint
        {
            SQL_DL_SQL92_DATE = 0x00000001,
            SQL_DL_SQL92_TIME = 0x00000002,
            SQL_DL_SQL92_TIMESTAMP = 0x00000004,
            SQL_DL_SQL92_INTERVAL_YEAR = 0x00000008,
            SQL_DL_SQL92_INTERVAL_MONTH = 0x00000010,
            SQL_DL_SQL92_INTERVAL_DAY = 0x00000020,
            SQL_DL_SQL92_INTERVAL_HOUR = 0x00000040,
            SQL_DL_SQL92_INTERVAL_MINUTE = 0x00000080,
            SQL_DL_SQL92_INTERVAL_SECOND = 0x00000100,
            SQL_DL_SQL92_INTERVAL_YEAR_TO_MONTH = 0x00000200,
            SQL_DL_SQL92_INTERVAL_DAY_TO_HOUR = 0x00000400,
            SQL_DL_SQL92_INTERVAL_DAY_TO_MINUTE = 0x00000800,
            SQL_DL_SQL92_INTERVAL_DAY_TO_SECOND = 0x00001000,
            SQL_DL_SQL92_INTERVAL_HOUR_TO_MINUTE = 0x00002000,
            SQL_DL_SQL92_INTERVAL_HOUR_TO_SECOND = 0x00004000,
            SQL_DL_SQL92_INTERVAL_MINUTE_TO_SECOND = 0x00008000,
        }

        /// <summary>
        /// Bitmask for SQL_DDL_INDEX telling whether CREATE INDEX and DROP INDEX are accepted.
        /// </summary>
        [Flags]
        public enum DDL_INDEX : uint
        {
            SQL_DI_CREATE_INDEX = 0x00000001,
            SQL_DI_DROP_INDEX = 0x00000002,
        }

        /// <summary>
        /// In each DROP_* mask the lowest bit says the statement exists at all, and the RESTRICT
        /// and CASCADE bits say which behaviour clauses it accepts.
        /// </summary>
        [Flags]
        public enum DROP_ASSERTION : uint
        {
            SQL_DA_DROP_ASSERTION = 0x00000001,
        }

        [Flags]
        public enum DROP_CHARACTER_SET : uint
        {
            SQL_DCS_DROP_CHARACTER_SET = 0x00000001,
        }

        [Flags]
        public enum DROP_COLLATION : uint
        {
            SQL_DC_DROP_COLLATION = 0x00000001,
        }

        [Flags]
        public enum DROP_DOMAIN : uint
        {
            SQL_DD_DROP_DOMAIN = 0x00000001,
            SQL_DD_RESTRICT = 0x00000002,
            SQL_DD_CASCADE = 0x00000004,
        }

        [Flags]
        public enum DROP_SCHEMA : uint
        {
            SQL_DS_DROP_SCHEMA = 0x00000001,
            SQL_DS_RESTRICT = 0x00000002,
            SQL_DS_CASCADE = 0x00000004,
        }

        [Flags]
        public enum DROP_TABLE : uint
        {
            SQL_DT_DROP_TABLE = 0x00000001,
            SQL_DT_RESTRICT = 0x00000002,
            SQL_DT_CASCADE = 0x00000004,
        }

        [Flags]
        public enum DROP_TRANSLATION : uint
        {
            SQL_DTR_DROP_TRANSLATION = 0x00000001,
        }

        [Flags]
        public enum DROP_VIEW : uint
        {
            SQL_DV_DROP_VIEW = 0x00000001,
            SQL_DV_RESTRICT = 0x00000002,
            SQL_DV_CASCADE = 0x00000004,
        }


        /// <summary>
        /// Operation codes for SQLSetPos's fOption, whose UInt16 matches this enum's base so a cast
        /// is direct; REFRESH re-reads the row into bound buffers, UPDATE and DELETE change the row
        /// through the cursor.
        /// </summary>
        public enum POSITION_OPERATIONS : ushort {
            SQL_POSITION         = 0,
            SQL_REFRESH          = 1,
            SQL_UPDATE           = 2,
            SQL_DELETE           = 3
        }

        /// <summary>
        /// Bitmask for SQL_DYNAMIC_CURSOR_ATTRIBUTES1; the FORWARD_ONLY, KEYSET and STATIC
        /// ...ATTRIBUTES1 info types use the same bits, so this enum decodes all four. Bits 0x10
        /// and 0x20 have no name here.
        /// </summary>
        [Flags]
        public enum DYNAMIC_CURSOR_ATTRIBUTES : uint
        {
            SQL_CA1_NEXT = 0x00000001,
            SQL_CA1_ABSOLUTE = 0x00000002,
            SQL_CA1_RELATIVE = 0x00000004,
            SQL_CA1_BOOKMARK = 0x00000008,
            SQL_CA1_LOCK_NO_CHANGE = 0x00000040,
            SQL_CA1_LOCK_EXCLUSIVE = 0x00000080,
            SQL_CA1_LOCK_UNLOCK = 0x00000100,
            SQL_CA1_POS_POSITION = 0x00000200,
            SQL_CA1_POS_UPDATE = 0x00000400,
            SQL_CA1_POS_DELETE = 0x00000800,
            SQL_CA1_POS_REFRESH = 0x00001000,
            SQL_CA1_POSITIONED_UPDATE = 0x00002000,
            SQL_CA1_POSITIONED_DELETE = 0x00004000,
            SQL_CA1_SELECT_FOR_UPDATE = 0x00008000,
            SQL_CA1_BULK_ADD = 0x00010000,
            SQL_CA1_BULK_UPDATE_BY_BOOKMARK = 0x00020000,
            SQL_CA1_BULK_DELETE_BY_BOOKMARK = 0x00040000,
            SQL_CA1_BULK_FETCH_BY_BOOKMARK = 0x00080000,
        }

        /// <summary>
        /// Bitmask for the ...ATTRIBUTES2 info types; SQL_CA2_MAX_ROWS_AFFECTS_ALL is 0xF80, the OR
        /// of 0x80, 0x100, 0x200, 0x400 and 0x800, so HasFlag with it is true only when all five
        /// MAX_ROWS bits are set.
        /// </summary>
        [Flags]
        public enum DYNAMIC_CURSOR_ATTRIBUTES2 : uint
        {
            SQL_CA2_READ_ONLY_CONCURRENCY = 0x00000001,
            SQL_CA2_LOCK_CONCURRENCY = 0x00000002,
            SQL_CA2_OPT_ROWVER_CONCURRENCY = 0x00000004,
            SQL_CA2_OPT_VALUES_CONCURRENCY = 0x00000008,
            SQL_CA2_SENSITIVITY_ADDITIONS = 0x00000010,
            SQL_CA2_SENSITIVITY_DELETIONS = 0x00000020,
            SQL_CA2_SENSITIVITY_UPDATES = 0x00000040,
            SQL_CA2_MAX_ROWS_SELECT = 0x00000080,
            SQL_CA2_MAX_ROWS_INSERT = 0x00000100,
            SQL_CA2_MAX_ROWS_DELETE = 0x00000200,
            SQL_CA2_MAX_ROWS_UPDATE = 0x00000400,
            SQL_CA2_MAX_ROWS_CATALOG = 0x00000800,
            SQL_CA2_MAX_ROWS_AFFECTS_ALL = 0x00000F80,
            SQL_CA2_CRC_EXACT = 0x00001000,
            SQL_CA2_CRC_APPROXIMATE = 0x00002000,
            SQL_CA2_SIMULATE_NON_UNIQUE = 0x00004000,
            SQL_CA2_SIMULATE_TRY_UNIQUE = 0x00008000,
            SQL_CA2_SIMULATE_UNIQUE = 0x00010000,
        }

        /// <summary>
        /// 16-bit code marked Flags although its values are codes; SQL_FILE_CATALOG aliases
        /// SQL_FILE_QUALIFIER (2), and HasFlag(SQL_FILE_NOT_SUPPORTED) is true for every value
        /// because it is 0, so compare with equality.
        /// </summary>
        [Flags]
        public enum FILE_USAGE : ushort
        {
            SQL_FILE_NOT_SUPPORTED = 0x0000,
            SQL_FILE_TABLE = 0x0001,
            SQL_FILE_QUALIFIER = 0x0002,
            SQL_FILE_CATALOG = SQL_FILE_QUALIFIER,
        }

        /// <summary>
        /// Bitmask for SQL_GETDATA_EXTENSIONS; without ANY_COLUMN, SQLGetData may only read columns
        /// after the last bound one, and without ANY_ORDER only in ascending column order.
        /// </summary>
        [Flags]
        public enum GETDATA_EXTENSIONS : uint
        {
            SQL_GD_ANY_COLUMN = 0x00000001,
            SQL_GD_ANY_ORDER = 0x00000002,
            SQL_GD_BLOCK = 0x00000004,
            SQL_GD_BOUND = 0x00000008,
        }

        /// <summary>
        /// The values are codes, not bits: 3 equals 1 | 2, so
        /// HasFlag(SQL_GB_GROUP_BY_EQUALS_SELECT) is true for SQL_GB_NO_RELATION as well; compare
        /// with equality.
        /// </summary>
        [Flags]
        public enum GROUP_BY : ushort
        {
            SQL_GB_NOT_SUPPORTED = 0x0000,
            SQL_GB_GROUP_BY_EQUALS_SELECT = 0x0001,
            SQL_GB_GROUP_BY_CONTAINS_SELECT = 0x0002,
            SQL_GB_NO_RELATION = 0x0003,
            SQL_GB_COLLATE = 0x0004,
        }

        /// <summary>
        /// 16-bit code returned for SQL_IDENTIFIER_CASE and SQL_QUOTED_IDENTIFIER_CASE; SENSITIVE
        /// means names are case-sensitive and stored as given, MIXED means they are stored as given
        /// but compared without case.
        /// </summary>
        public enum IDENTIFIER_CASE : ushort
        {
            SQL_IC_UPPER = 1,
            SQL_IC_LOWER = 2,
            SQL_IC_SENSITIVE = 3,
            SQL_IC_MIXED = 4,
        }

        /// <summary>
        /// Bitmask for SQL_INDEX_KEYWORDS; SQL_IK_ALL is 3, both ASC and DESC.
        /// </summary>
        [Flags]
        public enum INDEX_KEYWORDS : uint
        {
            SQL_IK_NONE = 0x00000000,
            SQL_IK_ASC = 0x00000001,
            SQL_IK_DESC = 0x00000002,
            SQL_IK_ALL = (SQL_IK_ASC | SQL_IK_DESC),
        }

        /// <summary>
        /// Bitmask for SQL_INFO_SCHEMA_VIEWS, one bit per INFORMATION_SCHEMA view the driver
        /// provides.
        /// </summary>
        [Flags]
        public enum INFO_SCHEMA_VIEWS : uint
        {
            SQL_ISV_ASSERTIONS = 0x00000001,
            SQL_ISV_CHARACTER_SETS = 0x00000002,
            SQL_ISV_CHECK_CONSTRAINTS = 0x00000004,
            SQL_ISV_COLLATIONS = 0x00000008,
            SQL_ISV_COLUMN_DOMAIN_USAGE = 0x00000010,
            SQL_ISV_COLUMN_PRIVILEGES = 0x00000020,
            SQL_ISV_COLUMNS = 0x00000040,
            SQL_ISV_CONSTRAINT_COLUMN_USAGE = 0x00000080,
            SQL_ISV_CONSTRAINT_TABLE_USAGE = 0x00000100,
            SQL_ISV_DOMAIN_CONSTRAINTS = 0x00000200,
            SQL_ISV_DOMAINS = 0x00000400,
            SQL_ISV_KEY_COLUMN_USAGE = 0x00000800,
            SQL_ISV_REFERENTIAL_CONSTRAINTS = 0x00001000,
            SQL_ISV_SCHEMATA = 0x00002000,
            SQL_ISV_SQL_LANGUAGES = 0x00004000,
            SQL_ISV_TABLE_CONSTRAINTS = 0x00008000,
            SQL_ISV_TABLE_PRIVILEGES = 0x00010000,
            SQL_ISV_TABLES = 0x00020000,
            SQL_ISV_TRANSLATIONS = 0x00040000,
            SQL_ISV_USAGE_PRIVILEGES = 0x00080000,
            SQL_ISV_VIEW_COLUMN_USAGE = 0x00100000,
            SQL_ISV_VIEW_TABLE_USAGE = 0x00200000,
            SQL_ISV_VIEWS = 0x00400000,
        }

        /// <summary>
        /// Bitmask for SQL_INSERT_STATEMENT covering literal values, searched inserts and SELECT
        /// INTO.
        /// </summary>
        [Flags]
        public enum INSERT_STATEMENT : uint
        {
            SQL_IS_INSERT_LITERALS = 0x00000001,
            SQL_IS_INSERT_SEARCHED = 0x00000002,
            SQL_IS_SELECT_INTO = 0x00000004,
        }

        /// <summary>
        /// Levels are cumulative, so ordering comparisons work: a driver reporting SQL_OIC_LEVEL1
        /// (2) also meets SQL_OIC_CORE (1).
        /// </summary>
        public enum INTERFACE_CONFORMANCE : int
        {
            SQL_OIC_CORE = 1,
            SQL_OIC_LEVEL1 = 2,
            SQL_OIC_LEVEL2 = 3,
        }

        /// <summary>
        /// Bitmask for SQL_NUMERIC_FUNCTIONS with 24 single bits from 0x1 to 0x800000, one per
        /// scalar function.
        /// </summary>
        [Flags]
        public enum NUMERIC_FUNCTIONS : uint
        {
            SQL_FN_NUM_ABS = 0x00000001,
            SQL_FN_NUM_ACOS = 0x00000002,
            SQL_FN_NUM_ASIN = 0x00000004,
            SQL_FN_NUM_ATAN = 0x00000008,
            SQL_FN_NUM_ATAN2 = 0x00000010,
            SQL_FN_NUM_CEILING = 0x00000020,
            SQL_FN_NUM_COS = 0x00000040,
            SQL_FN_NUM_COT = 0x00000080,
            SQL_FN_NUM_EXP = 0x00000100,
            SQL_FN_NUM_FLOOR = 0x00000200,
            SQL_FN_NUM_LOG = 0x00000400,
            SQL_FN_NUM_MOD = 0x00000800,
            SQL_FN_NUM_SIGN = 0x00001000,
            SQL_FN_NUM_SIN = 0x00002000,
            SQL_FN_NUM_SQRT = 0x00004000,
            SQL_FN_NUM_TAN = 0x00008000,
            SQL_FN_NUM_PI = 0x00010000,
            SQL_FN_NUM_RAND = 0x00020000,
            SQL_FN_NUM_DEGREES = 0x00040000,
            SQL_FN_NUM_LOG10 = 0x00080000,
            SQL_FN_NUM_POWER = 0x00100000,
            SQL_FN_NUM_RADIANS = 0x00200000,
            SQL_FN_NUM_ROUND = 0x00400000,
            SQL_FN_NUM_TRUNCATE = 0x00800000,
        }

        /// <summary>
        /// Bitmask for SQL_OJ_CAPABILITIES (also requested as SQL_OUTER_JOIN_CAPABILITIES); 0x01
        /// alone means only left outer joins are supported.
        /// </summary>
        [Flags]
        public enum OJ_CAPABILITIES : uint
        {
            SQL_OJ_LEFT = 0x00000001,
            SQL_OJ_RIGHT = 0x00000002,
            SQL_OJ_FULL = 0x00000004,
            SQL_OJ_NESTED = 0x00000008,
            SQL_OJ_NOT_ORDERED = 0x00000010,
            SQL_OJ_INNER = 0x00000020,
            SQL_OJ_ALL_COMPARISON_OPS = 0x00000040,
        }

        /// <summary>
        /// Code for SQL_PARAM_ARRAY_ROW_COUNTS: BATCH gives one row count for a whole array of
        /// parameter sets, NO_BATCH one per set.
        /// </summary>
        public enum PARAM_ARRAY_ROW_COUNTS : int
        {
            SQL_PARC_BATCH = 1,
            SQL_PARC_NO_BATCH = 2,
        }

        /// <summary>
        /// Code for SQL_PARAM_ARRAY_SELECTS describing whether a SELECT run with an array of
        /// parameter sets yields one result set, one per set, or is not allowed.
        /// </summary>
        public enum PARAM_ARRAY_SELECTS : int
        {
            SQL_PAS_BATCH = 1,
            SQL_PAS_NO_BATCH = 2,
            SQL_PAS_NO_SELECT = 3,
        }

        /// <summary>
        /// 16-bit code telling whether columns may be declared NOT NULL.
        /// </summary>
        public enum NON_NULLABLE_COLUMNS : ushort
        {
            SQL_NNC_NULL = 0x0000,
            SQL_NNC_NON_NULL = 0x0001,
        }

        /// <summary>
        /// Codes, not bits, although SQL_NC_END is 4: HIGH sorts NULLs above every value, so they
        /// come last ascending and first descending, while START and END fix their place regardless
        /// of direction.
        /// </summary>
        public enum NULL_COLLATION : ushort
        {
            SQL_NC_HIGH = 0,
            SQL_NC_LOW = 1,
            SQL_NC_START = 2,
            SQL_NC_END = 4,
        }

        /// <summary>
        /// Bitmask for SQL_SCHEMA_USAGE, laid out like CATALOG_USAGE.
        /// </summary>
        [Flags]
        public enum SCHEMA_USAGE : uint
        {
            SQL_SU_DML_STATEMENTS = 0x00000001,
            SQL_SU_PROCEDURE_INVOCATION = 0x00000002,
            SQL_SU_TABLE_DEFINITION = 0x00000004,
            SQL_SU_INDEX_DEFINITION = 0x00000008,
            SQL_SU_PRIVILEGE_DEFINITION = 0x00000010,
        }

        /// <summary>
        /// Bitmask for SQL_SCROLL_OPTIONS listing the cursor types the data source supports.
        /// </summary>
        [Flags]
        public enum SCROLL_OPTIONS : uint
        {
            SQL_SO_FORWARD_ONLY = 0x00000001,
            SQL_SO_KEYSET_DRIVEN = 0x00000002,
            SQL_SO_DYNAMIC = 0x00000004,
            SQL_SO_MIXED = 0x00000008,
            SQL_SO_STATIC = 0x00000010,
        }

        /// <summary>
        /// Bitmask for SQL_SQL_CONFORMANCE naming the SQL-92 level the driver claims.
        /// </summary>
        [Flags]
        public enum SQL_CONFORMANCE : uint
        {
            SQL_SC_SQL92_ENTRY = 0x00000001,
            SQL_SC_FIPS127_2_TRANSITIONAL = 0x00000002,
            SQL_SC_SQL92_INTERMEDIATE = 0x00000004,
            SQL_SC_SQL92_FULL = 0x00000008,
        }

        /// <summary>
        /// Bitmask for SQL_STRING_FUNCTIONS with 24 single bits, one per string scalar function.
        /// </summary>
        [Flags]
        public enum STRING_FUNCTIONS : uint
        {
            SQL_FN_STR_CONCAT = 0x00000001,
            SQL_FN_STR_INSERT = 0x00000002,
            SQL_FN_STR_LEFT = 0x00000004,
            SQL_FN_STR_LTRIM = 0x00000008,
            SQL_FN_STR_LENGTH = 0x00000010,
            SQL_FN_STR_LOCATE = 0x00000020,
            SQL_FN_STR_LCASE = 0x00000040,
            SQL_FN_STR_REPEAT = 0x00000080,
            SQL_FN_STR_REPLACE = 0x00000100,
            SQL_FN_STR_RIGHT = 0x00000200,
            SQL_FN_STR_RTRIM = 0x00000400,
            SQL_FN_STR_SUBSTRING = 0x00000800,
            SQL_FN_STR_UCASE = 0x00001000,
            SQL_FN_STR_ASCII = 0x00002000,
            SQL_FN_STR_CHAR = 0x00004000,
            SQL_FN_STR_DIFFERENCE = 0x00008000,
            SQL_FN_STR_LOCATE_2 = 0x00010000,
            SQL_FN_STR_SOUNDEX = 0x00020000,
            SQL_FN_STR_SPACE = 0x00040000,
            SQL_FN_STR_BIT_LENGTH = 0x00080000,
            SQL_FN_STR_CHAR_LENGTH = 0x00100000,
            SQL_FN_STR_CHARACTER_LENGTH = 0x00200000,
            SQL_FN_STR_OCTET_LENGTH = 0x00400000,
            SQL_FN_STR_POSITION = 0x00800000,
        }

        /// <summary>
        /// Bitmask for SQL_SUBQUERIES listing the predicates in which subqueries are allowed and
        /// whether they may be correlated.
        /// </summary>
        [Flags]
        public enum SUBQUERIES : uint
        {
            SQL_SQ_COMPARISON = 0x00000001,
            SQL_SQ_EXISTS = 0x00000002,
            SQL_SQ_IN = 0x00000004,
            SQL_SQ_QUANTIFIED = 0x00000008,
            SQL_SQ_CORRELATED_SUBQUERIES = 0x00000010,
        }

        /// <summary>
        /// Bitmask for SQL_SYSTEM_FUNCTIONS covering USER, DATABASE and IFNULL.
        /// </summary>
        [Flags]
        public enum SYSTEM_FUNCTIONS : uint
        {
            SQL_FN_SYS_USERNAME = 0x00000001,
            SQL_FN_SYS_DBNAME = 0x00000002,
            SQL_FN_SYS_IFNULL = 0x00000004,
        }

        /// <summary>
        /// Bitmask for SQL_TIMEDATE_FUNCTIONS; the TIMESTAMPADD and TIMESTAMPDIFF bits go with the
        /// interval masks below.
        /// </summary>
        [Flags]
        public enum TIMEDATE_FUNCTIONS : uint
        {
            SQL_FN_TD_NOW = 0x00000001,
            SQL_FN_TD_CURDATE = 0x00000002,
            SQL_FN_TD_DAYOFMONTH = 0x00000004,
            SQL_FN_TD_DAYOFWEEK = 0x00000008,
            SQL_FN_TD_DAYOFYEAR = 0x00000010,
            SQL_FN_TD_MONTH = 0x00000020,
            SQL_FN_TD_QUARTER = 0x00000040,
            SQL_FN_TD_WEEK = 0x00000080,
            SQL_FN_TD_YEAR = 0x00000100,
            SQL_FN_TD_CURTIME = 0x00000200,
            SQL_FN_TD_HOUR = 0x00000400,
            SQL_FN_TD_MINUTE = 0x00000800,
            SQL_FN_TD_SECOND = 0x00001000,
            SQL_FN_TD_TIMESTAMPADD = 0x00002000,
            SQL_FN_TD_TIMESTAMPDIFF = 0x00004000,
            SQL_FN_TD_DAYNAME = 0x00008000,
            SQL_FN_TD_MONTHNAME = 0x00010000,
            SQL_FN_TD_CURRENT_DATE = 0x00020000,
            SQL_FN_TD_CURRENT_TIME = 0x00040000,
            SQL_FN_TD_CURRENT_TIMESTAMP = 0x00080000,
            SQL_FN_TD_EXTRACT = 0x00100000,
        }

        /// <summary>
        /// Bitmask returned for both SQL_TIMEDATE_ADD_INTERVALS and SQL_TIMEDATE_DIFF_INTERVALS,
        /// listing the units each function accepts.
        /// </summary>
        [Flags]
        public enum TIMEDATE_INTERVALS : uint
        {
            SQL_FN_TSI_FRAC_SECOND = 0x00000001,
            SQL_FN_TSI_SECOND = 0x00000002,
            SQL_FN_TSI_MINUTE = 0x00000004,
            SQL_FN_TSI_HOUR = 0x00000008,
            SQL_FN_TSI_DAY = 0x00000010,
            SQL_FN_TSI_WEEK = 0x00000020,
            SQL_FN_TSI_MONTH = 0x00000040,
            SQL_FN_TSI_QUARTER = 0x00000080,
            SQL_FN_TSI_YEAR = 0x00000100,
        }

        /// <summary>
        /// CompletionType for SQLEndTran, which takes a short, so cast: (short)SQL_ROLLBACK is 1.
        /// </summary>
        public enum TRANSACTION_OPTIONS : ushort
        {
            SQL_COMMIT = 0,
            SQL_ROLLBACK = 1,
        }

        /// <summary>
        /// 16-bit code; NONE means no transactions, so SQLEndTran has nothing to commit, and
        /// DDL_COMMIT means a DDL statement inside a transaction commits it.
        /// </summary>
        public enum TXN_CAPABLE : ushort
        {
            SQL_TC_NONE = 0,
            SQL_TC_DML = 1,
            SQL_TC_ALL = 2,
            SQL_TC_DDL_COMMIT = 3,
            SQL_TC_DDL_IGNORE = 4,
        }

        /// <summary>
        /// Bitmask for SQL_TXN_ISOLATION_OPTION; the same single bits are the values
        /// SQL_DEFAULT_TXN_ISOLATION reports and SQL_ATTR_TXN_ISOLATION accepts, and the
        /// SQL_TRANSACTION_* names are aliases.
        /// </summary>
        [Flags]
        public enum TXN_ISOLATION_OPTION : uint
        {
            SQL_TXN_READ_UNCOMMITTED = 0x00000001,
            SQL_TRANSACTION_READ_UNCOMMITTED = SQL_TXN_READ_UNCOMMITTED,
            SQL_TXN_READ_COMMITTED = 0x00000002,
            SQL_TRANSACTION_READ_COMMITTED = SQL_TXN_READ_COMMITTED,
            SQL_TXN_REPEATABLE_READ = 0x00000004,
            SQL_TRANSACTION_REPEATABLE_READ = SQL_TXN_REPEATABLE_READ,
            SQL_TXN_SERIALIZABLE = 0x00000008,
            SQL_TRANSACTION_SERIALIZABLE = SQL_TXN_SERIALIZABLE,
        }

        /// <summary>
        /// C buffer types for SQLBindCol, SQLGetData and SQLBindParameter; most reuse the matching
        /// SQL type code, and the signed and unsigned integer variants add one of the two offsets
        /// to it.
        /// </summary>
        public enum SQL_C_DATA_TYPES : short
        {
            SQL_C_CHAR = (short)SQL_DATA_TYPES.SQL_CHAR,
            SQL_C_LONG = (short)SQL_DATA_TYPES.SQL_INTEGER,
            SQL_C_SHORT = (short)SQL_DATA_TYPES.SQL_SMALLINT,
            SQL_C_FLOAT = (short)SQL_DATA_TYPES.SQL_REAL,
            SQL_C_DOUBLE = (short)SQL_DATA_TYPES.SQL_DOUBLE,
            SQL_C_NUMERIC = (short)SQL_DATA_TYPES.SQL_NUMERIC,
            /// <summary>
            /// Asks the driver to choose the C type that matches the column's SQL type.
            /// </summary>
            SQL_C_DEFAULT = 99,
            /// <summary>
            /// The offsets are not buffer types themselves: SQL_C_SLONG is 4 + (-20) = -16 and
            /// SQL_C_ULONG is 4 + (-22) = -18.
            /// </summary>
            SQL_SIGNED_OFFSET = -20,
            SQL_UNSIGNED_OFFSET = -22,
            /// <summary>
            /// SQL_C_DATE, SQL_C_TIME and SQL_C_TIMESTAMP are the older codes 9 to 11; under ODBC 3
            /// behaviour the TYPE_ codes 91 to 93 apply, with DATE_STRUCT, TIME_STRUCT and
            /// TIMESTAMP_STRUCT as target buffers.
            /// </summary>
            SQL_C_DATE = (short)SQL_DATA_TYPES.SQL_DATETIME,
            SQL_C_TIME = (short)SQL_DATA_TYPES.SQL_TIME,
            SQL_C_TIMESTAMP = (short)SQL_DATA_TYPES.SQL_TIMESTAMP,
            SQL_C_TYPE_DATE = (short)SQL_DATA_TYPES.SQL_TYPE_DATE,
            SQL_C_TYPE_TIME = (short)SQL_DATA_TYPES.SQL_TYPE_TIME,
            SQL_C_TYPE_TIMESTAMP = (short)SQL_DATA_TYPES.SQL_TYPE_TIMESTAMP,
            /// <summary>
            /// Interval types keep the SQL codes 101 to 113 unchanged.
            /// </summary>
            SQL_C_INTERVAL_YEAR = (int)SQL_DATA_TYPES.SQL_INTERVAL_YEAR,
            SQL_C_INTERVAL_MONTH = (int)SQL_DATA_TYPES.SQL_INTERVAL_MONTH,
            SQL_C_INTERVAL_DAY = (int)SQL_DATA_TYPES.SQL_INTERVAL_DAY,
            SQL_C_INTERVAL_HOUR = (int)SQL_DATA_TYPES.SQL_INTERVAL_HOUR,
            SQL_C_INTERVAL_MINUTE = (int)SQL_DATA_TYPES.SQL_INTERVAL_MINUTE,
            SQL_C_INTERVAL_SECOND = (int)SQL_DATA_TYPES.SQL_INTERVAL_SECOND,
            SQL_C_INTERVAL_YEAR_TO_MONTH = (int)SQL_DATA_TYPES.SQL_INTERVAL_YEAR_TO_MONTH,
            SQL_C_INTERVAL_DAY_TO_HOUR = (int)SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_HOUR,
            SQL_C_INTERVAL_DAY_TO_MINUTE = (int)SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_MINUTE,
            SQL_C_INTERVAL_DAY_TO_SECOND = (int)SQL_DATA_TYPES.SQL_INTERVAL_DAY_TO_SECOND,
            SQL_C_INTERVAL_HOUR_TO_MINUTE = (int)SQL_DATA_TYPES.SQL_INTERVAL_HOUR_TO_MINUTE,
            SQL_C_INTERVAL_HOUR_TO_SECOND = (int)SQL_DATA_TYPES.SQL_INTERVAL_HOUR_TO_SECOND,
            SQL_C_INTERVAL_MINUTE_TO_SECOND = (int)SQL_DATA_TYPES.SQL_INTERVAL_MINUTE_TO_SECOND,
            /// <summary>
            /// Raw bytes; SQL_C_VARBOOKMARK below has the same value, -2.
            /// </summary>
            SQL_C_BINARY = (short)SQL_DATA_TYPES.SQL_BINARY,
            SQL_C_BIT = (short)SQL_DATA_TYPES.SQL_BIT,
            /// <summary>
            /// SQL_BIGINT is -5, so SQL_C_SBIGINT is -25 and SQL_C_UBIGINT is -27; either needs an
            /// 8-byte target buffer.
            /// </summary>
            SQL_C_SBIGINT = (int)(SQL_DATA_TYPES.SQL_BIGINT + SQL_SIGNED_OFFSET),
            SQL_C_UBIGINT = (int)(SQL_DATA_TYPES.SQL_BIGINT + SQL_UNSIGNED_OFFSET),
            SQL_C_TINYINT = (short)SQL_DATA_TYPES.SQL_TINYINT,
            /// <summary>
            /// SQL_C_SSHORT is 5 + (-20) = -15 and SQL_C_USHORT is 5 + (-22) = -17.
            /// </summary>
            SQL_C_SLONG = (int)(SQL_C_LONG + SQL_SIGNED_OFFSET),
            SQL_C_SSHORT = (int)(SQL_C_SHORT + SQL_SIGNED_OFFSET),
            /// <summary>
            /// SQL_TINYINT is -6, so the signed variant is -26 and the unsigned one -28.
            /// </summary>
            SQL_C_STINYINT = (int)(SQL_DATA_TYPES.SQL_TINYINT + SQL_SIGNED_OFFSET),
            SQL_C_ULONG = (int)(SQL_C_LONG + SQL_UNSIGNED_OFFSET),
            SQL_C_USHORT = (int)(SQL_C_SHORT + SQL_UNSIGNED_OFFSET),
            SQL_C_UTINYINT = (int)(SQL_DATA_TYPES.SQL_TINYINT + SQL_UNSIGNED_OFFSET),
            SQL_C_GUID = (short)SQL_DATA_TYPES.SQL_GUID,
            SQL_TYPE_NULL = 0,
            /// <summary>
            /// SQL_TYPE_MIN (-7) and SQL_TYPE_MAX (12) bound the older core type codes; the
            /// date/time, interval and Unicode codes fall outside this range.
            /// </summary>
            SQL_TYPE_MIN = (short)SQL_DATA_TYPES.SQL_BIT,
            SQL_TYPE_MAX = (short)SQL_DATA_TYPES.SQL_VARCHAR,
            SQL_C_VARBOOKMARK = SQL_C_BINARY,
            /// <summary>
            /// UTF-16 text, needing two bytes per character plus two for the terminator; SQL_C_CHAR
            /// (1) returns single-byte text in a code page.
            /// </summary>
            SQL_C_WCHAR = (short)SQL_DATA_TYPES.SQL_WCHAR
        }

        /// <summary>
        /// SQL type codes as reported by SQLDescribeColW, SQLColAttributeW and catalog result sets;
        /// SQLDescribeColW's out parameter has this type, so a code not listed still arrives as its
        /// number and ToString prints digits.
        /// </summary>
        public enum SQL_DATA_TYPES : short
        {
            SQL_UNKNOWN_TYPE = 0,
            SQL_CHAR = 1,
            SQL_NUMERIC = 2,
            SQL_DECIMAL = 3,
            SQL_INTEGER = 4,
            SQL_SMALLINT = 5,
            SQL_FLOAT = 6,
            SQL_REAL = 7,
            SQL_DOUBLE = 8,
            /// <summary>
            /// 9 is both ODBC 3's verbose datetime code and the older date code; under ODBC 3
            /// behaviour drivers describe columns with the concise codes 91 to 93 instead.
            /// </summary>
            SQL_DATETIME = 9,
            SQL_TIME = 10,
            SQL_TIMESTAMP = 11,
            SQL_VARCHAR = 12,
            SQL_TYPE_DATE = 91,
            SQL_TYPE_TIME = 92,
            SQL_TYPE_TIMESTAMP = 93,
            /// <summary>
            /// Interval codes 101 to 113, one per interval qualifier.
            /// </summary>
            SQL_INTERVAL_YEAR = 101,
            SQL_INTERVAL_MONTH = 102,
            SQL_INTERVAL_DAY = 103,
            SQL_INTERVAL_HOUR = 104,
            SQL_INTERVAL_MINUTE = 105,
            SQL_INTERVAL_SECOND = 106,
            SQL_INTERVAL_YEAR_TO_MONTH = 107,
            SQL_INTERVAL_DAY_TO_HOUR = 108,
            SQL_INTERVAL_DAY_TO_MINUTE = 109,
            SQL_INTERVAL_DAY_TO_SECOND = 110,
            SQL_INTERVAL_HOUR_TO_MINUTE = 111,
            SQL_INTERVAL_HOUR_TO_SECOND = 112,
            SQL_INTERVAL_MINUTE_TO_SECOND = 113,
            /// <summary>
            /// Negative codes are ODBC's extended types; SQL_WCHAR (-8) to SQL_WLONGVARCHAR (-10)
            /// are Unicode text columns.
            /// </summary>
            SQL_LONGVARCHAR = -1,
            SQL_BINARY = -2,
            SQL_VARBINARY = -3,
            SQL_LONGVARBINARY = -4,
            SQL_BIGINT = -5,
            SQL_TINYINT = -6,
            SQL_BIT = -7,
            SQL_WCHAR = -8,
            SQL_WVARCHAR = -9,
            SQL_WLONGVARCHAR = -10,
            SQL_GUID = -11,
            /// <summary>
            /// Codes from -98 down are driver-specific, outside ODBC's standard set, and only
            /// appear when the connected driver reports them.
            /// </summary>
            SQL_BLOB = -98,
            SQL_CLOB = -99,
            SQL_DBCLOB = -350,
            SQL_SS_VARIANT = -150,
            SQL_SS_UDT = -151,
            SQL_SS_XML = -152,
            SQL_SS_TABLE = -153,
            SQL_SS_TIME2 = -154,
            SQL_SS_TIMESTAMPOFFSET = -155
        }

        /// <summary>
        /// Attribute codes for SQLSetStmtAttrW, passed as its int attribute; older names alias
        /// SQL_ATTR_* names with the same number, but SQL_ROWSET_SIZE (9) and
        /// SQL_ATTR_ROW_ARRAY_SIZE (27) are distinct, the latter setting how many rows SQLFetch
        /// returns per call.
        /// </summary>
        public enum STATEMENT_ATTRIBUTES : int
        {
            /// <summary>
            /// Seconds, passed by value in SQLSetStmtAttrW's IntPtr with SQL_IS_UINTEGER; 0 means
            /// no timeout.
            /// </summary>
            SQL_QUERY_TIMEOUT = 0,
            SQL_MAX_ROWS = 1,
            SQL_NOSCAN = 2,
            SQL_MAX_LENGTH = 3,
            SQL_ASYNC_ENABLE = 4,
            SQL_BIND_TYPE = 5,
            /// <summary>
            /// Cursor type is set before the statement executes; a driver may substitute a
            /// different type and report SUCCESS_WITH_INFO.
            /// </summary>
            SQL_CURSOR_TYPE = 6,
            SQL_CONCURRENCY = 7,
            SQL_KEYSET_SIZE = 8,
            SQL_ROWSET_SIZE = 9,
            SQL_SIMULATE_CURSOR = 10,
            SQL_RETRIEVE_DATA = 11,
            SQL_USE_BOOKMARKS = 12,
            SQL_GET_BOOKMARK = 13,
            SQL_ROW_NUMBER = 14,
            SQL_ATTR_ASYNC_ENABLE = 4,
            SQL_ATTR_CONCURRENCY = 7,
            SQL_ATTR_CURSOR_TYPE = 6,
            SQL_ATTR_ENABLE_AUTO_IPD = 15,
            SQL_ATTR_FETCH_BOOKMARK_PTR = 16,
            SQL_ATTR_KEYSET_SIZE = 8,
            SQL_ATTR_MAX_LENGTH = 3,
            SQL_ATTR_MAX_ROWS = 1,
            SQL_ATTR_NOSCAN = 2,
            SQL_ATTR_PARAM_BIND_OFFSET_PTR = 17,
            SQL_ATTR_PARAM_BIND_TYPE = 18,
            SQL_ATTR_PARAM_OPERATION_PTR = 19,
            SQL_ATTR_PARAM_STATUS_PTR = 20,
            SQL_ATTR_PARAMS_PROCESSED_PTR = 21,
            SQL_ATTR_PARAMSET_SIZE = 22,
            SQL_ATTR_QUERY_TIMEOUT = 0,
            SQL_ATTR_RETRIEVE_DATA = 11,
            SQL_ATTR_ROW_BIND_OFFSET_PTR = 23,
            SQL_ATTR_ROW_BIND_TYPE = 5,
            SQL_ATTR_ROW_NUMBER = 14,
            SQL_ATTR_ROW_OPERATION_PTR = 24,
            SQL_ATTR_ROW_STATUS_PTR = 25,
            SQL_ATTR_ROWS_FETCHED_PTR = 26,
            SQL_ATTR_ROW_ARRAY_SIZE = 27,
            SQL_ATTR_SIMULATE_CURSOR = 10,
            SQL_ATTR_USE_BOOKMARKS = 12
        }

        /// <summary>
        /// Layout matches ODBC's DATE_STRUCT: a signed 16-bit year then two unsigned 16-bit fields,
        /// 6 bytes with no padding, so Marshal.SizeOf gives the BufferLength for SQL_C_TYPE_DATE
        /// buffers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DATE_STRUCT
        {
            public short year;
            public ushort month;
            public ushort day;
        }

        /// <summary>
        /// 16 bytes in all: six 2-byte fields fill bytes 0 to 11, so the 4-byte fraction starts at
        /// offset 12 already aligned. The fraction counts billionths of a second, so half a second
        /// is 500000000.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TIMESTAMP_STRUCT
        {
            public short year;
            public ushort month;
            public ushort day;
            public ushort hour;
            public ushort minute;
            public ushort second;
            public uint fraction;
        }

        /// <summary>
        /// 6 bytes with no fractional seconds, so a time read through SQL_C_TYPE_TIME loses
        /// anything below one second.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TIME_STRUCT
        {
            public ushort hour;
            public ushort minute;
            public ushort second;
        }

        /// <summary>
        /// Not an ODBC code; its two values choose a direction for a foreign-key lookup, and no
        /// declaration in this class takes it.
        /// </summary>
        public enum ForeignKeyType : int {
            FOREIGNKEYS_THAT_REFER_TO_OTHER_TABLES = 0,
            FOREIGNKEYS_THAT_REFER_TO_THIS_TABLE = 1
        }

        /// <summary>
        /// Handle kinds for SQLAllocHandle, SQLFreeHandle and SQLGetDiagRecW; each handle is
        /// allocated under a parent of the kind above it.
        /// </summary>
        public enum HANDLETYPE : int
        {
            /// <summary>
            /// ENV is allocated with IntPtr.Zero as parent, DBC under an ENV, and STMT and DESC
            /// under a DBC; freeing goes in the reverse order.
            /// </summary>
            ENV = 1,
            DBC = 2,
            STMT = 3,
            DESC = 4,
        }

        /// <summary>
        /// InputOutputType values for SQLBindParameter, which takes an Int16, and COLUMN_TYPE
        /// values in SQLProcedureColumnsW's result set; SQL_RESULT_COL and SQL_RETURN_VALUE
        /// describe procedure columns in that result set.
        /// </summary>
        public enum PARAMETER_TYPES : ushort
        {
            SQL_PARAM_TYPE_UNKNOWN = 0,
            SQL_PARAM_INPUT = 1,
            SQL_PARAM_INPUT_OUTPUT = 2,
            SQL_RESULT_COL = 3,
            SQL_PARAM_OUTPUT = 4,
            SQL_RETURN_VALUE = 5,
        }

        /// <summary>
        /// NO_DATA (100), NEED_DATA (99) and STILL_EXECUTING (2) are positive, so rc &gt;= 0 is no
        /// success test; success is SUCCESS or SUCCESS_WITH_INFO, and the latter leaves diagnostic
        /// records such as truncation warnings to read.
        /// </summary>
        public enum RETURNCODE : short
        {
            ERROR = -1,
            /// <summary>
            /// No diagnostic record is produced for this code, since there is no valid handle to
            /// attach one to.
            /// </summary>
            INVALID_HANDLE = -2,
            /// <summary>
            /// Ends a SQLFetch loop, an enumeration with SQL_FETCH_NEXT or a SQLGetDiagRecW loop; a
            /// searched UPDATE or DELETE that touches no rows also returns it from execution.
            /// </summary>
            NO_DATA = 100,
            SUCCESS = 0,
            SUCCESS_WITH_INFO = 1,
            /// <summary>
            /// Returned when a bound parameter's indicator asks for its data to be supplied at
            /// execution time.
            /// </summary>
            NEED_DATA = 99,
            /// <summary>
            /// Only occurs when asynchronous execution is enabled through SQL_ATTR_ASYNC_ENABLE;
            /// the same call is repeated until another code comes back.
            /// </summary>
            STILL_EXECUTING = 2,
        }

        /// <summary>
        /// fLock values for SQLSetPos, whose UInt16 matches this enum's base; NO_CHANGE leaves the
        /// row's lock state as it was.
        /// </summary>
        public enum LOCKTYPES : ushort
        {
            SQL_LOCK_NO_CHANGE = 0,
            SQL_LOCK_EXCLUSIVE = 1,
            SQL_LOCK_UNLOCK = 2,
        }

        /// <summary>
        /// Info types for SQLGetInfoW, which takes this short enum directly. The result form
        /// depends on the type: strings come back as UTF-16 in the byte buffer, others as 16-bit or
        /// 32-bit integers decoded with the enums above. Several names share a number, e.g.
        /// SQL_ACTIVE_STATEMENTS and SQL_MAX_CONCURRENT_ACTIVITIES are both 1.
        /// </summary>
        public enum GETINFOFLAGS : short {
            /// <summary>
            /// For both maximum-count info types, 0 means no fixed limit.
            /// </summary>
            SQL_MAX_DRIVER_CONNECTIONS = 0,
            SQL_ACTIVE_STATEMENTS = 1,
            SQL_MAX_CONCURRENT_ACTIVITIES = 1,
            SQL_DATA_SOURCE_NAME = 2,
            SQL_DRIVER_HDBC = 3,
            SQL_DRIVER_HENV = 4,
            SQL_DRIVER_HSTMT = 5,
            SQL_DRIVER_NAME = 6,
            SQL_DRIVER_VER = 7,
            SQL_FETCH_DIRECTION = 8,
            SQL_ODBC_API_CONFORMANCE = 9,
            SQL_ODBC_VER = 10,
            SQL_ROW_UPDATES = 11,
            SQL_ODBC_SAG_CLI_CONFORMANCE = 12,
            SQL_SERVER_NAME = 13,
            SQL_SEARCH_PATTERN_ESCAPE = 14,
            SQL_ODBC_SQL_CONFORMANCE = 15,
            SQL_DATABASE_NAME = 16,
            SQL_DBMS_NAME = 17,
            SQL_DBMS_VER = 18,
            SQL_ACCESSIBLE_TABLES = 19,
            SQL_ACCESSIBLE_PROCEDURES = 20,
            SQL_PROCEDURES = 21,
            SQL_CONCAT_NULL_BEHAVIOR = 22,
            SQL_CURSOR_COMMIT_BEHAVIOR = 23,
            SQL_CURSOR_ROLLBACK_BEHAVIOR = 24,
            SQL_DATA_SOURCE_READ_ONLY = 25,
            SQL_DEFAULT_TXN_ISOLATION = 26,
            SQL_EXPRESSIONS_IN_ORDERBY = 27,
            SQL_IDENTIFIER_CASE = 28,
            /// <summary>
            /// Returns a one-character string, or a single space when the data source does not
            /// quote identifiers.
            /// </summary>
            SQL_IDENTIFIER_QUOTE_CHAR = 29,
            SQL_MAX_COLUMN_NAME_LEN = 30,
            SQL_MAX_CURSOR_NAME_LEN = 31,
            SQL_MAX_SCHEMA_NAME_LEN = 32,
            SQL_MAX_OWNER_NAME_LEN = 32,
            SQL_MAX_PROCEDURE_NAME_LEN = 33,
            SQL_MAX_CATALOG_NAME_LEN = 34,
            SQL_MAX_QUALIFIER_NAME_LEN = 34,
            SQL_MAX_TABLE_NAME_LEN = 35,
            SQL_MULT_RESULT_SETS = 36,
            SQL_MULTIPLE_ACTIVE_TXN = 37,
            SQL_OUTER_JOINS = 38,
            SQL_OWNER_TERM = 39,
            SQL_PROCEDURE_TERM = 40,
            SQL_QUALIFIER_NAME_SEPARATOR = 41,
            SQL_QUALIFIER_TERM = 42,
            SQL_SCROLL_CONCURRENCY = 43,
            SQL_SCROLL_OPTIONS = 44,
            SQL_TABLE_TERM = 45,
            SQL_TXN_CAPABLE = 46,
            SQL_USER_NAME = 47,
            SQL_CONVERT_FUNCTIONS = 48,
            SQL_NUMERIC_FUNCTIONS = 49,
            SQL_STRING_FUNCTIONS = 50,
            SQL_SYSTEM_FUNCTIONS = 51,
            SQL_TIMEDATE_FUNCTIONS = 52,
            SQL_CONVERT_BIGINT = 53,
            SQL_CONVERT_BINARY = 54,
            SQL_CONVERT_BIT = 55,
            SQL_CONVERT_CHAR = 56,
            SQL_CONVERT_DATE = 57,
            SQL_CONVERT_DECIMAL = 58,
            SQL_CONVERT_DOUBLE = 59,
            SQL_CONVERT_FLOAT = 60,
            SQL_CONVERT_INTEGER = 61,
            SQL_CONVERT_LONGVARCHAR = 62,
            SQL_CONVERT_NUMERIC = 63,
            SQL_CONVERT_REAL = 64,
            SQL_CONVERT_SMALLINT = 65,
            SQL_CONVERT_TIME = 66,
            SQL_CONVERT_TIMESTAMP = 67,
            SQL_CONVERT_TINYINT = 68,
            SQL_CONVERT_VARBINARY = 69,
            SQL_CONVERT_VARCHAR = 70,
            SQL_CONVERT_LONGVARBINARY = 71,
            SQL_TXN_ISOLATION_OPTION = 72,
            SQL_INTEGRITY = 73,
            SQL_ODBC_SQL_OPT_IEF = SQL_INTEGRITY,
            SQL_CORRELATION_NAME = 74,
            SQL_NON_NULLABLE_COLUMNS = 75,
            SQL_DRIVER_HLIB = 76,
            SQL_DRIVER_ODBC_VER = 77,
            SQL_LOCK_TYPES = 78,
            SQL_POS_OPERATIONS = 79,
            SQL_POSITIONED_STATEMENTS = 80,
            SQL_GETDATA_EXTENSIONS = 81,
            SQL_BOOKMARK_PERSISTENCE = 82,
            SQL_STATIC_SENSITIVITY = 83,
            SQL_FILE_USAGE = 84,
            SQL_NULL_COLLATION = 85,
            SQL_ALTER_TABLE = 86,
            SQL_COLUMN_ALIAS = 87,
            SQL_GROUP_BY = 88,
            /// <summary>
            /// Returns a comma-separated list of the data source's own keywords, in the same form
            /// as SQL_ODBC_KEYWORDS.
            /// </summary>
            SQL_KEYWORDS = 89,
            SQL_ORDER_BY_COLUMNS_IN_SELECT = 90,
            SQL_OWNER_USAGE = 91,
            SQL_QUALIFIER_USAGE = 92,
            SQL_QUOTED_IDENTIFIER_CASE = 93,
            SQL_SPECIAL_CHARACTERS = 94,
            SQL_SUBQUERIES = 95,
            SQL_UNION = 96,
            SQL_MAX_COLUMNS_IN_GROUP_BY = 97,
            SQL_MAX_COLUMNS_IN_INDEX = 98,
            SQL_MAX_COLUMNS_IN_ORDER_BY = 99,
            SQL_MAX_COLUMNS_IN_SELECT = 100,
            SQL_MAX_COLUMNS_IN_TABLE = 101,
            SQL_MAX_INDEX_SIZE = 102,
            SQL_MAX_ROW_SIZE_INCLUDES_LONG = 103,
            SQL_MAX_ROW_SIZE = 104,
            SQL_MAX_STATEMENT_LEN = 105,
            SQL_MAX_TABLES_IN_SELECT = 106,
            SQL_MAX_USER_NAME_LEN = 107,
            SQL_MAX_CHAR_LITERAL_LEN = 108,
            SQL_TIMEDATE_ADD_INTERVALS = 109,
            SQL_TIMEDATE_DIFF_INTERVALS = 110,
            SQL_NEED_LONG_DATA_LEN = 111,
            SQL_MAX_BINARY_LITERAL_LEN = 112,
            SQL_LIKE_ESCAPE_CLAUSE = 113,
            SQL_QUALIFIER_LOCATION = 114,
            SQL_OJ_CAPABILITIES = 115,
            SQL_OUTER_JOIN_CAPABILITIES = SQL_OJ_CAPABILITIES,
            SQL_ACTIVE_ENVIRONMENTS = 116,
            SQL_ALTER_DOMAIN = 117,
            SQL_SQL_CONFORMANCE = 118,
            SQL_DATETIME_LITERALS = 119,
            /// <summary>
            /// The values from 10000 upward still fit the short base, whose maximum is 32767.
            /// </summary>
            SQL_ASYNC_MODE = 10021,
            SQL_BATCH_ROW_COUNT = 120,
            SQL_BATCH_SUPPORT = 121,
            /// <summary>
            /// The CATALOG_* and SCHEMA_* names alias the older QUALIFIER_* and OWNER_* numbers, so
            /// either name requests the same data.
            /// </summary>
            SQL_CATALOG_LOCATION = SQL_QUALIFIER_LOCATION,
            SQL_CATALOG_NAME_SEPARATOR = SQL_QUALIFIER_NAME_SEPARATOR,
            SQL_CATALOG_TERM = SQL_QUALIFIER_TERM,
            SQL_CATALOG_USAGE = SQL_QUALIFIER_USAGE,
            SQL_CONVERT_WCHAR = 122,
            SQL_CONVERT_INTERVAL_DAY_TIME = 123,
            SQL_CONVERT_INTERVAL_YEAR_MONTH = 124,
            SQL_CONVERT_WLONGVARCHAR = 125,
            SQL_CONVERT_WVARCHAR = 126,
            SQL_CREATE_ASSERTION = 127,
            SQL_CREATE_CHARACTER_SET = 128,
            SQL_CREATE_COLLATION = 129,
            SQL_CREATE_DOMAIN = 130,
            SQL_CREATE_SCHEMA = 131,
            SQL_CREATE_TABLE = 132,
            SQL_CREATE_TRANSLATION = 133,
            SQL_CREATE_VIEW = 134,
            SQL_DRIVER_HDESC = 135,
            SQL_DROP_ASSERTION = 136,
            SQL_DROP_CHARACTER_SET = 137,
            SQL_DROP_COLLATION = 138,
            SQL_DROP_DOMAIN = 139,
            SQL_DROP_SCHEMA = 140,
            SQL_DROP_TABLE = 141,
            SQL_DROP_TRANSLATION = 142,
            SQL_DROP_VIEW = 143,
            SQL_DYNAMIC_CURSOR_ATTRIBUTES1 = 144,
            SQL_DYNAMIC_CURSOR_ATTRIBUTES2 = 145,
            SQL_FORWARD_ONLY_CURSOR_ATTRIBUTES1 = 146,
            SQL_FORWARD_ONLY_CURSOR_ATTRIBUTES2 = 147,
            SQL_INDEX_KEYWORDS = 148,
            SQL_INFO_SCHEMA_VIEWS = 149,
            SQL_KEYSET_CURSOR_ATTRIBUTES1 = 150,
            SQL_KEYSET_CURSOR_ATTRIBUTES2 = 151,
            SQL_MAX_ASYNC_CONCURRENT_STATEMENTS = 10022,
            SQL_ODBC_INTERFACE_CONFORMANCE = 152,
            SQL_PARAM_ARRAY_ROW_COUNTS = 153,
            SQL_PARAM_ARRAY_SELECTS = 154,
            SQL_SCHEMA_TERM = SQL_OWNER_TERM,
            SQL_SCHEMA_USAGE = SQL_OWNER_USAGE,
            SQL_SQL92_DATETIME_FUNCTIONS = 155,
            SQL_SQL92_FOREIGN_KEY_DELETE_RULE = 156,
            SQL_SQL92_FOREIGN_KEY_UPDATE_RULE = 157,
            SQL_SQL92_GRANT = 158,
            SQL_SQL92_NUMERIC_VALUE_FUNCTIONS = 159,
            SQL_SQL92_PREDICATES = 160,
            SQL_SQL92_RELATIONAL_JOIN_OPERATORS = 161,
            SQL_SQL92_REVOKE = 162,
            SQL_SQL92_ROW_VALUE_CONSTRUCTOR = 163,
            SQL_SQL92_STRING_FUNCTIONS = 164,
            SQL_SQL92_VALUE_EXPRESSIONS = 165,
            SQL_STANDARD_CLI_CONFORMANCE = 166,
            SQL_STATIC_CURSOR_ATTRIBUTES1 = 167,
            SQL_STATIC_CURSOR_ATTRIBUTES2 = 168,
            SQL_AGGREGATE_FUNCTIONS = 169,
            SQL_DDL_INDEX = 170,
            SQL_DM_VER = 171,
            SQL_INSERT_STATEMENT = 172,
            SQL_CONVERT_GUID = 173,
            /// <summary>
            /// Alias for SQL_UNION (96); its result decodes with the UNION enum.
            /// </summary>
            SQL_UNION_STATEMENT = SQL_UNION,

            SQL_DTC_TRANSITION_COST = 1750,

            SQL_XOPEN_CLI_YEAR = 10000,
            SQL_CURSOR_SENSITIVITY = 10001,
            SQL_DESCRIBE_PARAMETER = 10002,
            SQL_CATALOG_NAME = 10003,
            SQL_COLLATION_SEQ = 10004,
            /// <summary>
            /// Returns a 16-bit length, the longest identifier the data source accepts.
            /// </summary>
            SQL_MAX_IDENTIFIER_LEN = 10005
        }

        /// <summary>
        /// fRequest values for SQLConfigDataSourceW; the *_SYS_* variants act on system data
        /// sources instead of user ones.
        /// </summary>
        public enum CONFIG_DATA_SOURCE_REQUEST_FLAGS : int
        {
            ODBC_ADD_DSN = 1,       /* Add data source */
            ODBC_CONFIG_DSN = 2,      /* Configure (edit) data source */
            ODBC_REMOVE_DSN = 3,        /* Remove data source */
            ODBC_ADD_SYS_DSN = 4,     /* add a system DSN */
            ODBC_CONFIG_SYS_DSN = 5,        /* Configure (edit) a system DSN */
            ODBC_REMOVE_SYS_DSN = 6,        /* remove a system DSN */
            ODBC_REMOVE_DEFAULT_DSN = 7
        }

        /// <summary>
        /// Attribute codes for SQLSetConnectAttrW and SQLGetConnectAttrW, both taking a ushort;
        /// older names alias SQL_ATTR_* numbers. Login timeout, packet size and ODBC_CURSORS must
        /// be set before connecting.
        /// </summary>
        public enum CONNECTION_ATTRIBUTES : ushort
        {
            SQL_ACCESS_MODE = 101,
            /// <summary>
            /// 0 turns automatic commit off, leaving work open until SQLEndTran; 1 turns it back
            /// on.
            /// </summary>
            SQL_AUTOCOMMIT = 102,
            SQL_LOGIN_TIMEOUT = 103,
            SQL_OPT_TRACE = 104,
            SQL_OPT_TRACEFILE = 105,
            SQL_TRANSLATE_DLL = 106,
            SQL_TRANSLATE_OPTION = 107,
            /// <summary>
            /// Takes one TXN_ISOLATION_OPTION bit as its value, passed by value in the IntPtr.
            /// </summary>
            SQL_TXN_ISOLATION = 108,
            SQL_CURRENT_QUALIFIER = 109,
            SQL_ODBC_CURSORS = 110,
            SQL_QUIET_MODE = 111,
            SQL_PACKET_SIZE = 112,
            SQL_ATTR_ACCESS_MODE = 101,
            SQL_ATTR_AUTOCOMMIT = 102,
            SQL_ATTR_CONNECTION_TIMEOUT = 113,
            SQL_ATTR_CURRENT_CATALOG = 109,
            SQL_ATTR_DISCONNECT_BEHAVIOR = 114,
            SQL_ATTR_ENLIST_IN_DTC = 1207,
            SQL_ATTR_ENLIST_IN_XA = 1208,
            SQL_ATTR_LOGIN_TIMEOUT = 103,
            SQL_ATTR_ODBC_CURSORS = 110,
            SQL_ATTR_PACKET_SIZE = 112,
            SQL_ATTR_QUIET_MODE = 111,
            SQL_ATTR_TRACE = 104,
            SQL_ATTR_TRACEFILE = 105,
            SQL_ATTR_TRANSLATE_LIB = 106,
            SQL_ATTR_TRANSLATE_OPTION = 107,
            SQL_ATTR_TXN_ISOLATION = 108,
        }

        /// <summary>
        /// NOPROMPT never shows a dialog and fails if the connection string is incomplete; the
        /// prompting modes need a real window handle for SQLDriverConnectW to own the dialog.
        /// </summary>
        public enum DRIVER_COMPLETION_MODES : ushort
        {
            SQL_DRIVER_NOPROMPT = 0,
            SQL_DRIVER_COMPLETE = 1,
            SQL_DRIVER_PROMPT = 2,
            SQL_DRIVER_COMPLETE_REQUIRED = 3,
        }

        #region External Methods Declarations

        /// <summary>
        /// Returns the new handle as a raw IntPtr, unlike the later calls that take OdbcHandle;
        /// pass IntPtr.Zero as parent for an environment, and check the return code before using
        /// the out value.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLAllocHandle", CharSet=CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLAllocHandle(OdbcAPI.HANDLETYPE handleType, IntPtr parentHandle, out IntPtr handle);

        /// <summary>
        /// The reliability contract lets this call run inside a constrained execution region, such
        /// as a handle's release routine; a connection should be disconnected before its handle is
        /// freed.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLFreeHandle", CharSet = CharSet.Unicode), System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
        static internal extern OdbcAPI.RETURNCODE SQLFreeHandle(OdbcAPI.HANDLETYPE handleType, IntPtr InputHandle);

        /// <summary>
        /// Record numbers start at 1 and the call returns NO_DATA past the last one; sqlState needs
        /// room for five characters plus a terminator, and errorMsgMax counts characters.
        /// handleType must match the kind of handle passed, whatever the parameter's name.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLGetDiagRecW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLGetDiagRecW(OdbcAPI.HANDLETYPE handleType, OdbcHandle statementHandle, short record, StringBuilder sqlState, out int nativeError, StringBuilder errorMsg, short errorMsgMax, out short errorMsgLength);

        /// <summary>
        /// attrValue carries integers by value (SQL_OV_ODBC3 is sent as IntPtr 3); stringLength is
        /// ignored for integer attributes.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLSetEnvAttr", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLSetEnvAttr(OdbcHandle envHandle, ushort attribute, IntPtr attrValue, int stringLength);

        /// <summary>
        /// As with the environment setter, integer attributes travel by value in attrValue with
        /// SQL_IS_INTEGER or SQL_IS_UINTEGER as stringLength, while pointer attributes pass an
        /// address that must stay valid as long as the driver may use it.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLSetStmtAttrW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLSetStmtAttrW(OdbcHandle statementHandle, int attribute, IntPtr attrValue, int stringLength);

        /// <summary>
        /// nameLength may be SQL_NTS; a cursor name must be set before the statement executes.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLSetCursorNameW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLSetCursorNameW(OdbcHandle statementHandle, StringBuilder name, short nameLength);

        [DllImport("odbc32.dll", EntryPoint = "SQLSetConnectAttrW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLSetConnectAttrW(OdbcHandle connectionHandle, ushort attribute, IntPtr attrValue, int stringLength);

        /// <summary>
        /// bufferLength counts bytes; string attributes arrive as UTF-16 and integer ones as 4
        /// bytes, and a returned stringLength at or above bufferLength means the value was
        /// truncated.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLGetConnectAttrW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLGetConnectAttrW(OdbcHandle connectionHandle, ushort attribute, Byte[] infoValuePtr, int bufferLength, ref int stringLength);

        /// <summary>
        /// Called in a loop with SQL_FETCH_NEXT until NO_DATA; the buffer lengths count characters
        /// and the returned lengths exclude the terminator.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLDataSourcesW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLDataSourcesW(OdbcHandle EnvironmentHandle, short Direction, StringBuilder ServerName, short BufferLength1, ref short NameLength1Ptr, StringBuilder Description, short BufferLength2, ref short NameLength2Ptr);

        /// <summary>
        /// Each length may be SQL_NTS because the marshaller appends a terminator; a null string is
        /// passed as a null pointer.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLConnectW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLConnectW(OdbcHandle connectionHandle, string serverName, short nameLength1, string userName, short nameLength2, string authentication, short nameLength3);

        /// <summary>
        /// Frees the connection's statements on the driver side; the handle itself still needs
        /// SQLFreeHandle afterwards.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLDisconnect", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLDisconnect(OdbcHandle ConnectionHandle);

        /// <summary>
        /// Stops a running or asynchronous statement; with no running work it has no effect on the
        /// handle.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLCancel", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLCancel(OdbcHandle statementHandle);

        /// <summary>
        /// bufferLength counts bytes; for string results infoValuePtrLength gets the byte length
        /// without terminator, so a value at or above bufferLength means truncation.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLGetInfoW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLGetInfoW(OdbcHandle ConnectionHandle, GETINFOFLAGS infoType, Byte[] infoValuePtr, short bufferLength, ref short infoValuePtrLength);

        /// <summary>
        /// The completed connection string is written to szConnStrOut; cbConnStrOutMax counts
        /// characters, and a returned length at or above it means the output was cut short.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLDriverConnectW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLDriverConnectW(OdbcHandle hdbc, IntPtr windowHandle, string szConnStrIn, short cbConnStrIn, StringBuilder szConnStrOut, short cbConnStrOutMax, out short pcbConnStrOut, DRIVER_COMPLETION_MODES fDriverCompletion);

        /// <summary>
        /// Produces a result set on the statement with one row per matching type; 0 asks for all
        /// types.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLGetTypeInfo", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLGetTypeInfo(OdbcHandle StatementHandle, short datatype);

        /// <summary>
        /// Like the other catalog calls here, this produces a result set that must be fetched to
        /// the end or closed with SQLCloseCursor before the statement runs anything else. Name
        /// arguments may be null with length SQL_NTS, schema and table names accept % and _
        /// patterns, and TableType is a comma-separated list.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLTablesW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLTablesW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string TableName, short TableNameLength, string TableType, short TableTypeLength);

        /// <summary>
        /// Schema, table and column names accept % and _ patterns; the result has one row per
        /// column in table and ordinal order.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLColumnsW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLColumnsW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string TableName, short TableNameLength, string ColumnName, short ColumnNameLength);

        /// <summary>
        /// Unique takes 0 for unique indexes only or 1 for all; Reserved takes 0 for quick,
        /// possibly stale figures or 1 to have the driver compute current ones.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLStatisticsW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLStatisticsW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string TableName, short TableNameLength, short Unique, short Reserved);

        /// <summary>
        /// Names here are taken literally, not as patterns, and the table name is required.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLPrimaryKeysW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLPrimaryKeysW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string TableName, short TableNameLength);

        /// <summary>
        /// The first three names identify the primary-key table and the last three the foreign-key
        /// table; filling one side lists keys in that direction, filling both lists the keys
        /// joining the two tables.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLForeignKeysW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLForeignKeysW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string TableName, short TableNameLength, string CatalogName2, short CatalogNameLength2, string SchemaName2, short SchemaNameLength2, string TableName2, short TableNameLength2);

        /// <summary>
        /// Procedure names accept % and _ patterns; the result lists one row per procedure.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLProceduresW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLProceduresW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string ProcedureName, short ProcedureNameLength);

        /// <summary>
        /// Returns one row per parameter or result column, with COLUMN_TYPE holding a
        /// PARAMETER_TYPES value.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLProcedureColumnsW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLProcedureColumnsW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string ProcedureName, short ProcedureNameLength, string ColumnName, short ColumnNameLength);

        /// <summary>
        /// Table names accept patterns; the result lists one row per privilege granted on each
        /// table.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLTablePrivilegesW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLTablePrivilegesW(OdbcHandle StatementHandle, string CatalogName, short CatalogNameLength, string SchemaName, short SchemaNameLength, string TableName, short TableNameLength);

        /// <summary>
        /// Prepares and runs in one step; StatementTextLength may be SQL_NTS, and afterwards the
        /// statement holds either a result set or a row count.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLExecDirectW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLExecDirectW(OdbcHandle StatementHandle, string StatementText, int StatementTextLength);

        /// <summary>
        /// handleType is an Int16 here, so HANDLETYPE values need a cast; it ends the current
        /// transaction with SQL_COMMIT or SQL_ROLLBACK and only matters once autocommit is off.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLEndTran", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLEndTran(Int16 handleType, OdbcHandle EnvOrConnHandle, short CompletionType);

        /// <summary>
        /// Runs the statement prepared by SQLPrepareW; bound parameter buffers are read at this
        /// point, so they must still be at the same address.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLExecute", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLExecute(OdbcHandle StatementHandle);

        /// <summary>
        /// Closes an open result set so the statement can run again; with no open cursor the driver
        /// returns ERROR.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLCloseCursor", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLCloseCursor(OdbcHandle StatementHandle);

        /// <summary>
        /// The prepared statement can be run many times with SQLExecute, with new parameter values
        /// each time.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLPrepareW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLPrepareW(OdbcHandle StatementHandle, string StatementText, int StatementTextLength);

        /// <summary>
        /// Enumerated like SQLDataSourcesW; DriverAttributes receives key=value pairs separated by
        /// null characters and ended by an extra null.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLDriversW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLDriversW(OdbcHandle EnvironmentHandle, short Direction, StringBuilder DriverDesc, short DriverDescMaxLength, ref short DriverDescLength, Byte[] DriverAttributes, short DriverAttributesMaxLength, ref short DriverAttributesLength);

        /// <summary>
        /// RowCount is pointer-sized because ODBC's SQLLEN is 8 bytes on 64-bit; it gives rows
        /// affected by UPDATE, INSERT or DELETE and may be -1 when unknown.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLRowCount", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLRowCount(OdbcHandle StatementHandle, ref IntPtr RowCount);

        /// <summary>
        /// Returns 0 when the statement produced no result set, which tells a query from a
        /// data-changing statement.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLNumResultCols", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLNumResultCols(OdbcHandle StatementHandle, out Int16 ResultColumns);

        /// <summary>
        /// Returns a Win32 BOOL, not a RETURNCODE; lpszAttributes is a list of key=value pairs
        /// separated by null characters, and since the marshaller adds only one terminator the
        /// caller's string must hold each separator plus a final one.
        /// </summary>
        [DllImport("ODBCCP32.DLL", EntryPoint = "SQLConfigDataSourceW", CharSet = CharSet.Unicode)]
        static internal extern bool SQLConfigDataSourceW(IntPtr hwndParent, CONFIG_DATA_SOURCE_REQUEST_FLAGS fRequest, string lpszDriver, string lpszAttributes);

        /// <summary>
        /// Opens the ODBC data source administrator dialog; it needs a valid parent window handle
        /// and returns false otherwise.
        /// </summary>
        [DllImport("ODBCCP32.DLL", EntryPoint = "SQLManageDataSources", CharSet = CharSet.Unicode)]
        static internal extern bool SQLManageDataSources(IntPtr hwndParent);

        /// <summary>
        /// Columns start at 1 (0 is the bookmark); the driver writes into TargetValue and
        /// StrLen_or_Ind on every SQLFetch, so both buffers must stay at a fixed address until the
        /// column is unbound or the statement freed.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLBindCol", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLBindCol(OdbcHandle StatementHandle, Int16 ColumnNumber, SQL_C_DATA_TYPES TargetType, IntPtr TargetValue, Int32 BufferLength, IntPtr StrLen_or_Ind);

        /// <summary>
        /// Called after SQLFetch for one column; long data can be read in pieces by calling again,
        /// with SUCCESS_WITH_INFO while more remains and NO_DATA once it is used up.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLGetData", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLGetData(OdbcHandle StatementHandle, Int16 ColumnNumber, SQL_C_DATA_TYPES TargetType, IntPtr TargetValue, Int32 BufferLength, IntPtr StrLen_or_Ind);

        /// <summary>
        /// Parameters start at 1; InputOutputType comes from PARAMETER_TYPES, ValueType from
        /// SQL_C_DATA_TYPES and ParameterType from SQL_DATA_TYPES, each cast to Int16. Buffers are
        /// read at execution, and StrLen_or_Ind may hold SQL_NTS or SQL_NULL_DATA.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLBindParameter", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLBindParameter(OdbcHandle StatementHandle,Int16 ParameterNumber,Int16 InputOutputType,Int16 ValueType,Int16 ParameterType,Int32 ColumnSize,Int16 DecimalDigits,IntPtr ParameterValue,Int32 BufferLength,IntPtr StrLen_or_Ind);

        /// <summary>
        /// irow 0 applies the operation to every row in the current rowset; fOption and fLock take
        /// POSITION_OPERATIONS and LOCKTYPES values.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetPos", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLSetPos(OdbcHandle hstmt, UInt32 irow, UInt16 fOption, UInt16 fLock);

        /// <summary>
        /// BufferLength counts characters and NameLengthPtr excludes the terminator; ColumnSizePtr
        /// is pointer-sized for ODBC's SQLULEN, and NullablePtr is 0 for no NULLs, 1 for nullable,
        /// 2 for unknown.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLDescribeColW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLDescribeColW(OdbcHandle StatementHandle, Int16 ColumnNumber, StringBuilder ColumnName, Int16 BufferLength, out Int16 NameLengthPtr, out OdbcAPI.SQL_DATA_TYPES DataTypePtr, out UIntPtr ColumnSizePtr, out Int16 DecimalDigitsPtr, out Int16 NullablePtr);

        /// <summary>
        /// Character results land in charData with BufferLength and charDataLength in bytes, so n
        /// characters need 2n; numeric results land in NumericData, which is pointer-sized for
        /// ODBC's SQLLEN.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLColAttributeW", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLColAttributeW(OdbcHandle StatementHandle, Int16 ColumnNumber, Int16 FieldIdentifier, StringBuilder charData, Int16 BufferLength, out Int16 charDataLength, out IntPtr NumericData);

        /// <summary>
        /// Advances to the next row and fills bound columns; returns NO_DATA after the last row,
        /// after which the cursor still has to be closed before the statement is reused.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint = "SQLFetch", CharSet = CharSet.Unicode)]
        static internal extern OdbcAPI.RETURNCODE SQLFetch(OdbcHandle StatementHandle);
        #endregion
    }
}
