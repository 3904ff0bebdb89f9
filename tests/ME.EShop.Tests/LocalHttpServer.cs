/*
 * Runs a loopback HTTP server for tests. The constructor picks a free port and starts the
 * listener. A background task then serves requests one at a time, passing the handler the request,
 * its whole body and the response, so the handler can set a status code. Dispose closes the
 * listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ME.EShop.Tests
{
    /// <summary>
    /// HttpListener on 127.0.0.1 (free port) answering each request with the handler's bytes.
    /// </summary>
    sealed class LocalHttpServer : IDisposable
    {
        readonly HttpListener Listener = new HttpListener();
        public readonly string Url;

        public LocalHttpServer(Func<HttpListenerRequest, byte[], HttpListenerResponse, byte[]> funHandle)
        {
            // Port 0 lets the system pick a free port. The TCP listener is stopped at once so
            // HttpListener can take that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int nPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            Url = $"http://127.0.0.1:{nPort}/";
            Listener.Prefixes.Add(Url);
            Listener.Start();
            Task.Run(() =>
            {
                while (Listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once Dispose closes the listener, and returning here ends
                    // the serving task.
                    try { ctx = Listener.GetContext(); } catch { return; }
                    byte[] arrBody;
                    using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); arrBody = ms.ToArray(); }
                    byte[] arrAnswer = funHandle(ctx.Request, arrBody, ctx.Response);
                    ctx.Response.OutputStream.Write(arrAnswer, 0, arrAnswer.Length);
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose() => Listener.Close();
    }
}
