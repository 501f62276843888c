/*
 * Builds OdbcTable, OdbcColumn and OdbcIndex objects by hand under a live server's selected
 * database and checks the SQL the provider scripts from them. The scripts covered are index create
 * and drop, INSERT, UPDATE and DELETE of data rows, value literals, record-count queries and
 * filter checks, plus the type groups and quoting of columns. The data scripts are also run on
 * MariaDB to show they execute. Table gives each column the SQL type named beside it and makes it
 * nullable. Items builds the nine-column table that the data tests use, in the same column order
 * as their value arrays.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using ElmeTro.PL.DataCompareOptions;
using ElmeTro.PL.Enumerators;
using ElmeTro.PLODBC.OdbcInterop;
using Xunit;
using SqlType = ElmeTro.PLODBC.OdbcInterop.OdbcAPI.SQL_DATA_TYPES;

namespace ElmeTro.PLODBC.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// A fixed GUID lets the expected scripts embed its text.
        /// </summary>
        private static readonly Guid Uid = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");

        /// <summary>
        /// The host's part: a table under the selected database of a live server, with columns of several SQL types.
        /// </summary>
        private static OdbcTable Table(ServerODBC server, string name, params object[] columns)
        {
            OdbcTable table = new OdbcTable { Name = name, Parent = server.SelectedDatabase };
            // Columns arrive as name and type pairs, so the loop steps by two.
            for (int i = 0; i < columns.Length; i += 2)
                table.Columns.Add(new OdbcColumn { Name = (string)columns[i], DataType = (SqlType)columns[i + 1], Parent = table, IsNullable = true });
            return table;
        }

        private static OdbcTable Items(ServerODBC server)
        {
            return Table(server, "model_items", "id", SqlType.SQL_INTEGER, "name", SqlType.SQL_WVARCHAR, "price", SqlType.SQL_DOUBLE,
                "amount", SqlType.SQL_DECIMAL, "born", SqlType.SQL_TYPE_DATE, "active", SqlType.SQL_BIT, "photo", SqlType.SQL_VARBINARY,
                "changed", SqlType.SQL_TYPE_TIMESTAMP, "uid", SqlType.SQL_GUID);
        }

        [Fact]
        public void TableScriptsPickTheirIndexes()
        {
            ServerODBC server = Servers.Create(Servers.MariaDB, "plodbc");
            OdbcTable table = Table(server, "items", "id", SqlType.SQL_INTEGER, "code", SqlType.SQL_VARCHAR, "owner_id", SqlType.SQL_INTEGER);
            // Judging by the scripts each index appears in, type 1 marks the primary key and type
            // 2 a foreign key; the type 3 index on code appears in none of them.
            AddIndex(table, "pk_items", 1, table.Columns[0], table.Columns[1]);
            AddIndex(table, "fk_owner", 2, table.Columns[2]);
            AddIndex(table, "ux_code", 3, table.Columns[1]);
            string nl = Environment.NewLine;

            // The create script qualifies the table with its database after ALTER TABLE but uses
            // the bare table name after ON, and each line ends with a semicolon and a newline.
            Assert.Equal(new[] { "ALTER TABLE plodbc.items CREATE INDEX pk_items PRIMARY KEY ON items(id, code);" + nl }, table.ScriptCreatePrimaryKeyIndexes());
            Assert.Equal(new[] { "DROP INDEX pk_items ON plodbc.items;" + nl }, table.ScriptDropPrimaryKeyIndexes());
            // Disabling foreign keys drops their indexes, and enabling them recreates the indexes.
            Assert.Equal(new[] { "DROP INDEX fk_owner ON plodbc.items;" + nl }, table.ScriptDisableForeignKeys());
            Assert.Equal(new[] { "ALTER TABLE plodbc.items CREATE INDEX fk_owner FOREIGN KEY ON items(owner_id);" + nl }, table.ScriptEnableForeignKeys());
            server.Connection.Disconnect();
        }

        private static void AddIndex(OdbcTable table, string name, byte type, params object[] columns)
        {
            table.Indexes.Add(new OdbcIndex { Name = name, Parent = table, IndexType = type, Columns = new ArrayList(columns) });
        }

        [Fact]
        public void DataScriptsRunOnMariaDBAndLeaveOutTimestampsAndBlobsWhereTheyMust()
        {
            ServerODBC server = Servers.Create(Servers.MariaDB, "plodbc");
            OdbcConnection connection = server.Odbc();
            connection.ExecuteNonQuery("drop table if exists model_items");
            connection.ExecuteNonQuery("create table model_items (id int, name varchar(40), price double, amount decimal(10,2), born date, active bit(1), photo varbinary(16), changed timestamp, uid char(36))");
            OdbcTable table = Items(server);
            SynchOptions options = new SynchOptions();
            // The timestamp column holds the current time, and the expected scripts show that it
            // is left out of all three statements.
            object[] row = { 1, "O'Brien", 1.5, 12.34m, new DateTime(2024, 2, 29), true, new byte[] { 1, 2, 0xff }, DateTime.Now, Uid };
            object[] changed = { 1, "O'Neil", 2.5, 0.5m, new DateTime(2024, 3, 1), false, new byte[0], DateTime.Now, Uid };

            string insert = table.ScriptInsert(options, row);
            // Single quotes in strings are doubled, a date becomes a full date-time literal, true
            // becomes 1, bytes become a 0x hex literal, and the GUID is quoted text.
            Assert.Equal("INSERT INTO plodbc.model_items (id, name, price, amount, born, active, photo, uid) VALUES " +
                "(1, 'O''Brien', 1.5, 12.34, '2024-02-29 00:00:00', 1, 0x0102FF, '" + Uid + "');", insert);
            string update = table.ScriptUpdate(options, changed, row);
            // SET takes the new row and WHERE takes the old one, column by column. photo appears
            // in SET but not in WHERE, changed appears in neither, and an empty byte array scripts
            // as 0x0.
            Assert.Equal("UPDATE plodbc.model_items SET id = 1, name = 'O''Neil', price = 2.5, amount = 0.5, born = '2024-03-01 00:00:00', active = 0, photo = 0x0, uid = '" + Uid + "'" +
                " WHERE id = 1 AND name = 'O''Brien' AND price = 1.5 AND amount = 12.34 AND born = '2024-02-29 00:00:00' AND active = 1 AND uid = '" + Uid + "';", update);
            // The delete is built from the changed row, so it matches only after the update has
            // run.
            string delete = table.ScriptDelete(options, changed);

            connection.ExecuteNonQuery(insert);
            // The query shows that the decimal and the binary literal were stored as written.
            Assert.Equal("O'Brien", connection.CreateDbCommand("select name from model_items where amount = 12.34 and photo = x'0102ff'", null).ExecuteScalar());
            connection.ExecuteNonQuery(update);
            Assert.Equal("O'Neil", connection.CreateDbCommand("select name from model_items where active = 0", null).ExecuteScalar());
            connection.ExecuteNonQuery(delete);
            Assert.Equal(0L, Convert.ToInt64(connection.CreateDbCommand("select count(*) from model_items", null).ExecuteScalar()));
            connection.Disconnect();
        }

        [Fact]
        public void ConvertDataWritesNumbersWithAPointNullsDefaultsAndLooseValues()
        {
            ServerODBC server = Servers.Create(Servers.MariaDB, "plodbc");
            OdbcTable table = Items(server);
            foreach (OdbcColumn column in table.Columns)
                column.IsNullable = column.Name != "name" && column.Name != "price";
            ((OdbcColumn)table.Columns[1]).DataDefault = "none";
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as the decimal separator, so the point in 1234.5 shows
            // that numbers are written culture-independently.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // DBNull and null both give NULL for nullable columns, and a date far in the past
                // is raised to a fixed lower bound. The string TRUE becomes 1 for the bit column,
                // and a string given for the binary column is quoted as text.
                Assert.Equal("INSERT INTO plodbc.model_items (id, name, price, amount, born, active, photo, uid) VALUES " +
                    "(NULL, 'none', 0, 1234.5, '1753-01-01 00:00:00', 1, 'raw', NULL);",
                    table.ScriptInsert(new SynchOptions(), new object[] { DBNull.Value, null, null, 1234.5m, new DateTime(1200, 1, 1), "TRUE", "raw", null, null }));
                // A long, a float and the numeric string "3" go into number columns as plain
                // numbers, and the text getdate() goes into the date column unquoted. The string
                // no becomes 0, and an int for the binary column is written as a number.
                Assert.Equal("INSERT INTO plodbc.model_items (id, name, price, amount, born, active, photo, uid) VALUES " +
                    "(7, 'x', 0.25, 3, getdate(), 0, 42, 'y');",
                    table.ScriptInsert(new SynchOptions(), new object[] { 7L, "x", 0.25f, "3", "getdate()", "no", 42, null, "y" }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            server.Connection.Disconnect();
        }

        [Fact]
        public void RecordCountQueryAndCustomFilterCheck()
        {
            ServerODBC server = Servers.Create(Servers.MariaDB, "plodbc");
            // The table has a name column that the model lacks, and the filter below that uses it
            // is still accepted, so the check is done by the server.
            server.Connection.ExecuteNonQuery("create table if not exists model_filtered (id int, name varchar(40))");
            OdbcTable table = Table(server, "model_filtered", "id", SqlType.SQL_INTEGER);
            // A null where clause gives the bare count query, and other text is appended after
            // WHERE unchanged.
            Assert.Equal("SELECT COUNT(*) FROM plodbc.model_filtered", table.GetQueryForRecordCount(null));
            Assert.Equal("SELECT COUNT(*) FROM plodbc.model_filtered WHERE id > 2", table.GetQueryForRecordCount("id > 2"));

            string message;
            // An empty filter is accepted.
            Assert.True(table.CheckCustomFilter(string.Empty, out message));
            Assert.True(table.CheckCustomFilter("id > 2 and name like 'a%'", out message));
            Assert.Equal(string.Empty, message);
            Assert.False(table.CheckCustomFilter("no_such_column = 1", out message));
            // A rejected filter's message is the server's own error text.
            Assert.Contains("Unknown column 'no_such_column'", message);
            server.Connection.Disconnect();
        }

        [Fact]
        public void ColumnTypesGroupAndQuoteOnALiveConnection()
        {
            // These checks need no connection, because Column builds an OdbcColumn with only a
            // data type.
            Assert.Equal(CommonDatatype.CommonString, Column(SqlType.SQL_WCHAR).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonInteger, Column(SqlType.SQL_BIGINT).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonFloat, Column(SqlType.SQL_REAL).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonBlob, Column(SqlType.SQL_LONGVARBINARY).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonBoolean, Column(SqlType.SQL_BIT).GetCompatibleType());
            // SQL_TYPE_TIME falls under CommonDate, SQL_TIMESTAMP under CommonDateTimeOffset, and
            // an interval type under no group.
            Assert.Equal(CommonDatatype.CommonDate, Column(SqlType.SQL_TYPE_TIME).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonDateTimeOffset, Column(SqlType.SQL_TIMESTAMP).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonGUID, Column(SqlType.SQL_GUID).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonDecimal, Column(SqlType.SQL_NUMERIC).GetCompatibleType());
            Assert.Equal(CommonDatatype.CommonUnknown, Column(SqlType.SQL_INTERVAL_DAY).GetCompatibleType());

            Assert.True(Column(SqlType.SQL_WLONGVARCHAR).IsTypeBlob());
            Assert.False(Column(SqlType.SQL_WVARCHAR).IsTypeBlob());
            Assert.True(Column(SqlType.SQL_TYPE_TIMESTAMP).IsTypeTimestamp());
            Assert.False(Column(SqlType.SQL_TYPE_DATE).IsTypeTimestamp());
            Assert.True(Column(SqlType.SQL_GUID).IsTypeGUID());
            Assert.False(Column(SqlType.SQL_CHAR).IsTypeGUID());
            // Binary columns cannot serve as key columns, yet long Unicode text can, although it
            // counts as a blob above.
            Assert.False(Column(SqlType.SQL_VARBINARY).CanUseAsKeyColumn());
            Assert.True(Column(SqlType.SQL_WLONGVARCHAR).CanUseAsKeyColumn());
            Assert.True(Column(SqlType.SQL_VARCHAR).IsActualForIgnoreCase());
            Assert.False(Column(SqlType.SQL_INTEGER).IsActualForIgnoreWhitespace());
            // NativeTypeName gives the SQL type's enum member name.
            Assert.Equal("SQL_WVARCHAR", Column(SqlType.SQL_WVARCHAR).NativeTypeName);

            ServerODBC pg = Servers.Create(Servers.PostgreSQL, "public");
            OdbcColumn name = (OdbcColumn)Table(pg, "items", "name", SqlType.SQL_WVARCHAR).Columns[0];
            // On PostgreSQL the select item double-quotes the name and aliases it, and ORDER BY
            // then uses the alias alone.
            Assert.Equal("\"name\" as c1", name.GetStringForSelect("c1"));
            Assert.Equal("c1", name.GetStringForOrderBy("c1", CommonDatatype.CommonString));
            pg.Connection.Disconnect();
        }

        private static OdbcColumn Column(SqlType type)
        {
            return new OdbcColumn { DataType = type };
        }
    }
}
