/*
 * Turns a function name string back into ECmsFunctionName through GetEnum, the reverse of the
 * ToString used when calling.
 */
using FentaNex.Sys;
namespace FentaNex.Cms.Api
{
    public static class ECmsFunctionName_Extensions
    {
        public static ECmsFunctionName ToECmsFunctionName(this string strCmsFunctionName)
        {
            return strCmsFunctionName.GetEnum<ECmsFunctionName>();
        }
    }
}
