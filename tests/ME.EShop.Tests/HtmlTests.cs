/*
 * Checks the FentaNex HTML code generator and DOM parser: elements built in code and written out,
 * markup parsed into a tree and written back, content replaced, and how stray or self-closing end
 * tags are handled. Each test builds its own objects, with no fixture and no shared state.
 */
using System;
using System.Linq;
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.FileFormat.Html.Dom;
using FentaNex.Sys;
using Xunit;

namespace ME.EShop.Tests
{
    public class HtmlTests
    {
        [Fact]
        public void Generate_BlockElementOnOwnLines_InlineTextEncoded()
        {
            // The expected output shows DIV's two arguments becoming id and class. The block
            // element takes its own lines, while the inline anchor stays on one line with "&"
            // encoded as "&amp;".
            var div = new DIV("d1", "box") { InnerElements = { new A(HRef: "x.html", InnerText: "a&b") } };
            Assert.Equal("<div id=\"d1\" class=\"box\">\n<a href=\"x.html\">a&amp;b</a>\n</div>\n", div.OuterHTML);
            // Content is set once: text over existing content throws.
            Assert.Throws<Exception>(() => new DIV { InnerHTML = "<b>x</b>", InnerText = "y" });
        }

        [Fact]
        public void Parse_BuildsTreeAndWritesItBack()
        {
            // Three things differ between input and write-back: the unquoted class gets quotes,
            // the bare br is closed as "<br />", and the comment is kept as it was.
            var doc = Document.CreateFromString("<html><head><title>T</title></head><body><p class=x>Hi &amp; bye<br><a href=\"y.html\">L</a></p><!-- c --></body></html>");
            Assert.Equal("<html><head><title>T</title></head><body><p class=\"x\">Hi &amp; bye<br /><a href=\"y.html\">L</a></p><!-- c --></body></html>", doc.OuterHTML());
            Assert.Equal("T", doc.Title.InnerText());
            Assert.Equal("y.html", doc.Anchors.Single().HREF);
            // The entity is decoded in the text; Trim absorbs whitespace at the ends.
            Assert.Equal("Hi & bye L", doc.Body.InnerText().Trim());
        }

        [Fact]
        public void InnerHTML_Set_ReplacesTheChildren()
        {
            var doc = Document.CreateFromString("<p><b>old</b></p>");
            // Setting InnerHTML drops the old b element entirely rather than appending to it.
            doc.AllElements.Single(a => a.TagNameLower == "p").InnerHTML = "<i>new</i>";
            Assert.Equal("<p><i>new</i></p>", doc.OuterHTML());
        }

        [Fact]
        public void Parse_StrayEndTagIgnored_StrayMexEndTagThrows()
        {
            // An unmatched ordinary end tag is dropped silently, but an unmatched end tag with the
            // mex: prefix must raise exactly ExceptionMessage.
            Assert.Equal("<p>a</p>", Document.CreateFromString("<p>a</span></p>").OuterHTML());
            Assert.Throws<ExceptionMessage>(() => Document.CreateFromString("<p>a</mex:x></p>"));
        }

        [Fact]
        public void Parse_SelfClosingTagWithoutSpace_ClosesIt()
        {
            // "<br/>" has no space before the slash and must still close the element.
            Assert.Equal("<p>a<br />b</p>", Document.CreateFromString("<p>a<br/>b</p>").OuterHTML());
        }
    }
}
