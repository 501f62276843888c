/*
 * Runs statements and queries through the provider's connection against live PostgreSQL and
 * MariaDB databases. It checks the .NET types that the reader and ExecuteQuery return, along with
 * nulls, long text, server errors and cancellation. Readings rebuilds a table named readings that
 * holds one fully filled row with id 1 and one row with only id 2. AssertRows checks both rows,
 * the reader's end and the row count, then disconnects. Several tests drop and recreate the same
 * readings table, so runs against one server in parallel would interfere.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using Xunit;

namespace ElmeTro.PLODBC.Tests
{
    public class DataTests
    {
        /// <summary>
        /// The trailing "end" after 5000 characters matches only if the whole long value comes
        /// back.
        /// </summary>
        private static readonly string LongText = new string('x', 5000) + "end";

        private static OdbcConnection Readings(string connectionString, string columns, string values)
        {
            OdbcConnection connection = Servers.Create(connectionString).Odbc();
            connection.ExecuteNonQuery("drop table if exists readings");
            connection.ExecuteNonQuery("create table readings (" + columns + ")");
            connection.ExecuteNonQuery("insert into readings values (" + values + ")");
            // This row sets only id, so every other column must read as DBNull.
            connection.ExecuteNonQuery("insert into readings (id) values (2)");
            return connection;
        }

        private static void AssertRows(OdbcConnection connection, params object[] expected)
        {
            using (DbDataReader reader = connection.CreateDbCommand("select * from readings order by id", null).ExecuteReader())
            {
                // FieldCount must equal the expected count, so callers list a value for every
                // column in table order.
                Assert.Equal(expected.Length, reader.FieldCount);
                Assert.True(reader.Read());
                for (int i = 0; i < expected.Length; i++)
                    Assert.Equal(expected[i], reader[i]);
                Assert.True(reader.Read());
                object[] values = new object[reader.FieldCount];
                reader.GetValues(values);
                Assert.Equal(2, values[0]);
                for (int i = 1; i < expected.Length; i++)
                    Assert.Equal(DBNull.Value, values[i]);
                Assert.False(reader.Read());
                // Read is called again after the end to show that it keeps returning false.
                Assert.False(reader.Read());
            }
            // Convert.ToInt64 accepts whichever integer type the driver returns for count(*).
            Assert.Equal(2L, Convert.ToInt64(connection.CreateDbCommand("select count(*) from readings", null).ExecuteScalar()));
            connection.Disconnect();
        }

        [Fact]
        public void ReaderGivesTypedValuesAndNullsOnPostgreSQL()
        {
            OdbcConnection connection = Readings(Servers.PostgreSQL,
                "id integer primary key, small smallint, big bigint, amount numeric(10,2), dbl double precision, rl real, d date, t time, ts timestamp, flag boolean, bin bytea, name varchar(40), body text",
                "1, 7, 9000000000, 12.34, 1.5, 2.25, '2024-02-29', '13:45:56', '2024-02-29 13:45:56.5', true, '\\x0102ff', 'apple', '" + LongText + "'");
            // By these expectations PostgreSQL's real and double precision both read as float,
            // numeric as decimal, date and time as strings in the current culture's short formats,
            // boolean as the string "1" and bytea as a byte array.
            AssertRows(connection, 1, (short)7, 9000000000L, 12.34m, 1.5f, 2.25f,
                new DateTime(2024, 2, 29).ToShortDateString(), new DateTime(1, 1, 1, 13, 45, 56).ToShortTimeString(),
                new DateTime(2024, 2, 29, 13, 45, 56, 500), "1", new byte[] { 1, 2, 0xff }, "apple", LongText);
        }

        [Fact]
        public void ReaderGivesTypedValuesAndNullsOnMariaDB()
        {
            OdbcConnection connection = Readings(Servers.MariaDB,
                "id integer primary key, dbl double, rl float, flag bit(1), body longtext",
                "1, 1.5, 2.25, 1, '" + LongText + "'");
            // On MariaDB, double reads as double, float as float and bit(1) as bool, unlike the
            // PostgreSQL mapping above.
            AssertRows(connection, 1, 1.5d, 2.25f, true, LongText);
        }

        [Fact]
        public void ExecuteQueryFillsIntegerSmallintAndTextColumns()
        {
            OdbcConnection connection = Readings(Servers.PostgreSQL, "id integer, small smallint, name varchar(40)", "1, 7, 'apple'");
            DataTable table = connection.ExecuteQuery("select id, small, name from readings order by id", null);
            Assert.Equal(new object[] { 1, (short)7, "apple" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2, DBNull.Value, DBNull.Value }, table.Rows[1].ItemArray);
            Assert.Equal(2, table.Rows.Count);
            // Two result columns with the same name both appear in the row.
            Assert.Equal(new object[] { 1, 1 }, connection.ExecuteQuery("select id, id from readings where id = 1", null).Rows[0].ItemArray);
            Assert.Contains("no_such_table", Assert.Throws<OdbcException>(() => connection.ExecuteQuery("select * from no_such_table", null)).Message);
            connection.ExecuteNonQuery("delete from readings where id = 99");
            // A statement with no result set makes ExecuteQuery return null rather than an empty
            // table.
            Assert.Null(connection.ExecuteQuery("delete from readings where id = 99", null));
            connection.Disconnect();
        }

        [Fact]
        public void GetPrimaryKeysNamesTheKeyColumns()
        {
            OdbcConnection connection = Servers.Create(Servers.PostgreSQL).Odbc();
            connection.ExecuteNonQuery("drop table if exists readings");
            connection.ExecuteNonQuery("create table readings (id integer, code varchar(5), name varchar(40), primary key (id, code))");
            DataTable keys = connection.GetPrimaryKeys("public", "readings");
            // Key columns come back in the order of the primary key clause, id then code.
            Assert.Equal(new[] { "id", "code" }, new[] { keys.Rows[0]["COLUMN_NAME"], keys.Rows[1]["COLUMN_NAME"] });
            Assert.Equal("readings", keys.Rows[0]["TABLE_NAME"]);
            connection.Disconnect();
        }

        [Fact]
        public void ExecuteNonQueryRunsAStatementAndThrowsTheServersMessageForABadOne()
        {
            // This server is separate from the connection that Readings opens and serves only the
            // IsSpecificSqlException checks.
            ServerODBC server = Servers.Create(Servers.MariaDB);
            OdbcConnection connection = Readings(Servers.MariaDB, "id integer", "1");
            connection.ExecuteNonQuery("update readings set id = 3 where id = 1");
            Assert.Equal(3, connection.CreateDbCommand("select min(id) from readings where id > 2", null).ExecuteScalar());

            OdbcException error = Assert.Throws<OdbcException>(() => connection.ExecuteNonQuery("select * from no_such_table"));
            Assert.Contains("no_such_table' doesn't exist", error.Message);
            error = Assert.Throws<OdbcException>(() => connection.CreateDbCommand("select * from no_such_table", null).ExecuteReader());
            Assert.Contains("no_such_table' doesn't exist", error.Message);
            // A driver exception counts as server-specific, and an unrelated exception type does
            // not.
            Assert.True(server.IsSpecificSqlException(error));
            Assert.False(server.IsSpecificSqlException(new InvalidOperationException()));
            connection.Disconnect();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CancelEndsARunningStatement(bool throughReader)
        {
            OdbcConnection connection = Servers.Create(Servers.PostgreSQL).Odbc();
            connection.Connect();
            // pg_sleep keeps the statement running long enough to be cancelled.
            DbCommand command = connection.CreateDbCommand("select pg_sleep(20)", null);
            Exception error = null;
            DateTime start = DateTime.UtcNow;
            // The statement blocks a worker thread so this thread can call Cancel; the worker
            // keeps its exception for the asserts after Join. In the non-reader case the text runs
            // through ExecuteNonQuery, yet Cancel on the command object is still expected to stop
            // it.
            Thread worker = new Thread(() =>
            {
                try { if (throughReader) command.ExecuteReader(); else connection.ExecuteNonQuery(command.CommandText); }
                catch (Exception e) { error = e; }
            });
            worker.Start();
            // The pause lets the statement reach the server before Cancel; cancelling earlier
            // might find nothing running.
            Thread.Sleep(1500);
            command.Cancel();
            Assert.True(worker.Join(10000));
            Assert.IsType<OdbcException>(error);
            Assert.Contains("cancel", error.Message);
            // Together with the 10 second Join limit, this shows that the 20 second sleep was cut
            // short.
            Assert.True(DateTime.UtcNow - start < TimeSpan.FromSeconds(10));
            connection.Disconnect();
        }
    }
}
