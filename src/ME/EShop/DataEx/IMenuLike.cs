/*
 * Presents items of different kinds as one read-only tree: MenuLikeTyp reports the item's
 * MenuLikeType, and MenuLikeKids yields children of the same interface.
 */
using FentaNex.Sys;
using System.Collections.Generic;


namespace ME.EShop.DataEx
{
	public interface IMenuLike : IHasID
	{
		MenuLikeType MenuLikeTyp { get; }
		string MenuLikeNazev { get; }
		string MenuLikeURL { get; }
		bool MenuLikeOtevritVNovemOkne { get; }
		/// <summary>
		/// MenuLikeID is a string, separate from the ID that IHasID supplies.
		/// </summary>
		string MenuLikeID { get; }
		string MenuLikeTitle { get; }
		/// <summary>
		/// As an IEnumerable, the children may be produced lazily, so each enumeration can run the
		/// producing code again.
		/// </summary>
		IEnumerable<IMenuLike> MenuLikeKids { get; }
		Url IUrlLang { get; }
		bool Aktivni { get; }

	}
}
