using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ME.EShop.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void GridFormatter_KeepsColumnOrder_AndShortFormIsReadOnly()
        {
            var gf = new ME.DataGridEx.GridFormatter();
            gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
            gf.AddColumnFormatter("Checked", "Použít", typeof(DataGridBoolColumn), 40, true);
            Assert.Equal(new[] { "Nazev", "Checked" }, gf.Select(c => c.Name).ToArray());
            Assert.False(gf.First().CanEdit);
            Assert.True(gf.Last().CanEdit);
        }

        // A DNS server on 127.0.0.1:53 answering A with 192.0.2.7 and MX with two exchanges.
        private static Thread StartFakeDns(int nQueries)
        {
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 53));
            var t = new Thread(() =>
            {
                using (udp)
                    for (int i = 0; i < nQueries; i++)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] q = udp.Receive(ref from);
                        int nEnd = 12;
                        while (q[nEnd] != 0) nEnd += q[nEnd] + 1;
                        int nType = q[nEnd + 2];
                        var r = new List<byte>(q.Take(nEnd + 5));
                        r[2] = 0x81; r[3] = 0x80; r[11] = 0;
                        var answers = new List<byte[]>();
                        if (nType == 1) answers.Add(new byte[] { 192, 0, 2, 7 });
                        if (nType == 15) { answers.Add(Mx(20, "mx2")); answers.Add(Mx(10, "mx1")); }
                        r[7] = (byte)answers.Count;
                        foreach (byte[] data in answers)
                        {
                            r.AddRange(new byte[] { 0xC0, 12, 0, (byte)nType, 0, 1, 0, 0, 1, 0, 0, (byte)data.Length });
                            r.AddRange(data);
                        }
                        udp.Send(r.ToArray(), r.Count, from);
                    }
            }) { IsBackground = true };
            t.Start();
            return t;
        }

        private static byte[] Mx(int nPref, string strHost)
        {
            var b = new List<byte> { 0, (byte)nPref, (byte)strHost.Length };
            b.AddRange(System.Text.Encoding.ASCII.GetBytes(strHost));
            b.AddRange(new byte[] { 4, (byte)'t', (byte)'e', (byte)'s', (byte)'t', 0 });
            return b.ToArray();
        }

        [Fact]
        public void Dns_QueriesGivenServer_AndReadsARecordsAndMx()
        {
            Thread server = StartFakeDns(2);
            Assert.Equal(new[] { "192.0.2.7" }, ME.DNS.Manager.GetANAME(IPAddress.Loopback, "shop.test"));
            ME.DNS.Response response = ME.DNS.AllRecords.Query(IPAddress.Loopback, "shop.test", ME.DNS.EDnsType.MX);
            var arrMx = response.Answers.Select(a => (ME.DNS.Record.MX)a.Record).ToArray();
            Assert.Equal(new[] { "mx2.test", "mx1.test" }, arrMx.Select(m => m.DomainName).ToArray());
            Assert.Equal(10, arrMx[1].Preference);
            server.Join(5000);
        }
    
        [Fact]
        public void ParserCss_SplitsDeclarations_ButNotInsideQuotesOrBrackets()
        {
            var props = ME.Ut.ParserCss.GetPropsFromStatBody("Color: red; background: url('a;b.png'); bad");
            Assert.Equal(2, props.Count);
            Assert.Equal("url('a;b.png')", props["background"]);
            Assert.Equal("red", ME.Ut.ParserCss.GetStyleValue("COLOR:red", "color"));
        }

        [Fact]
        public void RuleSetInner_EditsStyle_AndEmptyStyleWritesNothing()
        {
            var css = new ME.Css.RuleSetInner("Width: 10px; height:5px");
            css["WIDTH"] = "20px";
            css["height"] = null;
            css["color"] = "red";
            Assert.Equal("width: 20px; color: red", css.StyleString);
            Assert.Null(new ME.Css.RuleSetInner(null).StyleString);
        }
    
        [Fact]
        public void MeterSuspendable_CountsOnlyWhileSwitchedOn()
        {
            var meter = new ME.Time.MeterSuspendable();
            meter.SwitchOn();
            Thread.Sleep(20);
            meter.SwitchOff();
            TimeSpan span = meter.Span;
            Assert.True(span >= TimeSpan.FromMilliseconds(15));
            Thread.Sleep(20);
            Assert.Equal(span, meter.Span);
        }

        [Fact]
        public void Tristate_BothMatchesEither_DefaultMatchesOnlyTrue()
        {
            Assert.True(ME.Tristate.Both.Matches(false) && ME.Tristate.Both.Matches(true));
            Assert.False(default(ME.Tristate).Matches(false));
            Assert.False(ME.Tristate.False.Matches(true));
        }
    }
}
