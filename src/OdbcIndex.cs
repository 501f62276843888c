/*
 * Describes a database index as an entity that reports the INDEX object kind, keeps its member
 * columns in an ArrayList and stores its kind as a raw byte. OdbcTable compares IndexType against
 * byte-cast IndexType enum members and walks Columns as OdbcColumn items.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;


namespace ElmeTro.PLODBC
{
    public class OdbcIndex : DatabaseEntity
    {
        #region Constructors

        public override void OnCreated()
        {
            base.OnCreated();

            // These lists are only created in this hook, so Columns stays null until OnCreated
            // runs or the setter assigns a list.
            m_listIndexedColumns = new SortedList();
            m_alColumns = new ArrayList();
        }

        public override SQLObject ItemType
        {
            get
            {
                return SQLObject.INDEX;
            }
        }

        #endregion Constructors

        #region Members

        private System.Collections.SortedList m_listIndexedColumns;
        private ArrayList m_alColumns;
        private byte m_IndexType;
        #endregion Members

        #region Properties

        public System.Collections.ArrayList Columns
        {
            get
            {
                return m_alColumns;
            }
            set
            {
                m_alColumns = value;
            }
        }

        /// <summary> Type of the index. (Primary, Foreign..)</summary>
        /// <value>The type.</value>
        public byte IndexType
        {
            get
            {
                return m_IndexType;
            }
            set
            {
                m_IndexType = value;
            }
        }

        #endregion Properties

    }
}
