using FentaNex.FileFormat.Html.Enum;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// Meta značka s povětšinou standardními atributy pro HTML hlavičku dokumentu.
	/// </summary>
	public class META : ElemBaseForHead
	{
		/// <summary>
		/// Vrací HTML kód pro hlavičku dokumentu s nastavením čtení kódováním UTF-8.
		/// </summary>
		public static string ContentTypeHtmlUtf8
		{
			get
			{
				return
					new META
					{
						HttpEquiv = EMetaHttpEquiv.Content_Type,
						Content = "text/html; charset=utf-8"
					}.OuterHTML;
			}
		}

		/// <summary>
		/// <para>Vrací HTML kód pro hlavičku dokumentu, který žádá internetové roboty o zaindexování stránky i jejich sledování dalších odkazů.</para>
		/// <para><code>Robots: index, follow</code></para>
		/// </summary>
		public static string RobotsIndexFollow
		{
			get
			{
				return
					new META
					{
						Name = EMetaName.Robots,
						Content = "index, follow"
					}.OuterHTML;
			}
		}

		/// <summary>
		/// <para>Vrací HTML kód pro hlavičku dokumentu, který žádá internetové roboty, aby neindexovali stránku a ignorovali všechny další odkazy.</para>
		/// <para><code>Robots: noindex, nofollow</code></para>
		/// </summary>
		public static string RobotsNoindexNofollow
		{
			get
			{
				return
					new META
					{
						Name = EMetaName.Robots,
						Content = "noindex, nofollow"
					}.OuterHTML;
			}
		}

		/// <summary>
		/// Name and HttpEquiv are nullable so that either one can be left out; these presets set
		/// exactly one of them.
		/// </summary>
		public EMetaName? Name { get; set; }

		public EMetaHttpEquiv? HttpEquiv { get; set; }

		public string Content { get; set; }

		public override string TagName
		{
			get
			{
				return "meta";
			}
		}

		/// <summary>
		/// Meta is an empty element, so only the opening tag with its attributes is written.
		/// </summary>
		protected override bool IsSimpleElement
		{
			get
			{
				return true;
			}
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			base.WriteAttributes(sb);

			// Attributes are written in the order name, http-equiv, content, and null values are
			// skipped.
			sb.HtmlAttrNN("name", Name.ToText())
			  .HtmlAttrNN("http-equiv", HttpEquiv.ToText())
			  .HtmlAttrNN("content", this.Content);
		}
	}
}
