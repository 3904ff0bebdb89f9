/*
 * Renders a robots meta element whose content attribute combines two boolean flags.
 */
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class META_Robots : ElemBaseForHead
	{
		public override string TagName { get => "meta"; }

		public bool Index;

		public bool Follow;

		protected override bool IsSimpleElement => true;

		public META_Robots()
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			base.WriteAttributes(sb);

			var strIndex = Index ? "index" : "noindex";
			var strFollow = Follow ? "follow" : "nofollow";

			// Both fields default to false, which gives "noindex, nofollow"; Index true with
			// Follow false gives "index, nofollow".
			var strRobots = strIndex + ", " + strFollow;

			sb.HtmlAttrNN("name", "robots");
			sb.HtmlAttrNN("content", strRobots);
		}
	}
}
