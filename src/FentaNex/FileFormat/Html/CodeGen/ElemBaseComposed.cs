/*
 * Base for elements whose content is either a stored HTML string or a list of child elements.
 * InnerText HTML-encodes its value and stores it through the InnerHTML setter, and that setter
 * refuses to overwrite content that already exists. When there are children, the InnerHTML getter
 * joins their OuterHTML, and it throws if a string was also stored. GetInnerHTML returns the
 * getter's result, so a clash between a string and children surfaces as an exception whenever the
 * content is read.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public abstract class ElemBaseComposed : ElemBaseForBody
	{
		public string InnerText
		{
			set
			{
				// Works only once and only on an empty element; setting InnerText a second time,
				// or after adding a child, throws.
				if (this.InnerHTML == null && !(this.InnerElements.Count > 0))
				{
					this.InnerHTML = value.HtmlEncode();
					InnerTextWritten = true;
				}
				else throw new Exception("InnerText se pokouší přepsat již existující obsah.");
			}
		}
		private bool InnerTextWritten { get; set; }
		private string strInnerHTML;
		public string InnerHTML
		{
			get
			{
				if (InnerElements.Count > 0)
				{
					// Unless IsNotEmpty holds for the stored string, the children's markup is
					// joined in list order. A non-empty stored string alongside children throws.
					if (!this.strInnerHTML.IsNotEmpty()) return this.InnerElements.Select(a => a.OuterHTML).JoinStrings();
					else throw new Exception("Kolize InnerHTML a InnerElements");
				}
				return strInnerHTML;
			}
			set
			{
				// Assigning null after InnerText was written is skipped without effect. Any other
				// assignment onto existing content or children throws.
				if (value != null || !InnerTextWritten)
				{
					if (this.InnerHTML == null && !(this.InnerElements.Count > 0)) this.strInnerHTML = value;
					else throw new Exception("InnerHTML se pokouší přepsat již existující obsah.");
				}
			}
		}
		public ElemBaseForBody InnerElement
		{
			// Replaces the whole child list with a one-item list, so earlier children are
			// discarded.
			set => this.InnerElements = new List<ElemBaseForBody>() { value };
		}
		/// <summary>
		/// Can be replaced or added to without any check; a clash with a stored string is caught
		/// only when InnerHTML is read.
		/// </summary>
		public List<ElemBaseForBody> InnerElements { get; set; } = new List<ElemBaseForBody>();

		protected override bool IsSimpleElement => false;

		public ElemBaseComposed(string ID = null, string Class = null, string DataToggle = null, bool AriaHasPopup = false, bool AriaExpanded = false, string AriaLabelledBy = null, string InnerText = null, string InnerHTML = null)
			: base(ID, Class, DataToggle, AriaHasPopup, AriaExpanded, AriaLabelledBy)
		{
			// InnerText is applied first, so the InnerHTML setter then sees content and throws
			// when both arguments are given.
			if (InnerText != null) this.InnerText = InnerText;
			if (InnerHTML != null) this.InnerHTML = InnerHTML;
		}

		protected override string GetInnerHTML() => this.InnerHTML;
	}
}
