/*
 * Names the single function callable through ICmsApi_Client; its member name matches the ICmsApi
 * method VyctovaHodnota_ChangeValue.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Cms.Api
{
    public enum ECmsFunctionName
    {
        VyctovaHodnota_ChangeValue,
    }
}
