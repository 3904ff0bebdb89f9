/*
 * Checks the CSS rule parser, the older inline-style model, and the color and URL-parameter
 * helpers. Each test starts from fresh objects. One test switches the thread culture and restores
 * it in finally, so later tests on the same thread keep the original culture.
 */
using System.Drawing;
using System.Linq;
using FentaNex.FileFormat.Css;
using Xunit;

namespace ME.EShop.Tests
{
    public class CssTests
    {
        [Fact]
        public void StyleGroup_ParsesSelectorsAndProperties()
        {
            var group = new StyleGroup();
            // Two rules are read. In the first, "bad" and "x_y: 1" are dropped and "COLOR" becomes
            // "color". The descendant selector "div p" comes out as one unit named "div, p". Short
            // hex #f80 widens to 255,136,0, and rgba alpha 0.5 maps to 128.
            group.LoadFromString("h1, div p { COLOR: #f80; margin: 0; bad; x_y: 1 } p { color: rgba(0, 128, 255, 0.5) }");
            Assert.Equal(2, group.Styles.Count);
            var style = group.Styles[0];
            Assert.Equal(new[] { "h1", "div, p" }, style.Selector.SelectorUnits.Select(a => a.Name));
            Assert.Equal(new[] { "color", "margin" }, style.Properties.Keys.ToArray());
            Assert.Equal(Color.FromArgb(255, 136, 0), style.Color);
            Assert.Equal(Color.FromArgb(128, 0, 128, 255), group.Styles[1].Color);
        }

        [Fact]
        public void OldStyle_ReadsAndWritesStyleText()
        {
            var style = new OldStyle();
            // Names are read case-insensitively and "broken" is dropped. CssString writes width
            // first, then height, then the other properties.
            style.Init("Height: 2em; color: red; Width: 10px; broken");
            Assert.Equal(10m, style.WidthPx);
            Assert.Equal("width: 10px; height: 2em; color: red; ", style.CssString);
            // Formatting gives upper-case hex, and a four-digit hex value is not accepted.
            Assert.Equal("#FF8000", CssUtils.ColorToCssFormat(CssUtils.GetColorFromCssFormat("#ff8000")));
            Assert.False(CssUtils.IsItValidCssColor("#ff80"));
        }

        [Fact]
        public void OldStyle_FractionalPixels_AreCultureIndependent()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so 12.5 and "7.5px" only come out if
            // parsing and formatting ignore the thread culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var style = new OldStyle();
                style.Init("width: 12.5px");
                Assert.Equal(12.5m, style.WidthPx);
                style.HeightPx = 7.5m;
                Assert.Equal("7.5px", style.Height);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ParametricCss_FillsPlaceholdersFromUrl()
        {
            // Only c appears in the query string, so $$w$$ stays as it is.
            Assert.Equal("a { color: red; width: $$w$$ }",
                ParametricCSS.ResolveCSSParametersFromURL("a { color: $$c$$; width: $$w$$ }", "http://shop.local/style.css?c=red"));
        }
    }
}
