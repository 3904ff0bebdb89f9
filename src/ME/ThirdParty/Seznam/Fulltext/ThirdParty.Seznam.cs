/*
 * Fetches the S-Rank of a web page from Seznam through an XML-RPC call to getRank and scales it to
 * a smaller range. The URL is prefixed and escaped, placed in the request, and sent in ISO-8859-1
 * encoding. The response's struct members are then read for status and rank. Any failure along the
 * way is caught and reported as -1.
 */
using System;
using System.Text;

namespace ME.ThirdParty.Seznam.Fulltext
{
    public class SRank 
    {
        public static int GetSRank(string strURL)
        {
            try
            {
                strURL = NormalizeURL(strURL);

                String strXml = @"<?xml version=""1.0"" encoding=""ISO-8859-1""?><methodCall><methodName>getRank</methodName><params><param><value><string>0</string></value></param><param><value><string>" + strURL + @"</string></value></param><param><value><i4>0</i4></value></param></params></methodCall>";

                // ziskat url adresu pro vyhledani, poslani na server a vraceni vsech vysledku
                System.Net.HttpWebRequest web = System.Net.WebRequest.Create("http://srank.seznam.cz/RPC2") as System.Net.HttpWebRequest;

                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
                web.SetRequestXML(strXml, encoding);
                String content  = web.GetResponseString();

                return GetRankFromXml(strURL, content);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // Network, XML and number-format errors, as well as a non-200 status, all end here
                // as -1.
                return -1;
            }
        }

        private static String NormalizeURL(String strURL)
        {
            if (!strURL.StartsWith("http://")) 
                strURL = "http://" + strURL;
            strURL = strURL.Replace("&", "&amp;");
            return strURL;
        }

        private static int GetRankFromXml(String strURL, String strData)
        {
            // If the response has no rank member, -1 goes into NormalizeRank, which rounds -0.39
            // to 0, so the caller gets 0 rather than -1.
            int nRank = -1;

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(strData);


            foreach (System.Xml.XmlElement node in ME.Ut.Xml.GetAllElements(doc, "//methodResponse/params/param/value/struct/member"))
            {
                string name = ME.Ut.Xml.GetFirstElementText(node, "name");
                string value = ME.Ut.Xml.GetFirstElementText(node, "value");

                if ((name == null) || (value == null)) throw new ArgumentException("Nekonzistentní data pro S-Rank");

                // Every member value is converted to an integer, so a non-numeric value throws and
                // GetSRank returns -1.
                int nValue = Convert.ToInt32(value);

                switch (name)
                {
                    case "status":
                        if (nValue != 200) throw new ArgumentException("Chyba " + value + " při čtení S-Ranku stránky " + strURL);
                        break;
                    case "rank":
                        nRank = nValue;
                        break;
                }
            }

            nRank = NormalizeRank(nRank);

            return nRank;
        }


        private static int NormalizeRank(int nRank)
        {
            // Divides by 2.55 and rounds: 255 becomes 100, 128 becomes 50, and 0 stays 0.
            return (int)Math.Round(nRank / 2.55);
        }

    }
}
