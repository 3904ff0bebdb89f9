/*
 * Builds error text from an exception and its InnerException chain, walking the chain recursively.
 */
using System;

namespace FentaNex.Sys
{
    public static class ExceptionExtensions
    {
        public static String DeepMessage(this Exception ex)
        {
            // Puts the outermost message first, then one line per inner exception down to the
            // innermost.
            if (ex.InnerException == null)
                return ex.Message;
            return ex.Message + "\n" + ex.InnerException.DeepMessage();
        }

        public static String ComposeErrorMessageHTML(this Exception ex, bool bShowStack)
        {
            // The message is HTML-encoded before CRLFtoBR runs, so the inserted '<br />' tags stay
            // intact. The stack trace comes from the innermost exception and is not encoded.
            String strMsg = System.Web.HttpUtility.HtmlEncode(ex.ComposedMessage());
            if (bShowStack)
                return CRLFtoBR(strMsg) + "<br /><br />" + CRLFtoBR(ex.Deepest().StackTrace);
            else
                return CRLFtoBR(strMsg) + "<br />";
        }

        public static String ComposeErrorMessageTXT(this Exception ex, bool bShowStack)
        {
            String strMsg = System.Web.HttpUtility.HtmlEncode(ex.ComposedMessage());
            if (bShowStack)
                return strMsg + "\n\n" + ex.Deepest().StackTrace;
            else
                return strMsg + "\n";
        }

        public static String CRLFtoBR(String strText)
        {
            if (strText.IsEmpty()) return strText;

            // '\r\n' is replaced first so that a Windows line break becomes one '<br />' instead
            // of two.
            strText = strText.Replace("\r\n", "<br />");
            strText = strText.Replace("\r", "<br />");
            strText = strText.Replace("\n", "<br />");

            return strText;
        }

        public static String ComposedMessage(this Exception ex)
        {
            // Uses the reverse order of DeepMessage: innermost message first, joined with CRLF.
            if (ex.InnerException != null)
                return ex.InnerException.ComposedMessage() + "\r\n" + ex.Message;
            else
                return ex.Message;
        }
        public static Exception Deepest(this Exception ex)
        {
            if (ex.InnerException == null) return ex;

            return ex.InnerException.Deepest();
        }
    }


}
