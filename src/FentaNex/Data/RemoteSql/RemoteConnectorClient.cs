using FentaNex.Net;
using FentaNex.Web;
using System;

namespace FentaNex.Data.RemoteSql
{
    /// <summary>
    /// Klient vzdáleného SQL: pošle <see cref="TransactionRequest"/> (JSON) webovému serveru
    /// obchodu přes HTTP POST a odpověď (<see cref="TransactionResponse"/>) rozdá požadavkům.
    /// </summary>
    public class RemoteConnectorClient
    {
        /// <summary>
        /// Bez serveru - RunRemote vyhodí NotImplementedException.
        /// </summary>
        public static readonly RemoteConnectorClient NotImplemented = new RemoteConnectorClient(null);

        public string URL { get; }

        public RemoteConnectorClient(string strURL)
        {
            URL = strURL;
        }

        public void RunRemote(TransactionRequest transactionRequest)
        {
            if (URL == null) throw new NotImplementedException(nameof(RemoteConnectorClient));

            transactionRequest.SetRequestsID();
            byte[] arrResponse = HttpClient.UploadBytes_DownloadBytes(URL, transactionRequest.SaveToBytes(), EMimeType.JSON, null);
            // Konstruktor kontroluje chybu ze serveru a předá odpovědi požadavkům.
            new TransactionResponse(arrResponse, transactionRequest);
        }
    }
}
