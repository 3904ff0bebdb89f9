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
        public void CssRuleWeight_IdBeatsClassAndTag()
        {
            var id = new CssRuleWeight { ArrWeight = new[] { 0, 1, 0, 0 } };
            var classAndTag = new CssRuleWeight { ArrWeight = new[] { 0, 0, 1, 1 } };
            Assert.True(id.IsGreaterThan(classAndTag));
            Assert.False(classAndTag.IsGreaterThan(id));
            Assert.False(id.IsGreaterThan(id));
        }
    }
}
