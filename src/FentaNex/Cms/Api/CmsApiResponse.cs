/*
 * Envelope for a CMS API reply, holding the returned data dictionary and the optional changed
 * objects, read from and written to the "ReturnData" and "ChangedObjects" keys.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
    public class CmsApiResponse
    {
        #region --- definitions ---
        private const string RETURN_DATA = "ReturnData";
        private const string CHANGED_OBJECTS = "ChangedObjects";

        #region --- public ---
        public JSDict ReturnData { get; set; }

        public CmsApiChangedObjects ChangedObjects { get; set; }
        #endregion --- public ---
        #endregion --- definitions ---

        #region --- constructors ---
        public CmsApiResponse()
        { }

        public CmsApiResponse(JSDict dictReturnValue)
        {
            // A null reply gives null ReturnData and null ChangedObjects through the
            // null-conditional calls instead of throwing.
            ReturnData = dictReturnValue?.GetDict(RETURN_DATA);
            var dictChangedObjects = dictReturnValue?.GetDict(CHANGED_OBJECTS);
            ChangedObjects = dictChangedObjects == null ? null : new CmsApiChangedObjects(dictChangedObjects);
        }
        #endregion --- constructors ---

        #region --- public ---
        public JSDict SaveToJSDict()
        {
            return new JSDict()
            {
                { RETURN_DATA, ReturnData },
                { CHANGED_OBJECTS, ChangedObjects?.SaveToJSDict() }
            };
        }
        #endregion --- public ---

    }

}
