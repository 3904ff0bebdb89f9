/*
 * Renders an img element, flagged as simple, from public fields that are set directly or through
 * the constructor. WriteAttributes first works out the effective width, height and srcset strings,
 * then writes them with src, usemap and alt before the base attributes. It adds loading="lazy"
 * only when LazyLoad is set.
 */
using FentaNex.Text;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class IMG : ElemBaseComposed
	{
		public string Alt;
		public int Height;
		public int Width;
		public string Src;
		public string UseMap;
		public bool LazyLoad;
		public (string URL, int Width)[] SrcSet;
		public string ExplicitWidth;
		public string ExplicitHeight;

		public override string TagName => "img";

		protected override bool IsSimpleElement => true;

		public IMG(string ID = null, string Class = null, string Src = null, string Alt = null, string Title = null, int Width = 0, int Height = 0)
			: base(ID, Class)
		{
			this.Src = Src;
			this.Alt = Alt;
			this.Title = Title;
			this.Width = Width;
			this.Height = Height;
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			var strEffectiveSrcSet = this.GetSrcSetString();

			// An explicit string wins over the number, and a non-positive number gives null. For
			// example, ExplicitWidth "100%" with Width 300 gives "100%", while an empty
			// ExplicitWidth with Width 0 gives null.
			var strEffectiveWidth = this.ExplicitWidth.IsNotEmpty() ? this.ExplicitWidth : this.Width > 0 ? this.Width.ToString() : null;
			var strEffectiveHeight = this.ExplicitHeight.IsNotEmpty() ? this.ExplicitHeight : this.Height > 0 ? this.Height.ToString() : null;

			sb.HtmlAttrNN("src", this.Src);
			sb.HtmlAttrNN("width", strEffectiveWidth);
			sb.HtmlAttrNN("height", strEffectiveHeight);
			sb.HtmlAttrNN("srcset", strEffectiveSrcSet);
			sb.HtmlAttrNN("usemap", UseMap);
			sb.HtmlAttrNN("alt", Alt);
			if (this.LazyLoad) sb.HtmlAttrAlways("loading", "lazy");
			base.WriteAttributes(sb);
		}

		private string GetSrcSetString()
		{
			// A null or empty SrcSet gives null rather than an empty string.
			if (SrcSet == null || SrcSet.Length == 0) return null;
			else
			{
				TextBuilder sbResult = new TextBuilder(TextBuilderMode.CRLF);

				AppendSrcSetString(SrcSet, sbResult);
				return sbResult.ToString();
			}
		}


		/// <summary>
		/// Appends each URL followed by its width and a w suffix. For example, ("a.jpg", 480) and
		/// ("b.jpg", 800) give "a.jpg 480w, b.jpg 800w". arrSrcSet must not be null, because a
		/// foreach over null throws.
		/// </summary>
		public static void AppendSrcSetString((string URL, int Width)[] arrSrcSet, TextBuilder sb)
		{
			bool blnAnyPrinted = false;

			foreach (var pair in arrSrcSet)
			{
				var strURL = pair.URL;
				var intWidth = pair.Width;

				// The separator goes before every entry except the first, so no trailing comma is
				// written.
				if (blnAnyPrinted) sb.Append(", ");

				sb.Append(string.Format("{0} {1}w", strURL, intWidth));

				blnAnyPrinted = true;
			}
		}
	}
}
