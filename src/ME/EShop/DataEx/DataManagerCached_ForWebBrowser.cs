/*
 * Creates a cached data manager for the desktop client, either after a login dialog or from given
 * credentials. CreateAndLogin collects the address, name and password and hands them to
 * CreateAndCheckPassword, which builds the manager with Create, checks the password and
 * initializes Status. Create only wires the objects: a Shopconnect client wrapped by
 * DataManagerCached, both sharing one status feeder, with a Notifier relaying image-creation
 * callbacks once the cached manager exists.
 */
using FentaNex;

using ME.EShop.DataEx;
using ME.EShop.Forms;
using ME.EShop;
using FentaNex.Cms.WebServer;
using ME.EShop.Data;

using FentaNex.IO;
using FentaNex.Data.RemoteSql;

namespace ME.EShop.DataEx
{
    public static class DataManagerCached_ForWebBrowser
    {
        public static DataManagerCached CreateAndLogin( bool bSilentMode, string strWebRequired = null )
        {
            using ( Login o = new Login() )
            {
                string WebURL, strUserName, strPassword;
                // Returns null when RunLogin returns false, without creating any manager.
                if ( !o.RunLogin( out WebURL, out strUserName, out strPassword, bSilentMode, strWebRequired ) ) return null;

                return CreateAndCheckPassword( WebURL, strUserName, strPassword );
            }
        }

        public static DataManagerCached CreateAndCheckPassword( string WebURL, string strUserName, string strPassword )
        {
            CurrentStatusFeederData source = new CurrentStatusFeederData();
            var feeder = source.CreateFeeder( ()=>null );
            // The feeder's source is given the manager only after Create returns, since the
            // manager needs the feeder to be built.
            DataManagerCached dataManagerCached = Create( WebURL, strUserName, strPassword, feeder );
            source.DataSource = dataManagerCached;

            UserGroup userGroup = Shopconnect.ProcessCheckPassword( WebURL, strUserName, strPassword, dataManagerCached );
            dataManagerCached.Status.Init( strUserName, userGroup, dataManagerCached );

            return dataManagerCached;
        }


        /// <summary>
        /// Does not check the password or call Status.Init; of the methods here, only
        /// CreateAndCheckPassword does both after calling this.
        /// </summary>
        public static DataManagerCached Create( string WebURL, string strUserName, string strPassword, CurrentStatusFeeder StatusFeeder )
        {
            WebURL = Path.AddHTTPtoURL( WebURL );

            var notifier = new Notifier( );

            // This variant uses no remote connector; the placeholder instance is passed to
            // DataManagerCached.
            RemoteConnectorClient rc = RemoteConnectorClient.NotImplemented;

            DataExClassFactory dataExClassFactory = new DataExClassFactory();

            var shopconnect = new Shopconnect( 
                WebURL, strUserName, strPassword,
                notifier.NotifyImageOriginalCreated,
                notifier.NotifyImageVersionCreated );

            DataManager_Shopconnect_Client dataManagerClient = new DataManager_Shopconnect_Client( shopconnect, dataExClassFactory );
            dataManagerClient.Status = new Status( dataManagerClient, WebURL, StatusFeeder );

            DataManagerCached dataManagerCached = new DataManagerCached( dataManagerClient, dataExClassFactory, rc );
            dataManagerCached.Status = new Status( dataManagerCached, WebURL, StatusFeeder );

            dataExClassFactory.DataSource = dataManagerCached;
            shopconnect.SetDataSourceCached( dataManagerCached );

            notifier.DataManagerCached = dataManagerCached;

            return dataManagerCached;
        }

        class Notifier
        {
            public DataManagerCached DataManagerCached;

            public void NotifyImageOriginalCreated( ImageOriginal image ) => DataManagerCached.NotifyImageOriginalCreated( image );
            public void NotifyImageVersionCreated( ImageVersion imageVersion ) => DataManagerCached.NotifyImageVersionCreated( imageVersion );
        }


    }

}
