/*
 * Adds nothing to TokenBase; Token's internal parser uses it as its token type.
 */
#pragma warning disable RS0016 // Add public types and members to the declared API

namespace FentaNex.FileFormat.Html.Dom.Parser {
    public class UniToken : TokenBase {
    }
} // namespace
