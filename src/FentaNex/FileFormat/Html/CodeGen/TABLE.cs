/*
 * Renders a table whose inner markup is the optional THead, then the optional TBody, then every
 * row in TRList, in that order.
 */
using FentaNex.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public class TABLE : ElemBaseForBody
	{
		public THEAD THead { get; set; }

		public TBODY TBody { get; set; }

		public List<TR> TRList { get; set; } = new List<TR>();

		public override String TagName { get { return "table"; } }

		protected override bool IsSimpleElement { get { return false; } }

		public TABLE(String strID = null, IEnumerable<TR> arrTR = null) : base(strID)
		{
			// A null row sequence leaves TRList empty; otherwise the rows are added in order.
			if (arrTR != null) this.TRList.AddRange(arrTR);
		}

		protected override String GetInnerHTML()
		{
			StringBuilder sb = new StringBuilder();
			if (THead != null) sb.Append(THead.OuterHTML);
			if (TBody != null) sb.Append(TBody.OuterHTML);
			foreach (var tr in this.TRList) sb.Append(tr.OuterHTML);
			return sb.ToString();
		}

		public void Add(TR tr)
		{
			this.TRList.Add(tr);
		}

		/// <summary>
		/// Builds one row from plain strings, putting each into a new TD through InnerText so that
		/// it is HTML-encoded. For example, AddTR("a", "b") appends a row with two cells. Rows
		/// added here or through Add come after any TBody, not inside it.
		/// </summary>
		public void AddTR(params String[] arrTexts)
		{
			TR tr = new TR(null);
			foreach (var strText in arrTexts)
			{
				var td = new TD() { InnerText = strText };
				tr.Add(td);
			}
			this.Add(tr);
		}
	}
}
