/*
 * Holds a net price with its VAT rate entry and currency, and derives the gross price and VAT
 * amount from them on each read. Extension methods total these over a collection and list the
 * rates used. Both constructors require a currency, and the net price is rounded once on
 * construction, so every later result starts from that rounded value.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using System.Linq;
using System.Collections.Generic;
using System;



namespace ME.EShop.Data
{
	/// <summary>
	/// Cena s DAN
	/// </summary>
	public class CenovaDanovaPolozka
	{
		public Currency	Currency { get; }
		public decimal	CenaBezDPH { get; }
		public CiselnikDPH Dph { get; }

		/// <summary>
		/// Computed on every read from the rate entry rather than stored.
		/// </summary>
		public decimal CenaSDPH => Dph.ComputeCenaSDPH_Presna( CenaBezDPH );
		public decimal DPH => ( CenaSDPH - CenaBezDPH ).Round2or0();

		/// <summary>
		/// Scales the net price and keeps the rate and currency; the constructor rounds the product
		/// again.
		/// </summary>
		public static CenovaDanovaPolozka operator *( CenovaDanovaPolozka a, decimal b ) => new CenovaDanovaPolozka( a.CenaBezDPH * b, a.Dph, a.Currency );

		public CenovaDanovaPolozka( decimal decCena, CiselnikDPH dph, Currency currency )
		{
			CenaBezDPH = decCena.RoundOptimalSudyPocetMist();
			Dph = dph ?? throw new System.ArgumentNullException( "dph" );
			Currency = currency ?? throw new System.ArgumentNullException( "currency" );
		}

		public CenovaDanovaPolozka( decimal decCena, decimal decProcentoDPH, Currency currency )
		{
			if( currency == null ) throw new System.ArgumentNullException( "currency" );
			if( currency.DataSource == null ) throw new System.ArgumentNullException( "DataSource" );

			// The percentage is resolved to a rate entry from the currency's data source, so an
			// unknown percentage fails here rather than later.
			Dph = CiselnikDPH.FindByDPHProc( decProcentoDPH, currency.DataSource );
			if( Dph == null )
				throw new System.ArgumentOutOfRangeException( string.Format( "Nedefinovaná hodnota DPH: {0}", decProcentoDPH ) );

			CenaBezDPH = decCena.RoundOptimalSudyPocetMist();
			Currency = currency;
		}

	}

	public static class CenovaDanovaPolozka_Extension
	{
		/// <summary>
		/// Each item is rounded with Round2 before summing, so these totals add rounded amounts,
		/// not raw ones.
		/// </summary>
		public static decimal SumaCenBezDPH( this IEnumerable<CenovaDanovaPolozka> arrPolozky ) => arrPolozky.Sum( a => a.CenaBezDPH.Round2() );
		public static decimal SumaCenSDPH( this IEnumerable<CenovaDanovaPolozka> arrPolozky ) => arrPolozky.Sum( a => a.CenaSDPH.Round2() );
		public static decimal SumaDPH( this IEnumerable<CenovaDanovaPolozka> arrPolozky ) => arrPolozky.Sum( a => a.DPH.Round2() );

		public static CiselnikDPH[] PouziteDanoveSazby( this IEnumerable<CenovaDanovaPolozka> arrPolozky )
		{
			// Rates are collected keyed by their ID and then ordered by ProcentoDPH.
			var mnoz = arrPolozky
				.Select( a => a.Dph )
				.ToMnozina( a => a.ID );
			return mnoz
				.GetSortAsc( a => a.ProcentoDPH )
				.ToArray();
		}
	}
}
