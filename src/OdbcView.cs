/*
 * An ODBC view: a column-bearing object whose item type is View.
 */
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;
namespace ElmeTro.PLODBC
{
	public class OdbcView : OdbcObjectWithColumns
	{
		public override SQLObject ItemType
		{
			get { return SQLObject.View; }
		}
	}
}
