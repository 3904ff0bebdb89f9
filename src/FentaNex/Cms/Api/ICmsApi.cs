/*
 * Declares one server-side operation that sets a HodnotaVyctova to a new string value and hands
 * back the objects it altered through an out CmsApiChangedObjects, the type that
 * ICmsDataSource.MakeChanges accepts.
 */
using ME.EShop.DataEx;
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
	public interface ICmsApi
	{void VyctovaHodnota_ChangeValue(HodnotaVyctova vh, string strNewValue, out CmsApiChangedObjects changedObjects);
	}
}
