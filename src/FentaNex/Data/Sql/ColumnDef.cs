namespace FentaNex.Data.Sql
{
	/// <summary>
	/// One column for QueryDatabase.CreateTable / AlterTable: name, SQL data type (taken verbatim,
	/// e.g. "nvarchar(50)"), nullability and primary key role.
	/// </summary>
	public class ColumnDef
	{
		public string ColumnName { get; set; }
		public string DataType { get; set; }
		public Mandatory Mandatory { get; set; }
		public PrimaryKeySpecs PrimaryKeySpecs { get; set; }
	}
}
