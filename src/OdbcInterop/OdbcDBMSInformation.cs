/*
 * Exposes the database name and the DBMS name and version as string properties. Each is read
 * through OdbcAPIManager.GetStringData with the stored connection handle and one ODBC information
 * type, and is fetched again on every access.
 */
namespace ElmeTro.PLODBC.OdbcInterop
{
    public sealed class OdbcDBMSInformation
    {
        /// <summary>
        /// Stored from the constructor without a check; every getter passes it on unchanged.
        /// </summary>
        readonly OdbcHandle _connectionHandle;

        public OdbcDBMSInformation(OdbcHandle connectionHandle)
        {
            _connectionHandle = connectionHandle;
        }

        public string DatabaseName
        {
           get
           {
               return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DATABASE_NAME);
           }
        }
        public string DBMSName
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DBMS_NAME);
            }
        }
        public string DBMSVersion
        {
            get
            {
                return OdbcAPIManager.GetStringData(_connectionHandle, OdbcAPI.GETINFOFLAGS.SQL_DBMS_VER);
            }
        }
    }
}
