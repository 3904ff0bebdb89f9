/*
 * Adds a read-only Title and Lang-suffixed forms of Title, Nazev and MetaDescription to what
 * IHasNazev and IHasMetaDescription supply.
 */
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	public interface ICmsGenHeaderTags : IHasNazev, IHasMetaDescription
	{
		string Title { get; }
		string TitleLang { get; }
		string NazevLang { get; }
		string MetaDescriptionLang { get; }
	}
}
