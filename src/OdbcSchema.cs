/*
 * Quotes the name in square brackets when the connection uses a Jet-engine driver, doubling each
 * ']'; for example, a]b becomes [a]]b]. Other drivers use the base quoting.
 */
using System;
using System.Data.Odbc;
using System.Runtime.Remoting.Messaging;
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
using ElmeTro.PLODBC.OdbcInterop;


namespace ElmeTro.PLODBC
{
    public class OdbcSchema : Database
    {
        public override string NameQuoted
        {
            get
            {
                if ((Connection as OdbcConnection).IsJetEngineConnection)
                    return "[" + Name.Replace("]", "]]") + "]";
                return base.NameQuoted;
            }
        }
    }
}
