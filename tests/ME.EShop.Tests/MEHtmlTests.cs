using System.Collections.Generic;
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
            Assert.Equal("<%=x%> &lt;i&gt;", HSyntax.HtmlEncodeNormal("<%=x%> <i>", DocumentType.MEX));
            Assert.Equal("&lt;%=x%&gt;", HSyntax.HtmlEncodeNormal("<%=x%>", DocumentType.HTML));
            Assert.Equal("&#45;&#45;&quot;", HSyntax.HtmlEncodeRemark("--", DocumentType.HTML) + HSyntax.HtmlEncodeAttribute("\"", DocumentType.HTML));
        }

        [Fact]
        public void HSyntax_AddTextSmart_JoinsWithTheStrongestSeparator()
        {
            var list = new List<string>();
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
            Assert.Equal("<a href=x>a.b</a>", ME.Utility.Html.AddAnchorsToText("<a href=x>a.b</a>"));
        }
    }
}
