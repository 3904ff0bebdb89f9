/*
 * Enums naming column nullability, sort order and primary-key identity options.
 */
namespace FentaNex.Data.Sql
{
	public enum Mandatory
	{
		Null,
		NotNull
	}

	public enum AscDesc
	{
		ASC,
		DESC,
	}

	public enum PrimaryKeySpecs
	{
		None,
		IndentityNoAutoIncrement,
		IdentityWithAutoIncrement
	}
}
