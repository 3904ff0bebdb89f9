/*
 * Lets a CMS object be read from and written to a JSDict: UpdateFromJSDict applies a dictionary,
 * and SaveDifferencesToJSDict compares against another object of the same T and yields a JSDict; T
 * : class limits T to reference types.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
    public interface ICmsApiObject<T>:ICmsApiObjectBase
		where T:class
    {
		void UpdateFromJSDict(JSDict dict);
		JSDict SaveDifferencesToJSDict(ICmsApiObject<T> defaultObject);
    }
}
