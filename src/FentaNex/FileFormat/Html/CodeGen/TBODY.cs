/*
 * Renders a tbody whose inner markup is the OuterHTML of each row in TRList, joined in list order.
 */
using FentaNex.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class TBODY : ElemBaseForBody
	{
		public List<TR> TRList { get; set; } = new List<TR>();

		public override String TagName { get { return "tbody"; } }

		protected override bool IsSimpleElement { get { return false; } }

		public TBODY(String strID = null, IEnumerable<TR> arrTR = null) : base(strID)
		{
			// A null sequence leaves TRList empty; otherwise the rows are copied in order.
			if (arrTR != null) this.TRList.AddRange(arrTR);
		}

		protected override String GetInnerHTML()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var tr in this.TRList) sb.Append(tr.OuterHTML);
			return sb.ToString();
		}

		/// <summary>
		/// Rows must be non-null, because building the markup reads each row's OuterHTML.
		/// </summary>
		public void Add(TR tr)
		{
			this.TRList.Add(tr);
		}
	}
}
