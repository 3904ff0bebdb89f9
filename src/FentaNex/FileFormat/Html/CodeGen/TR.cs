/*
 * Renders a table row from its TDBase cells. OuterHTML is overridden so that the class builds the
 * whole tag itself.
 */
using FentaNex.Text;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class TR : ElemBaseForBody
	{
		public List<TDBase> TDBaseList { get; set; } = new List<TDBase>();

		public override String TagName { get { return "tr"; } }

		protected override bool IsSimpleElement { get { return false; } }

		public TR(String strID = null, IEnumerable<TDBase> arrTDBase = null) : base(strID)
		{
			if (arrTDBase != null) this.TDBaseList.AddRange(arrTDBase);
		}

		public override String OuterHTML
		{
			get
			{
				// Writes "<tr", the attributes, ">", then each cell's OuterHTML in order, and
				// closes with "</tr>" through AppendLine. TagName and GetInnerHTML are not
				// consulted here.
				var sb = new TextBuilder(TextBuilderMode.CRLF);

				sb.Append("<tr");
				WriteAttributes(sb);
				sb.Append(">");

				foreach (var td in this.TDBaseList) sb.Append(td.OuterHTML);

				sb.AppendLine("</tr>");
				return sb.ToString();
			}
		}

		/// <summary>
		/// Produces the same cell markup that OuterHTML builds inline.
		/// </summary>
		protected override string GetInnerHTML()
		{
			var sb = new TextBuilder(TextBuilderMode.CRLF);
			foreach (var td in this.TDBaseList) sb.Append(td.OuterHTML);
			return sb.ToString();
		}

		public void Add(TDBase tdBase)
		{
			// Null cells are dropped, so this method never adds null to the list.
			if (tdBase != null) this.TDBaseList.Add(tdBase);
		}
	}
}
