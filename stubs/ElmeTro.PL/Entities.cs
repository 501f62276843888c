// Stand-in for the host's provider-layer library ElmeTro.PL: only the members that src/ uses.
using System;
using System.Collections.Generic;
using System.Text;
using ElmeTro.PL.DataCompareOptions;
using ElmeTro.PL.Enumerators;

namespace ElmeTro.PL
{
    /// <summary>
    /// A named object of a database; it reaches its server through its parents.
    /// </summary>
    public abstract class DatabaseEntity
    {
        protected DatabaseEntity()
        {
            OnCreated();
        }

        public string Name { get; set; }
        public DatabaseEntity Parent { get; set; }

        public virtual Server Server
        {
            get { return Parent == null ? null : Parent.Server; }
        }

        public BaseConnection Connection
        {
            get { return Server == null ? null : Server.Connection; }
        }

        public virtual string NameQuoted
        {
            get { return Server.Quote(Name); }
        }

        public virtual SQLObject ItemType
        {
            get { throw new NotSupportedException(GetType().Name + " has no item type."); }
        }

        public virtual void OnCreated()
        {
        }
    }

    public class Database : DatabaseEntity
    {
        internal Server m_server;

        public override Server Server
        {
            get { return m_server; }
        }

        /// <summary>
        /// A database object of the same server for each schema name that the connection lists.
        /// </summary>
        public List<Database> Schemas
        {
            get
            {
                List<Database> schemas = new List<Database>();
                foreach (string name in Connection.GetList(SQLObject.Schema))
                {
                    Database schema = Server.newDbObject();
                    schema.Name = name;
                    schema.m_server = Server;
                    schemas.Add(schema);
                }
                return schemas;
            }
        }
    }

    /// <summary>
    /// The host's list of entities of one item type, in the order they were added.
    /// </summary>
    public class DictionaryList : List<DatabaseEntity>
    {
        public DictionaryList(SQLObject itemType, bool caseSensitive)
        {
        }
    }

    public abstract class ObjectColumn : DatabaseEntity
    {
        public virtual int Length { get; set; }
        public bool IsNullable { get; set; }
        public string DataDefault { get; set; }

        public abstract string NativeTypeName { get; }
        public abstract bool IsTypeSupported { get; }
        public abstract CommonDatatype GetCompatibleType();
        public abstract bool IsTypeBlob();
        public abstract bool IsTypeTimestamp();
        public abstract bool IsTypeGUID();
        public abstract bool IsActualForIgnoreCase();
        public abstract bool IsActualForIgnoreWhitespace();
        public abstract bool IsActualForIgnoreIdentity();
        public abstract bool CanUseAsKeyColumn();
        public abstract string GetStringForSelect(string uniqueName);
        public abstract string GetStringForOrderBy(string uniqueName, CommonDatatype targetColumnDataType);
    }

    /// <summary>
    /// A table or view; the host scripts its data through the provider's hooks.
    /// </summary>
    public abstract class ObjectWithColumns : DatabaseEntity
    {
        private readonly List<ObjectColumn> m_columns = new List<ObjectColumn>();

        public List<ObjectColumn> Columns
        {
            get { return m_columns; }
        }

        public abstract bool CheckCustomFilter(string filterText, out string errorMessage);
        public abstract string GetQueryForRecordCount(string whereClause);
        protected abstract string StatementDelimiter { get; }
        protected abstract bool ShouldIncludeColumnIntoInsert(SynchOptions syncOptions, ObjectColumn targetCol);
        protected abstract bool ShouldIncludeColumnIntoUpdate(SynchOptions syncOptions, ObjectColumn targetCol);
        protected abstract bool ShouldIncludeColumnIntoWhere(SynchOptions syncOptions, ObjectColumn targetCol);
        protected abstract void ConvertDataToSQLString(object data, ObjectColumn targetColumn, ScriptKeeper sk);

        public virtual List<string> ScriptCreatePrimaryKeyIndexes()
        {
            return new List<string>();
        }

        public virtual List<string> ScriptDropPrimaryKeyIndexes()
        {
            return new List<string>();
        }

        public virtual List<string> ScriptDisableForeignKeys()
        {
            return new List<string>();
        }

        public virtual List<string> ScriptEnableForeignKeys()
        {
            return new List<string>();
        }

        public string ScriptInsert(SynchOptions options, object[] values)
        {
            ScriptKeeper names = new ScriptKeeper();
            ScriptKeeper data = new ScriptKeeper();
            string separator = string.Empty;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!ShouldIncludeColumnIntoInsert(options, Columns[i]))
                    continue;
                names.Write(separator + Columns[i].NameQuoted);
                data.Write(separator);
                ConvertDataToSQLString(ValueOf(values[i]), Columns[i], data);
                separator = ", ";
            }
            return "INSERT INTO " + QualifiedName + " (" + names + ") VALUES (" + data + ")" + StatementDelimiter;
        }

        public string ScriptUpdate(SynchOptions options, object[] values, object[] oldValues)
        {
            ScriptKeeper sk = new ScriptKeeper();
            sk.Write("UPDATE " + QualifiedName + " SET ");
            string separator = string.Empty;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!ShouldIncludeColumnIntoUpdate(options, Columns[i]))
                    continue;
                sk.Write(separator + Columns[i].NameQuoted + " = ");
                ConvertDataToSQLString(ValueOf(values[i]), Columns[i], sk);
                separator = ", ";
            }
            WriteWhere(options, oldValues, sk);
            return sk.ToString();
        }

        public string ScriptDelete(SynchOptions options, object[] values)
        {
            ScriptKeeper sk = new ScriptKeeper();
            sk.Write("DELETE FROM " + QualifiedName);
            WriteWhere(options, values, sk);
            return sk.ToString();
        }

        private string QualifiedName
        {
            get { return Parent.NameQuoted + "." + NameQuoted; }
        }

        private void WriteWhere(SynchOptions options, object[] values, ScriptKeeper sk)
        {
            string separator = " WHERE ";
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!ShouldIncludeColumnIntoWhere(options, Columns[i]))
                    continue;
                sk.Write(separator + Columns[i].NameQuoted);
                object value = ValueOf(values[i]);
                if (value == null)
                {
                    sk.Write(" IS NULL");
                }
                else
                {
                    sk.Write(" = ");
                    ConvertDataToSQLString(value, Columns[i], sk);
                }
                separator = " AND ";
            }
            sk.Write(StatementDelimiter);
        }

        private static object ValueOf(object value)
        {
            return value is DBNull ? null : value;
        }
    }

    /// <summary>
    /// Collects the text of a script as it is written.
    /// </summary>
    public class ScriptKeeper
    {
        private readonly StringBuilder m_text = new StringBuilder();

        public void Write(string text)
        {
            m_text.Append(text);
        }

        public void Write(byte[] data)
        {
            foreach (byte b in data)
                m_text.Append(b.ToString("X2"));
        }

        public override string ToString()
        {
            return m_text.ToString();
        }
    }
}
