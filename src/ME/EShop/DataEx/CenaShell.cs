/*
 * Keeps one Cena together with a working list of CenaJedneMeny rows, each keyed by currency and
 * customer price group, and reads or writes net price, gross price and the VAT entry through that
 * list. Getters use FindCenaJedneMeny_ForGet, which falls back from a group row to the no-group
 * row of the same currency and yields zero or null when neither exists. Setters use FindOrCreate,
 * which adds a missing row with the currency's default VAT. Edits stay in the list until
 * UpdateSmart saves the Cena first and then each non-empty row with the Cena's ID. SaveToData and
 * CreateFromData convert the shell to and from an I_CenaShell_Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using FentaNex.Sys;
using FentaNex.Collections.Generic;

using ME.DataGridEx;
using ME.EShop.Common;
using ME.WinForm;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;


namespace ME.EShop.DataEx
{
	#region // CenaShell

	/// <summary>
	/// The debugger shows DumpDebug, which is each row's GetDumpDebug text joined with "; ".
	/// </summary>
	[DebuggerDisplay("{DumpDebug}")]
	public class CenaShell : IHasChanged, IHasID, IHasUpdateSmart
	{
		public readonly IDataManager DataSource;
		public Cena Cena;

		/// <summary>
		/// Working rows for this price. Lookups match on CurrencyID and CenovaSkupinaZakaznikuID,
		/// where 0 means no group. Rows are written only through UpdateSmart or UpdateSmartEx.
		/// </summary>
		private List<CenaJedneMeny> arrCJM = new List<CenaJedneMeny>();


		/// <summary>
		/// Leaves Cena null and the list empty. CreateFromData uses it and fills both.
		/// </summary>
		public CenaShell( IDataManager dataSource ) { DataSource = dataSource; }
		public string DumpDebug
		{
			get
			{
				return (from a in this.arrCJM select a.GetDumpDebug()).JoinStrings("; ");
			}
		}
		#region // OLD
		/// <summary>
		/// Writes the no-group row of the default currency and creates it if needed. Nothing is
		/// saved until UpdateSmart.
		/// </summary>
		public void SetCenaBezDPH_Default( decimal cenaBezDPH )
		{
			this.SetCenaBezDPH( DataSource.Status.DefaultCurrency, null, cenaBezDPH );
		}
		public void SetCenaBezDPH( Currency currency, CenovaSkupinaZakazniku skupina, decimal cenaBezDPH )
		{
			CenaJedneMeny cjm = FindOrCreate_DefaultDPH( currency, skupina );
			cjm.SetCenaBezDPHWithoutSave( cenaBezDPH );
		}

		/// <summary>
		/// Uses the current currency and current customer group from DataSource.Status.
		/// </summary>
		public void SetCenaSDPH( decimal cenaSDPH )
		{
			Currency currCurrency = DataSource.Status.CurrentCurrency;
			CenovaSkupinaZakazniku currSkupina = DataSource.Status.CurrentCenovaSkupinaZakazniku;
			SetCenaSDPH( currCurrency, currSkupina, cenaSDPH );
		}
		public void SetCenaSDPH( Currency currency, CenovaSkupinaZakazniku skupina, decimal cenaSDPH )
		{
			CenaJedneMeny cjm = FindOrCreate_DefaultDPH( currency, skupina );
			cjm.SetCenaSDPHWithoutSave( cenaSDPH );
		}
		#endregion // OLD
		/// <summary>
		/// True only when the Cena and every row report empty. With an empty list, the Cena alone
		/// decides.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				if( !this.Cena.IsEmpty )
					return false;

				foreach( CenaJedneMeny a in this.arrCJM )
					if( !a.IsEmpty )
						return false;

				return true;
			}
		}
		#region //OLD
		public CenaShell() { throw new Exception( "Chybné volání" ); }
		/// <summary>
		/// A null cena passes ID 0 and so starts from a new Cena.
		/// </summary>
		public CenaShell( IDataManager dataSource, Cena cena )
			: this( dataSource, cena != null ? cena.ID : 0 )
		{ }
		public int ID
		{
			get { return this.Cena.ID; }
			set { this.Cena.ID = value; }
		}
		#endregion // OLD
		/// <summary>
		/// The loaded Cena and each of its Kids_CenyJedneMeny go through Clone, and the shell works
		/// on those results until it is saved.
		/// </summary>
		public CenaShell( IDataManager dataSource, int nCenaID )
		{
			DataSource = dataSource;
			this.Cena = DataSource.SelectByID<Cena>( nCenaID );
			if( this.Cena != null )
				this.Cena = Cena.Clone();
			else
				this.Cena = new Cena( DataSource );

			this.arrCJM.Clear();

			foreach( CenaJedneMeny cjm in this.Cena.Kids_CenyJedneMeny )
				this.arrCJM.Add( cjm.Clone( DataSource ) );

			// Nastavení hodnot
			foreach( UsedCurrency uCur in DataSource.Status.UsedCurrenciesExceptDefault )
			{
				// For each used currency other than the default, rows are ensured for no group and
				// for the current customer group. When the current group is null, both calls
				// resolve to the same key, so the second call finds the row the first one added.
				FindOrCreate_DefaultDPH( uCur.Currency, null );
				FindOrCreate_DefaultDPH( uCur.Currency, DataSource.Status.CurrentCenovaSkupinaZakazniku );
			}

		}

		#region // Cena SDPH
		public decimal CenaSDPH_Default
		{
			get { return this.GetCenaSDPH( DataSource.Status.DefaultCurrency, null ); }
			set { this.SetCenaSDPH( DataSource.Status.DefaultCurrency, null, value ); }
		}
		public decimal CenaSDPH_CZK
		{
			get { return this.CenaSDPH_Default; }
		}
		public decimal CenaSDPH_ForWeb
		{
			get { return this.GetCenaSDPH( DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku ); }
			set { this.SetCenaSDPH( DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value ); }
		}
		/// <summary>
		/// Picks the gross or net getter by bSDPH. Both use the same fallback lookup.
		/// </summary>
		public decimal GetCena( Currency currency, CenovaSkupinaZakazniku skupina, bool bSDPH )
		{
			if( bSDPH )
				return this.GetCenaSDPH( currency, skupina );
			else
				return this.GetCenaBezDPH( currency, skupina );
		}
		/// <summary>
		/// Returns zero when neither the group row nor the no-group row of the currency exists.
		/// </summary>
		public decimal GetCenaSDPH( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			CenaJedneMeny cjm = this.FindCenaJedneMeny_ForGet( currency, skupina );
			return cjm?.CenaSDPH ?? decimal.Zero;
		}
		#endregion // Cena SDPH /////////////////////////////////////////////////////////
		#region // Cena bez DPH
		public decimal CenaBezDPH_Default
		{
			get
			{
				return this.GetCenaBezDPH( DataSource.Status.DefaultCurrency, null );
			}
			set
			{
				this.SetCenaBezDPH( DataSource.Status.DefaultCurrency, null, value );
			}
		}
		/// <summary>
		/// Reads through GetCenaBezDPH(), which uses the current currency and group.
		/// </summary>
		public decimal CenaBezDPH_ForWeb
		{
			get
			{
				return this.GetCenaBezDPH();
			}
			set
			{
				this.SetCenaBezDPH( DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value );
			}
		}
		public decimal GetCenaBezDPH()
		{
			return this.GetCenaBezDPH( DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku );
		}
		public decimal GetCenaBezDPH( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			CenaJedneMeny cjm = this.FindCenaJedneMeny_ForGet( currency, skupina );
			return cjm?.CenaBezDPH ?? decimal.Zero;
		}
		#endregion // Cena bez DPH //////////////////////////////////////
		#region // DPH
		public CiselnikDPH Dph_Default
		{
			get { return this.GetDph( DataSource.Status.DefaultCurrency, null ); }
			set { this.SetDph( DataSource.Status.DefaultCurrency, null, value ); }
		}
		/// <summary>
		/// Null when no matching row exists, including after the fallback to the no-group row.
		/// </summary>
		public CiselnikDPH GetDph( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			CenaJedneMeny cjm = this.FindCenaJedneMeny_ForGet( currency, skupina );
			return cjm?.Dph;
		}
		public void SetDph( Currency currency, CenovaSkupinaZakazniku skupina, CiselnikDPH dph )
		{
			CenaJedneMeny cjm = this.FindOrCreate_DefaultDPH( currency, skupina );
			cjm.Dph = dph;
		}
		#endregion // DPH //////////////////////////////////////////////////

		public decimal DPHProc_Default
		{
			get { return this.DPHProc( DataSource.Status.DefaultCurrency, null ); }
			set { this.SetDPHProc( DataSource.Status.DefaultCurrency, null, value ); }
		}
		public decimal DPHProc_ForWeb
		{
			get
			{
				return this.DPHProc( DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku );
			}
			set
			{
				this.SetDPHProc( DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value );
			}
		}

		#region // Export / Import
		/// <summary>
		/// Cena is packed only when present (otherwise null is passed). The rows are packed
		/// together through CenaJedneMeny.SaveToData, and both go to the VisitorStatusServices
		/// factory.
		/// </summary>
		internal I_CenaShell_Data SaveToData()
		{
			I_CenaShell_Data ret = DataSource.CF.Cms.VisitorStatusServices.NewCenaShell(
				this.Cena?.SaveToData(),
				CenaJedneMeny.SaveToData( this.arrCJM )
				);

			return ret;
		}
		/// <summary>
		/// Returns null for null input. The shell is built with the bare constructor, so, unlike
		/// the loading constructor, it adds no rows for used currencies.
		/// </summary>
		public static CenaShell CreateFromData( I_CenaShell_Data src, IDataManager dataSource )
		{
			if( src == null )
				return null;

			CenaShell ret = new CenaShell( dataSource )
			{
				Cena = Cena.CreateFromData( src.Cena, dataSource ),
				arrCJM = CenaJedneMeny.CreateListFromData( src.ArrCJM, dataSource )
			};

			return ret;
		}
		#endregion // Export / Import


		public string SerializationNeededReason
		{
			get
			{
				if( SerializationNeeded )
					return "Is not empty";
				else
					return null;
			}
		}

		public bool SerializationNeeded
		{
			get
			{
				if( Cena?.SerializationNeeded ?? false )
					return true;
				if( arrCJM != null )
					return true;

				return false;
			}
		}

		#region // Helpers
		/// <summary>
		/// Zero when no row is found or the row has no Dph.
		/// </summary>
		public decimal DPHProc( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			return GetDph( currency, skupina )?.ProcentoDPH ?? decimal.Zero;
		}
		/// <summary>
		/// Resolves the percentage to a CiselnikDPH entry through FindByDPHProcWithException, using
		/// the currency's DataSource, then stores it on the row and creates the row when needed.
		/// </summary>
		public void SetDPHProc( Currency currency, CenovaSkupinaZakazniku skupina, decimal decDPHProc )
		{
			CiselnikDPH dph = CiselnikDPH.FindByDPHProcWithException( decDPHProc, currency.DataSource );
			this.SetDph( currency, skupina, dph );
		}

		#endregion // Helpers
		/// <summary>
		/// Hands the check to each row in list order.
		/// </summary>
		public void CheckCeny()
		{
			foreach( CenaJedneMeny a in this.arrCJM )
				a.CheckCeny();
		}

		#region // OLD
		/// <summary>
		/// Loads through LoadData, which makes sure a default-currency no-group row exists with the
		/// given net price and VAT.
		/// </summary>
		public CenaShell( IDataManager dataSource, Cena cena, decimal decDefCenaBezDPH, CiselnikDPH dph )
		{
			DataSource = dataSource;
			LoadData( cena, decDefCenaBezDPH, dph );
		}
		/// <summary>
		/// The (DataSource, null) constructor loads a blank Cena and adds rows for used currencies.
		/// Both are then replaced: Cena becomes a duplicate and the list is cleared. The copy and
		/// every row get ID 0, so saving the result creates new records.
		/// </summary>
		public CenaShell Duplicate()
		{
			CenaShell ret = new CenaShell( DataSource, null )
			{
				Cena = this.Cena.Duplicate()
			};

			ret.Cena.ID = 0;
			ret.arrCJM.Clear();
			foreach( CenaJedneMeny cjm in this.arrCJM )
			{
				CenaJedneMeny cjmCopy = cjm.Duplicate();
				cjmCopy.ID = 0;
				ret.arrCJM.Add( cjmCopy );
			}

			return ret;
		}
		#region // Implementace interface IUpdateSmart
		/// <summary>
		/// Same steps and result as Duplicate.
		/// </summary>
		public CenaShell Clone()
		{
			CenaShell ret = new CenaShell( DataSource, null )
			{
				Cena = this.Cena.Duplicate()
			};

			ret.Cena.ID = 0;
			ret.arrCJM.Clear();
			foreach( CenaJedneMeny cjm in this.arrCJM )
			{
				CenaJedneMeny cjmCopy = cjm.Duplicate();
				cjmCopy.ID = 0;
				ret.arrCJM.Add( cjmCopy );
			}

			return ret;
		}
		#endregion // Implementace interface IUpdateSmart
		/// <summary>
		/// The Cena is saved first so its ID can be set on each row as CenaID. Empty rows are
		/// neither saved nor deleted here.
		/// </summary>
		public void UpdateSmart()
		{
			this.Cena.UpdateSmart();

			foreach( CenaJedneMeny cjm in this.arrCJM )
			{
				if( cjm.IsEmpty )
					continue;

				cjm.CenaID = this.Cena.ID;
				cjm.UpdateSmart();
			}
		}
		/// <summary>
		/// Works like UpdateSmart, but returns without writing anything when the Cena is unsaved
		/// (ID 0) and IsEmpty holds, so a blank price creates no records.
		/// </summary>
		public void UpdateSmartEx()
		{
			if( this.Cena.ID == 0 &&
				this.IsEmpty )
				return;

			this.Cena.UpdateSmart();

			foreach( CenaJedneMeny cjm in this.arrCJM )
			{
				if( cjm.IsEmpty )
					continue;

				cjm.CenaID = this.Cena.ID;
				cjm.UpdateSmart();
			}
		}
		/// <summary>
		/// Rows are deleted before the Cena they point to through CenaID.
		/// </summary>
		public void DeleteSmart()
		{
			foreach( CenaJedneMeny cjm in this.arrCJM )
				cjm.DeleteSmart();

			this.Cena.DeleteSmart();
		}
		/// <summary>
		/// The Cena is checked first, then the rows in list order.
		/// </summary>
		public bool HasChanged()
		{
			if( this.Cena.HasChanged() )
				return true;

			foreach( CenaJedneMeny cjm in this.arrCJM )
				if( cjm.HasChanged() )
				{
					// An unsaved default-currency row with a zero net price does not count as a
					// change. Such a row is skipped and the rows after it are still checked.
					if( cjm.Currency.IsDefault && cjm.ID == 0 && cjm.CenaBezDPH == decimal.Zero )
						continue;

					return true;
				}

			return false;
		}
		#endregion // OLD

		#region // OLD
		/// <summary>
		/// Uses the default currency, not the current one, together with the current customer
		/// group.
		/// </summary>
		public CenaJedneMeny FindOrCreate_ForWeb()
		{
			return this.FindOrCreate( DataSource.Status.DefaultCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, null );
		}
		public CenaJedneMeny FindOrCreate_DefaultDPH( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			return FindOrCreate( currency, skupina, null );
		}
		/// <summary>
		/// An existing row with DphID 0 gets the currency's default VAT before it is returned. A
		/// new row comes from DataSource.Status.New_CenaJedneMeny with the given dph, or the
		/// currency's default when dph is null, and is appended to the list.
		/// </summary>
		public CenaJedneMeny FindOrCreate( Currency currency,CenovaSkupinaZakazniku skupina, CiselnikDPH dph )
		{
			CenaJedneMeny cjm = this.FindCenaJedneMeny_ForSet( currency, skupina );
			if( cjm != null )
			{
				if( cjm.DphID == 0 )
					cjm.Dph = currency.GetDefaultDph();

				return cjm;
			}

			if( dph == null )
				dph = currency.GetDefaultDph();

			cjm = DataSource.Status.New_CenaJedneMeny( currency, skupina, dph );

			arrCJM.Add( cjm );
			return cjm;
		}
		private void LoadData( Cena cenaIn, decimal decDefCenaBezDPH, CiselnikDPH dph )
		{
			if( cenaIn != null )
				this.Cena = cenaIn.Clone( DataSource );
			else
				this.Cena = new Cena( DataSource );
			foreach( CenaJedneMeny cjm in this.Cena.Kids_CenyJedneMeny )
			{
				CenaJedneMeny tmpCJM = cjm.Clone( DataSource );
				this.arrCJM.Add( tmpCJM );
			}

			// With no default-currency row at the no-group key, one is added with the given net
			// price and VAT. It is stored under the no-group key.
			CenaJedneMeny defCJM = this.FindCenaJedneMeny_ForGet( DataSource.Status.DefaultCurrency, null );

			if( defCJM == null )
			{
				defCJM = new CenaJedneMeny( DataSource )
				{
					Dph = dph,
					Currency = DataSource.Status.DefaultCurrency,
					CenovaSkupinaZakazniku = null
				};
				defCJM.SetCenaBezDPHWithoutSave( decDefCenaBezDPH );
				arrCJM.Add( defCJM );
			}
		}


		/// <summary>
		/// Exact match only, first in list order. Returns null when no row has this currency and
		/// group.
		/// </summary>
		public CenaJedneMeny FindCenaJedneMeny_ForSet( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			int nSkupinaID = skupina?.ID ?? 0;

			return
			(
				from a in this.arrCJM
				where a.CurrencyID == currency.ID &&
					  a.CenovaSkupinaZakaznikuID == nSkupinaID
				select a
			).FirstOrDefault();
		}
		public CenaJedneMeny FindCenaJedneMeny_ForGet( Currency currency, CenovaSkupinaZakazniku skupina )
		{
			int nSkupinaID =skupina?.ID ?? 0;

			CenaJedneMeny ret =
			(
				from a in this.arrCJM
				where a.CurrencyID == currency.ID &&
					  a.CenovaSkupinaZakaznikuID == nSkupinaID
				select a
			).FirstOrDefault();

			// Stops here on an exact hit, or when no group was asked for. Example: for group 5 in
			// a currency that has only a group-0 row, the first query returns null and the second
			// returns the group-0 row.
			if( ret != null || nSkupinaID == 0 )
				return ret;

			ret =
			(
				from a in this.arrCJM
				where a.CurrencyID == currency.ID &&
					  a.CenovaSkupinaZakaznikuID == 0
				select a
			).FirstOrDefault();

			return ret;
		}
		#endregion OLD
	}
	#endregion CenaShell
}
