/*
 * Renders a Bootstrap form group: a DIV with the form-group class plus any extra Class, holding
 * these parts in order: the label, the input, an optional trailing span, an optional progress bar,
 * the invalid-feedback div and an optional help text. OuterHTML asks each Bootstrap part for a
 * fresh element on every read. BootstrapInput, BootstrapLabel, BootstrapHelpSmall and
 * BotstrapInvalidFeedbackDiv are dereferenced without a null check, so all four must be set before
 * OuterHTML is read.
 */
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.Sys;
using System.Collections.Generic;

namespace FentaNex.FileFormat.Html.Bootstrap
{
	public class BootstrapFormGroupInput
	{
		public string Class { get; set; }

		public string OuterID { get; }

		public BootstrapINPUT BootstrapInput { get; set; }

		public BootstrapLABEL BootstrapLabel { get; set; }

		public BootstrapHelpSMALL BootstrapHelpSmall { get; set; }

		public BootstrapInvalidFeedbackDIV BotstrapInvalidFeedbackDiv { get; set; }

		public BootstrapSPAN BootstrapAfterSpan { get; set; }

		public DIV ProgressBar { get; set; }


		public BootstrapFormGroupInput(string strOuterID)
		{
			this.OuterID = strOuterID;
		}

		public string OuterHTML
		{
			get
			{
				List<ElemBaseForBody> arrelem = new List<ElemBaseForBody>();

				INPUT inpt = BootstrapInput.CreateINPUT();
				LABEL lbl = BootstrapLabel.CreateLABEL();
				SMALL small = BootstrapHelpSmall.CreateSMALL();
				DIV divinv = BotstrapInvalidFeedbackDiv.CreateDIV();

				arrelem.Add(lbl);
				arrelem.Add(inpt);
				if (BootstrapAfterSpan != null)
				{
					SPAN sprpatr = BootstrapAfterSpan.CreateSPAN();
					arrelem.Add(sprpatr);
				}
				if (ProgressBar != null)
					arrelem.Add(ProgressBar);
				arrelem.Add(divinv);
				// CreateSMALL returns null when no help message is set, and in that case the help
				// text is left out.
				if (small != null)
					arrelem.Add(small);

				string strHTML =
					new DIV(OuterID, null, null, false, false, null)
					{
						Class = "form-group".HtmlAddClass(this.Class),
						InnerElements = arrelem
					}.OuterHTML;

				return strHTML;
			}
		}

	}
}
