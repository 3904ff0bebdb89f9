/*
 * Carries the CMS object types that must be reloaded, built from an array or read from a JSDict
 * under the "NeedReload" key, and written back under the same key.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
    public class CmsApiChangedObjects
    {
        private const string NEED_RELOAD = "NeedReload";

        public ECmsObjectType[] NeedReload { get; set; }

        #region ### Konstruktor ###
        public CmsApiChangedObjects()
            : this(new ECmsObjectType[] { })
        {
        }

        /// <summary>
        /// The array is stored as given, so a null here leaves NeedReload null.
        /// </summary>
        public CmsApiChangedObjects(ECmsObjectType[] arrNeedReload)
        {
            NeedReload = arrNeedReload;
        }
        #endregion ### Konstruktor ###

        public CmsApiChangedObjects(JSDict dict)
        {
            var jsa = dict.GetArray(NEED_RELOAD);
            // A dictionary without the key gives an empty array instead of null.
            NeedReload = jsa == null ? new ECmsObjectType[0] : jsa.ToECmsObjectTypes();
        }

        public JSDict SaveToJSDict()
        {
            return new JSDict()
            {
                { NEED_RELOAD, NeedReload.SaveToJSArray() }
            };
        }
    }

}
