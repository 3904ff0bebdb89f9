/*
 * Renders an anchor element. HRef, Rel and Target are typed properties written around the
 * attributes the base class emits, and SetLightBox adds a raw rel entry through the inherited Data
 * dictionary.
 */
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.Html.Enum;
using FentaNex.Sys;

using TextBuilder = FentaNex.Text.TextBuilder;

#pragma warning disable RS0016 // Add public types and members to the declared API

namespace FentaNex.FileFormat.Html.CodeGen {
    public class A : ElemBaseComposed {

        public override string TagName => "a";

        public string HRef { get; set; }
        public EAnchorRelType? Rel { get; set; }
        /// <summary>
        /// Hides the inherited Target with an enum-typed one; only this property feeds the target
        /// attribute written below.
        /// </summary>
        public new EAnchorTargetType? Target { get; set; }

        public A() : base() {
        }

        public A(string ID = null, string Class = null, string HRef = null, EAnchorRelType? Rel = null, EAnchorTargetType? Target = null, string Title = null, string InnerText = null)
            : base(ID, Class, null, false, false, null, InnerText) {
            this.HRef = HRef;
            this.Rel = Rel;
            this.Target = Target;
            this.Title = Title;
        }

        public void SetLightBox() {
            Data["rel"] = "lightbox[all]";
        }

        /// <summary>
        /// Output order is href first, then every base attribute (including Data entries such as
        /// the lightbox rel), then rel and target from their enum text.
        /// </summary>
        protected override void WriteAttributes(TextBuilder sb) {
            sb.HtmlAttrNN("href", HRef);
            base.WriteAttributes(sb);
            sb.HtmlAttrNN("rel", RelString).HtmlAttrNN("target", TargetString);
        }

        string RelString => Rel?.ToText();
        string TargetString => Target?.ToText();
    }
} //ns
