/*
 * Exception that carries the ODBC diagnostic text as its message.
 */
using System;

namespace ElmeTro.PLODBC
{
    public class OdbcException : Exception
    {
        public OdbcException(string message) : base(message)
        {}
    }
}
