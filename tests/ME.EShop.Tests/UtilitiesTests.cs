/*
 * Tests a set of utility classes in isolation, each test building its own input and reading back
 * the result. Network tests start their own local server on a background thread before making the
 * call and stop it afterwards: a UDP DNS responder on loopback port 53, and HttpListener instances
 * on random ports. The WinForms tests use small nested subclasses (Pokoj, SeznamPokoju, PokojForm,
 * SeznamPokojuView, EditOk) that override the protected hooks and record each call in a Log
 * string. This lets the order of Insert, Update and LoadData calls be asserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ME.Html;

namespace ME.EShop.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void GridFormatter_KeepsColumnOrder_AndShortFormIsReadOnly()
        {
            var gf = new ME.DataGridEx.GridFormatter();
            // The five-argument form leaves the column uneditable, and the trailing true makes the
            // second column editable. Enumeration yields the columns in the order they were added.
            gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
            gf.AddColumnFormatter("Checked", "Použít", typeof(DataGridBoolColumn), 40, true);
            Assert.Equal(new[] { "Nazev", "Checked" }, gf.Select(c => c.Name).ToArray());
            Assert.False(gf.First().CanEdit);
            Assert.True(gf.Last().CanEdit);
        }

        // A DNS server on 127.0.0.1:53 answering A with 192.0.2.7 and MX with two exchanges.
        private static Thread StartFakeDns(int nQueries)
        {
            // The socket is bound here on the calling thread, before the thread starts, so a query
            // sent right after this method returns already finds the port open.
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 53));
            var t = new Thread(() =>
            {
                // Disposing the UdpClient after exactly nQueries replies releases port 53. The
                // thread then ends, which lets the test's Join return.
                using (udp)
                    for (int i = 0; i < nQueries; i++)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] q = udp.Receive(ref from);
                        // The question name starts after the 12-byte DNS header as length-prefixed
                        // labels. Each step jumps over one label, stopping on the zero length byte
                        // that ends the name.
                        int nEnd = 12;
                        while (q[nEnd] != 0) nEnd += q[nEnd] + 1;
                        // The query type follows the name terminator as two bytes, and only its
                        // low byte is read here (1 for A, 15 for MX).
                        int nType = q[nEnd + 2];
                        // The reply starts as a copy of the header plus the question: the name up
                        // to its terminator, then 2 type bytes and 2 class bytes, which is nEnd +
                        // 5 bytes.
                        var r = new List<byte>(q.Take(nEnd + 5));
                        // The two flag bytes are set to mark the message as a response. The
                        // additional-record count is cleared because only the header and question
                        // are copied back.
                        r[2] = 0x81; r[3] = 0x80; r[11] = 0;
                        var answers = new List<byte[]>();
                        if (nType == 1) answers.Add(new byte[] { 192, 0, 2, 7 });
                        // MX answers go out in the order mx2 (preference 20) then mx1 (preference
                        // 10). Any other query type gets no answer.
                        if (nType == 15) { answers.Add(Mx(20, "mx2")); answers.Add(Mx(10, "mx1")); }
                        // The low byte of the answer count is set, so at most 255 answers fit.
                        r[7] = (byte)answers.Count;
                        foreach (byte[] data in answers)
                        {
                            // Each answer names the question by a compression pointer to offset
                            // 12, then gives type, class 1, TTL and a one-byte data length, so
                            // data must stay under 256 bytes.
                            r.AddRange(new byte[] { 0xC0, 12, 0, (byte)nType, 0, 1, 0, 0, 1, 0, 0, (byte)data.Length });
                            r.AddRange(data);
                        }
                        // The reply goes back to the endpoint the query came from, which Receive
                        // filled in.
                        udp.Send(r.ToArray(), r.Count, from);
                    }
            }) { IsBackground = true };
            t.Start();
            return t;
        }

        /// <summary>
        /// Builds MX record data: a two-byte preference whose high byte is zero, so nPref must fit
        /// in a byte. Then comes the host as one label, followed by the label "test" and the root
        /// terminator, so "mx1" becomes mx1.test.
        /// </summary>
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
            // The fake server serves exactly two queries: the A lookup by GetANAME, then the MX
            // query.
            Thread server = StartFakeDns(2);
            Assert.Equal(new[] { "192.0.2.7" }, ME.DNS.Manager.GetANAME(IPAddress.Loopback, "shop.test"));
            ME.DNS.Response response = ME.DNS.AllRecords.Query(IPAddress.Loopback, "shop.test", ME.DNS.EDnsType.MX);
            // The cast fails if any answer is not an MX record.
            var arrMx = response.Answers.Select(a => (ME.DNS.Record.MX)a.Record).ToArray();
            // The answers keep the order the server sent them and are not sorted by preference, so
            // the preference-10 exchange is second.
            Assert.Equal(new[] { "mx2.test", "mx1.test" }, arrMx.Select(m => m.DomainName).ToArray());
            Assert.Equal(10, arrMx[1].Preference);
            // Waits up to five seconds for the server thread to finish and free the port.
            server.Join(5000);
        }
    
        [Fact]
        public void ParserCss_SplitsDeclarations_ButNotInsideQuotesOrBrackets()
        {
            // The ';' inside the quoted url(...) does not split the declaration, and the trailing
            // "bad" with no colon is dropped, leaving two properties.
            var props = ME.Ut.ParserCss.GetPropsFromStatBody("Color: red; background: url('a;b.png'); bad");
            Assert.Equal(2, props.Count);
            Assert.Equal("url('a;b.png')", props["background"]);
            // The property name is matched regardless of case.
            Assert.Equal("red", ME.Ut.ParserCss.GetStyleValue("COLOR:red", "color"));
        }

        [Fact]
        public void RuleSetInner_EditsStyle_AndEmptyStyleWritesNothing()
        {
            // Names are matched regardless of case, and setting null removes a property. A new
            // property goes to the end, so the string becomes width (kept in place), then color,
            // with names written in lower case.
            var css = new ME.Css.RuleSetInner("Width: 10px; height:5px");
            css["WIDTH"] = "20px";
            css["height"] = null;
            css["color"] = "red";
            Assert.Equal("width: 20px; color: red", css.StyleString);
            // A null style string reads back as null, not an empty string.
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
            // The lower bound of 15 ms, under the 20 ms sleep, leaves room for timer resolution.
            Assert.True(span >= TimeSpan.FromMilliseconds(15));
            Thread.Sleep(20);
            // After SwitchOff the span stays frozen through the second sleep.
            Assert.Equal(span, meter.Span);
        }

        [Fact]
        public void Tristate_BothMatchesEither_DefaultMatchesOnlyTrue()
        {
            Assert.True(ME.Tristate.Both.Matches(false) && ME.Tristate.Both.Matches(true));
            // The default value matches neither false here nor true in the test name, unlike Both.
            Assert.False(default(ME.Tristate).Matches(false));
            Assert.False(ME.Tristate.False.Matches(true));
        }
    
        [Fact]
        public void Calculator_EvaluatesWithPriorityBracketsAndVariables()
        {
            // The variable callback returns 250 for "cena" and 0 for any other name.
            Func<string, decimal> vars = name => name == "cena" ? 250m : 0m;
            // Multiplication binds tighter: 3*4 = 12, then 2 + 12 = 14.
            Assert.Equal(14m, ME.Calc.Calculator.Compute("2+3*4", vars));
            // Subtraction is left-associative: (10-2)-3 = 5, not 10-(2-3) = 11.
            Assert.Equal(5m, ME.Calc.Calculator.Compute("10-2-3", vars));
            // Traced: (250+50)/3 = 100, and 100 >= 100 gives 1. Then 250 < 300 gives 1, so 1 && 1
            // gives 1.
            Assert.Equal(1m, ME.Calc.Calculator.Compute("(cena+50)/3 >= 100 && cena < 300", vars));
            Assert.Equal(0m, ME.Calc.Calculator.Compute("", vars));
        }

        [Fact]
        public void Calculator_RejectsBadSyntax()
        {
            // Covers, in turn, an unclosed bracket, a missing right operand and an unknown
            // character.
            Assert.Throws<ME.Calc.ExceptionSyntaxError>(() => ME.Calc.Calculator.Compute("(1+2", a => 0m));
            Assert.Throws<ME.Calc.ExceptionSyntaxError>(() => ME.Calc.Calculator.Compute("1+", a => 0m));
            Assert.Throws<ME.Calc.ExceptionSyntaxError>(() => ME.Calc.Calculator.Compute("1 # 2", a => 0m));
        }

        [Fact]
        public void Csv_ReadsHeaderAndRows_CommaInQuotesStaysInValue()
        {
            // The first line is the header, and TrimQuotes removes the quotes so the quoted comma
            // stays in the value. CountLines counts the two data rows, not the header.
            var csv = new ME.FileFormat.CSV { SplitChar = ',', TrimQuotes = true };
            csv.LoadFromString("Nazev,Cena\r\n\"Stul, dub\",1200\r\nZidle,300");
            Assert.Equal(2, csv.CountLines);
            Assert.Equal("Stul, dub", csv[0, "Nazev"]);
            Assert.Equal("300", csv[1, "Cena"]);
        }

        [Fact]
        public void HtmlDoc_ParsesPage_AndWidthComesFromStyleFirst()
        {
            // The img has both a width attribute (10) and a style width (20px).
            ME.Html.Doc doc = ME.Html.Doc.CreateFromString("<html><head><title>Obchod</title></head><body><img src='a.png' width='10' style='width: 20px'><p>Ahoj</p></body></html>");
            Assert.Equal("Obchod", doc.TITLE);
            ME.Html.Element img = doc.GetFirstElementOfType("img");
            // The style value wins while present.
            Assert.Equal("20px", img.WIDTH);
            img.Style["width"] = null;
            // Clearing the style width through the Style indexer falls back to the attribute.
            Assert.Equal("10", img.WIDTH);
            Assert.Equal("Ahoj", doc.GetFirstElementOfType("p").InnerTextTrim);
        }

        [Fact]
        public void SuperSession_SubmitsFormFieldsWithCookie()
        {
            var listener = new HttpListener();
            // The port is picked at random from 20000-40000, and the server answers exactly two
            // requests: the GET of the page, then the form POST.
            int nPort = new Random().Next(20000, 40000);
            string strBase = "http://127.0.0.1:" + nPort + "/";
            listener.Prefixes.Add(strBase);
            listener.Start();
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx;
                    // Stopping the listener makes GetContext throw HttpListenerException, which
                    // ends the thread if a request never comes.
                    try { ctx = listener.GetContext(); } catch (HttpListenerException) { return; }
                    string strBody;
                    if (ctx.Request.HttpMethod == "GET")
                    {
                        // The cookie is set only on the GET, so it shows up in the POST only if
                        // the session stored it.
                        ctx.Response.Headers.Add("Set-Cookie", "sid=42; path=/");
                        strBody = "<html><body><form action='check' method='post'><input name='uri' value=''><input type='hidden' name='lang' value='cs'><input type='submit' name='go' value='Go'></form></body></html>";
                    }
                    else
                    {
                        string strPosted = new System.IO.StreamReader(ctx.Request.InputStream).ReadToEnd();
                        // Echoes the posted body and the Cookie header, with '&' replaced by
                        // spaces so all fields land in one paragraph.
                        strBody = "<html><body><p id='r'>" + (strPosted + "|" + ctx.Request.Headers["Cookie"]).Replace("&", " ") + "</p></body></html>";
                    }
                    byte[] arr = System.Text.Encoding.UTF8.GetBytes(strBody);
                    ctx.Response.ContentType = "text/html; charset=utf-8";
                    ctx.Response.OutputStream.Write(arr, 0, arr.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                var session = new ME.Http.SuperSession();
                // Navigate fetches the page, parses its forms and records the cookie.
                ME.Http.SuperForm form = session.Navigate(strBase + "page").Forms[0];
                form["uri"] = "http://shop.test/a b";
                ME.Http.SuperPage result = form.Submit();
                // The uri value comes back percent-encoded (':' to %3A, '/' to %2F, space to %20)
                // and the hidden lang field is included. The submit field "go" is absent, and the
                // cookie comes back as "sid=42;".
                Assert.Equal("uri=http%3A%2F%2Fshop.test%2Fa%20b lang=cs|sid=42;", result.Doc.GetFirstElementOfType("p").InnerTextTrim);
            }
            finally { listener.Stop(); }
        }
    
        public class TypPokoje { public string Nazev { get; set; } }

        /// <summary>
        /// A data object whose Insert, Update and Delete only append I, U or D to Log, so a test
        /// can read which operations ran and in what order. CloneX returns a shallow copy, and the
        /// combo text is Cislo.
        /// </summary>
        public class Pokoj : ME.WinForm.IDataObjectBase
        {
            public int ID { get; set; }
            public string Cislo { get; set; }
            public TypPokoje Typ { get; set; }
            public bool Volny { get; set; }
            public string Log = "";
            public void Insert() => Log += "I";
            public void Update() => Log += "U";
            public void Delete() => Log += "D";
            public ME.WinForm.IDataObjectBase CloneX() => (Pokoj)MemberwiseClone();
            public string NazevDoComba => Cislo;
        }

        /// <summary>
        /// Feeds the grid base class: GetDataSource ignores the filter and returns Data. Grid
        /// exposes the protected dataGrid, and Fill runs RefreshData.
        /// </summary>
        private class SeznamPokoju : ME.WinForm.FormFullDataGrid
        {
            public Pokoj[] Data;
            protected override ME.DataGridEx.GridFormatter GridFormatter
            {
                get
                {
                    var gf = new ME.DataGridEx.GridFormatter();
                    gf.AddColumnFormatter("Cislo", "Č. pokoje", typeof(DataGridTextBoxColumn), 40);
                    // A dotted key reads through the Typ object to its Nazev.
                    gf.AddColumnFormatter("Typ.Nazev", "Typ pokoje", typeof(DataGridTextBoxColumn), 80);
                    gf.AddColumnFormatter("Volny", "Volný", typeof(DataGridBoolColumn), 40, true);
                    return gf;
                }
            }
            protected override object[] GetDataSource(Func<object, bool> funWhere) => Data;
            public ME.DataGridEx.DataGridView Grid => dataGrid;
            public void Fill() => RefreshData();
        }

        [Fact]
        public void FormFullDataGrid_FillsGridByGridFormatter_DottedKeyReadsThrough()
        {
            var typ = new TypPokoje { Nazev = "Dvojlůžkový" };
            using (var seznam = new SeznamPokoju { Data = new[] { new Pokoj { ID = 1, Cislo = "101", Typ = typ }, new Pokoj { ID = 2, Cislo = "102", Typ = typ, Volny = true } } })
            {
                seznam.Fill();
                Assert.Equal(2, seznam.Grid.Rows.Count);
                Assert.Equal("Dvojlůžkový", seznam.Grid.Rows[0]["Typ.Nazev"]);
                Assert.Equal(true, seznam.Grid.Rows[1]["Volny"]);
                // The grid row indexer returns the very object from Data, not a copy.
                Assert.Same(seznam.Data[1], seznam.Grid[1]);
                // Columns added without the editable flag come out read-only.
                Assert.True(seznam.Grid.GetColumn("Cislo").ReadOnly);
                Assert.False(seznam.Grid.GetColumn("Volny").ReadOnly);
            }
        }

        private class PokojForm : ME.WinForm.FormEditBase
        {
            public string Nazev;
            /// <summary>
            /// SaveData copies the Nazev field into the object's Cislo.
            /// </summary>
            public override void SaveData(ME.WinForm.IDataObjectBase obj, bool bJustChecking) => ((Pokoj)obj).Cislo = Nazev;
            protected override void CheckData(bool bIsCanceling)
            {
                // The check runs only when not canceling, and a null Nazev stops the save with an
                // ExceptionMessage.
                if (!bIsCanceling && Nazev == null) throw new FentaNex.Sys.ExceptionMessage("Nastavte číslo");
            }
            protected override void Insert(ME.WinForm.IDataObjectBase objData) => ((Pokoj)objData).Insert();
            protected override void Update(ME.WinForm.IDataObjectBase objData) => ((Pokoj)objData).Update();
            /// <summary>
            /// Sets the protected current object, new flag and no-save flag that SaveDialog reads,
            /// then runs it.
            /// </summary>
            public bool Save(Pokoj p, bool bNew, bool bNoSave) { objCurrent = p; bIsNew = bNew; this.bNoSave = bNoSave; return SaveDialog(); }
        }

        [Fact]
        public void FormEditBase_SaveDialog_ChecksThenInsertsOrUpdates()
        {
            using (var form = new PokojForm())
            {
                var p = new Pokoj();
                // With Nazev still null the check throws before any Insert, so the Log stays
                // empty.
                Assert.Throws<FentaNex.Sys.ExceptionMessage>(() => form.Save(p, true, false));
                Assert.Equal("", p.Log);
                form.Nazev = "7";
                form.Save(p, true, false);
                form.Save(p, false, false);
                form.Save(p, false, true);
                // The new-object save calls Insert and the existing-object save calls Update. With
                // bNoSave set neither runs, which gives exactly "IU".
                Assert.Equal("IU", p.Log);
                Assert.Equal("7", p.Cislo);
            }
        }
    
        [Fact]
        public void UtElement_ToHTMLAfterReadingInnerHTML_KeepsTheEntities()
        {
            var ph = new ME.Ut.ParserHtml();
            ph.Init("<p>a &lt;b&gt;</p>");
            ME.Ut.Element elem = ph.GetNextElement();
            // InnerHTML returns the entities decoded.
            Assert.Equal("a <b>", elem.InnerHTML);
            // ToHTML encodes them again, reproducing the source markup.
            Assert.Equal("<p>a &lt;b&gt;</p>", elem.ToHTML());
        }

        [Fact]
        public void FileInfoList_CreateXmlDoc_ListsTheAddedFiles()
        {
            var ticket = new ME.Ut.FileTicket();
            // Builds the ticket from a path and three bytes held in memory, so the Length
            // attribute reads "3".
            ticket.InitFromMemory("\\a.txt", new byte[] { 1, 2, 3 });
            var list = new ME.Ut.FileInfoList("shop");
            list.AddFile(ticket);
            var file = list.CreateXmlDoc().SelectSingleNode("/Files/File") as System.Xml.XmlElement;
            Assert.Equal(("\\a.txt", "3"), (file?.GetAttribute("Path"), file?.GetAttribute("Length")));
        }

        [Fact]
        public void UtObj_GetDecimal_AcceptsCommaOrPointAndSpaces_ElseDefault()
        {
            // Spaces are dropped and a comma is read as the decimal mark, so "1 234,5" becomes
            // 1234.5. Unparsable text returns the given default.
            Assert.Equal(1234.5m, ME.Ut.Obj.GetDecimal("1 234,5"));
            Assert.Equal(1.5m, ME.Ut.Obj.GetDecimal("1.5"));
            Assert.Equal(7m, ME.Ut.Obj.GetDecimal("abc", 7m));
            // Returns the text between the first "<" and the following ">".
            Assert.Equal("jan@shop.test", ME.Ut.Text.ParseStringBetween("Jan <jan@shop.test>", "<", ">"));
        }
    
        [Fact]
        public void Xml_XsdDateTimeAppliesOffset_AndFindOrCreateChildAddsOnce()
        {
            // 10:15:30 minus the +01:30 offset gives 08:45:30. The .250 fraction is absent from
            // the expected value, and a space in place of 'T' is refused.
            Assert.Equal(new DateTime(2024, 3, 1, 8, 45, 30), ME.Xml.Xsd.GetDateTime("2024-03-01T10:15:30.250+01:30"));
            Assert.Throws<Exception>(() => ME.Xml.Xsd.GetDateTime("2024-03-01 10:15:30"));

            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<result><status>0</status></result>");
            var text = ME.Ut.Xml.FindOrCreateChild(doc, "/result", "text", System.Xml.XmlNodeType.Element);
            // The second call finds the child the first one created and adds no new one, leaving
            // status and text as the two children.
            Assert.Same(text, ME.Ut.Xml.FindOrCreateChild(doc, "/result", "text", System.Xml.XmlNodeType.Element));
            Assert.Equal(2, ME.Ut.Xml.GetAllElements(doc, "/result/*").Length);
        }
    
        private class EditOk : ME.WinForm.FormBase
        {
            /// <summary>
            /// Answers OK at once without showing anything, so the edit counts as confirmed.
            /// </summary>
            public override DialogResult ShowEdit(object obj, object objInfo) => DialogResult.OK;
        }

        private class SeznamPokojuView : ME.WinForm.FormDataGridView
        {
            public Pokoj[] Data;
            public string Log = "";
            /// <summary>
            /// Columns are defined between EnterDesignMode and FinishDesignMode, then the rows are
            /// added. "L" marks each load.
            /// </summary>
            protected override void LoadData()
            {
                DataGrid.EnterDesignMode();
                DataGrid.AddTextColumn("Cislo", 40);
                DataGrid.AddObjectColumn(typeof(Pokoj));
                DataGrid.FinishDesignMode();
                DataGrid.AddDataArray(Data);
                Log += "L";
            }
            protected override ME.WinForm.FormBase CreateEditingForm() => new EditOk();
            /// <summary>
            /// Logs "U" plus the room number of the object whose row is refreshed.
            /// </summary>
            protected override void UpdateDataGrid(ME.WinForm.IDataObjectBase objBase) => Log += "U" + ((Pokoj)objBase).Cislo;
            /// <summary>
            /// Passing null asks for the currently selected row to be edited.
            /// </summary>
            public void Open() => ShowEditForm(null);
            public void Fill() => LoadData();
        }

        [Fact]
        public void FormDataGridView_EditOfSelectedRowUpdatesThatRow()
        {
            using (var seznam = new SeznamPokojuView { Data = new[] { new Pokoj { ID = 1, Cislo = "101" }, new Pokoj { ID = 2, Cislo = "102" } } })
            {
                seznam.Show();
                seznam.Fill();
                seznam.Open();
                seznam.Close();
                // "LU101" shows one load (from Fill, not from Show), then an update of the first
                // row, which is selected after loading, with no reload after the edit.
                Assert.Equal("LU101", seznam.Log);
            }
        }
    
        [Fact]
        public void HttpClientHtmlDoc_DownloadsPageAsDoc_FromLocalServer()
        {
            var listener = new HttpListener();
            // One request is served, on a random port from 40001-60000.
            string strBase = "http://127.0.0.1:" + new Random().Next(40001, 60000) + "/";
            listener.Prefixes.Add(strBase);
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    HttpListenerContext ctx = listener.GetContext();
                    byte[] arr = System.Text.Encoding.UTF8.GetBytes("<html><head><title>Košík</title></head></html>");
                    ctx.Response.ContentType = "text/html; charset=utf-8";
                    ctx.Response.OutputStream.Write(arr, 0, arr.Length);
                    ctx.Response.Close();
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true };
            server.Start();
            try
            {
                ME.Html.Doc doc = FentaNex.Net.HttpClient_HtmlDoc.Download(strBase + "kosik");
                // The title's non-ASCII characters come through the UTF-8 charset in the content
                // type.
                Assert.Equal("Košík", doc.TITLE);
                // The document keeps the address it was downloaded from.
                Assert.Equal(strBase + "kosik", doc.URL);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void Connector_CheckDomainName_RejectsWwwBadCharsAndFirstLevel()
        {
            ME.MarketServer.Connector.CheckDomainName("obchod-1.example");
            Assert.Throws<Exception>(() => ME.MarketServer.Connector.CheckDomainName("www.obchod.example"));
            Assert.Throws<Exception>(() => ME.MarketServer.Connector.CheckDomainName("obchod_1.example"));
            Assert.Throws<Exception>(() => ME.MarketServer.Connector.CheckDomainName("example"));
        }
    
        [Fact]
        public void HtmlDoc_FromEditorDocument_KeepsMarkupAndAddress()
        {
            // Builds an mshtml document from markup and an address, then converts it with the
            // HtmlDoc extension.
            mshtml.IHTMLDocument2 ax = new mshtml.HTMLDocumentClass("<html><head><title>Stránka</title></head><body><p>x</p></body></html>", "http://127.0.0.1/stranka");
            ME.Html.Doc doc = ax.HtmlDoc();
            Assert.Equal("Stránka", doc.TITLE);
            Assert.Equal("http://127.0.0.1/stranka", doc.URL);
        }
    
        [Fact]
        public void PageHitAnalysis_ReadsOnly21FieldLines_RefererFromRParam()
        {
            // The line has 21 space-separated fields. Counting from 0, fields 0-1 are date and
            // time, field 6 carries the referer in its r parameter, field 9 is the IP and field 13
            // the URL.
            string strHit = "2024-05-06 13:14:15 f2 f3 f4 f5 /c.gif?r=http%3A%2F%2Fhledej.test%2F f7 f8 10.0.0.9 f10 f11 f12 /zbozi.html f14 f15 f16 f17 f18 f19 f20";
            var hits = new MarketManager.PageHitAnalysis().GetPageHits(strHit + "\r\nkratky radek\r\n");
            // The two-field line and the trailing empty line are skipped.
            Assert.Single(hits);
            var hit = (MarketManager.PageHit)hits[0];
            Assert.Equal("10.0.0.9", hit.strIP);
            Assert.Equal("/zbozi.html", hit.strURL);
            Assert.Equal("http://hledej.test/", hit.strReferer);
            // Only the date part of the first field is kept, without the time.
            Assert.Equal(new DateTime(2024, 5, 6), hit.date);
        }
    
        [Fact]
        public void ComboEx_SetCombo_SelectsObject_NullMemberStandsForNone()
        {
            var p1 = new Pokoj { ID = 1, Cislo = "101" };
            var p2 = new Pokoj { ID = 2, Cislo = "102" };
            using (var combo = new ME.WinForm.ComboEx())
            {
                // The none text is added as the first item, so two objects give three items.
                ME.WinForm.Util.SetCombo(combo, new[] { p1, p2 }, p2, "-- nedefinováno --");
                Assert.Equal(3, combo.Items.Count);
                Assert.Same(p2, combo.Value);
                ME.WinForm.Util.SetCombo(combo, new[] { p1, p2 }, null, "-- nedefinováno --");
                // A null value selects that first item, and Value then reads null.
                Assert.Equal(0, combo.SelectedIndex);
                Assert.Null(combo.Value);
            }
        }

        [Fact]
        public void Csv_SetValue_FillsColumnOfShortRow()
        {
            var csv = new ME.FileFormat.CSV { SplitChar = ',' };
            csv.LoadFromString("Nazev,Cena\r\nZidle");
            // Row 0 has only its Nazev field, and SetValue still fills its Cena.
            csv.SetValue("Cena", 0, "300");
            Assert.Equal("300", csv[0, "Cena"]);
        }

        [Fact]
        public void CookieCollection_AttributeAfterValue_KeepsCookieNameAndValue()
        {
            var cookies = new ME.Http.CookieCollection();
            // Max-Age and path after the value do not replace the cookie's own name and value.
            cookies.Add("sid=42; Max-Age=3600; path=/", "http://shop.test/a");
            Assert.Equal("sid=42;", cookies.GetCookieString("http://shop.test/b"));
        }

        [Fact]
        public void CookieCollection_SendsCookieOnlyToItsHostAndSecureOnlyOverHttps()
        {
            var cookies = new ME.Http.CookieCollection();
            cookies.Add("sid=42; path=/", "http://shop.test/a");
            cookies.Add("key=7; path=/; secure", "https://shop.test/a");
            Assert.Equal("sid=42;", cookies.GetCookieString("http://shop.test/b"));
            // The secure cookie is sent only over https, listed before the other one.
            Assert.Equal("key=7; sid=42;", cookies.GetCookieString("https://shop.test/b"));
            // For a host with no cookies the result is null, not an empty string.
            Assert.Null(cookies.GetCookieString("https://other.test/b"));
        }

        [Fact]
        public void HtmlDoc_EndTagOfAncestor_ClosesUnclosedChild()
        {
            ME.Html.Doc doc = ME.Html.Doc.CreateFromString("<html><body><div><span>a</div><p>b</p></body></html>");
            // The </div> also closes the unclosed span, so p becomes a child of body and not of
            // span or div.
            Assert.Equal("body", doc.GetFirstElementOfType("p").Parent.TagName);
        }
    }
}
