/*
 * Fills "$$name$$" placeholders in CSS text with values, either from a NameValueCollection or from
 * the query parameters of a URL, which are first copied into such a collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using FentaNex.Sys;
using FentaNex.IO;
using FentaNex.Collections.Generic;

namespace FentaNex.FileFormat.Css
{
    public static class ParametricCSS
    {
        public static string ResolveCSSParametersFromURL(string strText, string strURL) 
        {
            NameValueCollection col = new NameValueCollection();

            SafeDictionary<string, string> dict = Path.GetURLParams(strURL);
            foreach (KeyValuePair<string, string> kv in dict) col.Add(kv.Key, kv.Value);

            return ResolveCSSParameters(strText, col);
        }

        public static string ResolveCSSParameters(string strData, NameValueCollection collection)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                // E.g. key "main" with value "red" turns every "$$main$$" into "red"; only the
                // first value of a key is used.
                string strHledam = "$$" + collection.GetKey(i) + "$$";
                string strNahradit = collection.GetValues(i).FirstOrDefault();

                strData = strData.Replace(strHledam, strNahradit);
            }
            return strData;
        }
    }
}
