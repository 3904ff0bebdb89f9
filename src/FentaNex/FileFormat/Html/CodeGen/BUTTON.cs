/*
 * Renders a button element whose type defaults to button, so it does not submit a form unless Type
 * is changed; name and value come from the constructor, while Type, Autofocus and Disabled are set
 * only through properties.
 */
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.Html.Enum;

using TextBuilder = FentaNex.Text.TextBuilder;

#pragma warning disable RS0016 // Add public types and members to the declared API

namespace FentaNex.FileFormat.Html.CodeGen {

    public class BUTTON : ElemBaseComposed {

        public override string TagName => "button";

        public EButtonType Type { get; set; } = EButtonType.button;
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Autofocus { get; set; }
        public bool Disabled { get; set; }
        
        public BUTTON(string ID = null, string Class = null, string Name = null, string Value = null,
            string DataToggle = null, bool AriaHasPopup = false, bool AriaExpanded = false, string AriaLabelledBy = null)
            : base(ID, Class, DataToggle, AriaHasPopup, AriaExpanded, AriaLabelledBy) {
            this.Name = Name;
            this.Value = Value;
        }

        /// <summary>
        /// type, name and value come before the base attributes; autofocus and disabled follow as
        /// flag attributes driven by the two booleans.
        /// </summary>
        protected override void WriteAttributes(TextBuilder sb) {
            sb.HtmlAttrNN("type", Type.ToText()).HtmlAttrNN("name", Name).HtmlAttrNN("value", Value);
            base.WriteAttributes(sb);
            sb.HtmlAttrSimple("autofocus", Autofocus).HtmlAttrSimple("disabled", Disabled);
        }
    }
} // ns
