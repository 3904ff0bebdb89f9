/*
 * Base token type carrying text; ParserBase constrains its tokens to it.
 */
#pragma warning disable RS0016 // Add public types and members to the declared API
namespace FentaNex.FileFormat.Html.Dom.Parser {
    public class TokenBase {

        public string Text { get; set; }
    }
}

#pragma warning restore 0658
