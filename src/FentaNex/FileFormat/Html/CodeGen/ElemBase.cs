/*
 * Renders an element to HTML text: subclasses supply the tag name, inner HTML, attribute writer
 * and whether the element may self-close, and GenerateHTML combines them. Inline elements are
 * written without surrounding line breaks, while block elements start on a fresh line and put
 * their content on separate lines. OuterHTML and ToString render into a new LF-mode builder, so
 * the debugger display also shows the full markup.
 */
using System.Diagnostics;

using FentaNex.Sys;

using TextBuilder = FentaNex.Text.TextBuilder;


namespace FentaNex.FileFormat.Html.CodeGen {
    /// <summary>
    /// Base element has knowledge :
    /// - tag name
    /// - inner HTML
    /// - simple or composed
    /// -> Generates its OuterHTML
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public abstract class ElemBase {

        public abstract string TagName { get; }
        public virtual string OuterHTML {
            get {
                var sb = new TextBuilder(FentaNex.Text.TextBuilderMode.LF);
                GenerateHTML(sb);
                return sb.ToString();
            }
        }

        //API
        public void GenerateOuterHTML(TextBuilder sb) => GenerateHTML(sb);
        public override string ToString() => OuterHTML;

        protected virtual string GetInnerHTML() { return null; }
        protected virtual void WriteAttributes(TextBuilder sb) { }

        /// <summary>
        /// A tag pair is written when inner HTML is non-empty or the element is not simple;
        /// otherwise a self-closing tag is written. Example: a block "div" with inner "x" puts its
        /// opening tag, "x" and "&lt;/div&gt;" each on their own line, while an inline "a" with
        /// inner "Home" and no attributes gives "&lt;a&gt;Home&lt;/a&gt;" with no breaks.
        /// </summary>
        protected virtual void GenerateHTML(TextBuilder sb) {
            var strInner = GetInnerHTML();
            if(!IsInlineElement) sb.EnsureLinefeedAtEnd();
            if (strInner.IsNotEmpty() || !IsSimpleElement) {
                //inner text může být i prázdný string, je-li explicitně definován, takže:
                if (strInner.IsEmpty()) strInner = "\n";
                sb.Append("<").Append(TagName);
                WriteAttributes(sb);
                sb.Append(">");
                if (!IsInlineElement) sb.AppendLine();
                sb.Append(strInner);
                if (!IsInlineElement) sb.EnsureLinefeedAtEnd();
                sb.Append("</").Append(TagName).Append(">");
            } else {
                sb.Append("<").Append(TagName);
                WriteAttributes(sb);
                sb.Append(" />");
            }
            if (!IsInlineElement) sb.AppendLine();
        }

        protected abstract bool IsSimpleElement { get; }

        /// <summary>
        /// Decides only line-break layout, by matching the lower-cased tag name against a fixed
        /// list of inline tags; any other name, including unknown or custom tags, counts as block.
        /// </summary>
        public bool IsInlineElement {
            get {
                switch (TagName.ToLowerSafe()) {
                    //inline
                    // - https://www.w3schools.com/html/html_blocks.asp
                    //HTML formatting elements
                    case "b":
                    case "big":
                    case "i":
                    case "small":
                    case "tt":
                    //Phrase elements
                    case "abbr":
                    case "acronym":
                    case "cite":
                    case "code":
                    case "dfn":
                    case "em":
                    case "kbd":
                    case "strong":
                    case "samp":
                    case "var":
                    //Link elements
                    case "a":
                    //Language elements
                    case "bdo":
                    //This element can contain text, line breaks, and other elements.
                    case "br":
                    //Common elements
                    case "img":
                    case "map":
                    case "object":
                    case "q":
                    case "script":
                    case "span":
                    case "sub":
                    case "sup":
                    //Form elements
                    case "button":
                    case "input":
                    case "label":
                    case "select":
                    case "textarea":
                        return true;
                    default:
                        return false;
                }
            }
        }
    }
    
    public static class TextBuilder_Extensions {

        /// <summary>
        /// Renders the element into its own builder and appends the resulting string.
        /// GenerateOuterHTML instead writes straight into the caller's builder, where the line-feed
        /// checks see the content already there.
        /// </summary>
        public static TextBuilder Append(this TextBuilder sb, ElemBase elem) => sb.Append(elem.OuterHTML);
    }
} // ns
