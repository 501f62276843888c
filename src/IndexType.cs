namespace ElmeTro.PLODBC
{
	/// <summary>
	/// This class represents the list of index types available in ODBC
	/// </summary>
	public enum IndexType
	{
		/// <summary>
		/// Primary key of the table.
		/// </summary>
		PrimaryKey = 1,

		/// <summary>
		/// Foreign keys of the table.
		/// </summary>
		ForeignKey = 2,

		/// <summary>
		/// Unique indexes of the table.
		/// </summary>
		Unique = 3,
	}
}
