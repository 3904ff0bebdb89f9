/*
 * Exposes which ECmsObjectType an object is, the one member every ICmsApiObject<T> inherits.
 */
namespace FentaNex.Cms.Api
{
    public interface ICmsApiObjectBase
    {
        ECmsObjectType CmsObjectType { get; }
   }

}
