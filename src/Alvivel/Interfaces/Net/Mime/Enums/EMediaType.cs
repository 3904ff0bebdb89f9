/*
 * Lists the supported MIME media types, converts each one to its type/subtype string and sorts out
 * which of them are text.
 */
namespace Alvivel.Interfaces.Net.Mime.Enums
{
    public enum EMediaType
    {
        Text_Plain,
        Text_Html,
        Image_Jpeg,
        Image_Png,
        Application_Pdf,
    }

    public static class EMediaType_Extensions
    {
        public static string ConvertToString(this EMediaType mediaType)
        {
            switch (mediaType)
            {
                case EMediaType.Text_Plain:
                    return "text/plain";

                case EMediaType.Text_Html:
                    return "text/html";

                case EMediaType.Image_Jpeg:
                    return "image/jpeg";

                case EMediaType.Image_Png:
                    return "image/png";

                case EMediaType.Application_Pdf:
                    return "application/pdf";

                default:
                    // A member without its own case throws NotImplementedException, and it throws
                    // here even when called from CheckTextTypeWithException.
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Guard for code that takes only text content. The error quotes the type string, e.g.
        /// 'image/png' for Image_Png.
        /// </summary>
        public static void CheckTextTypeWithException(this EMediaType mediaType)
        {
            if (!IsItTextType(mediaType))
                throw new System.ArgumentException("Media type '" + ConvertToString(mediaType) + "' is not allowed here. Only text media types are allowed.");
        }

        /// <summary>
        /// Returns true only for Text_Plain and Text_Html; every other member falls to the default
        /// case and returns false.
        /// </summary>
        public static bool IsItTextType(this EMediaType mediaType)
        {
            switch (mediaType)
            {
                case EMediaType.Text_Plain:
                case EMediaType.Text_Html:
                    return true;

                default:
                    return false;
            }
        }
    }
}
