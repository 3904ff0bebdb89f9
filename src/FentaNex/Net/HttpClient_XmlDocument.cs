using FentaNex.Sys;
namespace FentaNex.Net
{

    public class HttpClient_XmlDocument
    {

        /// <summary>
        /// Returns null for an empty download; throws when the text is still not valid XML after
        /// the ampersand retry.
        /// </summary>
        public static System.Xml.XmlDocument? Download( string strURL )
        {
            string strString = HttpClient.DownloadText( strURL );
            if( strString.IsEmpty() ) return null;

            strString = strString.Replace( "<font color=green>", "<font color=\"green\">" ); // bez toho v IE chyba
            strString = strString.Replace( "<font color=red>", "<font color=\"red\">" ); // bez toho v IE chyba
            strString = strString.Replace( "<br>", "<br />" ); // mělo by být v textu <br/>

            System.Xml.XmlDocument oXML = new System.Xml.XmlDocument();

            try
            {
                oXML.LoadXml( strString );
            }
            catch( System.Exception )
            {
                // The retry escapes only an ampersand followed by a space, and a second parse
                // failure propagates to the caller.
                strString = strString.Replace( "& ", "&amp; " ); // pokud existuje v textu samotný "&" , musí se nahradit za &amp;"
                oXML.LoadXml( strString );
            }

            return oXML;
        }

    }

}
