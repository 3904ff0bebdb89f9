/*
 * Three kinds reported by IMenuLike.MenuLikeTyp; MenuItem is 0 and the default.
 */
namespace ME.EShop.DataEx
{
	public enum MenuLikeType
	{
		MenuItem,
		Produkt,
		Kategorie,
	}
}
