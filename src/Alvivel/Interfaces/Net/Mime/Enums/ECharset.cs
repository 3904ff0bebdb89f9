/*
 * Lists the supported character sets and maps each one to its MIME charset label, which for now is
 * only UTF-8.
 */
namespace Alvivel.Interfaces.Net.Mime.Enums
{
    public enum ECharset
    {
        Utf_8,
    }

    public static class ECharset_Extensions
    {
        public static string ConvertToString(this ECharset charset)
        {
            switch (charset)
            {
                case ECharset.Utf_8:
                    return "UTF-8";

                default:
                    // A member without its own case throws here, so a new charset needs a new
                    // case.
                    throw new System.NotImplementedException();
            }
        }
    }
}
