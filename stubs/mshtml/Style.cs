// Stands in for MSHTML's interop interfaces (Microsoft.mshtml, Internet Explorer's editing DOM),
// which can't be had here: inline, rule and computed styles, with only the members that the
// program's files call, in the interop assembly's shapes (VARIANT properties as object).

namespace mshtml
{
    public interface IHTMLStyle
    {
        string background { get; set; }
        string backgroundAttachment { get; set; }
        object backgroundColor { get; set; }
        string backgroundImage { get; set; }
        string backgroundPosition { get; set; }
        object backgroundPositionX { get; set; }
        object backgroundPositionY { get; set; }
        string backgroundRepeat { get; set; }
        string border { get; set; }
        string borderBottom { get; set; }
        object borderBottomColor { get; set; }
        string borderBottomStyle { get; set; }
        object borderBottomWidth { get; set; }
        string borderColor { get; set; }
        string borderLeft { get; set; }
        object borderLeftColor { get; set; }
        string borderLeftStyle { get; set; }
        object borderLeftWidth { get; set; }
        string borderRight { get; set; }
        object borderRightColor { get; set; }
        string borderRightStyle { get; set; }
        object borderRightWidth { get; set; }
        string borderStyle { get; set; }
        string borderTop { get; set; }
        object borderTopColor { get; set; }
        string borderTopStyle { get; set; }
        object borderTopWidth { get; set; }
        string borderWidth { get; set; }
        string clear { get; set; }
        string clip { get; set; }
        object color { get; set; }
        string cssText { get; set; }
        string cursor { get; set; }
        string display { get; set; }
        string filter { get; set; }
        string font { get; set; }
        string fontFamily { get; set; }
        object fontSize { get; set; }
        string fontStyle { get; set; }
        string fontVariant { get; set; }
        string fontWeight { get; set; }
        object height { get; set; }
        object left { get; set; }
        object letterSpacing { get; set; }
        object lineHeight { get; set; }
        string listStyle { get; set; }
        string listStyleImage { get; set; }
        string listStylePosition { get; set; }
        string listStyleType { get; set; }
        string margin { get; set; }
        object marginBottom { get; set; }
        object marginLeft { get; set; }
        object marginRight { get; set; }
        object marginTop { get; set; }
        string overflow { get; set; }
        string padding { get; set; }
        object paddingBottom { get; set; }
        object paddingLeft { get; set; }
        object paddingRight { get; set; }
        object paddingTop { get; set; }
        string pageBreakAfter { get; set; }
        string pageBreakBefore { get; set; }
        int pixelHeight { get; set; }
        int pixelWidth { get; set; }
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
        string styleFloat { get; set; }
        string textAlign { get; set; }
        string textDecoration { get; set; }
        bool textDecorationBlink { get; set; }
        bool textDecorationLineThrough { get; set; }
        bool textDecorationNone { get; set; }
        bool textDecorationOverline { get; set; }
        bool textDecorationUnderline { get; set; }
        object textIndent { get; set; }
        string textTransform { get; set; }
        object top { get; set; }
        object verticalAlign { get; set; }
        string visibility { get; set; }
        string whiteSpace { get; set; }
        object width { get; set; }
        object wordSpacing { get; set; }
        object zIndex { get; set; }
    }

    /// <summary>
    /// The properties here are get-only, unlike MSHTML's IHTMLRuleStyle, whose style properties and
    /// cssText can also be set, so a rule's declarations can't be written through this interface in
    /// the stub.
    /// </summary>
    public interface IHTMLRuleStyle
    {
        string background { get; }
        string backgroundAttachment { get; }
        object backgroundColor { get; }
        string backgroundImage { get; }
        string backgroundPosition { get; }
        object backgroundPositionX { get; }
        object backgroundPositionY { get; }
        string backgroundRepeat { get; }
        string border { get; }
        string borderBottom { get; }
        object borderBottomColor { get; }
        string borderBottomStyle { get; }
        object borderBottomWidth { get; }
        string borderColor { get; }
        string borderLeft { get; }
        object borderLeftColor { get; }
        string borderLeftStyle { get; }
        object borderLeftWidth { get; }
        string borderRight { get; }
        object borderRightColor { get; }
        string borderRightStyle { get; }
        object borderRightWidth { get; }
        string borderStyle { get; }
        string borderTop { get; }
        object borderTopColor { get; }
        string borderTopStyle { get; }
        object borderTopWidth { get; }
        string borderWidth { get; }
        string clear { get; }
        string clip { get; }
        object color { get; }
        string cssText { get; }
        string cursor { get; }
        string display { get; }
        string filter { get; }
        string font { get; }
        string fontFamily { get; }
        object fontSize { get; }
        string fontStyle { get; }
        string fontVariant { get; }
        string fontWeight { get; }
        object height { get; }
        object left { get; }
        object letterSpacing { get; }
        object lineHeight { get; }
        string listStyle { get; }
        string listStyleImage { get; }
        string listStylePosition { get; }
        string listStyleType { get; }
        string margin { get; }
        object marginBottom { get; }
        object marginLeft { get; }
        object marginRight { get; }
        object marginTop { get; }
        string overflow { get; }
        string padding { get; }
        object paddingBottom { get; }
        object paddingLeft { get; }
        object paddingRight { get; }
        object paddingTop { get; }
        string pageBreakAfter { get; }
        string pageBreakBefore { get; }
        string styleFloat { get; }
        string textAlign { get; }
        string textDecoration { get; }
        object textIndent { get; }
        string textTransform { get; }
        object top { get; }
        object verticalAlign { get; }
        string visibility { get; }
        string whiteSpace { get; }
        object width { get; }
        object wordSpacing { get; }
        object zIndex { get; }
    }

    public interface IHTMLCurrentStyle
    {
        string backgroundAttachment { get; }
        object backgroundColor { get; }
        string backgroundImage { get; }
        object backgroundPositionX { get; }
        object backgroundPositionY { get; }
        string backgroundRepeat { get; }
        object borderBottomColor { get; }
        string borderBottomStyle { get; }
        object borderBottomWidth { get; }
        string borderCollapse { get; }
        string borderColor { get; }
        object borderLeftColor { get; }
        string borderLeftStyle { get; }
        object borderLeftWidth { get; }
        object borderRightColor { get; }
        string borderRightStyle { get; }
        object borderRightWidth { get; }
        string borderStyle { get; }
        object borderTopColor { get; }
        string borderTopStyle { get; }
        object borderTopWidth { get; }
        string borderWidth { get; }
        string clear { get; }
        object color { get; }
        string cursor { get; }
        string display { get; }
        string fontFamily { get; }
        object fontSize { get; }
        string fontStyle { get; }
        string fontVariant { get; }
        object height { get; }
        object left { get; }
        object letterSpacing { get; }
        object lineHeight { get; }
        string listStyleImage { get; }
        string listStylePosition { get; }
        string listStyleType { get; }
        string margin { get; }
        object marginBottom { get; }
        object marginLeft { get; }
        object marginRight { get; }
        object marginTop { get; }
        string overflow { get; }
        string padding { get; }
        object paddingBottom { get; }
        object paddingLeft { get; }
        object paddingRight { get; }
        object paddingTop { get; }
        string pageBreakAfter { get; }
        string pageBreakBefore { get; }
        string position { get; }
        string styleFloat { get; }
        string textAlign { get; }
        string textDecoration { get; }
        object textIndent { get; }
        string textTransform { get; }
        object top { get; }
        object verticalAlign { get; }
        string visibility { get; }
        object width { get; }
        object zIndex { get; }
    }
}
