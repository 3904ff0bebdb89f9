/*
 * Gathers the CSS property values that MSHTML reports for style rules into one string field per
 * property, and reads them back by property type. A caller creates an instance, optionally fixing
 * the text-decoration-none value, then calls Update once for each rule style in the order the
 * rules should apply. Each call overwrites only the properties that rule reports, so a later rule
 * wins for any property both rules set. GetAttribute is a plain switch from ECssPropertyType to
 * the matching field and does no parsing, defaulting or shorthand expansion.
 */
using System.Drawing;
using mshtml;

namespace FentaNex.FileFormat.Html
{
	/// <summary>
	/// Holds the last non-null value seen for each style property across every rule that shares one
	/// selector.
	/// </summary>
	public class CssRuleData
	{
		/// <summary>
		/// The pixel, pos and text-decoration flag fields are never assigned from a rule style, so
		/// lookups for those types always return null, apart from textDecorationNone, which only
		/// the constructor sets.
		/// </summary>
		private readonly string pixelHeight = null;
		/// <summary>
		/// The PosHeight case in GetAttribute reads through this property, while every other case
		/// reads its field directly. Both routes give the same value, and because posHeight is
		/// readonly and starts as null, the property returns null.
		/// </summary>
		public string PosHeight { get => posHeight; }
		private readonly string pixelLeft = null;
		private readonly string pixelTop = null;
		private readonly string pixelWidth = null;
		/// <summary>
		/// This is the backing field of PosHeight, declared after the property. C# allows that
		/// order for fields and properties.
		/// </summary>
		private readonly string posHeight = null;
		private readonly string posLeft = null;
		private readonly string posTop = null;
		private readonly string posWidth = null;
		/// <summary>
		/// Shorthand and longhand fields are kept apart. This class never splits background into
		/// backgroundColor and the rest, or joins them back, so each field holds only what MSHTML
		/// reported for that one property.
		/// </summary>
		private string background;
		private string backgroundAttachment;
		private string backgroundColor;
		private string backgroundImage;
		private string backgroundPosition;
		private string backgroundPositionX;
		private string backgroundPositionY;
		private string backgroundRepeat;
		/// <summary>
		/// The border family follows the same rule as background. A rule that reports only border
		/// leaves borderTopColor and the other sides untouched here.
		/// </summary>
		private string border;
		private string borderBottom;
		private string borderBottomColor;
		private string borderBottomStyle;
		private string borderBottomWidth;
		private string borderColor;
		private string borderLeft;
		private string borderLeftColor;
		private string borderLeftStyle;
		private string borderLeftWidth;
		private string borderRight;
		private string borderRightColor;
		private string borderRightStyle;
		private string borderRightWidth;
		private string borderStyle;
		private string borderTop;
		private string borderTopColor;
		private string borderTopStyle;
		private string borderTopWidth;
		private string borderWidth;
		private string clear;
		private string clip;
		private string color;
		/// <summary>
		/// Unlike the single-property fields, this holds the full declaration text of whichever
		/// rule last reported a non-null cssText. It is therefore not a merge of several rules,
		/// even when other fields are.
		/// </summary>
		private string cssText;
		private string cursor;
		private string display;
		private string filter;
		private string font;
		private string fontFamily;
		private string fontSize;
		private string fontStyle;
		private string fontVariant;
		private string fontWeight;
		private string height;
		private string left;
		private string letterSpacing;
		private string lineHeight;
		private string listStyle;
		private string listStyleImage;
		private string listStylePosition;
		private string listStyleType;
		private string margin;
		private string marginBottom;
		private string marginLeft;
		private string marginRight;
		private string marginTop;
		private string overflow;
		private string padding;
		private string paddingBottom;
		private string paddingLeft;
		private string paddingRight;
		private string paddingTop;
		private string pageBreakAfter;
		private string pageBreakBefore;
		/// <summary>
		/// The property is named styleFloat rather than float, and both the MSHTML member and the
		/// ECssPropertyType case use that name.
		/// </summary>
		private string styleFloat;
		private string textAlign;
		private string textDecoration;
		private readonly string textDecorationBlink = null;
		private readonly string textDecorationLineThrough = null;
		private readonly string textDecorationOverline = null;
		private readonly string textDecorationUnderline = null;
		/// <summary>
		/// Unlike the other flag fields this one has no null initializer, though its default is
		/// still null. The first constructor is the only place that writes it, and readonly keeps
		/// Update from touching it.
		/// </summary>
		private readonly string textDecorationNone;
		private string textIndent;
		private string textTransform;
		private string top;
		private string verticalAlign;
		private string visibility;
		private string whiteSpace;
		private string width;
		private string wordSpacing;
		/// <summary>
		/// Stored as text, although Update reads z-index through ToString rather than a string
		/// cast.
		/// </summary>
		private string zIndex;

		/// <summary>
		/// Passing null here leaves the instance in the same state as the parameterless
		/// constructor. The value given is what GetAttribute returns for TextDecorationNone,
		/// however many times Update runs afterwards.
		/// </summary>
		public CssRuleData( string textDecorationNone )
		{
			// This assignment must happen in a constructor because the field is readonly. Setting
			// it anywhere else would not compile.
			this.textDecorationNone = textDecorationNone;
		}

		/// <summary>
		/// Every field starts as null, so GetAttribute returns null for every type until Update has
		/// copied values in.
		/// </summary>
		public CssRuleData() 
		{
		}

		/// <summary>
		/// Returns null both for a property the rule does not set and for a type not listed here.
		/// </summary>
		public string? GetAttribute( ECssPropertyType type )
		{
			// Each case returns its field as stored, with no fallback between related properties.
			// For example, after a rule that reports only border, asking for BorderTopColor
			// returns whatever borderTopColor held before, which is null on a fresh instance.
			switch( type )
			{
				case ECssPropertyType.Background:
					return background;

				case ECssPropertyType.BackgroundAttachment:
					return backgroundAttachment;

				case ECssPropertyType.BackgroundColor:
					return backgroundColor;

				case ECssPropertyType.BackgroundImage:
					return backgroundImage;

				case ECssPropertyType.BackgroundPosition:
					return backgroundPosition;

				case ECssPropertyType.BackgroundPositionX:
					return backgroundPositionX;

				case ECssPropertyType.BackgroundPositionY:
					return backgroundPositionY;

				case ECssPropertyType.BackgroundRepeat:
					return backgroundRepeat;

				case ECssPropertyType.Border:
					return border;

				case ECssPropertyType.BorderBottom:
					return borderBottom;

				case ECssPropertyType.BorderBottomColor:
					return borderBottomColor;

				case ECssPropertyType.BorderBottomStyle:
					return borderBottomStyle;

				case ECssPropertyType.BorderBottomWidth:
					return borderBottomWidth;

				case ECssPropertyType.BorderColor:
					return borderColor;

				case ECssPropertyType.BorderLeft:
					return borderLeft;

				case ECssPropertyType.BorderLeftColor:
					return borderLeftColor;

				case ECssPropertyType.BorderLeftStyle:
					return borderLeftStyle;

				case ECssPropertyType.BorderLeftWidth:
					return borderLeftWidth;

				case ECssPropertyType.BorderRight:
					return borderRight;

				case ECssPropertyType.BorderRightColor:
					return borderRightColor;

				case ECssPropertyType.BorderRightStyle:
					return borderRightStyle;

				case ECssPropertyType.BorderRightWidth:
					return borderRightWidth;

				case ECssPropertyType.BorderStyle:
					return borderStyle;

				case ECssPropertyType.BorderTop:
					return borderTop;

				case ECssPropertyType.BorderTopColor:
					return borderTopColor;

				case ECssPropertyType.BorderTopStyle:
					return borderTopStyle;

				case ECssPropertyType.BorderTopWidth:
					return borderTopWidth;

				case ECssPropertyType.BorderWidth:
					return borderWidth;

				case ECssPropertyType.Clear:
					return clear;

				case ECssPropertyType.Clip:
					return clip;

				case ECssPropertyType.Color:
					return color;

				case ECssPropertyType.CssText:
					return cssText;

				case ECssPropertyType.Cursor:
					return cursor;

				case ECssPropertyType.Display:
					return display;

				case ECssPropertyType.Filter:
					return filter;

				case ECssPropertyType.Font:
					return font;

				case ECssPropertyType.FontFamily:
					return fontFamily;

				case ECssPropertyType.FontSize:
					return fontSize;

				case ECssPropertyType.FontStyle:
					return fontStyle;

				case ECssPropertyType.FontVariant:
					return fontVariant;

				case ECssPropertyType.FontWeight:
					return fontWeight;

				case ECssPropertyType.Height:
					return height;

				case ECssPropertyType.Left:
					return left;

				case ECssPropertyType.LetterSpacing:
					return letterSpacing;

				case ECssPropertyType.LineHeight:
					return lineHeight;

				case ECssPropertyType.ListStyle:
					return listStyle;

				case ECssPropertyType.ListStyleImage:
					return listStyleImage;

				case ECssPropertyType.ListStylePosition:
					return listStylePosition;

				case ECssPropertyType.ListStyleType:
					return listStyleType;

				case ECssPropertyType.Margin:
					return margin;

				case ECssPropertyType.MarginBottom:
					return marginBottom;

				case ECssPropertyType.MarginLeft:
					return marginLeft;

				case ECssPropertyType.MarginRight:
					return marginRight;

				case ECssPropertyType.MarginTop:
					return marginTop;

				case ECssPropertyType.Overflow:
					return overflow;

				case ECssPropertyType.Padding:
					return padding;

				case ECssPropertyType.PaddingBottom:
					return paddingBottom;

				case ECssPropertyType.PaddingLeft:
					return paddingLeft;

				case ECssPropertyType.PaddingRight:
					return paddingRight;

				case ECssPropertyType.PaddingTop:
					return paddingTop;

				case ECssPropertyType.PageBreakAfter:
					return pageBreakAfter;

				case ECssPropertyType.PageBreakBefore:
					return pageBreakBefore;

				// The four pixel cases and the four pos cases below read readonly fields that
				// start as null. They return null on any instance.
				case ECssPropertyType.PixelHeight:
					return pixelHeight;

				case ECssPropertyType.PixelLeft:
					return pixelLeft;

				case ECssPropertyType.PixelTop:
					return pixelTop;

				case ECssPropertyType.PixelWidth:
					return pixelWidth;

				case ECssPropertyType.PosHeight:
					return PosHeight;

				case ECssPropertyType.PosLeft:
					return posLeft;

				case ECssPropertyType.PosTop:
					return posTop;

				case ECssPropertyType.PosWidth:
					return posWidth;

				case ECssPropertyType.StyleFloat:
					return styleFloat;

				case ECssPropertyType.TextAlign:
					return textAlign;

				case ECssPropertyType.TextDecoration:
					return textDecoration;

				// Of the five text-decoration flag cases, only TextDecorationNone can return
				// anything other than null, and only when the first constructor was given a
				// non-null value.
				case ECssPropertyType.TextDecorationBlink:
					return textDecorationBlink;

				case ECssPropertyType.TextDecorationLineThrough:
					return textDecorationLineThrough;

				case ECssPropertyType.TextDecorationNone:
					return textDecorationNone;

				case ECssPropertyType.TextDecorationOverline:
					return textDecorationOverline;

				case ECssPropertyType.TextDecorationUnderline:
					return textDecorationUnderline;

				case ECssPropertyType.TextIndent:
					return textIndent;

				case ECssPropertyType.TextTransform:
					return textTransform;

				case ECssPropertyType.Top:
					return top;

				case ECssPropertyType.VerticalAlign:
					return verticalAlign;

				case ECssPropertyType.Visibility:
					return visibility;

				case ECssPropertyType.WhiteSpace:
					return whiteSpace;

				case ECssPropertyType.Width:
					return width;

				case ECssPropertyType.WordSpacing:
					return wordSpacing;

				case ECssPropertyType.ZIndex:
					return zIndex;

				// An enum value with no case here gives the same null as a property that no rule
				// set, so a caller cannot tell the two apart.
				default:
					return null;
			}
		}

		/// <summary>
		/// A null value from MSHTML leaves the stored value in place, so merged rules keep earlier
		/// properties that the later rule omits. A non-null value that is not a string becomes null
		/// through the cast, which clears the stored value, apart from z-index, which is stored as text.
		/// </summary>
		public void Update( IHTMLRuleStyle ruleStyle )
		{
			// Each line tests and copies its own property, so the order of these statements does
			// not matter, but the order of Update calls does. For example, if a first rule reports
			// color "red" and a second reports fontSize "12px" with color null, then after both
			// calls color is still "red" and fontSize is "12px".
			if( ruleStyle.background != null ) background = ruleStyle.background as string;
			if( ruleStyle.backgroundAttachment != null ) backgroundAttachment = ruleStyle.backgroundAttachment as string;
			if( ruleStyle.backgroundColor != null ) backgroundColor = ruleStyle.backgroundColor as string;
			if( ruleStyle.backgroundImage != null ) backgroundImage = ruleStyle.backgroundImage as string;
			if( ruleStyle.backgroundPosition != null ) backgroundPosition = ruleStyle.backgroundPosition as string;
			if( ruleStyle.backgroundPositionX != null ) backgroundPositionX = ruleStyle.backgroundPositionX as string;
			if( ruleStyle.backgroundPositionY != null ) backgroundPositionY = ruleStyle.backgroundPositionY as string;
			if( ruleStyle.backgroundRepeat != null ) backgroundRepeat = ruleStyle.backgroundRepeat as string;
			if( ruleStyle.border != null ) border = ruleStyle.border as string;
			if( ruleStyle.borderBottom != null ) borderBottom = ruleStyle.borderBottom as string;
			if( ruleStyle.borderBottomColor != null ) borderBottomColor = ruleStyle.borderBottomColor as string;
			if( ruleStyle.borderBottomStyle != null ) borderBottomStyle = ruleStyle.borderBottomStyle as string;
			if( ruleStyle.borderBottomWidth != null ) borderBottomWidth = ruleStyle.borderBottomWidth as string;
			if( ruleStyle.borderColor != null ) borderColor = ruleStyle.borderColor as string;
			if( ruleStyle.borderLeft != null ) borderLeft = ruleStyle.borderLeft as string;
			if( ruleStyle.borderLeftColor != null ) borderLeftColor = ruleStyle.borderLeftColor as string;
			if( ruleStyle.borderLeftStyle != null ) borderLeftStyle = ruleStyle.borderLeftStyle as string;
			if( ruleStyle.borderLeftWidth != null ) borderLeftWidth = ruleStyle.borderLeftWidth as string;
			if( ruleStyle.borderRight != null ) borderRight = ruleStyle.borderRight as string;
			if( ruleStyle.borderRightColor != null ) borderRightColor = ruleStyle.borderRightColor as string;
			if( ruleStyle.borderRightStyle != null ) borderRightStyle = ruleStyle.borderRightStyle as string;
			if( ruleStyle.borderRightWidth != null ) borderRightWidth = ruleStyle.borderRightWidth as string;
			if( ruleStyle.borderStyle != null ) borderStyle = ruleStyle.borderStyle as string;
			if( ruleStyle.borderTop != null ) borderTop = ruleStyle.borderTop as string;
			if( ruleStyle.borderTopColor != null ) borderTopColor = ruleStyle.borderTopColor as string;
			if( ruleStyle.borderTopStyle != null ) borderTopStyle = ruleStyle.borderTopStyle as string;
			if( ruleStyle.borderTopWidth != null ) borderTopWidth = ruleStyle.borderTopWidth as string;
			if( ruleStyle.borderWidth != null ) borderWidth = ruleStyle.borderWidth as string;
			if( ruleStyle.clear != null ) clear = ruleStyle.clear as string;
			if( ruleStyle.clip != null ) clip = ruleStyle.clip as string;
			if( ruleStyle.color != null ) color = ruleStyle.color as string;
			// A later rule's non-null cssText replaces the earlier text completely. It is not
			// appended to the earlier text.
			if( ruleStyle.cssText != null ) cssText = ruleStyle.cssText as string;
			if( ruleStyle.cursor != null ) cursor = ruleStyle.cursor as string;
			if( ruleStyle.display != null ) display = ruleStyle.display as string;
			if( ruleStyle.filter != null ) filter = ruleStyle.filter as string;
			if( ruleStyle.font != null ) font = ruleStyle.font as string;
			if( ruleStyle.fontFamily != null ) fontFamily = ruleStyle.fontFamily as string;
			if( ruleStyle.fontSize != null ) fontSize = ruleStyle.fontSize as string;
			if( ruleStyle.fontStyle != null ) fontStyle = ruleStyle.fontStyle as string;
			if( ruleStyle.fontVariant != null ) fontVariant = ruleStyle.fontVariant as string;
			if( ruleStyle.fontWeight != null ) fontWeight = ruleStyle.fontWeight as string;
			if( ruleStyle.height != null ) height = ruleStyle.height as string;
			if( ruleStyle.left != null ) left = ruleStyle.left as string;
			if( ruleStyle.letterSpacing != null ) letterSpacing = ruleStyle.letterSpacing as string;
			if( ruleStyle.lineHeight != null ) lineHeight = ruleStyle.lineHeight as string;
			if( ruleStyle.listStyle != null ) listStyle = ruleStyle.listStyle as string;
			if( ruleStyle.listStyleImage != null ) listStyleImage = ruleStyle.listStyleImage as string;
			if( ruleStyle.listStylePosition != null ) listStylePosition = ruleStyle.listStylePosition as string;
			if( ruleStyle.listStyleType != null ) listStyleType = ruleStyle.listStyleType as string;
			if( ruleStyle.margin != null ) margin = ruleStyle.margin as string;
			if( ruleStyle.marginBottom != null ) marginBottom = ruleStyle.marginBottom as string;
			if( ruleStyle.marginLeft != null ) marginLeft = ruleStyle.marginLeft as string;
			if( ruleStyle.marginRight != null ) marginRight = ruleStyle.marginRight as string;
			if( ruleStyle.marginTop != null ) marginTop = ruleStyle.marginTop as string;
			if( ruleStyle.overflow != null ) overflow = ruleStyle.overflow as string;
			if( ruleStyle.padding != null ) padding = ruleStyle.padding as string;
			if( ruleStyle.paddingBottom != null ) paddingBottom = ruleStyle.paddingBottom as string;
			if( ruleStyle.paddingLeft != null ) paddingLeft = ruleStyle.paddingLeft as string;
			if( ruleStyle.paddingRight != null ) paddingRight = ruleStyle.paddingRight as string;
			if( ruleStyle.paddingTop != null ) paddingTop = ruleStyle.paddingTop as string;
			if( ruleStyle.pageBreakAfter != null ) pageBreakAfter = ruleStyle.pageBreakAfter as string;
			if( ruleStyle.pageBreakBefore != null ) pageBreakBefore = ruleStyle.pageBreakBefore as string;
			// The floating behaviour is read from styleFloat, matching the field name used
			// throughout this class.
			if( ruleStyle.styleFloat != null ) styleFloat = ruleStyle.styleFloat as string;
			if( ruleStyle.textAlign != null ) textAlign = ruleStyle.textAlign as string;
			// Only the combined text-decoration string is copied. The separate blink,
			// line-through, overline, underline and none fields are readonly, so Update never
			// changes them.
			if( ruleStyle.textDecoration != null ) textDecoration = ruleStyle.textDecoration as string;
			if( ruleStyle.textIndent != null ) textIndent = ruleStyle.textIndent as string;
			if( ruleStyle.textTransform != null ) textTransform = ruleStyle.textTransform as string;
			if( ruleStyle.top != null ) top = ruleStyle.top as string;
			if( ruleStyle.verticalAlign != null ) verticalAlign = ruleStyle.verticalAlign as string;
			if( ruleStyle.visibility != null ) visibility = ruleStyle.visibility as string;
			if( ruleStyle.whiteSpace != null ) whiteSpace = ruleStyle.whiteSpace as string;
			// Like height and the other sizes, width keeps whatever string MSHTML gives, with its
			// unit if one is present. No number is parsed out here.
			if( ruleStyle.width != null ) width = ruleStyle.width as string;
			if( ruleStyle.wordSpacing != null ) wordSpacing = ruleStyle.wordSpacing as string;
			// ToString is called on whatever object MSHTML returns, so a non-string value is kept
			// as text instead of becoming null. For example, a boxed integer 5 is stored as "5"
			// and GetAttribute(ZIndex) later returns "5".
			if( ruleStyle.zIndex != null ) zIndex = ruleStyle.zIndex.ToString();
		}
	}
}
