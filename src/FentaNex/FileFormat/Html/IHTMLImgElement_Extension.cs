/*
 * Reads and writes an image element's attributes, title and pixel size by casting the image to its
 * general element interface. Size reads prefer the inline style's pixel value and fall back to the
 * image's own width or height. The setters write the inline style in both its text form and its
 * numeric form.
 */
using FentaNex.FileFormat.Html;

using mshtml;
using System.Drawing;

namespace FentaNex.FileFormat.Html
{
    public static class IHTMLImgElement_Extension
    {
        public static IHTMLElement AsElement(this IHTMLImgElement img)
        {
            return img as IHTMLElement;
        }


        public static string GetAttribute(this IHTMLImgElement img, string strName)
        {
            return img.AsElement().GetAttribute(strName);
        }
        public static void SetAttribute(this IHTMLImgElement img, string strName, string strValue)
        {
            img.AsElement().SetAttribute(strName, strValue);
        }




        public static string GetTitle(this IHTMLImgElement img)
        {
            return img.AsElement().title;
        }


        /// <summary>
        /// Width and height are resolved independently, so one may come from the style and the
        /// other from the image attribute.
        /// </summary>
        public static Size GetPixelSize(this IHTMLImgElement img)
        {
            return new Size(img.GetPixelWidth(), img.GetPixelHeight());
        }

        public static int GetPixelWidth(this IHTMLImgElement img)
        {
            var style = (img as IHTMLElement)?.style;
            int? nWidth = style?.pixelWidth;
            // The style pixel value is used when it is set; the attribute is used when there is
            // no style or the style reads zero.
            return nWidth > 0 ? nWidth.Value : img.width;
        }

        public static int GetPixelHeight(this IHTMLImgElement img)
        {
            var style = (img as IHTMLElement)?.style;
            int? nHeight = style?.pixelHeight;
            // As with width, a style pixelHeight of 0 or a missing style makes the comparison
            // false, so for example pixelHeight 0 with height 80 returns 80.
            return nHeight > 0 ? nHeight.Value : img.height;
        }


        public static void SetPixelWidth(this IHTMLImgElement img, int nWidth)
        {
            IHTMLElement elem = img as IHTMLElement;
            elem.style.width = $"{nWidth}px";
            elem.style.pixelWidth = nWidth;
        }

        public static void SetPixelHeight(this IHTMLImgElement img, int nHeight)
        {
            IHTMLElement elem = img as IHTMLElement;
            elem.style.height = $"{nHeight}px";
            elem.style.pixelHeight = nHeight;
        }
    }

}
