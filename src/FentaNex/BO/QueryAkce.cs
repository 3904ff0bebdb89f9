/*
 * Holds the options for querying Akce records: tag, date and fulltext filters, flags, a comparer,
 * a row limit, and database and web name lists.
 */
using System;
using System.Collections.Generic;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
	public class QueryAkce
	{
		public bool? JenTip				{ get; set; }
		public string[] JenStitky { get; set; }
		public bool? JenNeprobehle		{ get; set; }
		public DateTime? DatumOd		{ get; set; }
		public DateTime? DatumDo		{ get; set; }
		public string FulltextQuery		{ get; set; }

		public IComparer<Akce> SortComparer { get; set; }

		public int? Limit { get; set; }
		public string[] ExternalDBNames { get; set; }
		public string[] WebFilter { get; set; }
	}
}
