// Stand-in for the host's provider-layer library ElmeTro.PL: only the members that src/ uses.
namespace ElmeTro.PL.Enumerators
{
    public enum SQLObject
    {
        Schema,
        TABLE,
        View,
        Index,
        INDEX
    }

    public enum ServerType
    {
        ODBC,
        ODBCaccess,
        Access
    }

    public enum CommonDatatype
    {
        CommonUnknown,
        CommonString,
        CommonInteger,
        CommonFloat,
        CommonDecimal,
        CommonBoolean,
        CommonDate,
        CommonDateTimeOffset,
        CommonGUID,
        CommonBlob
    }
}

namespace ElmeTro.PL.Progress
{
    /// <summary>
    /// Progress of a long command, as the host reports it.
    /// </summary>
    public interface ICommandProgress
    {
        bool IsCancellationRequested { get; }
    }
}

namespace ElmeTro.PL.DataCompareOptions
{
    /// <summary>
    /// The host's data-synchronisation options; the scripting hooks receive it.
    /// </summary>
    public class SynchOptions
    {
    }
}

namespace ElmeTro.PL.Helpers
{
    using System.Collections.Generic;

    /// <summary>
    /// The host's string resources.
    /// </summary>
    public static class ResStrHelper
    {
        private static readonly Dictionary<string, string> m_strings = new Dictionary<string, string>
        {
            { "Invalid_DB_Name", "Invalid database name" }
        };

        public static string GetResString(string name)
        {
            string text;
            return m_strings.TryGetValue(name, out text) ? text : name;
        }
    }
}
