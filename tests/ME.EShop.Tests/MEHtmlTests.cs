/*
 * Checks the ME.Html helpers: HSyntax encoding and text joining, link insertion by
 * ME.Utility.Html, and HDocument parsing, text extraction and write-back, with links resolved
 * against the document's Uri.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.FileFormat.Html.Dom;
using ME.Html;
using Xunit;

namespace ME.EShop.Tests
{
    public class MEHtmlTests
    {
        [Fact]
        public void HSyntax_EncodesTextAndKeepsServerTagsOnlyInMex()
        {
            Assert.Equal("a &lt;b&gt; &amp; c", HSyntax.HtmlEncodeNormal("a <b> & c", DocumentType.HTML));
            // In MEX the server tag "<%=x%>" stays as written while other markup is still encoded;
            // the HTML case below encodes the same tag.
            Assert.Equal("<%=x%> &lt;i&gt;", HSyntax.HtmlEncodeNormal("<%=x%> <i>", DocumentType.MEX));
            Assert.Equal("&lt;%=x%&gt;", HSyntax.HtmlEncodeNormal("<%=x%>", DocumentType.HTML));
            // Remark encoding turns each hyphen into "&#45;" so "--" cannot end a comment.
            // Attribute encoding turns the quote into "&quot;".
            Assert.Equal("&#45;&#45;&quot;", HSyntax.HtmlEncodeRemark("--", DocumentType.HTML) + HSyntax.HtmlEncodeAttribute("\"", DocumentType.HTML));
        }

        [Fact]
        public void HSyntax_AddTextSmart_JoinsWithTheStrongestSeparator()
        {
            var list = new List<string>();
            // The CRLF that follows "Nadpis" outranks the WhiteSpace before " text", so the
            // leading space is dropped and CRLF joins the two.
            HSyntax.AddTextSmart("Nadpis", list, HSyntax.TextJoinType.Whatever, HSyntax.TextJoinType.CRLF);
            HSyntax.AddTextSmart(" text", list, HSyntax.TextJoinType.WhiteSpace, HSyntax.TextJoinType.Whatever);
            Assert.Equal("Nadpis\r\ntext", string.Concat(list));
        }

        [Fact]
        public void Utility_AddAnchorsToText_LinksWebAndMailAddresses()
        {
            Assert.Equal("viz <a href=\"http://www.example.test\">www.example.test</a>",
                ME.Utility.Html.AddAnchorsToText("viz www.example.test"));
            Assert.Equal("<a href=\"mailto:info@example.test\">info@example.test</a>", ME.Utility.Html.AddAnchorsToText("info@example.test"));
            // Text that is already inside an anchor is left as it is.
            Assert.Equal("<a href=x>a.b</a>", ME.Utility.Html.AddAnchorsToText("<a href=x>a.b</a>"));
        }

        [Fact]
        public void HDocument_ParsesAndWritesBackHtml()
        {
            string strHtml = "<!DOCTYPE html><html><head><title>A &amp; B</title></head>"
                + "<body><p class=\"x\">Ahoj <b>světe</b><br />dál</p><!-- pozn --><script>if (a < b) x();</script></body></html>";
            HDocument doc = HDocument.CreateFromString(strHtml, new Uri("http://shop.example.test/cz/index.html"), DocumentType.HTML, null);
            HElement p = doc.Root.ChildrenOfType("p").Single();
            // Asking for "CLASS" finds the lowercase attribute, so lookup ignores case.
            Assert.Equal("x", p["CLASS"]);
            // Kids lists only elements; the text nodes "Ahoj" and "dál" are not in it.
            Assert.Equal(new[] { "b", "br" }, p.Kids.Select(a => a.TagNameLower).ToArray());
            Assert.Equal("A & B", doc.Root.ChildrenOfType("title").Single().InnerText(new HNodeStatus()));
            // Write-back must match the input exactly, including the doctype, the comment and the
            // unencoded "<" inside the script.
            Assert.Equal(strHtml, doc.Root.OuterHTML(new HNodeStatus()));
        }

        [Fact]
        public void HElement_InnerText_LineBreakElementBreaksTheLine()
        {
            HDocument doc = HDocument.CreateFromString("<p>Ahoj<br>světe</p>", new Uri("http://shop.example.test/"), DocumentType.HTML, null);
            // br becomes a lone "\r", not "\r\n".
            Assert.Equal("Ahoj\rsvěte", doc.Root.ChildrenOfType("p").Single().InnerText(new HNodeStatus()));
        }

        [Fact]
        public void HDocument_EndTagClosesInnerElementsAndResolvesLinks()
        {
            // "</div>" also closes the open span and i, so "c" and the anchor end up beside the
            // div at root level.
            HDocument doc = HDocument.CreateFromString("<div><span>a<i>b</div>c<a href=\"img/x.png\"><img></a>",
                new Uri("http://shop.example.test/cz/index.html"), DocumentType.HTML, null);
            Assert.Equal(new[] { "div", "a" }, doc.Root.Kids.Select(a => a.TagNameLower).ToArray());
            // The relative href resolves against the /cz/ directory of the document's Uri.
            Assert.Equal("http://shop.example.test/cz/img/x.png", doc.Root.Kids.Last().HRefAbsolute.AbsoluteUri);
            // With CompleteIMGAlt set, write-back adds an empty alt to an img that has none.
            doc.CompleteIMGAlt = true;
            Assert.EndsWith("c<a href=\"img/x.png\"><img alt=\"\" /></a>", doc.Root.OuterHTML(new HNodeStatus()));
        }
    }
}
