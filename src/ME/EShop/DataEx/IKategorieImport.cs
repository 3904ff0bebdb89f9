
/*
 * Describes an imported category tree keyed by UniqueIdent, with children held in a read-only
 * array of the same interface.
 */
namespace ME.EShop.DataEx
{
	public interface IKategorieImport
	{
		string UniqueIdent { get; }
		string Nazev { get; }

		IKategorieImport[] Kids { get; }
	}
}
