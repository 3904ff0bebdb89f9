/*
 * Collects price accessors. Three prices come as an int ID plus a Cena object, and the DPH rate
 * likewise as DphID plus CiselnikDPH Dph, the only settable pair. Many decimals pair a without-DPH
 * and a with-DPH form, in plain and _ForWeb versions, and for a unit or a Baleni.
 */
using FentaNex.FileFormat.JavaScript;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface IZbozi_Cena : IHasIDataManager, IZbozi_SellingUnit
	{
		/// <summary>
		/// Three bools tell whether the price without DPH, the price with DPH, and the recommended
		/// price are shown.
		/// </summary>
		bool ZobrazitCenuBezDPH_ForWeb { get; }

		bool ZobrazitCenuSDPH_ForWeb { get; }

		bool ZobrazitDoporucenouCenu { get; }

		int CenaExID { get; }

		/// <summary>
		/// DphID and Dph both have setters, so either can change the rate, and keeping them in step
		/// is left to the implementation.
		/// </summary>
		int DphID { get; set; }

		int DoporucenaCenaID { get; }

		int NakupniCenaID { get; }

		decimal CenaBaleniBezDPH_ForWeb { get; }

		decimal CenaBaleniSDPH_ForWeb { get; }

		decimal CenaBaleniOdBezDPH_ForWeb { get; }

		decimal CenaBaleniOdSDPH_ForWeb { get; }

		decimal CenaBezDPHSure { get; }

		decimal CenaBezDPH_ForWeb { get; }

		decimal CenaSDPH { get; }

		decimal CenaSDPH_ForWeb { get; }

		decimal CenaOdBezDPH_ForWeb { get; }

		decimal CenaOdSDPH_ForWeb { get; }

		decimal DoporucenaCenaBezDPH { get; }

		decimal DoporucenaCenaSDPH { get; }

		decimal DoporucenaCenaBaleniSDPH_ForWeb { get; }

		decimal SlevaSDPH_ForWeb { get; }

		/// <summary>
		/// The only string member among the prices.
		/// </summary>
		string CenaSDPHKomplet_ForWeb { get; }
		Cena CenaEx { get; }
		Cena DoporucenaCena { get; }
		Cena NakupniCena { get; }

		CiselnikDPH Dph { get; set; }
	}
}
