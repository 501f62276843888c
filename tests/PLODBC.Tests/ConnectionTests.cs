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

            Assert.False(Servers.Create(connectionString.Replace("Pwd=plodbc", "Pwd=wrong")).Connection.TestConnection(out message));
            Assert.Contains("plodbc", message);
        }
    }
}
