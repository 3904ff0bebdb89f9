/*
 * Gives one value several views: Value as object and typed HodnotaInt, HodnotaDec, HodnotaText and
 * HodnotaDateTime, all settable, plus read-only HodnotaDateTimeX, HodnotaSJednotkou and
 * JeNenulova. The owning Vlastnost is reachable both as an object and as VlastnostID.
 */
using System;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;


namespace ME.EShop.DataEx
{
	public interface IHodnotaBase : IHasID, IHasIDataManager
	{
		object Value { get; set; }

		bool JeNenulova { get; }

		int VlastnostID { get; }

		int HodnotaInt { get; set; }

		decimal HodnotaDec { get; set; }

		string HodnotaText { get; set; }

		string HodnotaSJednotkou { get; }

		DateTime HodnotaDateTime { get; set; }

		/// <summary>
		/// HodnotaDateTimeX is DateTime? and can be null, while HodnotaDateTime, a non-nullable
		/// struct, cannot.
		/// </summary>
		DateTime? HodnotaDateTimeX { get; }

		/// <summary>
		/// HodnotaVyctova has only a getter, unlike the other typed views.
		/// </summary>
		HodnotaVyctova HodnotaVyctova { get; }

		Vlastnost Vlastnost { get; }
	}
}
