/*
 * Builds a cached data manager for command-line use and logs it in. A client manager talks to the
 * shop through Shopconnect, and a DataManagerCached wraps it; each gets its own Status fed by the
 * same status feeder. Because Shopconnect needs image callbacks before the cached manager exists,
 * a small Notifier forwards them and is given the cached manager as the last step.
 */
using ME.EShop.DataEx;
using ME.EShop;
using FentaNex.Cms.WebServer;
using ME.EShop.Data;

using FentaNex.IO;
using FentaNex.Data.RemoteSql;

namespace ME.EShop.DataEx
{
    public static class DataManagerCached_ForCommandLineApps
    {
        /// <summary>
        /// RemoteConnectorClient defaults to null and is passed unchanged to DataManagerCached.
        /// </summary>
        public static DataManagerCached Create( string WebURL, string UserName, string Password, RemoteConnectorClient RemoteConnectorClient = null )
        {
            WebURL = FentaNex.IO.Path.AddHTTPtoURL( WebURL );

            CurrentStatusFeederData source = new CurrentStatusFeederData();
            // The feeder's source gets its DataSource only after the cached manager is built
            // below.
            var feeder = source.CreateFeeder( () => null );

            var notifier = new Notifier();

            DataExClassFactory dataExClassFactory = new DataExClassFactory();

            var shopconnect = new Shopconnect(
                WebURL, UserName, Password,
                notifier.NotifyImageOriginalCreated,
                notifier.NotifyImageVersionCreated );

            DataManager_Shopconnect_Client dataManagerClient = new DataManager_Shopconnect_Client( shopconnect, dataExClassFactory );
            dataManagerClient.Status = new Status( dataManagerClient, WebURL, feeder );

            DataManagerCached dataManagerCached = new DataManagerCached( dataManagerClient, dataExClassFactory, RemoteConnectorClient );
            dataManagerCached.Status = new Status( dataManagerCached, WebURL, feeder );
            source.DataSource = dataManagerCached;


            dataExClassFactory.DataSource = dataManagerCached;
            shopconnect.SetDataSourceCached( dataManagerCached );

            // The password is checked against the fully wired cached manager, and the resulting
            // user group initializes its Status.
            UserGroup userGroup = Shopconnect.ProcessCheckPassword( WebURL, UserName, Password, dataManagerCached );
            dataManagerCached.Status.Init( UserName, userGroup, dataManagerCached );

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
