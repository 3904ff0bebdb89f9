/*
 * Loads small XML strings and reads them through extension methods on XmlElement. One test checks
 * typed reads of child text and attributes; the other checks rejection of attributes outside an
 * allowed list and of text that cannot be read as a boolean.
 */
using System.Xml;
using FentaNex.FileFormat.Xml;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using Xunit;

namespace ME.EShop.Tests
{
    public class XmlTests
    {
        static XmlElement Load(string strXml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(strXml);
            return doc.Root();
        }

        [Fact]
        public void Xml_ReadsTypedValuesOfKids()
        {
            XmlElement root = Load("<shop id='7'><count>5</count><price>12.50</price><open>YES</open><date>2024-03-01</date></shop>");
            Assert.Equal("7", root.AttrSure("id"));
            Assert.Equal(5, root.KidSure("count").InnerInt());
            Assert.Equal(12.5m, root.KidSure("price").InnerDecimal(Culture.enUS));
            // Upper-case "YES" is read as true.
            Assert.True(root.KidSure("open").InnerBool());
            Assert.Equal(new System.DateTime(2024, 3, 1), root.KidSure("date").InnerDateExact("yyyy-MM-dd", Culture.enUS));
        }

        [Fact]
        public void Xml_RejectsUnallowedAttributesAndUnknownValues()
        {
            XmlElement root = Load("<item id='1' color='red'><flag>maybe</flag></item>");
            // Returns the attributes whose names are not in the allowed list.
            Assert.Equal(new[] { "color" }, root.UnallowedAttributes(new[] { "id" }));
            Assert.Throws<ExceptionMessage>(() => root.CheckUnallowedAttributes(false, "id"));
            // "maybe" is not accepted boolean text, so InnerBool throws instead of returning
            // false.
            Assert.Throws<System.Exception>(() => root.KidSure("flag").InnerBool());
        }
    }
}
