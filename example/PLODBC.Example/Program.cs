/*
 * Connects to an ODBC source given on the command line, prints what the server reports about
 * itself and its databases, then runs one query and prints each row with tab-separated values. The
 * whole connection string goes into CurrentSchema and the database name goes into CurrentDB before
 * TestConnection is called. Connect is called only after the test succeeds, and both the
 * query-failure path and the success path call Disconnect. The exit code is 2 for a wrong argument
 * count, 1 for a failed test or query, and 0 for success.
 */
using System;
using System.Data.Common;
using ElmeTro.PLODBC;

namespace ElmeTro.PLODBC.Example
{
    /// <summary>
    /// Does the host program's part: connects through ServerODBC and prints the rows of a query.
    /// Arguments: an ODBC connection string, a database name, an SQL query.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: PLODBC.Example.exe \"<connection string>\" <database> \"<query>\"");
                return 2;
            }
            ServerODBC server = new ServerODBC();
            OdbcConnection connection = (OdbcConnection)server.Connection;
            connection.Parameters.CurrentSchema = args[0];
            connection.Parameters.CurrentDB = args[1];

            string message;
            if (!connection.TestConnection(out message))
            {
                Console.Error.WriteLine(message);
                return 1;
            }
            connection.Connect();
            Console.WriteLine("DBMS: " + connection.DbmsInfo.DBMSName + " " + connection.DbmsInfo.DBMSVersion);
            Console.WriteLine("Databases: " + string.Join(", ", connection.GetDBsList()));
            Console.WriteLine("Selected: " + server.SelectedDatabase.Name);

            DbDataReader reader;
            try
            {
                reader = connection.CreateDbCommand(args[2], null).ExecuteReader();
            }
            catch (OdbcException e)
            {
                // Newlines in the driver's message become spaces, so each error prints on one
                // line.
                Console.Error.WriteLine("Query failed: " + args[2] + ": " + e.Message.Replace('\n', ' '));
                connection.Disconnect();
                return 1;
            }
            using (reader)
            {
                // One buffer sized to the column count serves every row, because GetValues
                // overwrites it on each Read.
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    Console.WriteLine(string.Join("\t", values));
                }
            }
            connection.Disconnect();
            return 0;
        }
    }
}
