/*
 * Sends one text message to several phone numbers through the SMSbrána HTTP interface and reads
 * back the result. CreateXmlQueue builds an XML queue with one sms element per number. SendSMSRaw
 * puts the credentials and the action into the query string and posts the XML. GetReturnData then
 * parses the response into ReturnData, and ProcessReturnData turns a nonzero error code into an
 * exception. SendSMSWithUI wraps the whole path and shows any failure to the user instead of
 * throwing.
 */
using System;
using System.Xml;

namespace ME.ThirdParty.SMSBrana
{
    public class Manager
    {
        /// <summary>
        /// Fields that are missing from the response keep their default of 0.
        /// </summary>
        public class ReturnData
        {
            public int Err = 0;
            public decimal Price = 0;
            public int SmsCount = 0;
            public decimal Credit = 0;
            public long SmsID = 0;
        }
        //========================================================================

        public Manager()
        {
        }

        /// <summary>
        /// Each number gets its own sms element holding the same message, with when, sender_id and
        /// delivery_report left empty; with no numbers, only an empty queue element is returned.
        /// </summary>
        public String CreateXmlQueue(String strMessage, String[] arrTelNumbers)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<queue></queue>");

            XmlElement eQueue = ME.Ut.Xml.GetFirstElement(xml, "/queue");

            foreach (String strNumber in arrTelNumbers)
            {
                XmlElement child = ME.Ut.Xml.AddChildElement(eQueue, "sms");
                ME.Ut.Xml.AddChildElement(child, "number", strNumber);
                ME.Ut.Xml.AddChildElement(child, "message", strMessage);
                ME.Ut.Xml.AddChildElement(child, "when", "");
                ME.Ut.Xml.AddChildElement(child, "sender_id", "");
                ME.Ut.Xml.AddChildElement(child, "delivery_report", "");
            }

            return xml.OuterXml;
        }

        public Manager.ReturnData SendSMSRaw(String strMessage, String[] arrTelNumbers, String strUser, String strPassword)
        {
            String strXml = CreateXmlQueue(strMessage, arrTelNumbers);

            // SMSBRANA_URL, when set, sends the queue to another gateway address (the stand-in in stubs/SmsGateway).
            FentaNex.IO.UrlBuilder builder = new FentaNex.IO.UrlBuilder(Environment.GetEnvironmentVariable("SMSBRANA_URL") ?? "https://api.smsbrana.cz/smsconnect/http.php");
            // The login and password are sent as query parameters of the URL, while the queue XML
            // goes in the request body.
            builder["login"] = strUser;
            builder["password"] = strPassword;
            builder["action"] = "xml_queue";
            String strUrl = builder.URL;

            ME.Http.Session session = new ME.Http.Session();
            ME.Html.Doc retDoc = session.PostUrlEncodedGetResponseDoc(strUrl, strXml);

            // Parsing comes before the error check, so a response without an err element fails as
            // invalid data before any error code is looked at.
            Manager.ReturnData ret = this.GetReturnData(retDoc);
            ProcessReturnData(ret);
            return ret;
        }

        public void SendSMSWithUI(String strMessage, String[] arrTelNumbers, String strUser, String strPassword)
        {
            try
            {
                // The return data is discarded, so callers learn only whether an error message was
                // shown.
                this.SendSMSRaw(strMessage, arrTelNumbers, strUser, strPassword);
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex);
            }
        }

        private void ProcessReturnData(Manager.ReturnData ret)
        {
            // Only a nonzero Err throws, so SendSMSRaw returns normally only when the gateway
            // reports error 0.
            if (ret.Err != 0)
                throw new FentaNex.Sys.ExceptionMessage("SMS manager - chyba č. " + ret.Err.ToString());
        }

        private Manager.ReturnData GetReturnData(ME.Html.Doc doc)
        {
            Manager.ReturnData ret = new ReturnData();
            // The err element is required, and its absence throws; price, sms_count, credit and
            // sms_id are read only when they are present.
            ME.Html.Element eErr = doc.GetFirstElementOfType("err");
            if (eErr == null) throw new Exception("Invalid return data");
            ret.Err = ME.Ut.Obj.GetInt(eErr.InnerTextTrim);

            eErr = doc.GetFirstElementOfType("price");
            if (eErr != null) ret.Price = ME.Ut.Obj.GetDecimal(eErr.InnerText);

            eErr = doc.GetFirstElementOfType("sms_count");
            if (eErr != null) ret.SmsCount = ME.Ut.Obj.GetInt(eErr.InnerText);

            eErr = doc.GetFirstElementOfType("credit");
            if (eErr != null) ret.Credit = ME.Ut.Obj.GetDecimal(eErr.InnerText);

            eErr = doc.GetFirstElementOfType("sms_id");
            if (eErr != null) ret.SmsID = ME.Ut.Obj.GetLong(eErr.InnerText);

            return ret;
        }
    }
}
