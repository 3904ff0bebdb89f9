/*
 * Checks the CSS model behind HTML editing. It covers property metadata (upper-case names, default
 * strings of shorthands, the longhands a shorthand depends on, and inheritance), selector weights
 * from CssTypeDescriptor.ComputeWeight, and selector matching against a document parsed by mshtml.
 * The tests share no state and need no server fixture.
 */
using FentaNex.FileFormat.Html;
using Xunit;

namespace ME.EShop.Tests
{
    public class HtmlEditingTests
    {
        [Fact]
        public void CssProperty_NameDefaultLonghandsAndInheritance()
        {
            Assert.Equal("BORDER-TOP-WIDTH", ECssPropertyType.BorderTopWidth.GetName());
            Assert.Equal("medium none black", ECssPropertyType.Border.GetDefaultString());
            Assert.Contains(ECssPropertyType.BorderTopColor, ECssPropertyType.BorderTop.GetDependedAttributes());
            Assert.Null(ECssPropertyType.Color.GetDependedAttributes());
            Assert.True(CssStyleAttributeType_Extensions.IsInheritable(ECssPropertyType.Color, null));
            Assert.False(CssStyleAttributeType_Extensions.IsInheritable(ECssPropertyType.Margin, null));
        }

        [Fact]
        public void CssSelector_WeightAndTag_IdBeatsClassAndTag()
        {
            // Each selector gets a fresh descriptor that is initialized before its weight is
            // computed, so the comparisons below never share a parsed selector.
            CssRuleWeight Weight(string selector)
            {
                var descriptor = new CssTypeDescriptor();
                descriptor.Initialize(selector);
                return descriptor.ComputeWeight();
            }
            var id = new CssTypeDescriptor();
            id.Initialize("#header");
            // A selector made of an ID alone gets the universal tag "*".
            Assert.Equal("*", id.TagName);
            Assert.Equal(new[] { 0, 0, 1, 1 }, Weight("ul li.menu").ArrWeight);
            Assert.True(Weight("#header").IsGreaterThan(Weight("div.header")));
            Assert.False(Weight("div.header").IsGreaterThan(Weight("#header")));
            // Two plain tag selectors weigh the same, and IsGreaterThan is strict, so neither is
            // greater.
            Assert.False(Weight("p").IsGreaterThan(Weight("td")));
        }

        [Fact]
        public void CssSelector_MatchesOneOfSeveralClasses_AndNoParentAboveTheRoot()
        {
            var doc = new mshtml.HTMLDocumentClass("<html><body><p id=\"p\" class=\"big note\">x</p></body></html>", "http://127.0.0.1/page");
            var note = new CssTypeDescriptor();
            note.Initialize(".note");
            Assert.True(note.FitsToSelector(((mshtml.IHTMLDocument3)doc).getElementById("p")));
            var child = new CssTypeDescriptor();
            child.Initialize("div > *");
            // The document element has no parent element above it, so a selector that asks for a
            // div parent cannot match it.
            Assert.False(child.FitsToSelector(((mshtml.IHTMLDocument3)doc).documentElement));
        }
    }
}
