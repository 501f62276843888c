/*
 * Builds SQL script strings from the table's index list, one string per index whose IndexType byte
 * matches the kind each method handles. Create and enable emit ALTER TABLE statements that list
 * the index columns, while drop and disable emit DROP INDEX statements. Every statement ends with
 * a semicolon and a newline, and results keep the order of m_indexes. When no index matches, the
 * result is an empty list.
 */
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Text;

namespace ElmeTro.PLODBC
{
    public class OdbcTable : OdbcObjectWithColumns
    {
        #region Constructor

        public override SQLObject ItemType
        {
            get
            {
                return SQLObject.TABLE;
            }

        }

	
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Scripts the Primary Key Indexes.
        /// </summary>
        /// <returns>List of Scripts.</returns>
        public override List<string> ScriptCreatePrimaryKeyIndexes()
        {
            List<string> returnValue = new List<string>();
            // Each entry of m_indexes is cast to OdbcIndex, so any other entry type throws
            // InvalidCastException here.
            foreach (OdbcIndex idx in m_indexes)
            {
                // IndexType is stored as a byte, so the enum value is cast to byte for this
                // comparison.
                if (idx.IndexType == (byte)IndexType.PrimaryKey)
                {
                    StringBuilder sCreate = new StringBuilder();
                    sCreate.Append("ALTER TABLE " + Parent.NameQuoted + "." + NameQuoted);
                    sCreate.Append(" CREATE INDEX " + idx.NameQuoted);
                    sCreate.Append(" PRIMARY KEY ON " + NameQuoted);
                    sCreate.Append("(");
                    // The flag puts ", " before every column except the first. An index with no
                    // columns yields "()".
                    bool commaFlag = false;
                    foreach (OdbcColumn col in idx.Columns)
                    {
                        if (commaFlag)
                        {
                            sCreate.Append(", ");
                        }
                        sCreate.Append(col.NameQuoted);
                        commaFlag = true;
                    }
                    sCreate.Append(");");
                    sCreate.Append(Environment.NewLine);

                    returnValue.Add(sCreate.ToString());
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Drop the Primary Key Indexes
        /// </summary>
        /// <returns>List of Scripts.</returns>
        public override List<string> ScriptDropPrimaryKeyIndexes()
        {
            List<string> returnValue = new List<string>();
            foreach (OdbcIndex idx in m_indexes)
            {
                if (idx.IndexType == (byte)IndexType.PrimaryKey)
                {
                    StringBuilder sDrop = new StringBuilder();

                    sDrop.Append("DROP INDEX " + idx.NameQuoted);
                    sDrop.Append(" ON " + Parent.NameQuoted + "." + NameQuoted);
                    sDrop.Append(";");
                    sDrop.Append(Environment.NewLine);

                    returnValue.Add(sDrop.ToString());
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Drops the foreign key indexes.
        /// </summary>
        /// <returns>List of Scripts.</returns>
        public override List<string> ScriptDisableForeignKeys()
        {
            List<string> returnValue = new List<string>();
            foreach (OdbcIndex idx in m_indexes)
            {
                // Disabling drops each foreign-key index outright, and ScriptEnableForeignKeys
                // rebuilds it from the same index's Columns list.
                if (idx.IndexType == (byte)IndexType.ForeignKey)
                {
                    StringBuilder sDrop = new StringBuilder();

                    sDrop.Append("DROP INDEX " + idx.NameQuoted);
                    sDrop.Append(" ON " + Parent.NameQuoted + "." + NameQuoted);
                    sDrop.Append(";");
                    sDrop.Append(Environment.NewLine);

                    returnValue.Add(sDrop.ToString());
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Enable foreign Key Indexes.
        /// </summary>
        /// <returns>List of Scripts.</returns>
        public override List<string> ScriptEnableForeignKeys()
        {
            List<string> returnValue = new List<string>();
            foreach (OdbcIndex idx in m_indexes)
            {
                if (idx.IndexType == (byte)IndexType.ForeignKey)
                {
                    StringBuilder sCreate = new StringBuilder();
                    sCreate.Append("ALTER TABLE " + Parent.NameQuoted + "." + NameQuoted);
                    sCreate.Append(" CREATE INDEX " + idx.NameQuoted);
                    // This matches ScriptCreatePrimaryKeyIndexes except for FOREIGN KEY here, so
                    // both column-list loops must stay in step.
                    sCreate.Append(" FOREIGN KEY ON " + NameQuoted);
                    sCreate.Append("(");
                    bool commaFlag = false;
                    foreach (OdbcColumn col in idx.Columns)
                    {
                        if (commaFlag)
                        {
                            sCreate.Append(", ");
                        }
                        sCreate.Append(col.NameQuoted);
                        commaFlag = true;
                    }
                    sCreate.Append(");");
                    sCreate.Append(Environment.NewLine);

                    returnValue.Add(sCreate.ToString());
                }
            }
            return returnValue;
        }

        #endregion Methods

    }
}
