/*
 * Runs ServerODBC and ServerAccess against live MariaDB and PostgreSQL servers over ODBC. The
 * Servers helper builds each server, putting the connection string in Parameters.CurrentSchema and
 * the optional database in Parameters.CurrentDB. Each test makes its own servers, sets up what it
 * needs with mostly "if not exists" statements, asserts, then disconnects. On MariaDB, GetDBsList
 * gives catalogs; on PostgreSQL it gives schemas.
 */
using System;
using System.Data;
using System.Linq;
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
using Xunit;

namespace ElmeTro.PLODBC.Tests
{
    public class ServerTests
    {
        [Fact]
        public void GetDBsListGivesTheCatalogsOnMariaDBAndTheSchemasOnPostgreSQL()
        {
            OdbcConnection maria = Servers.Create(Servers.MariaDB).Odbc();
            Assert.Contains("plodbc", maria.GetDBsList());
            Assert.Contains("mysql", maria.GetDBsList());
            maria.Disconnect();

            OdbcConnection pg = Servers.Create(Servers.PostgreSQL).Odbc();
            pg.ExecuteNonQuery("create schema if not exists plodbc_second");
            pg.ExecuteNonQuery("create table if not exists plodbc_second.listed (id integer)");
            string[] schemas = pg.GetDBsList();
            Assert.Contains("public", schemas);
            Assert.Contains("plodbc_second", schemas);
            // "plodbc" is the database named in the default PostgreSQL connection string, so its
            // absence shows the list holds schemas, not catalogs.
            Assert.DoesNotContain("plodbc", schemas);
            pg.Disconnect();
        }

        [Fact]
        public void CurrentDBIsAppliedOnConnect()
        {
            OdbcConnection setup = Servers.Create(Servers.MariaDB).Odbc();
            // The second MariaDB server applies plodbc_other on Connect, so this connection must
            // create it first.
            setup.ExecuteNonQuery("create database if not exists plodbc_other");
            setup.Disconnect();
            OdbcConnection maria = Servers.Create(Servers.MariaDB, "plodbc_other").Odbc();
            maria.Connect();
            Assert.Equal("plodbc_other", maria.DbmsInfo.DatabaseName);
            maria.Disconnect();

            OdbcConnection pg = Servers.Create(Servers.PostgreSQL).Odbc();
            pg.ExecuteNonQuery("create schema if not exists plodbc_current");
            // Dropping and recreating the table leaves exactly one row, 42. The unqualified select
            // below finds it only if CurrentDB made plodbc_current the place where names resolve.
            pg.ExecuteNonQuery("drop table if exists plodbc_current.only_here");
            pg.ExecuteNonQuery("create table plodbc_current.only_here (id integer)");
            pg.ExecuteNonQuery("insert into plodbc_current.only_here values (42)");
            pg.Disconnect();
            OdbcConnection current = Servers.Create(Servers.PostgreSQL, "plodbc_current").Odbc();
            current.Connect();
            Assert.Equal(42, current.CreateDbCommand("select id from only_here", null).ExecuteScalar());
            current.Disconnect();
        }

        [Fact]
        public void SelectedDatabaseMatchesCurrentDBWithoutRegardToCaseAndListsTheSchemas()
        {
            // "PLODBC" differs in case from the listed "plodbc"; the selected entry still carries
            // the listed spelling.
            ServerODBC server = Servers.Create(Servers.MariaDB, "PLODBC");
            Database selected = server.SelectedDatabase;
            Assert.IsType<OdbcSchema>(selected);
            Assert.Equal("plodbc", selected.Name);
            Assert.Same(server, selected.Server);
            // SchemaList must hold the same names as GetDBsList, in the same order.
            Assert.Equal(server.Connection.GetDBsList(), server.SchemaList.Select(schema => schema.Name).ToArray());

            // An unknown CurrentDB gives a null SelectedDatabase rather than an exception.
            Assert.Null(Servers.Create(Servers.MariaDB, "plodbc_nowhere").SelectedDatabase);
            server.Connection.Disconnect();
        }

        [Fact]
        public void QuoteAndTheDummyTransactionOnPostgreSQLAndMariaDB()
        {
            ServerODBC pg = Servers.Create(Servers.PostgreSQL);
            pg.Connection.Connect();
            Assert.Equal("\"items\"", pg.Quote("items"));
            // A null name quotes to an empty string, not to a pair of quotes.
            Assert.Equal(string.Empty, pg.Quote(null));
            pg.Connection.Disconnect();

            ServerODBC maria = Servers.Create(Servers.MariaDB);
            maria.Connection.Connect();
            // MariaDB names come back unquoted.
            Assert.Equal("items", maria.Quote("items"));
            Assert.True(maria.HasDatabaseConcept);
            Assert.Equal(ServerType.ODBC, maria.ServerType);

            maria.Connection.ExecuteNonQuery("create table if not exists server_kept (id int)");
            IDbTransaction transaction = maria.BeginTransaction();
            maria.Connection.ExecuteNonQuery("insert into server_kept values (1)", transaction);
            // The rollback leaves the inserted row in place: the count below is still 1 and the
            // isolation level is Unspecified.
            transaction.Rollback();
            Assert.Equal(IsolationLevel.Unspecified, transaction.IsolationLevel);
            Assert.Equal(1L, Convert.ToInt64(maria.Connection.CreateDbCommand("select count(*) from server_kept where id = 1", null).ExecuteScalar()));
            // Dropping the table keeps the count of 1 true on the next run.
            maria.Connection.ExecuteNonQuery("drop table server_kept");
            maria.Connection.Disconnect();
        }

        [Fact]
        public void ServerAccessMatchesAnAccessFileNameAndAlwaysQuotes()
        {
            ServerAccess server = new ServerAccess();
            // ServerAccess reaches the MariaDB server, while CurrentDB holds an Access file name.
            server.Connection.Parameters.CurrentSchema = Servers.MariaDB;
            server.Connection.Parameters.CurrentDB = "plodbc.mdb";
            server.Connection.Parameters.DataSource = @"C:\data\plodbc.mdb";
            Assert.Equal(ServerType.ODBCaccess, server.ServerType);
            Assert.False(server.HasDatabaseConcept);
            // DisplayText is the DataSource, two spaces, then the bracketed server title.
            Assert.Equal(@"C:\data\plodbc.mdb  [" + Server.GetServerTitle(ServerType.ODBCaccess) + "]", server.DisplayText);
            Assert.Equal("\"items\"", server.Quote("items"));

            string message;
            // TestConnection reports failure through the out message, which becomes the assertion
            // text.
            Assert.True(server.Connection.TestConnection(out message), message);
            // "plodbc.mdb" matches the "plodbc" catalog with its ".mdb" extension dropped.
            Assert.Equal("plodbc", server.SelectedDatabase.Name);
            server.Connection.Disconnect();
        }
    }
}
