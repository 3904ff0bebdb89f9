/*
 * Validates a page with the W3C markup validator and parses the summary table of the result.
 * Validate opens the validator home page, fills the first form's uri field and submits it.
 * ParseResult reads the labelled rows of the header table, then derives the error count from the
 * Result text. Missing table, missing result or unreadable count all throw the same exception.
 */
using FentaNex.Sys;
using System;
using System.Text;

namespace ME.ThirdParty.W3C.Validation
{
	public class HtmlValidator 
	{
        public static ME.ThirdParty.W3C.Validation.Data.HtmlValidationResult Validate(string strURL)
        {
            // This escaped link is only stored in W3CValidatorURL for the caller; the check itself
            // goes through the submitted form.
            string url = "http://validator.w3.org/check?uri=" + Uri.EscapeDataString(strURL ?? "") + "&charset=%28detect+automatically%29&doctype=Inline&group=0";

            ME.Http.SuperSession session = new ME.Http.SuperSession();
            ME.Http.SuperPage page = session.Navigate("http://validator.w3.org");
            // Assumes the first form on the validator home page is the one that takes the uri
            // field.
            ME.Http.SuperForm form = page.Forms[0];
            
            form["uri"] = strURL;
            ME.Http.SuperPage result = form.Submit();

            ME.ThirdParty.W3C.Validation.Data.HtmlValidationResult ret = ParseResult(result.Doc);
            ret.W3CValidatorURL = url;

            return ret;
        }

        private static ME.ThirdParty.W3C.Validation.Data.HtmlValidationResult ParseResult(ME.Html.Doc doc)
        {
            ME.ThirdParty.W3C.Validation.Data.HtmlValidationResult ret = new ME.ThirdParty.W3C.Validation.Data.HtmlValidationResult();

            ME.Html.Element table = doc.GetFirstElement("table", "class", "header");
            if (table == null) throw CreateException();

            ME.Html.Element[] arrRow = table.GetElementsOfType("tr");

            foreach (ME.Html.Element eTR in arrRow)
            {
                ME.Html.Element eTH = eTR.GetFirstElementOfType("th");
                // Rows without a th or a td are skipped, and labels that are not listed below are
                // ignored.
                if (eTH == null) continue;

                string strTH = eTH.InnerTextTrim;

                ME.Html.Element eTD = eTR.GetFirstElementOfType("td");
                if (eTD == null) continue;

                string strTD = eTD.InnerTextTrim;

                switch (strTH)
                {
                    case "Result:":
                        ret.Result = strTD;
                        break;
                    case "Encoding:":
                        ret.Encoding = strTD;
                        break;
                    case "Doctype:":
                        ret.Doctype = strTD;
                        break;
                    case "Root Element:":
                        ret.RootElement = strTD;
                        break;
                    case "Root Namespace:":
                        ret.RootNamespace = strTD;
                        break;
                }
            }

            // Result is the one required field; the other header fields may stay null.
            if (ret.Result.IsEmpty()) throw CreateException();
            string strResult = ret.Result;

            // A result starting with Passed means zero errors, and no number is parsed.
            if (strResult.StartsWith("Passed"))
            {
                ret.PocetChyb = 0;
                return ret;
            }

            // Otherwise the leading part of the Result text, up to the first space, must parse as
            // an integer, which is taken as the error count.
            string strNumber = strResult.ParseFromStartTo(" ");
            if (strNumber.IsEmpty()) throw CreateException();

            int nNumber;
            if (!Int32.TryParse(strNumber, out nNumber)) throw CreateException();

            ret.PocetChyb = nNumber;

            return ret;
        }

        private static Exception CreateException()
        {
            return new Exception("Nelze načíst W3C validator");
        }
	}
}
