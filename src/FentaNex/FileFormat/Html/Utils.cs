using System;
using System.Linq;
using FentaNex.Sys;
using FentaNex.IO;
using FentaNex.FileFormat.Html.Dom.Parser;
using FentaNex.FileFormat.Html.Dom;

namespace FentaNex.FileFormat.Html
{
    // Public.

    /// <summary>Trida obsahuje utility. </summary>
    public class Utils
    {
        // Public.
        /// <summary>
        /// Reads text file the same as AllText, but also checks content-type charset.
        /// </summary>
        public string ReadHtmlFileWithCorrectCharset (string strFile)
        {
            string strText = File.ReadAllText (strFile);

            // Je nutné kontrolovat headder, protože content-type je mandatory (https://stackoverflow.com/a/63433835) a mnozí toho nedbají.
            // It is necessary to check header, because content-type is mandatory (https://stackoverflow.com/a/63433835) and many do not pay attention to it.

            Document doc = Document.CreateFromString (strText, null, DocumentType.HTML); // Trial reading which does not know encoding.
            // Takes the content attribute of the first head meta tag whose http-equiv matches
            // Content-Type case-insensitively; null when there is none.
            string strCharset = doc.HeadElements.Where (a => a.IsTagName ("meta") && a.Attribute ("http-equiv").EqualsNoCase ("Content-Type")).Select (a => a.GetAttribute ("content")).FirstOrDefault ();
            // Any file that declares a Content-Type meta throws here; only files without one
            // return the text.
            if (strCharset != null) {
                throw new NotImplementedException ();
            }

            return strText;
        }


        /// <summary> Parse image source data.</summary>
        public static byte[] ConvertImageSrcDataToBinary (string strData)
        {
            // (https://developer.mozilla.org/en-US/docs/Web/HTML/Element/img#src)

            //Example:
            //data:image/jpg;base64,/9j/4AAQ....
            //data:image/gif;base64,R0lG......
            //data:image/png;base64,iVBORw0KGgo...

            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Basics_of_HTTP/Data_URIs
            //Syntax
            //<image/id>,<optional parameters>,<optional configuration>;base64,< base64 -encoded data > eg data:image/gif;base64,R0lGODlhAQABAIAAAAUEBAAAACwAAAAAAQABAAACAkQBADs = 
            //image /id - alphanumeric and underscore only at the moment NOTE: must begin with a letter
            //<optional configuration> - this can currently only be set to UTF8

            string strTag = @"data:";
            // The match is case-sensitive, so "DATA:" is rejected.
            if (!strData.StartsWith (strTag))
                throw new ExceptionMessage ("Chybná data - 1"); // // the provided imagesrc data was not x

            // Include tag.
            int iPos = strTag.Length;
            // The media type ends at the first semicolon; a data URI without parameters fails
            // here.
            int iEnd = strData.IndexOf (';', iPos);
            if (iEnd < 0)
                throw new ExceptionMessage ("Chybná data - 2");

            // Check type.
            string strType = strData.Substring (iPos, iEnd - iPos);  // has to contain image/xxx type
            // Case and surrounding spaces are normalised before the image/ test.
            strType = strType.Trim ().ToLower ();
            if (!strType.StartsWith ("image/"))
                throw new ExceptionMessage ("Chybná data - 3");

            // encoding type
            string strEncodingType = @"base64,";
            iPos = iEnd + 1;
            // The search starts after the type, so parameters such as charset may come before
            // "base64,".
            iEnd = strData.IndexOf (strEncodingType, iPos);
            if (iEnd < 0)
                throw new ExceptionMessage ("Chybná data - 4");
            // Points past the marker; everything after it, e.g. "R0lG..." in
            // data:image/gif;base64,R0lG..., is the payload.
            iEnd += strEncodingType.Length; // Move after tag.

            // Extract the rest to the end.
            string strImageB64 = strData.Substring (iEnd);



            // Convert from base64 string to byte array.
            byte[] arrBytesImage = Convert.FromBase64String (strImageB64);

            // Done.
            return arrBytesImage;
        }
    }
}
