/*
 * Server-side dispatcher for the web-connect API. ProcessRequest maps a function name to a
 * handler. The handler decodes the Base64 key data and the password from the JSDict and passes
 * them to the IWebConnect implementation. Both handlers return null as reply data.
 */
using System;
using System.Web.UI;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;

namespace FentaNex.Net.RemoteCall
{
    public class ServerProcesor
    {
        private IWebConnect Api { get; }

        public ServerProcesor(IWebConnect api)
        {
            Api = api;
        }

        public JSDict ProcessRequest(string strFunctionName, JSDict dictFunctionParams)
        {
            // Names are matched as literals equal to ClientProcesor's FUNC_ constants; any other
            // name falls through to the NotImplementedException.
            switch (strFunctionName)
            {
                case "StoreGPWebpayMechantTestKey": return Process_StoreGPWebpayMechantTestKey(dictFunctionParams);
                case "StoreGPWebpayMechantProductionKey": return Process_StoreGPWebpayMechantProductionKey(dictFunctionParams);
            }

            throw new NotImplementedException("Neimplementovaná / neznámá API funkce: " + strFunctionName);
        }

        public JSDict Process_StoreGPWebpayMechantTestKey(JSDict dict)
        {
            // Reads the same KEY_DATA and KEY_PASSWORD names the client wrote, reversing its
            // ToBase64String encoding.
            var arrData = dict.GetString(ClientProcesor.KEY_DATA).FromBase64();
            var strPwd = dict.GetString(ClientProcesor.KEY_PASSWORD);
            Api.StoreGPWebpayMechantTestKey(arrData, strPwd);
            return null;
        }

        public JSDict Process_StoreGPWebpayMechantProductionKey(JSDict dict)
        {
            var arrData = dict.GetString(ClientProcesor.KEY_DATA).FromBase64();
            var strPwd = dict.GetString(ClientProcesor.KEY_PASSWORD);
            Api.StoreGPWebpayMechantProductionKey(arrData, strPwd);
            return null;
        }
    }
}
