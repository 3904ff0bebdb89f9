/*
 * Produces muted Bootstrap help text for a form field as a SMALL element, or null when HelpMessage
 * is null.
 */
using FentaNex.FileFormat.Html.CodeGen;

namespace FentaNex.FileFormat.Html.Bootstrap
{
	public class BootstrapHelpSMALL
	{
		public string ID { get; set; }

		public string HelpMessage { get; set; }


		public SMALL CreateSMALL()
		{
			if (HelpMessage == null)
				return null;

			return
				new SMALL(ID)
				{
					Class = "form-text text-muted",
					InnerText = HelpMessage,
				};
		}
	}
}
