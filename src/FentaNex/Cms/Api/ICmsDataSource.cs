/*
 * Declares one method that receives a CmsApiChangedObjects, the type
 * ICmsApi.VyctovaHodnota_ChangeValue hands out.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
    public interface ICmsDataSource
    {
		void MakeChanges(CmsApiChangedObjects changedObjects);

    }
}
