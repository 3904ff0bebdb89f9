/*
 * Tags the kinds of CMS object reported by ICmsApiObjectBase.CmsObjectType, with implicit values 0
 * to 3, so inserting a member renumbers every later one.
 */
namespace FentaNex.Cms.Api
{
    public enum ECmsObjectType
    {
		Hodnota,
        HodnotaVyctova,
        Produkt,
        Vlastnost,
   }
}
