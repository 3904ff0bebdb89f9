using System;
using System.Linq;
using FentaNex.FileFormat.Html.CodeGen;
using Xunit;

namespace ME.EShop.Tests
{
    public class HtmlTests
    {
        [Fact]
        public void Generate_BlockElementOnOwnLines_InlineTextEncoded()
        {
            var div = new DIV("d1", "box") { InnerElements = { new A(HRef: "x.html", InnerText: "a&b") } };
            Assert.Equal("<div id=\"d1\" class=\"box\">\n<a href=\"x.html\">a&amp;b</a>\n</div>\n", div.OuterHTML);
            // Content is set once: text over existing content throws.
            Assert.Throws<Exception>(() => new DIV { InnerHTML = "<b>x</b>", InnerText = "y" });
        }
    }
}
