/*
 * Copies a class and raw inner HTML onto a new SPAN on each CreateSPAN call.
 */
using FentaNex.FileFormat.Html.CodeGen;

namespace FentaNex.FileFormat.Html.Bootstrap
{
	public class BootstrapSPAN
	{
		public string Class { get; set; }

		public string InnerHTML { get; set; }

		public SPAN CreateSPAN()
		{
			return
				new SPAN()
				{
					Class = this.Class,
					InnerHTML = this.InnerHTML
				};
		}

	}
}
