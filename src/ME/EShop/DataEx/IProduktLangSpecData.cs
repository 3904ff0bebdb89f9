/*
 * Holds one language's product texts, with settable MetaDescription, Popis and Title and with
 * Nazev and Url inherited; editable content comes through a method rather than a property, and
 * OwnerProdukt leads back to the product.
 */
using FentaNex.Sys;


namespace ME.EShop.DataEx
{
	public interface IProduktLangSpecData : IHasUpdateSmart, ILangCommonData, IHasLanguage, IHasNazev, IHasUrl
	{
		string MetaDescription { get; set; }
		string Popis { get; set; }
		string Title { get; set; }

		EditableContent GetEditableContentSure();

		Produkt OwnerProdukt { get; }
	}
}
