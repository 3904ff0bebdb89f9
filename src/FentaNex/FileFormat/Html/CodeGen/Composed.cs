/*
 * Provides an element whose tag is chosen at run time, and a shared attribute layer for body
 * elements. ElemBaseForBody keeps the common HTML, data- and ARIA attributes as public fields and
 * writes them in a fixed order, followed by caller-supplied custom attributes and then the
 * protected Data entries.
 */
using System;

using FentaNex.Collections.Generic;
using FentaNex.Sys;

using TextBuilder = FentaNex.Text.TextBuilder;

namespace FentaNex.FileFormat.Html.CodeGen {

    public class Composed : ElemBaseComposed {

        public override string TagName { get; }

        public Composed(string strTag, string strID = null) : base(strID) {
            // A null tag throws here at construction, because TagName is read on every render.
            TagName = strTag ?? throw new ArgumentNullException($"{nameof(strTag)}");
        }

    }

    public abstract class ElemBaseForBody : ElemBase {
        public string
            ID,
            Class,
            Title,
            TabIndex,
            Role,
            Style,
            DataToggle,
            DataTarget;

        //aria: https://www.w3.org/TR/wai-aria-practices-1.1/examples/disclosure/disclosure-navigation-v2.html
        public bool
            AriaHasPopup,
            AriaExpanded;
        public string
            AriaLabelledBy,
            AriaControls,
            AriaLabel;

        /// <summary>
        /// Gives the element's id as a CSS selector, e.g. ID "menu" yields "#menu"; it throws when
        /// ID is empty, so an ID must be set before this is read.
        /// </summary>
        public string Ident {
            get {
                if (ID.IsEmpty()) throw new System.Exception("Nastavte ID.");
                return "#" + ID;
            }
        }

        /// <summary>
        /// Extra attributes written after the fixed set, through the same helper as the named
        /// fields.
        /// </summary>
        public SafeDictionary<string, string> CustomAttributes = new();

        /// <summary>
        /// Filled by subclasses (A.SetLightBox stores rel here); WriteAttributes writes these last,
        /// using HtmlAttrAlways rather than HtmlAttrNN.
        /// </summary>
        protected SafeDictionary<string, string> Data { get; } = new();

        public ElemBaseForBody(string ID = null, string Class = null,
            string DataToggle = null, bool AriaHasPopup = false, bool AriaExpanded = false, string AriaLabelledBy = null) {
            this.ID = ID;
            this.Class = Class;
            this.DataToggle = DataToggle;
            this.AriaHasPopup = AriaHasPopup;
            this.AriaExpanded = AriaExpanded;
            this.AriaLabelledBy = AriaLabelledBy;
        }

        protected override void WriteAttributes(TextBuilder sb) {
            base.WriteAttributes(sb);
            sb.HtmlAttrNN("id", ID).HtmlAttrNN("class", Class).HtmlAttrNN("title", Title)
                .HtmlAttrNN("tabindex", TabIndex).HtmlAttrNN("role", Role)
                .HtmlAttrNN("style", Style)
                .HtmlAttrNN("data-toggle", DataToggle).HtmlAttrNN("data-target", DataTarget)
                .HtmlAttrNN("aria-controls", AriaControls).HtmlAttrNN("aria-label", AriaLabel)
                .HtmlAttrNN("aria-labelledby", AriaLabelledBy);
            // The ARIA flags are written only when true; a false flag produces no attribute at all
            // rather than a false value.
            if (AriaHasPopup) sb.HtmlAttrNN("aria-haspopup", AriaHasPopup);
            if (AriaExpanded) sb.HtmlAttrNN("aria-expanded", AriaExpanded);
            foreach (var pair in CustomAttributes) sb.HtmlAttrNN(pair.Key, pair.Value);
            foreach (var pair in Data) sb.HtmlAttrAlways(pair.Key, pair.Value);
        }
    }
} // ns
