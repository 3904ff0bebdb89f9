/*
 * Client side of the CMS API: it sends a named function with JSDict parameters to the host's
 * /cms-api.aspx endpoint and applies any reported changes to the local data source. The
 * constructor builds the https endpoint URI, the credentials and the RemoteCallClient. It then
 * creates a CmsApiFunctions bound back to this instance. ICmsApi methods go through
 * CmsApiFunctions, which calls CallServerFunction. That method decodes the reply with
 * CmsApiResponse, hands its ChangedObjects to ICmsDataSource.MakeChanges, and only then returns
 * ReturnData.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Net;
using FentaNex.Sys;
using System;
using ME.EShop.DataEx;

namespace FentaNex.Cms.Api
{
    public class CmsApiClient : ICmsApi, ICmsApi_Client
    {
        #region --- definitions ---
        public const string API_URL = "/cms-api.aspx";

        #region --- public ---
        public string Host { get; set; }
        #endregion --- public ---

        #region --- properties ---
        private RemoteCallCredentials Credentials { get; }

        private RemoteCallClient RC_Client { get; }

        private ICmsDataSource CmsDataSource { get; }

        private CmsApiFunctions CmsApiFunctions { get; }
        #endregion --- properties ---
        #endregion --- definitions ---

        #region --- constructors ---
        public CmsApiClient(string strHost, string strUserName, string strPassword, ICmsDataSource cmsDataSource)
        {
            if (strHost == null)
                throw new ArgumentNullException("strHost");

            if (strUserName == null)
                throw new ArgumentNullException("strUserName");

            if (strPassword == null)
                throw new ArgumentNullException("strPassword");

            var credentials = new RemoteCallCredentials() { AccountName = strUserName, Password = strPassword };
            // The scheme is fixed to https; a scheme already in strHost (Shopconnect passes http://...) is turned to https.
            var strUri = Path.JoinPaths(Path.AddHTTPStoURL(strHost), API_URL);
            var uri = new Uri(strUri);

            RC_Client = new RemoteCallClient(uri);
            Credentials = credentials ?? throw new ArgumentNullException("credentials");
            // A null cmsDataSource is rejected only after the URI is parsed, so a malformed host
            // string throws from new Uri before this check is reached.
            CmsDataSource = cmsDataSource ?? throw new ArgumentNullException("cmsDataSource");
            // Created after the other members because it holds this client and its calls come back
            // through CallServerFunction.
            CmsApiFunctions = CmsApiFunctions.CreateClientAPI(this);
        }

        #endregion --- constructors ---

        #region --- methods ---

        #region --- public ---
        public JSDict CallServerFunction(ECmsFunctionName eFunctionName, JSDict functionParams)
        {
            // The enum member's name is the function name sent to the server, so renaming an
            // ECmsFunctionName member changes what the server receives.
            var dictReturnValue = RC_Client.CallServer(eFunctionName.ToString(), functionParams, Credentials);
            var response = new CmsApiResponse(dictReturnValue);
            // Changes are applied before ReturnData is returned, so the caller already sees an
            // updated data source.
            ProcessChanges(response);
            return response.ReturnData;
        }
        #endregion --- public ---

        #region --- private ---

        private void ProcessChanges(CmsApiResponse response)
        {
            var cao = response.ChangedObjects;
            // A reply without a ChangedObjects dictionary leaves this null, and nothing is
            // changed.
            if (cao != null)
                CmsDataSource.MakeChanges(cao);
        }
        #endregion --- private ---

        #region --- ICmsApi ---
        public void VyctovaHodnota_ChangeValue(HodnotaVyctova vh, string strNewValue, out CmsApiChangedObjects changedObjects)
        {
            CmsApiFunctions.VyctovaHodnota_ChangeValue_Client(vh, strNewValue);
            // The out value is a fresh empty list; the server's changes were already applied
            // inside CallServerFunction and are not passed back here.
            changedObjects = new CmsApiChangedObjects();
        }
        #endregion --- ICmsApi ---
        #endregion --- methods ---
    }
}
