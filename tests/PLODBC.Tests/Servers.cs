using System;
using ElmeTro.PLODBC;

namespace ElmeTro.PLODBC.Tests
{
    /// <summary>
    /// The test servers from scripts/databases.sh; the connection strings come from PLODBC_PG and PLODBC_MARIADB.
    /// </summary>
    internal static class Servers
    {
        /// <summary>
        /// An unset or empty environment variable falls back to the local default.
        /// </summary>
        public static readonly string PostgreSQL = Setting("PLODBC_PG",
            "Driver={PostgreSQL Unicode};Server=localhost;Port=5432;Database=plodbc;Uid=plodbc;Pwd=plodbc");
        public static readonly string MariaDB = Setting("PLODBC_MARIADB",
            "Driver={MariaDB Unicode};Server=localhost;Port=3306;Database=plodbc;Uid=plodbc;Pwd=plodbc");

        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// A ServerODBC whose connection carries the connection string and current database, as the host sets them.
        /// </summary>
        public static ServerODBC Create(string connectionString, string currentDB = null)
        {
            ServerODBC server = new ServerODBC();
            // The connection string travels in CurrentSchema, and the database or schema name in
            // CurrentDB.
            server.Connection.Parameters.CurrentSchema = connectionString;
            server.Connection.Parameters.CurrentDB = currentDB;
            return server;
        }

        public static OdbcConnection Odbc(this ServerODBC server)
        {
            // The cast throws if the server's connection is not an OdbcConnection.
            return (OdbcConnection)server.Connection;
        }
    }
}
