// Stands in for MSHTML's style objects (Microsoft.mshtml: HTMLStyle, HTMLRuleStyle, HTMLCurrentStyle):
// an element's inline style and a style sheet rule's declarations as an ordered list of CSS
// properties, read and written through the interop properties and cssText; and the computed style
// of an element (inline value, else inherited from the parent for inherited properties, else the
// property's initial value). Style sheets do not take part in the computed style here.

namespace mshtml
{
    public partial class HTMLStyle
    {
        public string background { get => GetBstr("background"); set => Set("background", value); }
        public string backgroundAttachment { get => GetBstr("background-attachment"); set => Set("background-attachment", value); }
        public object backgroundColor { get => Get("background-color"); set => Set("background-color", value); }
        public string backgroundImage { get => GetBstr("background-image"); set => Set("background-image", value); }
        public string backgroundPosition { get => GetBstr("background-position"); set => Set("background-position", value); }
        public object backgroundPositionX { get => Get("background-position-x"); set => Set("background-position-x", value); }
        public object backgroundPositionY { get => Get("background-position-y"); set => Set("background-position-y", value); }
        public string backgroundRepeat { get => GetBstr("background-repeat"); set => Set("background-repeat", value); }
        public string border { get => GetBstr("border"); set => Set("border", value); }
        public string borderBottom { get => GetBstr("border-bottom"); set => Set("border-bottom", value); }
        public object borderBottomColor { get => Get("border-bottom-color"); set => Set("border-bottom-color", value); }
        public string borderBottomStyle { get => GetBstr("border-bottom-style"); set => Set("border-bottom-style", value); }
        public object borderBottomWidth { get => Get("border-bottom-width"); set => Set("border-bottom-width", value); }
        public string borderColor { get => GetBstr("border-color"); set => Set("border-color", value); }
        public string borderLeft { get => GetBstr("border-left"); set => Set("border-left", value); }
        public object borderLeftColor { get => Get("border-left-color"); set => Set("border-left-color", value); }
        public string borderLeftStyle { get => GetBstr("border-left-style"); set => Set("border-left-style", value); }
        public object borderLeftWidth { get => Get("border-left-width"); set => Set("border-left-width", value); }
        public string borderRight { get => GetBstr("border-right"); set => Set("border-right", value); }
        public object borderRightColor { get => Get("border-right-color"); set => Set("border-right-color", value); }
        public string borderRightStyle { get => GetBstr("border-right-style"); set => Set("border-right-style", value); }
        public object borderRightWidth { get => Get("border-right-width"); set => Set("border-right-width", value); }
        public string borderStyle { get => GetBstr("border-style"); set => Set("border-style", value); }
        public string borderTop { get => GetBstr("border-top"); set => Set("border-top", value); }
        public object borderTopColor { get => Get("border-top-color"); set => Set("border-top-color", value); }
        public string borderTopStyle { get => GetBstr("border-top-style"); set => Set("border-top-style", value); }
        public object borderTopWidth { get => Get("border-top-width"); set => Set("border-top-width", value); }
        public string borderWidth { get => GetBstr("border-width"); set => Set("border-width", value); }
        public string clear { get => GetBstr("clear"); set => Set("clear", value); }
        public string clip { get => GetBstr("clip"); set => Set("clip", value); }
        public object color { get => Get("color"); set => Set("color", value); }
        public string cursor { get => GetBstr("cursor"); set => Set("cursor", value); }
        public string display { get => GetBstr("display"); set => Set("display", value); }
        public string filter { get => GetBstr("filter"); set => Set("filter", value); }
        public string font { get => GetBstr("font"); set => Set("font", value); }
        public string fontFamily { get => GetBstr("font-family"); set => Set("font-family", value); }
        public object fontSize { get => Get("font-size"); set => Set("font-size", value); }
        public string fontStyle { get => GetBstr("font-style"); set => Set("font-style", value); }
        public string fontVariant { get => GetBstr("font-variant"); set => Set("font-variant", value); }
        public string fontWeight { get => GetBstr("font-weight"); set => Set("font-weight", value); }
        public object height { get => Get("height"); set => Set("height", value); }
        public object left { get => Get("left"); set => Set("left", value); }
        public object letterSpacing { get => Get("letter-spacing"); set => Set("letter-spacing", value); }
        public object lineHeight { get => Get("line-height"); set => Set("line-height", value); }
        public string listStyle { get => GetBstr("list-style"); set => Set("list-style", value); }
        public string listStyleImage { get => GetBstr("list-style-image"); set => Set("list-style-image", value); }
        public string listStylePosition { get => GetBstr("list-style-position"); set => Set("list-style-position", value); }
        public string listStyleType { get => GetBstr("list-style-type"); set => Set("list-style-type", value); }
        public string margin { get => GetBstr("margin"); set => Set("margin", value); }
        public object marginBottom { get => Get("margin-bottom"); set => Set("margin-bottom", value); }
        public object marginLeft { get => Get("margin-left"); set => Set("margin-left", value); }
        public object marginRight { get => Get("margin-right"); set => Set("margin-right", value); }
        public object marginTop { get => Get("margin-top"); set => Set("margin-top", value); }
        public string overflow { get => GetBstr("overflow"); set => Set("overflow", value); }
        public string padding { get => GetBstr("padding"); set => Set("padding", value); }
        public object paddingBottom { get => Get("padding-bottom"); set => Set("padding-bottom", value); }
        public object paddingLeft { get => Get("padding-left"); set => Set("padding-left", value); }
        public object paddingRight { get => Get("padding-right"); set => Set("padding-right", value); }
        public object paddingTop { get => Get("padding-top"); set => Set("padding-top", value); }
        public string pageBreakAfter { get => GetBstr("page-break-after"); set => Set("page-break-after", value); }
        public string pageBreakBefore { get => GetBstr("page-break-before"); set => Set("page-break-before", value); }
        public string styleFloat { get => GetBstr("float"); set => Set("float", value); }
        public string textAlign { get => GetBstr("text-align"); set => Set("text-align", value); }
        public string textDecoration { get => GetBstr("text-decoration"); set => Set("text-decoration", value); }
        public object textIndent { get => Get("text-indent"); set => Set("text-indent", value); }
        public string textTransform { get => GetBstr("text-transform"); set => Set("text-transform", value); }
        public object top { get => Get("top"); set => Set("top", value); }
        public object verticalAlign { get => Get("vertical-align"); set => Set("vertical-align", value); }
        public string visibility { get => GetBstr("visibility"); set => Set("visibility", value); }
        public string whiteSpace { get => GetBstr("white-space"); set => Set("white-space", value); }
        public object width { get => Get("width"); set => Set("width", value); }
        public object wordSpacing { get => Get("word-spacing"); set => Set("word-spacing", value); }
        public object zIndex { get => Get("z-index"); set => Set("z-index", value); }
    }

    public partial class HTMLCurrentStyle
    {
        public string backgroundAttachment => Computed("background-attachment");
        public object backgroundColor => Computed("background-color");
        public string backgroundImage => Computed("background-image");
        public object backgroundPositionX => Computed("background-position-x");
        public object backgroundPositionY => Computed("background-position-y");
        public string backgroundRepeat => Computed("background-repeat");
        public object borderBottomColor => Computed("border-bottom-color");
        public string borderBottomStyle => Computed("border-bottom-style");
        public object borderBottomWidth => Computed("border-bottom-width");
        public string borderCollapse => Computed("border-collapse");
        public string borderColor => Computed("border-color");
        public object borderLeftColor => Computed("border-left-color");
        public string borderLeftStyle => Computed("border-left-style");
        public object borderLeftWidth => Computed("border-left-width");
        public object borderRightColor => Computed("border-right-color");
        public string borderRightStyle => Computed("border-right-style");
        public object borderRightWidth => Computed("border-right-width");
        public string borderStyle => Computed("border-style");
        public object borderTopColor => Computed("border-top-color");
        public string borderTopStyle => Computed("border-top-style");
        public object borderTopWidth => Computed("border-top-width");
        public string borderWidth => Computed("border-width");
        public string clear => Computed("clear");
        public object color => Computed("color");
        public string cursor => Computed("cursor");
        public string display => Computed("display");
        public string fontFamily => Computed("font-family");
        public object fontSize => Computed("font-size");
        public string fontStyle => Computed("font-style");
        public string fontVariant => Computed("font-variant");
        public object height => Computed("height");
        public object left => Computed("left");
        public object letterSpacing => Computed("letter-spacing");
        public object lineHeight => Computed("line-height");
        public string listStyleImage => Computed("list-style-image");
        public string listStylePosition => Computed("list-style-position");
        public string listStyleType => Computed("list-style-type");
        public string margin => Computed("margin");
        public object marginBottom => Computed("margin-bottom");
        public object marginLeft => Computed("margin-left");
        public object marginRight => Computed("margin-right");
        public object marginTop => Computed("margin-top");
        public string overflow => Computed("overflow");
        public string padding => Computed("padding");
        public object paddingBottom => Computed("padding-bottom");
        public object paddingLeft => Computed("padding-left");
        public object paddingRight => Computed("padding-right");
        public object paddingTop => Computed("padding-top");
        public string pageBreakAfter => Computed("page-break-after");
        public string pageBreakBefore => Computed("page-break-before");
        public string position => Computed("position");
        public string styleFloat => Computed("float");
        public string textAlign => Computed("text-align");
        public string textDecoration => Computed("text-decoration");
        public object textIndent => Computed("text-indent");
        public string textTransform => Computed("text-transform");
        public object top => Computed("top");
        public object verticalAlign => Computed("vertical-align");
        public string visibility => Computed("visibility");
        public object width => Computed("width");
        public object zIndex => Computed("z-index");
    }
}
