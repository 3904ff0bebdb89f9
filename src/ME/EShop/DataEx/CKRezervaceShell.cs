/*
 * Wraps one CKRezervace record together with its RezervaceShell and its child lists so a caller
 * can edit a reservation in memory and save it in a single UpdateSmart pass. The int constructor
 * loads the record by ID and fills the lists from its Kids_ collections. Properties then read and
 * write through to _rezervaceCK or to _rezervaceShell.Rezervace, and prices, the payment state and
 * the date range are derived from the terms and order items held by RezervaceShell. UpdateSmart
 * saves the parent records first, then the children, and deletes stored children no longer in the
 * lists. CKSezonaCenovaPolozkaShell does the same for a CKSezonaCenovaPolozka and its
 * CenovaPolozkaShell.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using FentaNex.Sys;
using ME.WinForm;
using ME.Ut;
using ME.EShop;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using Alvivel.Interfaces.Cms.Main;

namespace ME.EShop.DataEx
{
	#region CKRezervaceShell
	/// <summary>
	/// Summary description for CKRezervaceShell.
	/// </summary>
	public class CKRezervaceShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete
	{
		/// <summary>
		/// Sets only DataSource and leaves every reservation field null. CreateFromData uses it and
		/// fills the fields itself, with no database lookup.
		/// </summary>
		public CKRezervaceShell(IDataManager dataSource)
		{
			this.DataSource = dataSource;
		}
		
		/// <summary>
		/// A null rezervaceCK maps to ID 0, which goes through the same load-or-create path as an
		/// unknown ID.
		/// </summary>
		public CKRezervaceShell(IDataManager dataSource, CKRezervace rezervaceCK) : this(dataSource, rezervaceCK != null ? rezervaceCK.ID : 0)
		{
		}
		
		public CKRezervaceShell(IDataManager dataSource, int nCKRezervaceID) : this(dataSource)
		{
			// When SelectByID returns a record, the shell keeps the result of Clone() rather than
			// the selected instance. When it returns null, as for ID 0 or a missing row, a new
			// CKRezervace is created.
			_rezervaceCK = dataSource.SelectByID<CKRezervace>(nCKRezervaceID);
			if (_rezervaceCK != null)	_rezervaceCK = _rezervaceCK.Clone();
			else							_rezervaceCK = new CKRezervace(dataSource);
			
			// Must run before the Apartman lookup at the end, which reads it through the
			// RezervaceShell property.
			_rezervaceShell = new RezervaceShell(dataSource, _rezervaceCK.Rezervace);
			
			// Fills the working lists from the stored children. UpdateSmart later compares these
			// lists with Kids_ to decide which stored children to delete.
			foreach (CKRezervaceCestujici cestujici in _rezervaceCK.Kids_CKRezervaceCestujici)
			{
				CKRezervaceCestujiciShell cestShell = new CKRezervaceCestujiciShell(dataSource, cestujici);
				_arrCestujici.Add(cestShell);
			}
			
			foreach (CKRezervaceDokument doc in _rezervaceCK.Kids_CKRezervaceDokumenty)
			{
				CKRezervaceDokument copyDoc = doc.Clone();
				_arrDokumenty.Add(copyDoc);
			}
			
			foreach (CKRezervaceOznameni ozn in _rezervaceCK.Kids_CKRezervaceOznameni)
			{
				CKRezervaceOznameni copyOzn = ozn.Clone();
				_arrOznameni.Add(copyOzn);
			}

			_apartman = this.RezervaceShell.Apartman;
		}

		#region Properties

		/// <summary>
		/// Get-only auto property, so it can be assigned only in a constructor. Every shell created
		/// by this class is given the same manager.
		/// </summary>
		IDataManager DataSource
		{
			get;
		}

		/// <summary>
		/// Checks the parent record, then the RezervaceShell, then each list in turn, and returns
		/// true at the first change it finds. Children removed from a list are not checked, so a
		/// removal alone does not make this return true.
		/// </summary>
		public bool HasChanged()
		{
			if (_rezervaceCK.HasChanged())
				return true;

			if (_rezervaceShell.HasChanged())
				return true;

			foreach (CKRezervaceCestujiciShell cs in this.Cestujici)
			{
				if (cs.HasChanged())
					return true;
			}
			foreach (CKRezervaceDokument cd in this.Dokumenty)
			{
				if (cd.HasChanged())
					return true;
			}
			foreach (CKRezervaceOznameni co in this.Oznameni)
			{
				if (co.HasChanged())
					return true;
			}

			return false;
		}
		
		
		public CKRezervace CKRezervace
		{
			get {return _rezervaceCK;}
		}
		
		public int CisloRezervace
		{
			get {return _rezervaceCK.CisloRezervace;}
			set {_rezervaceCK.CisloRezervace = value;}
		}
		
		public CKHotel Hotel
		{
			get {return _rezervaceCK.Hotel;}
			set {_rezervaceCK.Hotel = value;}
		}
		
		public CKTypApartmanu TypApartmanu
		{
			get {return _rezervaceCK.TypApartmanu;}
			set {_rezervaceCK.TypApartmanu = value;}
		}
		
		public CKApartman[] Apartmany
		{
			get { return _rezervaceShell.Apartmany; }
		}
		
		public CKApartman Apartman
		{
			get { return _apartman; }
			set { _apartman = value; }
		}

		public RezervaceShell RezervaceShell
		{
			get {return _rezervaceShell;}
		}

		public ObjednavkaShell ObjednavkaShell
		{
			get { return _rezervaceShell.ObjednavkaShell; }
		}

		public RezervaceStav StavRezervace		
		{
			get { return _rezervaceShell.Rezervace.StavRezervace; }
			set { _rezervaceShell.Rezervace.StavRezervace = value; }
		}

		public RezervaceStav.ETyp StavRezervaceTyp		
		{
			get { return _rezervaceShell.Rezervace.StavRezervaceTyp; }
			set { _rezervaceShell.Rezervace.StavRezervaceTyp = value; }
		}
		
		/// <summary>
		/// The getter is the earliest TerminOd over all Terminy, cut to the date, or today when
		/// there are no terms. The setter writes Rezervace.TerminOd, which this getter does not
		/// read.
		/// </summary>
		public DateTime TerminOd
		{
			get
			{
				RezervaceTermin[] arrTerminy = this.Terminy;
				if (arrTerminy.Length > 0)
				{
					DateTime dtMin = arrTerminy[0].TerminOd;
					foreach (RezervaceTermin term in arrTerminy)
						if (term.TerminOd < dtMin) dtMin = term.TerminOd;
					return dtMin.Date;
				}
				else
					return DateTime.Today;
			}
			set
			{
				_rezervaceShell.Rezervace.TerminOd = value; 
			}
		}

		/// <summary>
		/// Same pattern as TerminOd, but takes the latest TerminDo. With no terms it returns today,
		/// so PocetNoci then yields 0.
		/// </summary>
		public DateTime TerminDo
		{
			get
			{
				RezervaceTermin[] arrTerminy = this.Terminy;
				if (arrTerminy.Length > 0)
				{
					DateTime dtMax = arrTerminy[0].TerminDo;
					foreach (RezervaceTermin term in arrTerminy)
						if (term.TerminDo > dtMax) dtMax = term.TerminDo;
					return dtMax.Date;
				}
				else
					return DateTime.Today;
			}
			set
			{
				_rezervaceShell.Rezervace.TerminDo = value; 
			}
		}

		public DateTime DatumOdjezdu
		{
			get
			{
				// Reads Rezervace.TerminOd directly, not the earliest term from Terminy.
				DateTime dt = _rezervaceShell.Rezervace.TerminOd;
				dt = dt.AddDays(-1);
				return dt.Date;	// Den pred vstupem do objektu znamena den odjezdu z objektu
			}
		}

		public RezervaceTermin[] Terminy
		{
			get
			{
				return _rezervaceShell.Terminy;
			}
		}

		/// <summary>
		/// Both ends are already whole dates, so the difference is whole days. For example, a range
		/// from day 1 to day 8 gives 7.
		/// </summary>
		public int PocetNoci
		{
			get {return (int)Math.Round((this.TerminDo - this.TerminOd).TotalDays, 0);}
		}

		public bool LastMinute
		{
			get {return _rezervaceCK.LastMinute;}
			set {_rezervaceCK.LastMinute = value;}
		}

		public decimal CelkovaCenaSDPH_CZK
		{
			get {return CelkovaCenaSDPH(this.DataSource.Status.CurrentCurrency, this.DataSource.Status.CurrentCenovaSkupinaZakazniku);}
		}
		
		public decimal CelkovaCenaSDPH_Default
		{
			get {return CelkovaCenaSDPH(this.DataSource.Status.DefaultCurrency, null);}
		}

		/// <summary>
		/// Takes the gross total from RezervaceShell.CelkovaCena with the flag true, then subtracts
		/// SlevaCestovniKancelar. For example, 20000 minus a discount of 1000 gives 19000.
		/// </summary>
		public decimal CelkovaCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return _rezervaceShell.CelkovaCena(currency, skupina, true) - this.SlevaCestovniKancelar;
		}

		public decimal CelkovaCenaSDPH_Majitel_Default
		{
			get { return CelkovaCenaSDPH_Majitel(this.DataSource.Status.DefaultCurrency, null); }
		}

		/// <summary>
		/// Also subtracts the dealer commission. With a total of 20000, a discount of 1000 and a
		/// commission of 1500, the result is 17500.
		/// </summary>
		public decimal CelkovaCenaSDPH_Majitel(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return _rezervaceShell.CelkovaCena(currency, skupina, true) - this.SlevaCestovniKancelar - this.ProvizeDealerUbytovani(currency, skupina);
		}

		public decimal CelkovaCenaZaloha(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			// Exactly half of CelkovaCenaSDPH. For example, 19000 gives 9500.
			return this.CelkovaCenaSDPH(currency, skupina) / 2.0M;
		}

		
		public decimal SlevaCestovniKancelar
		{
			get {return this.CKRezervace.SlevaCestovniKancelar;}
			set {this.CKRezervace.SlevaCestovniKancelar = value;}
		}
		
		public decimal SlevaZahranicniPartner
		{
			get {return this.CKRezervace.SlevaZahranicniPartner;}
			set {this.CKRezervace.SlevaZahranicniPartner = value;}
		}
		
		public decimal Zaplaceno
		{
			get { return RezervaceShell.ObjednavkaShell.Zaplaceno; }
		}

		public decimal ZbyvaDoplatit(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			// Only the default currency is handled. Any other currency throws before anything is
			// computed.
			if (!currency.IsDefault)
				throw new NotImplementedException();
			
			return this.CelkovaCenaSDPH(currency, skupina) - Zaplaceno;
		}
		
		public decimal ZbyvaDoplatit_Majitel_Default
		{
			get{ return ZbyvaDoplatit_Majitel(DataSource.Status.DefaultCurrency, null); }
		}
		
		public decimal ZbyvaDoplatit_Majitel(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return CelkovaCenaSDPH_Majitel(currency, skupina) - Zaplaceno;
		}

		/// <summary>
		/// Returns 0 when no dealer is set. Otherwise the percentage is ProvizeLastMinute or
		/// ProvizeUbytovani, applied to the summed sale prices of PolozkyCKUbytovani. For example,
		/// 10 percent of 5000 gives 500 before Obj.Round2.
		/// </summary>
		public decimal ProvizeDealerUbytovani(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			CKDealer dealer = this.Dealer;
			if (dealer == null)
				return 0M;

			// Pokud se jedna o LastMinute, pouzije se jina provize.
			decimal nProvizeProc = this.LastMinute ? dealer.ProvizeLastMinute : dealer.ProvizeUbytovani;
			
			ObjednavkaPolozkaShell[] arrPol = this.ObjednavkaShell.PolozkyCKUbytovani;
			decimal sumUbytovani = Suma_CenaProdejSDPH(currency, skupina, arrPol);
			return Obj.Round2(nProvizeProc * sumUbytovani / 100);
		}

		/// <summary>
		/// Adds CenaCelkovaProdej with the flag true for each item. An empty array gives 0.
		/// </summary>
		private decimal Suma_CenaProdejSDPH(Currency currency, CenovaSkupinaZakazniku skupina, ObjednavkaPolozkaShell[] arrPol)
		{
			decimal sum = 0;
			foreach (ObjednavkaPolozkaShell pol in arrPol)
				sum += pol.CenaCelkovaProdej(currency, skupina, true);
			return sum;
		}

		public CKSezona Sezona
		{
			get
			{
				// Depends on Hotel being set, and looks the season up by the date-only TerminOd,
				// which means today when there are no terms.
				return this.Hotel.GetSezonaProDatum(this.TerminOd);
			}
		}
		
		public CKTypStravy TypStravy
		{
			get { return this.CKRezervace.TypStravy; }
			set { this.CKRezervace.TypStravy = value; }
		}
		
		/// <summary>
		/// Returns "0" when no apartment type is set. Otherwise it returns the bed count, with any
		/// travellers beyond it shown as extra. For example, 5 travellers and 4 beds give "4 + 1".
		/// 3 travellers and 4 beds give "4", not "3".
		/// </summary>
		public String PocetLuzek
		{
			// pro Reporty obsazenost
			get
			{
				if (this.TypApartmanu == null) return "0";
				
				int nPocetLuzek = this.Cestujici.Length;
				int nPocetLuzekNaApartmanu = this.TypApartmanu.PocetPosteli;
				
				if (nPocetLuzek > nPocetLuzekNaApartmanu)
				{
					int nPocetPristelek = nPocetLuzek - nPocetLuzekNaApartmanu;
					return nPocetLuzekNaApartmanu + " + " + nPocetPristelek;
				}
				else
					return nPocetLuzekNaApartmanu.ToString();
			}
		}

		public DateTime DatumVytvoreni
		{
			get { return _rezervaceShell.Rezervace.DatumVytvoreni; }
			set { _rezervaceShell.Rezervace.DatumVytvoreni = value; }
		}
		
		public DateTime DatumSchvaleni
		{
			get { return _rezervaceShell.Rezervace.DatumSchvaleni; }
			set { _rezervaceShell.Rezervace.DatumSchvaleni = value; }
		}
		
		public DateTime DatumExpirace
		{
			get { return _rezervaceShell.Rezervace.DatumExpirace; }
		}
		
		public User SchvalilUser
		{
			get { return _rezervaceShell.Rezervace.SchvalilUser; }
			set { _rezervaceShell.Rezervace.SchvalilUser = value; }
		}

		public CKDealer Dealer
		{
			get {return _rezervaceCK.Dealer;}
			set {_rezervaceCK.Dealer = value;}
		}

		public CKDopravce Dopravce
		{
			get {return _rezervaceCK.Dopravce;}
			set {_rezervaceCK.Dopravce = value;}
		}
		
		public OsobaShell ObjednavatelShell
		{
			get {return this.RezervaceShell.ObjednavatelShell;}
		}

		/// <summary>
		/// Each call builds a new array, so adding or removing elements in it does not change the
		/// shell. Use AddCestujici or RemoveCestujici for that.
		/// </summary>
		public CKRezervaceCestujiciShell[] Cestujici
		{
			get { return _arrCestujici.ToArray(); }
		}
		
		public CKRezervaceDokument[] Dokumenty
		{
			get { return _arrDokumenty.ToArray(); }
		}
		
		public CKRezervaceOznameni[] Oznameni
		{
			get { return _arrOznameni.ToArray(); }
		}

		public ObjednavkaPolozkaShell[] ObjednanePolozky
		{
			get { return this._rezervaceShell.ObjednanePolozky; }
		}

		/// <summary>
		/// Filters ObjednanePolozky on TypPolozky.JeCKUbytovani and returns an empty array when
		/// nothing matches. The three properties after this one do the same with the Strava,
		/// Doprava and Priplatek flags.
		/// </summary>
		public ObjednavkaPolozkaShell[] CenovePolozkyUbytovani
		{
			get
			{
				ArrayList alPolozky = new ArrayList();
				foreach (ObjednavkaPolozkaShell pol in this._rezervaceShell.ObjednanePolozky)
					if (pol.TypPolozky.JeCKUbytovani)
						alPolozky.Add(pol);
				return (alPolozky.ToArray(typeof(ObjednavkaPolozkaShell)) as ObjednavkaPolozkaShell[]);
			}
		}

		public ObjednavkaPolozkaShell[] CenovePolozkyStrava
		{
			get
			{
				ArrayList alPolozky = new ArrayList();
				foreach (ObjednavkaPolozkaShell pol in this._rezervaceShell.ObjednanePolozky)
					if (pol.TypPolozky.JeCKStrava)
						alPolozky.Add(pol);
				return (alPolozky.ToArray(typeof(ObjednavkaPolozkaShell)) as ObjednavkaPolozkaShell[]);
			}
		}

		public ObjednavkaPolozkaShell[] CenovePolozkyDoprava
		{
			get
			{
				ArrayList alPolozky = new ArrayList();
				foreach (ObjednavkaPolozkaShell pol in this._rezervaceShell.ObjednanePolozky)
					if (pol.TypPolozky.JeCKDoprava)
						alPolozky.Add(pol);
				return (alPolozky.ToArray(typeof(ObjednavkaPolozkaShell)) as ObjednavkaPolozkaShell[]);
			}
		}

		public ObjednavkaPolozkaShell[] CenovePolozkyOstatniPriplatky
		{
			get
			{
				ArrayList alPolozky = new ArrayList();
				foreach (ObjednavkaPolozkaShell pol in this._rezervaceShell.ObjednanePolozky)
					if (pol.TypPolozky.JeCKPriplatek)
						alPolozky.Add(pol);
				return (alPolozky.ToArray(typeof(ObjednavkaPolozkaShell)) as ObjednavkaPolozkaShell[]);
			}
		}

		public Platba[] Platby
		{
			get
			{
				return this.ObjednavkaShell.Platby;
			}
		}
		

		public bool NeobsazovatZadnyPokoj
		{
			get {return _rezervaceCK.NeobsazovatZadnyPokoj;}
			set {_rezervaceCK.NeobsazovatZadnyPokoj = value;}
		}
		
		
		public bool JeZajezd
		{
			get {return _rezervaceCK.JeZajezd;}
			set {_rezervaceCK.JeZajezd = value;}
		}
		
		
		public bool PouzeProvestBlokaci
		{
			get {return _rezervaceCK.PouzeProvestBlokaci;}
			set {_rezervaceCK.PouzeProvestBlokaci = value;}
		}
		
		public string ExternalSourceIdent
		{
			get {return _rezervaceCK.ExternalSourceIdent;}
			set {_rezervaceCK.ExternalSourceIdent = value;}
		}
		
		
		public string PoznamkaObjednatele
		{
			get {return _rezervaceShell.Rezervace.PoznamkaObjednatele;}
			set {_rezervaceShell.Rezervace.PoznamkaObjednatele = value;}
		}
		
		public string PoznamkaNaRoomingListDoprava
		{
			get {return _rezervaceCK.PoznamkaNaRoomingListDoprava;}
			set {_rezervaceCK.PoznamkaNaRoomingListDoprava = value;}
		}
		
		public string PoznamkaNaRoomingListUbytovani
		{
			get {return _rezervaceCK.PoznamkaNaRoomingListUbytovani;}
			set {_rezervaceCK.PoznamkaNaRoomingListUbytovani = value;}
		}

		public string PoznamkaNaVoucherDoprava
		{
			get {return _rezervaceCK.PoznamkaNaVoucherDoprava;}
			set {_rezervaceCK.PoznamkaNaVoucherDoprava = value;}
		}

		#endregion Properties
			
		#region MemberVariables
		/// <summary>
		/// The working state of the shell. The lists, not the Kids_ collections of _rezervaceCK,
		/// define which children exist when UpdateSmart runs.
		/// </summary>
		CKRezervace _rezervaceCK = null;
		RezervaceShell _rezervaceShell = null;
		List<CKRezervaceCestujiciShell> _arrCestujici = new List<CKRezervaceCestujiciShell>();
		List<CKRezervaceDokument> _arrDokumenty = new List<CKRezervaceDokument>();
		List<CKRezervaceOznameni> _arrOznameni = new List<CKRezervaceOznameni>();
		CKApartman _apartman = null;
		#endregion MemberVariables
		
		#region Helpers
		/// <summary>
		/// Unlike the TerminOd property, this keeps the time part and returns DateTime.MinValue
		/// when there are no terms.
		/// </summary>
		public DateTime GetTerminOd()
		{
			RezervaceTermin[] arrTerminy = this.Terminy;
			
			if (arrTerminy.Length == 0)	return DateTime.MinValue;

			DateTime dtMin = arrTerminy[0].TerminOd;
			foreach (RezervaceTermin term in arrTerminy)
				if (term.TerminOd < dtMin)
					dtMin = term.TerminOd;
			return dtMin;
		}
		
		/// <summary>
		/// Unlike TerminDo, this keeps the time part and returns DateTime.MinValue when there are
		/// no terms.
		/// </summary>
		public DateTime GetTerminDo()
		{
			RezervaceTermin[] arrTerminy = this.Terminy;
			
			if (arrTerminy.Length == 0)	return DateTime.MinValue;

			DateTime dtMax = arrTerminy[0].TerminDo;
			foreach (RezervaceTermin term in arrTerminy)
				if (term.TerminDo > dtMax)
					dtMax = term.TerminDo;
			return dtMax;
		}

		public string GenerateDocument(CKRezervaceDokumentTyp typ)
		{
			// Works only when the lowest data source is a DataManager_Shopconnect_Client. With any
			// other manager it throws ExceptionBadRequest. The returned string is whatever
			// MakeHTMLPage builds for this record's ID and the template named by typ.NazevSablony.
			DataManager_Shopconnect_Client dm = DataSource.GetLowestDataSource() as DataManager_Shopconnect_Client;
			if (dm == null)
				throw new ExceptionBadRequest("GenerateDocument", true);
			
			return dm.Shopconnect.MakeHTMLPage("CKRezervace", this.CKRezervace.ID, typ.NazevSablony);
		}

		public CKRezervaceCestujiciShell FindCesujiciByExtIdent(string strExtIdent)
		{
			// Returns the first shell whose ExternalSourceIdent equals the argument by ordinal
			// string comparison, or null. A null argument matches a traveller whose ident is null.
			foreach (CKRezervaceCestujiciShell cs in _arrCestujici)
				if (cs.Cestujici.ExternalSourceIdent == strExtIdent)
					return cs;
			
			return null;
		}
		#endregion Helpers

		#region Manipulace
		public CKRezervaceCestujiciShell AddNewCestujici()
		{
			// The new traveller gets the current CKRezervace ID, which is still 0 for an unsaved
			// reservation. UpdateSmart assigns the CKRezervace object again before saving, so the
			// link holds after the first save.
			CKRezervaceCestujiciShell cestShell = new CKRezervaceCestujiciShell(this.DataSource, 0);
			cestShell.Cestujici.CKRezervaceID = this._rezervaceCK.ID;
			_arrCestujici.Add(cestShell);
			return cestShell;
		}

		public CKRezervaceCestujiciShell AddNewCestujici(Osoba osoba)
		{
			CKRezervaceCestujiciShell cestShell = this.AddNewCestujici();
			cestShell.OsobaShell = new OsobaShell(this.DataSource, osoba);
			return cestShell;
		}

		public void AddCestujici(CKRezervaceCestujiciShell cestShell)
		{
			// Links through the object rather than the ID, so an unsaved parent also works. Adding
			// the same shell twice puts it in the list twice.
			cestShell.Cestujici.CKRezervace = this._rezervaceCK;
			_arrCestujici.Add(cestShell);
		}

		public void RemoveCestujici(CKRezervaceCestujiciShell cestShell)
		{
			// Only takes the shell out of the list. The stored traveller is deleted during the
			// next UpdateSmart, when its ID is missing from the list.
			_arrCestujici.Remove(cestShell);
		}
		
		public CKRezervaceDokument AddNewDokument()
		{
			CKRezervaceDokument doc = new CKRezervaceDokument(this.DataSource);
			doc.CKRezervace = this._rezervaceCK;
			_arrDokumenty.Add(doc);
			return doc;
		}
		
		public CKRezervaceOznameni AddNewOznameni()
		{
			CKRezervaceOznameni ozn = new CKRezervaceOznameni(this.DataSource);
			ozn.CKRezervace = this._rezervaceCK;
			_arrOznameni.Add(ozn);
			return ozn;
		}

		public RezervaceTermin AddTermin(RezervacniJednotka jednotka, DateTime dtOd, DateTime dtDo)
		{
			// Both dates are passed through the unit's CasovaJednotka.Accomodate before the term
			// is stored.
			return this.RezervaceShell.AddTermin(jednotka, jednotka.CasovaJednotka.Accomodate(dtOd), jednotka.CasovaJednotka.Accomodate(dtDo));
		}

		public void AddTerminACenovePolozky(RezervacniJednotka jednotka, DateTime dtOd, DateTime dtDo, int nPocet)
		{
			this.AddTermin(jednotka, dtOd, dtDo);
			// The price items use the raw dtOd, not the adjusted date that AddTermin stored.
			this.AddCenovePolozky(jednotka, dtOd, nPocet);
		}
		
		public void AddCenovePolozky(RezervacniJednotka jednotka, DateTime dtOd, int nPocet)
		{
			CKApartman ckApart = jednotka.Apartman;
			
			// The season is chosen by dtOd alone. If no season covers that date, the method adds
			// no items and gives no error.
			CKSezona sezona = ckApart.Hotel.GetSezonaProDatum(dtOd);
			if (sezona == null)
				return;
			
			CKSezonaCenovaPolozka[] arrPolsSezony = sezona.PolozkyApartmanu(ckApart.TypApartmanu);
			foreach (CKSezonaCenovaPolozka pol in arrPolsSezony)
			{
				// Keeps only season items of type Other or CKUbytováníLůžko. Every other type is
				// skipped.
				if (pol.Typ.Typ != ObjednavkaExTypPolozky.ETyp.Other)
					if (pol.Typ.Typ != ObjednavkaExTypPolozky.ETyp.CKUbytováníLůžko)
						continue; // Do rezervace se maji generovat jenom polozky typu POpAP

				// Builds CenaShell objects from the season item's prices and stores clones of them
				// on the new order item. SetDPHProc is then called with 0 on both prices for CZK.
				CenaShell nakupCena = new CenaShell(DataSource, pol.CenovaPolozka.CenaNakup);
				CenaShell prodejCena = new CenaShell(DataSource, pol.CenovaPolozka.CenaProdej);
				ObjednavkaPolozkaShell polShell = AddNewPolozka();
				Currency defaultCur = Currency.CZK(DataSource);

				polShell.Nazev = pol.Nazev;
				polShell.CenaJednotkovaNakup = nakupCena.Clone();
				polShell.CenaJednotkovaProdej = prodejCena.Clone();
				polShell.Pocet = nPocet;
				polShell.CenaJednotkovaNakup.SetDPHProc(defaultCur, null, 0);
				polShell.TypPolozky = pol.Typ;
				polShell.CenaJednotkovaProdej.SetDPHProc(defaultCur, null, 0);
			}
		}
		
		public void RemoveTermin(RezervaceTermin termin)
		{
			_rezervaceShell.RemoveTermin(termin);
		}

		public RezervaceTermin FindTerminOd(DateTime dtOd)
		{
			return this.RezervaceShell.FindTerminOd(dtOd);
		}
		
		public void SetTypStravyStravyByNazev(string strStrava)
		{
			this._rezervaceCK.SetTypStravyStravyByNazev(strStrava);
		}
		
		public ObjednavkaPolozkaShell AddNewPolozka()
		{
			return _rezervaceShell.ObjednavkaShell.AddNewPolozka();
		}
		
		public void AddPolozka(ObjednavkaPolozkaShell polShell)
		{
			_rezervaceShell.ObjednavkaShell.AddPolozka(polShell);
		}
		
		public void RemovePolozka(ObjednavkaPolozkaShell polShell)
		{
			_rezervaceShell.ObjednavkaShell.RemovePolozka(polShell);
		}
		
		public Platba AddNewPlatba()
		{
			return _rezervaceShell.ObjednavkaShell.AddNewPlatba();
		}
		
		public ObjednavkaPolozkaShell FindPolozkaByNazev(string strNazev)
		{
			return _rezervaceShell.ObjednavkaShell.FindPolozkaByNazev(strNazev);
		}

		/// <summary>
		/// A rejected reservation keeps its state. Otherwise the state follows the share of
		/// CelkovaCenaSDPH_Majitel that has been paid. For example, 3000 paid of 10000 is 30
		/// percent, which gives ZaplacenaZáloha. 10000 or more gives zaplaceno. Anything lower
		/// gives schváleno if SchvalilUser is set, and zarezervováno if not.
		/// </summary>
		public void UpdateStavRezervace()
		{
			Currency currency = this.DataSource.Status.DefaultCurrency;
			CenovaSkupinaZakazniku skupina = this.DataSource.Status.CurrentCenovaSkupinaZakazniku;

			// Pro rezervace, ktere byly zamitnuty, se stav rezervace nemeni.
			if (this.StavRezervaceTyp == RezervaceStav.ETyp.zamítnuto)
				return;

			decimal nZaplaceno = this.Zaplaceno;
			decimal nCelkem = CelkovaCenaSDPH_Majitel(currency, skupina);
			decimal nZaplacenoPct = 0;
			// A zero total leaves the percentage at 0, which avoids dividing by zero and falls
			// through to the lower states.
			if (nCelkem != 0)
				nZaplacenoPct = nZaplaceno * 100 / nCelkem;

			// Zatim se pocitaj plany ve vystupnich castkach.
			// Zaloha je vzdycky 30% nebo vic.
			if (nZaplacenoPct >= 100)
				this.StavRezervaceTyp = RezervaceStav.ETyp.zaplaceno;
			else if (nZaplacenoPct >= 30)
				this.StavRezervaceTyp = RezervaceStav.ETyp.ZaplacenaZáloha;
			else
			{
				// Jinak je to jen rezervace.
				if (this.SchvalilUser != null)
					this.StavRezervaceTyp = RezervaceStav.ETyp.schváleno;
				else
					this.StavRezervaceTyp = RezervaceStav.ETyp.zarezervováno;
			}
		}

		public void UpdateSmart()
		{
			// The number and the state are set before anything is saved, so the records written
			// below already carry them.
			this.GenerujCisloRezervace();
			this.UpdateStavRezervace();
			
			// RezervaceShell is saved first so that its Rezervace can be assigned to _rezervaceCK
			// before the parent record is saved. The children are saved last so they can link to
			// the saved parent.
			_rezervaceShell.UpdateSmart();
			
			_rezervaceCK.Rezervace = _rezervaceShell.Rezervace;
			_rezervaceCK.UpdateSmart();
				
			// Collects the ID of each saved traveller. SortedList.Add throws on a duplicate key,
			// so two list entries with the same ID stop the save.
			SortedList alID = new SortedList();
			foreach (CKRezervaceCestujiciShell cestShell in this._arrCestujici)
			{
				cestShell.Cestujici.CKRezervace = this._rezervaceCK;
				cestShell.UpdateSmart();
				
				alID.Add(cestShell.Cestujici.ID, true);
			}
			// Any stored traveller whose ID is not in the list was removed from the shell, so it
			// is deleted here. Documents and notices follow the same save-then-prune steps below.
			foreach (CKRezervaceCestujici cest in _rezervaceCK.Kids_CKRezervaceCestujici)
			{
				if (alID.ContainsKey(cest.ID) == false)
					cest.DeleteSmart();
			}
		
			SortedList alIDDoc = new SortedList();
			foreach (CKRezervaceDokument doc in this.Dokumenty)
			{
				doc.CKRezervace = this._rezervaceCK;
				doc.UpdateSmart();
				
				alIDDoc.Add(doc.ID, true);
			}
			foreach (CKRezervaceDokument doc in _rezervaceCK.Kids_CKRezervaceDokumenty)
			{
				if (alIDDoc.ContainsKey(doc.ID) == false)
					doc.DeleteSmart();
			}

			SortedList alIDOzn = new SortedList();
			foreach (CKRezervaceOznameni ozn in this.Oznameni)
			{
				ozn.CKRezervace = this._rezervaceCK;
				ozn.UpdateSmart();
				
				alIDOzn.Add(ozn.ID, true);
			}
			foreach (CKRezervaceOznameni ozn in _rezervaceCK.Kids_CKRezervaceOznameni)
			{
				if (alIDOzn.ContainsKey(ozn.ID) == false)
					ozn.DeleteSmart();
			}
		}
		
		private void GenerujCisloRezervace()
		{
			// A number is assigned only while it is 0, so saving an existing reservation keeps its
			// number.
			if (_rezervaceCK.CisloRezervace == 0)
				_rezervaceCK.CisloRezervace = CKRezervace.PrvniVolneCisloRezervace(this.DataSource);
		}
		#endregion Manipulace

		#region IDataObjectBase Members

		/// <summary>
		/// Insert and Update both run the full UpdateSmart pass.
		/// </summary>
		public void Insert()
		{
			this.UpdateSmart();
		}

		public void Update()
		{
			this.UpdateSmart();
		}

		public void Delete()
		{
			// Passes only the CKRezervace record to Delete. The shell's lists and RezervaceShell
			// are not touched here.
			_rezervaceCK.Delete();
		}

		public ME.WinForm.IDataObjectBase CloneX()
		{
			Debug.Assert(false, "Unimplemented");
			return null;
		}

		#endregion

		#region IComboDataObject Members

		public string NazevDoComba
		{
			get {return _rezervaceCK.NazevDoComba;}
		}

		#endregion
		
		#region IHasID Members
		
		public int ID
		{
			get
			{
				return _rezervaceCK.ID;
			}
			set
			{
			}
		}
		
		#endregion

		#region Translation
		public Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceShell_Data SaveToData(I_VisitorStatus_Data visitorStatus_Data)
		{
			// Each single field is written through ?., so a null field becomes a null entry rather
			// than an exception. The lists go through the SaveToList helpers.
			Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceShell_Data objData = visitorStatus_Data.Create_CKRezervaceShell_Data(_rezervaceCK?.SaveToData(),
				_rezervaceShell?.SaveToData(),
				CKRezervaceCestujiciShell.SaveToList(_arrCestujici),
				CKRezervaceDokument.SaveToList(_arrDokumenty),
				CKRezervaceOznameni.SaveToList(_arrOznameni),
				_apartman?.SaveToData());

			return objData;
		}

		/// <summary>
		/// The counterpart of SaveToData. A null source gives null. Otherwise the fields are
		/// rebuilt from the data without reading the database, so HasChanged compares against the
		/// restored objects.
		/// </summary>
		public static CKRezervaceShell CreateFromData(
			Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceShell_Data src,
			IDataManager dataSource)
		{
			if (src == null)
				return null;

			CKRezervaceShell obj = new CKRezervaceShell(dataSource);

			obj._rezervaceCK = ME.EShop.DataEx.CKRezervace.CreateFromData(src.RezervaceCK, dataSource);
			obj._rezervaceShell = ME.EShop.DataEx.RezervaceShell.CreateFromData(src.RezervaceShell, dataSource);
			obj._arrCestujici = CKRezervaceCestujiciShell.CreateListFrom(src.Cestujici, dataSource);
			obj._arrDokumenty = CKRezervaceDokument.CreateListFrom(src.Dokumenty, dataSource);
			obj._arrOznameni = CKRezervaceOznameni.CreateListFrom(src.Oznameni, dataSource);
			obj._apartman = ME.EShop.DataEx.CKApartman.CreateFromData(src.Apartman, dataSource);

			return obj;
		}
		#endregion Translation
	}
	#endregion CKRezervaceShell

	#region CKSezonaCenovaPolozkaShell
	
	/// <summary>
	/// Pairs a season price item with its CenovaPolozkaShell, so the name and the prices are read
	/// and saved through that shell while type, apartment type and season stay on the record
	/// itself.
	/// </summary>
	public class CKSezonaCenovaPolozkaShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete
	{
		private CKSezonaCenovaPolozka ckPolozka;
		private CenovaPolozkaShell cenovaPolozkaShell;

		IDataManager DataSource
		{
			get;
		}

		#region Properties

		public string Nazev
		{
			get {return this.CenovaPolozkaShell.Nazev;}
			set {this.CenovaPolozkaShell.Nazev = value;}
		}
		
		public ObjednavkaExTypPolozky Typ
		{
			get {return ckPolozka.Typ;}
			set {ckPolozka.Typ = value;}
		}	
		
		public CKSezonaCenovaPolozka CKPolozka
		{
			get	{return ckPolozka;}
		}

		public CKTypApartmanu TypApartmanu
		{
			get {return ckPolozka.TypApartmanu;}
			set {ckPolozka.TypApartmanu = value;}
		}
		
		public String NazevTypuApartmanu
		{
			get
			{
				CKTypApartmanu objTyp = ckPolozka.TypApartmanu;
				if (objTyp != null)
					return objTyp.Nazev;
				return null;
			}
		}

		public CKSezona Sezona
		{
			get {return ckPolozka.Sezona;}
			set {ckPolozka.Sezona = value;}
		}
		
		public CenovaPolozkaShell CenovaPolozkaShell
		{
			get {return cenovaPolozkaShell;}
		}
		
		public CenaShell CenaNakupShell
		{
			get {return cenovaPolozkaShell.CenaNakupShell;}
		}

		public CenaShell CenaProdejShell
		{
			get {return cenovaPolozkaShell.CenaProdejShell;}
		}
		
		public CenaShell Nakup
		{
			get {return cenovaPolozkaShell.CenaNakupShell;}
		}

		public CenaShell Prodej
		{
			get {return cenovaPolozkaShell.CenaProdejShell;}
		}
		
		#endregion Properties

		public static void FillDataGrid(CKSezonaCenovaPolozkaShell[] arrPolozky, ME.DataGridEx.DataGridView dataGrid)
		{
			// The columns are declared between EnterDesignMode and FinishDesignMode. Each AddRow
			// below must give its values in the same order, with the shell last in the object
			// column.
			dataGrid.EnterDesignMode();
			dataGrid.AddUniversalTextColumn("Typ",			"Typ", 120,				false,	true);
			dataGrid.AddTextColumn("Název",											160,	false,	true);
			dataGrid.AddTextColumn("Apartmán",										160,	false,	true);
			dataGrid.AddDecimalColumn("Nákup CZK",	70,		"N2",					false,	false);
			dataGrid.AddDecimalColumn("Nákup EUR",	70,		"N2",					false,	false);
			dataGrid.AddDecimalColumn("Prodej CZK",	70,		"N2",					false,	false);
			dataGrid.AddObjectColumn(typeof(CKSezonaCenovaPolozkaShell));
			dataGrid.FinishDesignMode();

			foreach (CKSezonaCenovaPolozkaShell polShell in arrPolozky)
			{
				// The currencies are looked up again for each row from that row's DataSource. The
				// purchase price is shown in CZK and EUR, the sale price in CZK only.
				Currency curCZK = Currency.CZK(polShell.DataSource);
				Currency curEUR = Currency.EUR(polShell.DataSource);
				
				dataGrid.AddRow
					(
						polShell.CKPolozka.Typ.Nazev,
						polShell.CenovaPolozkaShell.CenovaPolozka.Nazev,
						polShell.NazevTypuApartmanu,
						polShell.CenovaPolozkaShell.CenaNakupShell.GetCenaSDPH(curCZK, null),
						polShell.CenovaPolozkaShell.CenaNakupShell.GetCenaSDPH(curEUR, null),
						polShell.CenovaPolozkaShell.CenaProdejShell.GetCenaSDPH(curCZK, null),
						polShell
					);
			}
		}

		public CKSezonaCenovaPolozkaShell(IDataManager dataSource, CKSezonaCenovaPolozka ckPolozka) : this(dataSource, ckPolozka != null ? ckPolozka.ID : 0)
		{
		}

		public CKSezonaCenovaPolozkaShell(IDataManager dataSource, int nCKPolozkaID)
		{
			this.DataSource = dataSource;
			// Same load-or-create rule as CKRezervaceShell: the result of Clone() when found, a
			// new record for ID 0 or a missing row.
			this.ckPolozka = dataSource.SelectByID<CKSezonaCenovaPolozka>(nCKPolozkaID);
			if (this.ckPolozka != null)		this.ckPolozka = this.ckPolozka.Clone();
			else							this.ckPolozka = new CKSezonaCenovaPolozka(dataSource);
			this.cenovaPolozkaShell = new CenovaPolozkaShell(dataSource, this.ckPolozka.CenovaPolozka);
			
		}
		
		public CKSezonaCenovaPolozkaShell Duplicate()
		{
			// Starts from an empty shell, then replaces both parts with duplicates. ID and
			// CenovaPolozkaID are set to 0 so the copy does not carry the source's IDs.
			CKSezonaCenovaPolozkaShell newShell = new CKSezonaCenovaPolozkaShell(this.DataSource, null);
			newShell.ckPolozka = this.ckPolozka.Duplicate();
			newShell.ckPolozka.ID = 0;
			newShell.ckPolozka.CenovaPolozkaID = 0;
			newShell.cenovaPolozkaShell = this.cenovaPolozkaShell.Duplicate();
			return newShell;
		}
		
		public void UpdateSmart()
		{
			// The price item is saved first so that its ID can be copied into CenovaPolozkaID
			// before the season item itself is saved.
			cenovaPolozkaShell.UpdateSmart();
			ckPolozka.CenovaPolozkaID = cenovaPolozkaShell.CenovaPolozka.ID;
			ckPolozka.UpdateSmart();
		}
		
		public void DeleteSmart()
		{
			// Deletes only the season item record. The linked price item is not deleted here.
			ckPolozka.DeleteSmart();
		}

		public bool HasChanged()
		{
			if (cenovaPolozkaShell.HasChanged() || ckPolozka.HasChanged())
				return true;
			
			return false;
		}
		#region IDataObjectBase Members

		public void Insert()
		{
		}

		public ME.WinForm.IDataObjectBase CloneX()
		{
			return null;
		}

		#endregion

		#region IComboDataObject Members

		public string NazevDoComba
		{
			get {return Nazev;}
		}

		#endregion

		public void Delete()
		{
		}
		
		public void Update()
		{
		}

		#region IHasID Members

		public int ID
		{
			get
			{
				return ckPolozka.ID;
			}
			set
			{
			}
		}
	
		#endregion

	}
	
	#endregion CKSezonaCenovaPolozkaShell
}
