/*
 * Maps each CSS property value of ECssPropertyType to three kinds of static data: its upper-case
 * CSS name, its default value as text, and the longhand properties a shorthand covers. A fourth
 * method says whether a property passes from an element to its children. Every lookup is a switch
 * over the enum with no instance state. Any value without a case falls through to null, or to
 * false for the inheritance check. The dependent arrays are built once when the type initializes
 * and are handed out directly, so the same instances are shared by every caller.
 */
namespace FentaNex.FileFormat.Html {
	/// <summary>
	/// Holds only static members. The arrays below are created once by the property initializers,
	/// and every later call reads those same arrays.
	/// </summary>
	public static  class CssStyleAttributeType_Extensions {
		
		/// <summary>
		/// Returns the property name as CSS spells it, in upper case with hyphens, so
		/// GetName(ECssPropertyType.BorderTopWidth) gives "BORDER-TOP-WIDTH". Callers that compare
		/// it with names read from a stylesheet must match case themselves, because no lower-case
		/// form is produced here.
		/// </summary>
		public static string GetName(this ECssPropertyType type) {
			switch (type) {
				case (ECssPropertyType.Azimuth): return "AZIMUTH";
				case (ECssPropertyType.Background): return "BACKGROUND";
				case (ECssPropertyType.BackgroundAttachment): return "BACKGROUND-ATTACHMENT";
				case (ECssPropertyType.BackgroundColor): return "BACKGROUND-COLOR";
				case (ECssPropertyType.BackgroundImage): return "BACKGROUND-IMAGE";
				case (ECssPropertyType.BackgroundPosition): return "BACKGROUND-POSITION";
				case (ECssPropertyType.BackgroundRepeat): return "BACKGROUND-REPEAT";
				case (ECssPropertyType.Border): return "BORDER";
				case (ECssPropertyType.BorderBottom): return "BORDER-BOTTOM";
				case (ECssPropertyType.BorderBottomColor): return "BORDER-BOTTOM-COLOR";
				case (ECssPropertyType.BorderBottomStyle): return "BORDER-BOTTOM-STYLE";
				case (ECssPropertyType.BorderBottomWidth): return "BORDER-BOTTOM-WIDTH";
				case (ECssPropertyType.BorderCollapse): return "BORDER-COLLAPSE";
				case (ECssPropertyType.BorderColor): return "BORDER-COLOR";
				case (ECssPropertyType.BorderLeft): return "BORDER-LEFT";
				case (ECssPropertyType.BorderLeftColor): return "BORDER-LEFT-COLOR";
				case (ECssPropertyType.BorderLeftStyle): return "BORDER-LEFT-STYLE";
				case (ECssPropertyType.BorderLeftWidth): return "BORDER-LEFT-WIDTH";
				case (ECssPropertyType.BorderRight): return "BORDER-RIGHT";
				case (ECssPropertyType.BorderRightColor): return "BORDER-RIGHT-COLOR";
				case (ECssPropertyType.BorderRightStyle): return "BORDER-RIGHT-STYLE";
				case (ECssPropertyType.BorderRightWidth): return "BORDER-RIGHT-WIDTH";
				case (ECssPropertyType.BorderStyle): return "BORDER-STYLE";
				case (ECssPropertyType.BorderSpacing): return "BORDER-SPACING";
				case (ECssPropertyType.BorderTop): return "BORDER-TOP";
				case (ECssPropertyType.BorderTopColor): return "BORDER-TOP-COLOR";
				case (ECssPropertyType.BorderTopStyle): return "BORDER-TOP-STYLE";
				case (ECssPropertyType.BorderTopWidth): return "BORDER-TOP-WIDTH";
				case (ECssPropertyType.BorderWidth): return "BORDER-WIDTH";
				case (ECssPropertyType.Bottom): return "BOTTOM";
				case (ECssPropertyType.CaptionSide): return "CAPTION-SIDE";
				case (ECssPropertyType.Clear): return "CLEAR";
				case (ECssPropertyType.Clip): return "CLIP";
				case (ECssPropertyType.Color): return "COLOR";
				case (ECssPropertyType.Content): return "CONTENT";
				case (ECssPropertyType.CounterIncrement): return "COUNTER-INCREMENT";
				case (ECssPropertyType.CounterReset): return "COUNTER-RESET";
				case (ECssPropertyType.CueAfter): return "CUE-AFTER";
				case (ECssPropertyType.CueBefore): return "CUE-BEFORE";
				case (ECssPropertyType.Cue): return "CUE";
				case (ECssPropertyType.Cursor): return "CURSOR";
				case (ECssPropertyType.Direction): return "DIRECTION";
				case (ECssPropertyType.Display): return "DISPLAY";
				case (ECssPropertyType.Elevation): return "ELEVATION";
				case (ECssPropertyType.EmptyCells): return "EMPTY-CELLS";
				case (ECssPropertyType.Filter): return "FILTER";
				case (ECssPropertyType.Font): return "FONT";
				case (ECssPropertyType.FontFamily): return "FONT-FAMILY";
				case (ECssPropertyType.FontSize): return "FONT-SIZE";
				case (ECssPropertyType.FontStyle): return "FONT-STYLE";
				case (ECssPropertyType.FontVariant): return "FONT-VARIANT";
				case (ECssPropertyType.FontWeight): return "FONT-WEIGHT";
				case (ECssPropertyType.Height): return "HEIGHT";
				case (ECssPropertyType.Left): return "LEFT";
				case (ECssPropertyType.LetterSpacing): return "LETTER-SPACING";
				case (ECssPropertyType.LineHeight): return "LINE-HEIGHT";
				case (ECssPropertyType.ListStyle): return "LIST-STYLE";
				case (ECssPropertyType.ListStyleImage): return "LIST-STYLE-IMAGE";
				case (ECssPropertyType.ListStylePosition): return "LIST-STYLE-POSITION";
				case (ECssPropertyType.ListStyleType): return "LIST-STYLE-TYPE";
				case (ECssPropertyType.Margin): return "MARGIN";
				case (ECssPropertyType.MarginBottom): return "MARGIN-BOTTOM";
				case (ECssPropertyType.MarginLeft): return "MARGIN-LEFT";
				case (ECssPropertyType.MarginRight): return "MARGIN-RIGHT";
				case (ECssPropertyType.MarginTop): return "MARGIN-TOP";
				case (ECssPropertyType.MaxHeight): return "MAX-HEIGHT";
				case (ECssPropertyType.MaxWidth): return "MAX-WIDTH";
				case (ECssPropertyType.MinHeight): return "MIN-HEIGHT";
				case (ECssPropertyType.MinWidth): return "MIN-WIDTH";
				case (ECssPropertyType.Orphans): return "ORPHANS";
				case (ECssPropertyType.OutlineColor): return "OUTLINE-COLOR";
				case (ECssPropertyType.OutlineStyle): return "OUTLINE-STYLE";
				case (ECssPropertyType.OutlineWidth): return "OUTLINE-WIDTH";
				case (ECssPropertyType.Outline): return "OUTLINE";
				case (ECssPropertyType.Overflow): return "OVERFLOW";
				case (ECssPropertyType.Padding): return "PADDING";
				case (ECssPropertyType.PaddingBottom): return "PADDING-BOTTOM";
				case (ECssPropertyType.PaddingLeft): return "PADDING-LEFT";
				case (ECssPropertyType.PaddingRight): return "PADDING-RIGHT";
				case (ECssPropertyType.PaddingTop): return "PADDING-TOP";
				case (ECssPropertyType.PageBreakAfter): return "PAGE-BREAK-AFTER";
				case (ECssPropertyType.PageBreakBefore): return "PAGE-BREAK-BEFORE";
				case (ECssPropertyType.PageBreakInside): return "PAGE-BREAK-INSIDE";
				case (ECssPropertyType.PauseAfter): return "PAUSE-AFTER";
				case (ECssPropertyType.PauseBefore): return "PAUSE-BEFORE";
				case (ECssPropertyType.Pause): return "PAUSE";
				case (ECssPropertyType.PitchRange): return "PITCH-RANGE";
				case (ECssPropertyType.Pitch): return "PITCH";
				case (ECssPropertyType.PlayDuring): return "PLAY-DURING";
				case (ECssPropertyType.Position): return "POSITION";
				case (ECssPropertyType.Quotes): return "QUOTES";
				case (ECssPropertyType.Richness): return "RICHNESS";
				case (ECssPropertyType.Right): return "RIGHT";
				case (ECssPropertyType.SpeakHeader): return "SPEAK-HEADER";
				case (ECssPropertyType.SpeakNumeral): return "SPEAK-NUMERAL";
				case (ECssPropertyType.SpeakPunctuation): return "SPEAK-PUNCTUATION";
				case (ECssPropertyType.Speak): return "SPEAK";
				case (ECssPropertyType.SpeechRate): return "SPEECH-RATE";
				case (ECssPropertyType.Stress): return "STRESS";
				// The enum member and the CSS name differ here: StyleFloat is written out as
				// "FLOAT", so building a name from the member name would not give the right
				// result.
				case (ECssPropertyType.StyleFloat): return "FLOAT";
				case (ECssPropertyType.TableLayout): return "TABLE-LAYOUT";
				case (ECssPropertyType.TextAlign): return "TEXT-ALIGN";
				case (ECssPropertyType.TextDecoration): return "TEXT-DECORATION";
				case (ECssPropertyType.TextIndent): return "TEXT-INDENT";
				case (ECssPropertyType.TextTransform): return "TEXT-TRANSFORM";
				case (ECssPropertyType.Top): return "TOP";
				case (ECssPropertyType.UnicodeBidi): return "UNICODE-BIDI";
				case (ECssPropertyType.VerticalAlign): return "VERTICAL-ALIGN";
				case (ECssPropertyType.Visibility): return "VISIBILITY";
				case (ECssPropertyType.VoiceFamily): return "VOICE-FAMILY";
				case (ECssPropertyType.Volume): return "VOLUME";
				case (ECssPropertyType.WhiteSpace): return "WHITE-SPACE";
				case (ECssPropertyType.Widows): return "WIDOWS";
				case (ECssPropertyType.Width): return "WIDTH";
				case (ECssPropertyType.WordSpacing): return "WORD-SPACING";
				case (ECssPropertyType.ZIndex): return "Z-INDEX";
			}
			// Reached by any value with no case above, such as BackgroundPositionX,
			// BackgroundPositionY or the TextDecoration flag values. These have defaults in
			// GetDefaultString but no name, so a caller that writes names out must handle null.
			return null;
		}

		/// <summary>
		/// Returns the default value for a property as lower-case CSS text, or null when no default
		/// is given. Shorthand entries list their parts in one string. Each part there matches the
		/// default that the matching longhand returns, so expanding a shorthand default and reading
		/// the longhands one by one give the same values.
		/// </summary>
		public static string GetDefaultString(this ECssPropertyType type) {
			switch(type) {
				case (ECssPropertyType.Azimuth):
					return "center";
				case (ECssPropertyType.Background):
					// Traced part by part: BackgroundColor gives "transparent", BackgroundImage
					// "none", BackgroundRepeat "repeat", BackgroundAttachment "scroll", and
					// BackgroundPosition "0% 0%". The order in this string is not the order of
					// ArrDependentBackground.
					return "transparent none repeat scroll 0% 0%";
				case (ECssPropertyType.BackgroundAttachment):
					return "scroll";
				case (ECssPropertyType.BackgroundColor):
					return "transparent";
				case (ECssPropertyType.BackgroundImage):
					return "none";
				case (ECssPropertyType.BackgroundPosition):
					return "0% 0%";
				// The X and Y parts each carry one half of BackgroundPosition's "0% 0%". They are
				// not in ArrDependentBackground, so expanding Background never reaches them.
				case (ECssPropertyType.BackgroundPositionX):
					return "0%";
				case (ECssPropertyType.BackgroundPositionY):
					return "0%";
				case (ECssPropertyType.BackgroundRepeat):
					return "repeat";
				case (ECssPropertyType.Border):
					// The three words are the width, style and colour defaults in that order:
					// BorderTopWidth "medium", BorderTopStyle "none", BorderTopColor "black". The
					// same holds for each side below.
					return "medium none black";
				case (ECssPropertyType.BorderBottom):
					return "medium none black";
				case (ECssPropertyType.BorderBottomColor):
					return "black";
				case (ECssPropertyType.BorderBottomStyle):
					return "none";
				case (ECssPropertyType.BorderBottomWidth):
					return "medium";
				case (ECssPropertyType.BorderCollapse):
					return "separate";
				case (ECssPropertyType.BorderColor):
					return "black";
				case (ECssPropertyType.BorderLeft):
					return "medium none black";
				case (ECssPropertyType.BorderLeftColor):
					return "black";
				case (ECssPropertyType.BorderLeftStyle):
					return "none";
				case (ECssPropertyType.BorderLeftWidth):
					return "medium";
				case (ECssPropertyType.BorderRight):
					return "medium none black";
				case (ECssPropertyType.BorderRightColor):
					return "black";
				case (ECssPropertyType.BorderRightStyle):
					return "none";
				case (ECssPropertyType.BorderRightWidth):
					return "medium";
				case (ECssPropertyType.BorderStyle):
					return "none";
				case (ECssPropertyType.BorderSpacing):
					// A single "0" that stands for both the horizontal and the vertical spacing.
					return "0";
				case (ECssPropertyType.BorderTop):
					return "medium none black";
				case (ECssPropertyType.BorderTopColor):
					return "black";
				case (ECssPropertyType.BorderTopStyle):
					return "none";
				case (ECssPropertyType.BorderTopWidth):
					return "medium";
				case (ECssPropertyType.BorderWidth):
					return "medium";
				case (ECssPropertyType.Bottom):
					return "auto";
				case (ECssPropertyType.CaptionSide):
					return "top";
				case (ECssPropertyType.Clear):
					return "none";
				case (ECssPropertyType.Clip):
					return "auto";
				case (ECssPropertyType.Color):
					return "black";
				case (ECssPropertyType.Content):
					return "normal";
				case (ECssPropertyType.CounterIncrement):
					return "none";
				case (ECssPropertyType.CounterReset):
					return "none";
				case (ECssPropertyType.CueAfter):
					return "none";
				case (ECssPropertyType.CueBefore):
					return "none";
				case (ECssPropertyType.Cue):
					// Two words, the CueBefore default followed by the CueAfter default, each
					// "none".
					return "none none";
				case (ECssPropertyType.Cursor):
					return "auto";
				case (ECssPropertyType.Direction):
					return "ltr";
				case (ECssPropertyType.Display):
					// An explicit null here cannot be told apart from the fall-through null at the
					// end of the method. Callers therefore cannot separate "no default" from "not
					// listed" for Display, EmptyCells or TextAlign.
					return null;
				case (ECssPropertyType.Elevation):
					return "level";
				case (ECssPropertyType.EmptyCells):
					return null;
				case (ECssPropertyType.FontFamily):
					// A concrete family name rather than a keyword, so it is the only font default
					// here that names a typeface.
					return "Arial";
				case (ECssPropertyType.FontSize):
					return "medium";
				case (ECssPropertyType.FontStyle):
					return "normal";
				case (ECssPropertyType.FontVariant):
					return "normal";
				case (ECssPropertyType.FontWeight):
					return "normal";
				case (ECssPropertyType.Height):
					return "auto";
				case (ECssPropertyType.Left):
					return "auto";
				case (ECssPropertyType.LetterSpacing):
					return "normal";
				case (ECssPropertyType.LineHeight):
					return "normal";
				case (ECssPropertyType.ListStyle):
					// In the order type, position, image: ListStyleType "disc", ListStylePosition
					// "outside", ListStyleImage "none".
					return "disc outside none";
				case (ECssPropertyType.ListStyleImage):
					return "none";
				case (ECssPropertyType.ListStylePosition):
					return "outside";
				case (ECssPropertyType.ListStyleType):
					return "disc";
				case (ECssPropertyType.Margin):
					// One value that covers all four sides, matching the "0" each of MarginBottom,
					// MarginLeft, MarginRight and MarginTop returns. Padding below follows the
					// same rule.
					return "0";
				case (ECssPropertyType.MarginBottom):
					return "0";
				case (ECssPropertyType.MarginLeft):
					return "0";
				case (ECssPropertyType.MarginRight):
					return "0";
				case (ECssPropertyType.MarginTop):
					return "0";
				case (ECssPropertyType.MaxHeight):
					return "none";
				case (ECssPropertyType.MaxWidth):
					return "none";
				case (ECssPropertyType.MinHeight):
					return "0";
				case (ECssPropertyType.MinWidth):
					return "0";
				case (ECssPropertyType.Orphans):
					return "2";
				case (ECssPropertyType.OutlineColor):
					return "invert";
				case (ECssPropertyType.OutlineStyle):
					return "none";
				case (ECssPropertyType.OutlineWidth):
					return "medium";
				case (ECssPropertyType.Outline):
					// In the order colour, style, width. This is the reverse of Border's
					// width-style-colour string, so code that splits these defaults by position
					// must treat the two shorthands differently.
					return "invert none medium";
				case (ECssPropertyType.Overflow):
					return "visible";
				case (ECssPropertyType.Padding):
					return "0";
				case (ECssPropertyType.PaddingBottom):
					return "0";
				case (ECssPropertyType.PaddingLeft):
					return "0";
				case (ECssPropertyType.PaddingRight):
					return "0";
				case (ECssPropertyType.PaddingTop):
					return "0";
				case (ECssPropertyType.PageBreakAfter):
					return "auto";
				case (ECssPropertyType.PageBreakBefore):
					return "auto";
				case (ECssPropertyType.PageBreakInside):
					return "auto";
				case (ECssPropertyType.PauseAfter):
					return "0";
				case (ECssPropertyType.PauseBefore):
					return "0";
				case (ECssPropertyType.Pause):
					return "0";
				case (ECssPropertyType.PitchRange):
					// Numbers are returned as text like every other default, so "50" must be
					// parsed by the caller before it is used as a number. The same applies to
					// Orphans, Widows, Richness and Stress.
					return "50";
				case (ECssPropertyType.Pitch):
					return "medium";
				case (ECssPropertyType.PlayDuring):
					return "auto";
				case (ECssPropertyType.Position):
					return "static";
				case (ECssPropertyType.Richness):
					return "50";
				case (ECssPropertyType.Right):
					return "auto";
				case (ECssPropertyType.SpeakHeader):
					return "once";
				case (ECssPropertyType.SpeakNumeral):
					return "continuous";
				case (ECssPropertyType.SpeakPunctuation):
					return "none";
				case (ECssPropertyType.Speak):
					return "normal";
				case (ECssPropertyType.SpeechRate):
					return "medium";
				case (ECssPropertyType.Stress):
					return "50";
				case (ECssPropertyType.StyleFloat):
					return "none";
				case (ECssPropertyType.TableLayout):
					return "auto";
				case (ECssPropertyType.TextAlign):
					return null;
				case (ECssPropertyType.TextDecoration):
					return "none";
				case (ECssPropertyType.TextDecorationBlink):
					return "";
				// From here to TextDecorationUnderline, the defaults are the word "false" rather
				// than a CSS keyword. A caller that reads them as text values alongside
				// TextDecoration's "none" has to treat these flag entries as a separate kind of
				// value.
				case (ECssPropertyType.TextDecorationLineThrough):
					return "false";
				case (ECssPropertyType.TextDecorationNone):
					return "false";
				case (ECssPropertyType.TextDecorationOverline):
					return "false";
				case (ECssPropertyType.TextDecorationUnderline):
					return "false";
				case (ECssPropertyType.TextIndent):
					return "0";
				case (ECssPropertyType.TextTransform):
					return "none";
				case (ECssPropertyType.Top):
					return "auto";
				case (ECssPropertyType.UnicodeBidi):
					return "normal";
				case (ECssPropertyType.VerticalAlign):
					return "baseline";
				case (ECssPropertyType.Visibility):
					return "visible";
				case (ECssPropertyType.Volume):
					return "medium";
				case (ECssPropertyType.WhiteSpace):
					return "normal";
				case (ECssPropertyType.Widows):
					return "2";
				case (ECssPropertyType.Width):
					return "auto";
				case (ECssPropertyType.WordSpacing):
					return "normal";
				case (ECssPropertyType.ZIndex):
					return "auto";
			}
			// Reached by values with no case, among them the Font shorthand, Quotes and
			// VoiceFamily. So Font has no combined default even though all five of its longhands
			// have one.
			return null;
		}

		/// <summary>
		/// Returns the longhand properties that a shorthand covers, or null for any property that
		/// is not one of the eleven shorthands listed. Every call for the same shorthand returns
		/// the same static array instance. Writing into the result would change what all later
		/// callers see, so it has to be treated as read-only.
		/// </summary>
		public static ECssPropertyType[] GetDependedAttributes(this ECssPropertyType type) {
			switch(type) {
				case (ECssPropertyType.Background):
					return ArrDependentBackground;
				case (ECssPropertyType.Border):
					return ArrDependentBorder;
				case (ECssPropertyType.BorderBottom):
					return ArrDependentBorderBottom;
				case (ECssPropertyType.BorderLeft):
					return ArrDependentBorderLeft;
				case (ECssPropertyType.BorderRight):
					return ArrDependentBorderRight;
				case (ECssPropertyType.BorderTop):
					return ArrDependentBorderTop;
				case (ECssPropertyType.Font):
					return ArrDependentFont;
				case (ECssPropertyType.ListStyle):
					return ArrDependentListStyle;
				case (ECssPropertyType.Margin):
					return ArrDependentMargin;
				case (ECssPropertyType.Outline):
					return ArrDependentOutline;
				case (ECssPropertyType.Padding):
					return ArrDependentPadding;
			}
			// Longhands and all properties without a case, such as BorderColor, Cue or Pause, give
			// null, not an empty array, so callers must check for null before iterating.
			return null;
		}

		/// <summary>
		/// Five entries, each with its own default in GetDefaultString, in alphabetical order
		/// rather than the order of the Background default string.
		/// </summary>
		private static ECssPropertyType[] ArrDependentBackground { get; } = new ECssPropertyType[] {
			ECssPropertyType.BackgroundAttachment,
			ECssPropertyType.BackgroundColor,
			ECssPropertyType.BackgroundImage,
			ECssPropertyType.BackgroundPosition,
			ECssPropertyType.BackgroundRepeat,
		};
		/// <summary>
		/// Nineteen entries that mix side shorthands with their own longhands. If a caller expands
		/// each entry again through GetDependedAttributes, BorderBottom adds BorderBottomColor,
		/// BorderBottomStyle and BorderBottomWidth a second time. Each side repeats this, giving
		/// twelve duplicates in total. BorderCollapse and BorderSpacing are not included.
		/// </summary>
		private static ECssPropertyType[] ArrDependentBorder { get; } = new ECssPropertyType[] {
			ECssPropertyType.BorderColor,
			ECssPropertyType.BorderBottom,
			ECssPropertyType.BorderBottomColor,
			ECssPropertyType.BorderBottomStyle,
			ECssPropertyType.BorderBottomWidth,
			ECssPropertyType.BorderLeft,
			ECssPropertyType.BorderLeftColor,
			ECssPropertyType.BorderLeftStyle,
			ECssPropertyType.BorderLeftWidth,
			ECssPropertyType.BorderRight,
			ECssPropertyType.BorderRightColor,
			ECssPropertyType.BorderRightStyle,
			ECssPropertyType.BorderRightWidth,
			ECssPropertyType.BorderStyle,
			ECssPropertyType.BorderTop,
			ECssPropertyType.BorderTopColor,
			ECssPropertyType.BorderTopStyle,
			ECssPropertyType.BorderTopWidth,
			ECssPropertyType.BorderWidth,
		};
		/// <summary>
		/// Each side array holds the colour, style and width longhands of one side. All three
		/// entries also appear directly in ArrDependentBorder.
		/// </summary>
		private static ECssPropertyType[] ArrDependentBorderBottom { get; } = new ECssPropertyType[] {
			ECssPropertyType.BorderBottomColor,
			ECssPropertyType.BorderBottomStyle,
			ECssPropertyType.BorderBottomWidth,
		};
		private static ECssPropertyType[] ArrDependentBorderLeft { get; } = new ECssPropertyType[] {
			ECssPropertyType.BorderLeftColor,
			ECssPropertyType.BorderLeftStyle,
			ECssPropertyType.BorderLeftWidth,
		};
		private static ECssPropertyType[] ArrDependentBorderRight { get; } = new ECssPropertyType[] {
			ECssPropertyType.BorderRightColor,
			ECssPropertyType.BorderRightStyle,
			ECssPropertyType.BorderRightWidth,
		};
		private static ECssPropertyType[] ArrDependentBorderTop { get; } = new ECssPropertyType[] {
			ECssPropertyType.BorderTopColor,
			ECssPropertyType.BorderTopStyle,
			ECssPropertyType.BorderTopWidth,
		};
		/// <summary>
		/// The entries here are FontFamily, FontSize, FontStyle, FontVariant and FontWeight.
		/// Each of them has a CSS name in GetName.
		/// </summary>
		private static ECssPropertyType[] ArrDependentFont { get; } = new ECssPropertyType[] {
			ECssPropertyType.FontFamily,
			ECssPropertyType.FontSize,
			ECssPropertyType.FontStyle,
			ECssPropertyType.FontVariant,
			ECssPropertyType.FontWeight,
		};
		/// <summary>
		/// Alphabetical, so the order differs from the type, position, image order of the ListStyle
		/// default string.
		/// </summary>
		private static ECssPropertyType[] ArrDependentListStyle { get; } = new ECssPropertyType[] {
			ECssPropertyType.ListStyleImage,
			ECssPropertyType.ListStylePosition,
			ECssPropertyType.ListStyleType,
		};
		/// <summary>
		/// The sides are listed Bottom, Left, Right, Top, not in the CSS top, right, bottom, left
		/// order. Code that maps a value such as "1px 2px 3px 4px" onto sides by position cannot
		/// use this array's indices; index 0 here is MarginBottom, not the top value.
		/// </summary>
		private static ECssPropertyType[] ArrDependentMargin { get; } = new ECssPropertyType[] {
			ECssPropertyType.MarginBottom,
			ECssPropertyType.MarginLeft,
			ECssPropertyType.MarginRight,
			ECssPropertyType.MarginTop,
		};
		/// <summary>
		/// Alphabetical, matching the colour, style, width order of the Outline default string.
		/// </summary>
		private static ECssPropertyType[] ArrDependentOutline { get; } = new ECssPropertyType[] {
			ECssPropertyType.OutlineColor,
			ECssPropertyType.OutlineStyle,
			ECssPropertyType.OutlineWidth,
		};
		/// <summary>
		/// Uses the same Bottom, Left, Right, Top order as ArrDependentMargin, so the two arrays
		/// line up index by index.
		/// </summary>
		private static ECssPropertyType[] ArrDependentPadding { get; } = new ECssPropertyType[] {
			ECssPropertyType.PaddingBottom,
			ECssPropertyType.PaddingLeft,
			ECssPropertyType.PaddingRight,
			ECssPropertyType.PaddingTop,
		};


		/// <summary>
		/// Unlike the other methods this is not an extension method and must be called with the
		/// type and an mshtml IHTMLElement. It returns true for every property named in either case
		/// group below and false for anything else. IsInheritable(ECssPropertyType.Color, element)
		/// is true, while IsInheritable(ECssPropertyType.Margin, element) is false.
		/// </summary>
		public static bool IsInheritable(ECssPropertyType type, mshtml.IHTMLElement a) {
			switch(type) {
				case (ECssPropertyType.Azimuth):
				case (ECssPropertyType.BorderBottomColor):
				case (ECssPropertyType.BorderColor):
				case (ECssPropertyType.BorderLeftColor):
				case (ECssPropertyType.BorderRightColor):
				case (ECssPropertyType.BorderSpacing):
				case (ECssPropertyType.BorderTopColor):
				case (ECssPropertyType.CaptionSide):
				case (ECssPropertyType.Color):
				case (ECssPropertyType.Cursor):
				case (ECssPropertyType.Direction):
				case (ECssPropertyType.Elevation):
				case (ECssPropertyType.EmptyCells):
				case (ECssPropertyType.Font):
				case (ECssPropertyType.FontFamily):
				case (ECssPropertyType.LetterSpacing):
				case (ECssPropertyType.LineHeight):
				case (ECssPropertyType.ListStyle):
				case (ECssPropertyType.ListStyleImage):
				case (ECssPropertyType.ListStylePosition):
				case (ECssPropertyType.ListStyleType):
				case (ECssPropertyType.Orphans):
				case (ECssPropertyType.PageBreakInside):
				case (ECssPropertyType.PitchRange):
				case (ECssPropertyType.Pitch):
				case (ECssPropertyType.Quotes):
				case (ECssPropertyType.Richness):
				case (ECssPropertyType.SpeakHeader):
				case (ECssPropertyType.SpeakNumeral):
				case (ECssPropertyType.SpeakPunctuation):
				case (ECssPropertyType.Speak):
				case (ECssPropertyType.SpeechRate):
				case (ECssPropertyType.Stress):
				case (ECssPropertyType.TextAlign):
				case (ECssPropertyType.Visibility):
				case (ECssPropertyType.VoiceFamily):
				case (ECssPropertyType.Volume):
				case (ECssPropertyType.WhiteSpace):
				case (ECssPropertyType.Widows):
				case (ECssPropertyType.WordSpacing):
					// This group includes the Font and ListStyle shorthands as well as the border
					// colour longhands and BorderSpacing. The Background, Border, Margin, Padding
					// and Outline shorthands are not here and fall through to false.
					return true;
				case (ECssPropertyType.FontSize):
				case (ECssPropertyType.FontStyle):
				case (ECssPropertyType.FontVariant):
				case (ECssPropertyType.FontWeight):
				case (ECssPropertyType.TextDecoration):
				case (ECssPropertyType.TextDecorationBlink):
				case (ECssPropertyType.TextDecorationLineThrough):
				case (ECssPropertyType.TextDecorationNone):
				case (ECssPropertyType.TextDecorationOverline):
				case (ECssPropertyType.TextDecorationUnderline):
				case (ECssPropertyType.TextIndent):
				case (ECssPropertyType.TextTransform):
					// This second group also returns true. It covers the remaining font longhands,
					// TextDecoration with its flag values, TextIndent and TextTransform.
					return true;
			}
			// Reached by every property not named above, for example Display, Position, Width and
			// the margin and padding sides.
			return false;
		}

	}
}
