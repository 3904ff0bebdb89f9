/*
 * Starts an SMS gateway process on a loopback port for each test instance and points the program's
 * gateway client at it through the SMSBRANA_URL environment variable. Dispose removes the
 * variable, the process and its data folder. xUnit builds a new instance per test, so each test
 * gets its own gateway, login and starting credit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FentaNex.Sys;
using ME.ThirdParty.SMSBrana;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>
    /// Sends through the program's SMS gateway client to the gateway stand-in (stubs/SmsGateway, built by
    /// build/test.sh) on a free 127.0.0.1 port, pointed at by SMSBRANA_URL.
    /// </summary>
    public sealed class SmsGatewayTests : IDisposable
    {
        readonly Process Gateway;
        readonly string DataDir = Path.Combine(Path.GetTempPath(), "sms-data-" + Guid.NewGuid().ToString("N"));

        public SmsGatewayTests()
        {
            // Binding to port 0 lets the system choose a free port; the listener is stopped at
            // once so the gateway can bind that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int nPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            string strDll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/SmsGateway/bin/Debug/net10.0/SmsGateway.dll"));
            // Standard output is redirected so the constructor can wait for the gateway's first
            // line; the credit of 100 is the balance the test's arithmetic starts from.
            Gateway = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{strDll}\" --port {nPort} --data \"{DataDir}\" --login eshop --password tajne --credit 100") { UseShellExecute = false, RedirectStandardOutput = true });
            // The variable is process-wide, so it is set before any Manager is created and cleared
            // again in Dispose.
            Environment.SetEnvironmentVariable("SMSBRANA_URL", $"http://127.0.0.1:{nPort}/smsconnect/http.php");
            // its first line comes once it listens; a connection made while .NET's HttpListener starts crashes it
            if (Gateway.StandardOutput.ReadLine() == null)
                throw new Exception("SMS gateway stand-in did not start");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SMSBRANA_URL", null);
            // A failed Kill is swallowed so that the folder deletion below still runs.
            try { if (!Gateway.HasExited) Gateway.Kill(); } catch { }
            Gateway.Dispose();
            try { Directory.Delete(DataDir, true); } catch { }
        }

        [Fact]
        public void SendSMSRaw_SendsTheQueue_WrongPasswordThrowsTheGatewayError()
        {
            var brana = new Manager();
            Manager.ReturnData ret = brana.SendSMSRaw("Objednavka odeslana", new[] { "+420777111222", "+420777333444" }, "eshop", "tajne");
            Assert.Equal(0, ret.Err);
            Assert.Equal(2, ret.SmsCount);
            // The credit must drop by exactly the reported price from 100; a price of 2 would
            // leave 98.
            Assert.True(ret.Price > 0 && ret.Credit == 100 - ret.Price);

            // The wrong password makes the gateway answer with error 3, which the client raises as
            // an ExceptionMessage instead of returning it in Err.
            var ex = Assert.Throws<ExceptionMessage>(() => brana.SendSMSRaw("Test", new[] { "+420777111222" }, "eshop", "spatne"));
            Assert.Equal("SMS manager - chyba č. 3", ex.Message);
        }
    }
}
