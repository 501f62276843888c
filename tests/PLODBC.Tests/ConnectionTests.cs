/*
 * Checks, against live PostgreSQL and MariaDB servers, how the provider's connection reports its
 * state. TestConnection should return true with an empty message on success and false with the
 * driver or driver-manager text on failure. Connected should follow Connect, statements and
 * Disconnect.
 */
using ElmeTro.PLODBC;
using Xunit;

namespace ElmeTro.PLODBC.Tests
{
    public class ConnectionTests
    {
        [Theory]
        [InlineData("pg")]
        [InlineData("mariadb")]
        public void TestConnectionIsTrueWithTheRightPasswordAndFalseWithTheDriversMessageForAWrongOne(string which)
        {
            string connectionString = which == "pg" ? Servers.PostgreSQL : Servers.MariaDB;
            string message;
            Assert.True(Servers.Create(connectionString).Connection.TestConnection(out message), message);
            Assert.Equal(string.Empty, message);

            // Only the password changes, so the false result comes from it alone, and the message
            // must be the driver's text rather than empty.
            Assert.False(Servers.Create(connectionString.Replace("Pwd=plodbc", "Pwd=wrong")).Connection.TestConnection(out message));
            Assert.Contains("plodbc", message);
        }

        [Fact]
        public void TestConnectionIsFalseWithTheDriverManagersMessageForAnUnknownDsn()
        {
            ServerODBC server = new ServerODBC();
            server.Connection.Parameters.DataSource = "plodbc_no_such_dsn";
            string message;
            Assert.False(server.Connection.TestConnection(out message));
            Assert.Contains("Data source name not found", message);
        }

        [Fact]
        public void TestConnectionIsFalseForACurrentDatabaseTheServerLacks()
        {
            string message;
            Assert.False(Servers.Create(Servers.MariaDB, "plodbc_nowhere").Connection.TestConnection(out message));
            // The message is the Invalid_DB_Name text, a space and the quoted database name; the
            // next assertion pins that text itself.
            Assert.Equal(OdbcConnection.Invalid_DB_Name + " 'plodbc_nowhere'", message);
            Assert.Equal("Invalid database name", OdbcConnection.Invalid_DB_Name);
        }

        [Fact]
        public void ConnectedFollowsConnectStatementsAndDisconnect()
        {
            OdbcConnection connection = Servers.Create(Servers.PostgreSQL, "public").Odbc();
            Assert.False(connection.Connected);
            connection.Connect();
            Assert.True(connection.Connected);
            // Running a statement after Connect must leave the connection open.
            connection.ExecuteNonQuery("select 1");
            Assert.True(connection.Connected);
            connection.Disconnect();
            Assert.False(connection.Connected);
        }
    }
}
