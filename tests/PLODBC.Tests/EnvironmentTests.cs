/*
 * Checks the provider's static ODBC helpers and the driver facts it reads after connecting. The
 * tests cover the driver manager's version and driver list, driver detection through the
 * ODBCINST.INI registry key, and adding, using and removing a DSN. They also cover the driver and
 * DBMS details of PostgreSQL and MariaDB, and the connection string built for an Access file. The
 * DSN and Access tests change machine-wide state and undo it in finally blocks, so a failed
 * assertion still cleans up.
 */
using System.Data;
using System.Diagnostics;
using System.Linq;
using ElmeTro.PL.Enumerators;
using ElmeTro.PLODBC.OdbcInterop;
using Microsoft.Win32;
using Xunit;

namespace ElmeTro.PLODBC.Tests
{
    public class EnvironmentTests
    {
        private const string SetupDriver = "PLODBC PostgreSQL";
        /// <summary>
        /// While this key exists, the Access connection string names the driver that handles both
        /// file types.
        /// </summary>
        private const string AccessDriverKey = @"SOFTWARE\ODBC\ODBCINST.INI\Microsoft Access Driver (*.mdb, *.accdb)";

        [Fact]
        public void GetVersionAndGetDriversWithTheirAttributes()
        {
            // An ODBC 3.x driver manager reports a version that starts with 03.
            Assert.StartsWith("03.", OdbcAPIManager.GetVersion());
            DataRow driver = OdbcAPIManager.GetDrivers().Rows.Cast<DataRow>()
                .Single(row => row["DriverDescription"].ToString() == "PostgreSQL Unicode");
            // Driver attributes arrive as one string of NUL-separated key=value pairs, so the
            // match includes the NUL delimiters.
            Assert.Contains("\0Driver=psqlodbcw.so\0", (string)driver["DriverAttributes"]);
        }

        [Fact]
        public void IsDriverInstalledReadsTheOdbcInstKeyOfTheRegistry()
        {
            const string key = @"SOFTWARE\ODBC\ODBCINST.INI\PLODBC Test Driver";
            // The key is closed at once, because only its existence matters.
            Registry.LocalMachine.CreateSubKey(key).Close();
            Assert.True(OdbcAPIManager.IsDriverInstalled("PLODBC Test Driver"));
            Registry.LocalMachine.DeleteSubKey(key);
            // After the key is deleted the same name reads as not installed, so the answer follows
            // the registry each time.
            Assert.False(OdbcAPIManager.IsDriverInstalled("PLODBC Test Driver"));
        }

        [Fact]
        public void CreateDataSourceAddsADsnToConnectByAndRemovesIt()
        {
            // The attribute string holds NUL-separated key=value pairs ending in NUL, as the ODBC
            // setup call expects.
            Assert.True(OdbcAPIManager.CreateDataSource(SetupDriver, "DSN=plodbc_dsn\0Servername=localhost\0Port=5432\0Database=plodbc\0",
                OdbcAPI.CONFIG_DATA_SOURCE_REQUEST_FLAGS.ODBC_ADD_DSN));
            try
            {
                Assert.Contains("[plodbc_dsn]", DataSources());
                ServerODBC server = new ServerODBC();
                server.Connection.Parameters.DataSource = "plodbc_dsn";
                server.Connection.Parameters.Login = "plodbc";
                server.Connection.Parameters.Password = "plodbc";
                server.Connection.Connect();
                // Connect is expected to write the DSN connection string it built from DataSource,
                // Login and Password back into CurrentSchema.
                Assert.Equal("Dsn=plodbc_dsn;Uid=plodbc;Pwd=plodbc", server.Connection.Parameters.CurrentSchema);
                Assert.Equal("plodbc", server.Odbc().DbmsInfo.DatabaseName);
                server.Connection.Disconnect();

                // A fresh OdbcConnection serves only for its raw handle, so the static connect and
                // disconnect helpers can be driven directly.
                OdbcHandle handle = new OdbcConnection().ConnectionHandle;
                Assert.True(OdbcAPIManager.PerformDSNConnection(handle, "plodbc_dsn", "plodbc", "plodbc"));
                Assert.True(OdbcAPIManager.PerformDisconnect(handle));
                // The handle is reused after PerformDisconnect, and a wrong password makes
                // PerformDSNConnection return false instead of throwing.
                Assert.False(OdbcAPIManager.PerformDSNConnection(handle, "plodbc_dsn", "plodbc", "wrong"));
            }
            finally
            {
                // Removing a DSN needs only its DSN key.
                Assert.True(OdbcAPIManager.CreateDataSource(SetupDriver, "DSN=plodbc_dsn\0", OdbcAPI.CONFIG_DATA_SOURCE_REQUEST_FLAGS.ODBC_REMOVE_DSN));
            }
            Assert.DoesNotContain("[plodbc_dsn]", DataSources());
        }

        /// <summary>
        /// The DSNs as odbcinst lists them; the driver manager of this process keeps those it has read.
        /// </summary>
        private static string DataSources()
        {
            // With -q -s, odbcinst lists DSN names in brackets, which the callers search for;
            // ReadToEnd comes before WaitForExit so a full output pipe cannot stall the child.
            using (Process odbcinst = Process.Start(new ProcessStartInfo("odbcinst", "-q -s") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = odbcinst.StandardOutput.ReadToEnd();
                odbcinst.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void DriverAndDbmsFactsTakeEachServersBranch()
        {
            OdbcConnection pg = Servers.Create(Servers.PostgreSQL).Odbc();
            pg.Connect();
            Assert.Equal("psqlodbcw.so", pg.DriverInfo.DriverName);
            Assert.Matches(@"^\d\d\.\d\d\.\d{4}$", pg.DriverInfo.DriverVersion);
            Assert.StartsWith("03.", pg.DriverInfo.ODBCVersion);
            Assert.Equal("PostgreSQL", pg.DbmsInfo.DBMSName);
            Assert.StartsWith("15.", pg.DbmsInfo.DBMSVersion);
            Assert.Equal("plodbc", pg.DbmsInfo.DatabaseName);
            Assert.Equal("Y", pg.SupportedSQLInfo.CatalogName);
            Assert.Equal("\"", pg.SupportedSQLInfo.IdentifierQuoteChar);
            Assert.True(pg.IsPostgreSQL);
            // PostgreSQL reports catalog names as supported, yet HasCatalogSupport must be false
            // for it, so the property is more than an echo of CatalogName.
            Assert.False(pg.HasCatalogSupport);
            pg.Disconnect();

            OdbcConnection maria = Servers.Create(Servers.MariaDB).Odbc();
            maria.Connect();
            Assert.Equal("libmaodbc.so", maria.DriverInfo.DriverName);
            Assert.Equal("MariaDB", maria.DbmsInfo.DBMSName);
            Assert.Equal("`", maria.SupportedSQLInfo.IdentifierQuoteChar);
            // MariaDB must match none of the server-kind flags.
            Assert.False(maria.IsPostgreSQL || maria.IsVertica || maria.IsAS400 || maria.IsProgress || maria.IsInformix || maria.IsRecital);
            Assert.False(maria.IsJetEngineConnection || maria.IsNetezzaConnection);
            Assert.True(maria.HasCatalogSupport);
            maria.Disconnect();
        }

        [Fact]
        public void AnAccessFileGetsTheAccessDriversConnectionStringAndUnixOdbcsAnswer()
        {
            ServerAccess server = new ServerAccess();
            server.Connection.Parameters.ServerType = ServerType.Access;
            server.Connection.Parameters.DataSource = "/data/plodbc.mdb";
            string message;
            // Without the driver key, the string names the .mdb-only driver and takes the Admin
            // login with an empty password, and connecting fails because that driver library
            // cannot be opened.
            Assert.False(server.Connection.TestConnection(out message));
            // TestConnection fills CurrentSchema with the string it built even when it returns
            // false.
            Assert.Equal("Driver={Microsoft Access Driver (*.mdb)};ExtendedAnsiSQL=1;Dbq=/data/plodbc.mdb;Uid=Admin;Pwd=", server.Connection.Parameters.CurrentSchema);
            Assert.Contains("Can't open lib 'Microsoft Access Driver (*.mdb)'", message);

            // With the key present, the driver for both file types is named, and Login and
            // Password come from the parameters.
            Registry.LocalMachine.CreateSubKey(AccessDriverKey).Close();
            try
            {
                server.Connection.Parameters.Login = "reader";
                server.Connection.Parameters.Password = "secret";
                Assert.False(server.Connection.TestConnection(out message));
                Assert.Equal("Driver={Microsoft Access Driver (*.mdb, *.accdb)};ExtendedAnsiSQL=1;Dbq=/data/plodbc.mdb;Uid=reader;Pwd=secret", server.Connection.Parameters.CurrentSchema);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKey(AccessDriverKey);
            }
        }
    }
}
