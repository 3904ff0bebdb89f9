/*
 * Downloads a text list of categories from a URL, splits it into non-empty lines and hands each
 * trimmed line to ProcessLine. Load returns a new top-level TreeNode that has no parent and an
 * empty name.
 */
using System;


namespace ME.EShop
{
    public class GoogleMerchantTree
    {
        public static string strURL = "http://www.categories.example/google-merchant-kategorie.aspx";

        public static ME.EShop.Data.TreeNode Load(string strURL)
        {
            string strBody = FentaNex.Net.HttpClient.DownloadText(strURL, null);

            string[] arrLines = Ut.Text.SplitToLinesNonEmptyNoTrim(strBody);

            // The top node has a null parent and an empty name, so GetFullName on its descendants
            // starts with the first real segment.
            ME.EShop.Data.TreeNode nodeRoot = new ME.EShop.Data.TreeNode(null, "");

            foreach (string strLine in arrLines)
                ProcessLine(strLine);

            return nodeRoot;
        }



        private static void ProcessLine(string strLine)
        {
            // Trims the line before the "#" prefix test, so indented lines starting with "#" also
            // match.
            strLine = Ut.Text.Trim(strLine);



            if (strLine.StartsWith("#"))
            {
            }

        }
    }
}
