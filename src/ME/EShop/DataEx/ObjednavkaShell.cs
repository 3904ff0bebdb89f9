/*
 * Edits a customer order as one unit: the order record, its line items wrapped in
 * ObjednavkaPolozkaShell, its payments and a FirmaShell for the delivery address. The constructor
 * loads the order by ID and works on its Clone(), or on a new ObjednavkaEx when nothing is found.
 * It then builds the item shells and copies the payments. Callers change the in-memory lists
 * through the Add and Remove methods, and nothing reaches storage until UpdateSmart. UpdateSmart
 * saves the address, then the order, then items and payments, and then deletes stored children no
 * longer in the lists. SaveToData and CreateFromData carry the same four parts to and from
 * I_ObjednavkaShell_Data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ME.DataGridEx;
using Alvivel.Interfaces;
using FentaNex.Sys;

using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	public class ObjednavkaShell
	{
		#region Private
		/// <summary>
		/// Data manager handed to every shell and entity created here; it also supplies the current
		/// currency and customer price group used for special price values.
		/// </summary>
		ME.EShop.Common.IDataManager DataSource { get; }

		ObjednavkaEx objednavka = null;
		/// <summary>
		/// Working list of items; edits go here and are matched against the stored items only in
		/// UpdateSmart.
		/// </summary>
		List<ObjednavkaPolozkaShell> arrPolozky = new List<ObjednavkaPolozkaShell>();
		/// <summary>
		/// Working copy of the payments, refilled from the order by ReloadPlatby.
		/// </summary>
		List<Platba> arrPlatby = new List<Platba>();
		FirmaShell dodaciAdresaFirmaShell = null;
		#endregion

		#region Constructors
		public ObjednavkaShell(Common.IDataManager dataSource)
		{
			this.DataSource = dataSource;
		}

		/// <summary>
		/// Delegates with ID 0 when obj is null, so the lookup runs for ID 0 and a new order is
		/// used if that finds nothing.
		/// </summary>
		public ObjednavkaShell(Common.IDataManager dataSource, ObjednavkaEx obj) : this(dataSource, obj != null ? obj.ID : 0)
		{
		}

		public ObjednavkaShell(Common.IDataManager dataSource, int nObjednavkaID) : this(dataSource)
		{
			// Edits are made on the Clone() of the loaded entity rather than on the instance
			// SelectByID returned.
			objednavka = dataSource.SelectByID<ObjednavkaEx>(nObjednavkaID);
			if (objednavka != null)
				objednavka = objednavka.Clone();
			else
				objednavka = new ObjednavkaEx(dataSource);

			//.....
			dodaciAdresaFirmaShell = new FirmaShell(dataSource, objednavka.DodaciAdresaFirma);

			//.....
			foreach (var item in objednavka.Polozky)
			{
				ObjednavkaPolozkaShell polShell = new ObjednavkaPolozkaShell(dataSource, item);
				arrPolozky.Add(polShell);
			}

			//.....
			ReloadPlatby();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Stops at the first changed part, checking the order, delivery address, items and
		/// payments in that order.
		/// </summary>
		public bool HasChanged()
		{
			if (objednavka.HasChanged())
				return true;

			if (dodaciAdresaFirmaShell.HasChanged())
				return true;

			foreach (var polShell in this.Polozky)
				if (polShell.HasChanged())
					return true;

			foreach (var platba in this.Platby)
				if (platba.HasChanged())
					return true;

			return false;
		}

		/// <summary>
		/// Any payment added with AddNewPlatba and not yet saved is dropped, since the list is
		/// rebuilt only from objednavka.Platby.
		/// </summary>
		public void ReloadPlatby()
		{
			arrPlatby.Clear();
			foreach (var platba in objednavka.Platby)
				arrPlatby.Add(platba);
		}

		public int ID
		{
			get { return objednavka.ID; }
		}

		public string Value1
		{
			get { return objednavka.Value1; }
			set { objednavka.Value1 = value; }
		}

		public string Value2
		{
			get { return objednavka.Value2; }
			set { objednavka.Value2 = value; }
		}

		public string Value3
		{
			get { return objednavka.Value3; }
			set { objednavka.Value3 = value; }
		}

		public ObjednavkaEx Objednavka
		{
			get { return objednavka; }
		}

		public ModuleNamed.ETyp ModuleNamedTyp
		{
			get { return objednavka.ModuleNamedTyp; }
			set { objednavka.ModuleNamedTyp = value; }
		}

		public TypDopravy TypDopravy
		{
			get { return objednavka.TypDopravy; }
			set { objednavka.TypDopravy = value; }
		}

		public TypPlatby TypPlatby
		{
			get { return objednavka.TypPlatby; }
			set { objednavka.TypPlatby = value; }
		}

		public DateTime DatumVytvoreni
		{
			get { return objednavka.DatumVytvoreni; }
			set { objednavka.DatumVytvoreni = value; }
		}

		public ObjednavkaExStav StavObjednavky
		{
			get { return objednavka.StavObjednavky; }
			set { objednavka.StavObjednavky = value; }
		}

		public ObjednavkaExZpusobDodani ZpusobDodani
		{
			get { return objednavka.ZpusobDodani; }
			set { objednavka.ZpusobDodani = value; }
		}

		public bool Neodeslano
		{
			get { return objednavka.Neodeslano; }
			set { objednavka.Neodeslano = value; }
		}

		public DateTime TerminDodani
		{
			get { return objednavka.TerminDodani; }
			set { objednavka.TerminDodani = value; }
		}

		public string Poznamka
		{
			get { return objednavka.Poznamka; }
			set { objednavka.Poznamka = value; }
		}

		/// <summary>
		/// Returns a new array on each call, so changing that array does not change the order; use
		/// AddPolozka and RemovePolozka instead.
		/// </summary>
		public ObjednavkaPolozkaShell[] Polozky { get => arrPolozky.ToArray(); }
		public ObjednavkaPolozkaShell[] PolozkyCKUbytovani
		{
			get
			{
				return this.GetPolozky(ObjednavkaExTypPolozky.TypyCKUbytovani);
			}
		}
		/// <summary>
		/// Uses a SortedList as a set of the requested types and keeps items whose TypPolozky.Typ
		/// is in it, in item order; arrTypy must not repeat a type because SortedList.Add throws on
		/// a duplicate key.
		/// </summary>
		private ObjednavkaPolozkaShell[] GetPolozky(ObjednavkaExTypPolozky.ETyp[] arrTypy)
		{
			SortedList set = new SortedList();
			foreach (var tp in arrTypy)
				set.Add(tp, 0);

			ArrayList arr = new ArrayList();

			foreach (var item in Polozky)
				if (set.ContainsKey(item.TypPolozky.Typ))
					arr.Add(item);

			return arr.ToArray(typeof(ObjednavkaPolozkaShell)) as ObjednavkaPolozkaShell[];
		}

		public Platba[] Platby { get => arrPlatby.ToArray();}

		public FirmaShell DodaciAdresaFirmaShell
		{ 
			get
			{
				return dodaciAdresaFirmaShell;
			}
		}

		/// <summary>
		/// Sum of Castka over all payments; 0 when there are none.
		/// </summary>
		public decimal Zaplaceno
		{
			get
			{
				decimal castka = 0;
				foreach (var plat in Platby)
					castka += plat.Castka;
				return castka;
			}
		}

		/// <summary>
		/// Sums each item's CenaCelkovaProdej unrounded and rounds only the total with
		/// currency.RoundCena, so per-item fractions are not rounded away separately.
		/// </summary>
		public decimal CenaCelkem(Currency currency, CenovaSkupinaZakazniku skupina, bool bSDPH)
		{
			var nCena = this.Polozky.Sum(a => a.CenaCelkovaProdej(currency, skupina, bSDPH));
			return currency.RoundCena(nCena, bSDPH);
		}

		/// <summary>
		/// Goods total plus transport and payment-method prices, all for the same VAT flag and
		/// country; each extra adds 0 when its type is not set.
		/// </summary>
		public decimal CenaCelkemSDopravou(Currency currency, CenovaSkupinaZakazniku skupina, bool bSDPH, Country country)
		{
			return this.CenaCelkem(currency, skupina, bSDPH) + this.TypDopravyCena(bSDPH, country) + this.TypPlatbyCena(bSDPH, country);
		}

		public decimal TypDopravyCena(bool bSDPH, Country country)
		{
			// Special price rules receive the goods total and a resolver for named values, built
			// from the current status rather than from the caller's currency.
			var cenaSpec = this.CreateSpecialniHodnotyObjednavky();
			return this.objednavka.TypDopravy?.GetCenaSpecialni(cenaSpec, bSDPH, country) ?? decimal.Zero;
		}

		public decimal TypDopravyDPHProc => this.objednavka.TypDopravy?.Dph?.ProcentoDPH ?? 0;

		public decimal TypPlatbyCena(bool bSDPH, Country country)
		{
			var cenaSpec = this.CreateSpecialniHodnotyObjednavky();
			return this.objednavka?.TypPlatby?.CenaSpecialni(cenaSpec, bSDPH, country) ?? 0;
		}

		public decimal TypPlatbyDPHProc =>
			this.objednavka.TypPlatby == null ? 0 : this.objednavka.TypPlatby.Dph.ProcentoDPH;

		/// <summary>
		/// The resolver lambda captures the currency and price group read here, so values it
		/// resolves later use the status as it was at creation time.
		/// </summary>
		public ME.EShop.Data.SpecialniHodnotyObjednavky CreateSpecialniHodnotyObjednavky()
		{
			var currency = this.DataSource.Status.CurrentCurrency;
			var skupina = this.DataSource.Status.CurrentCenovaSkupinaZakazniku;

			var cenaZbozi = this.objednavka.CelkovaCenaZboziSDPH();


			return new Data.SpecialniHodnotyObjednavky(cenaZbozi, strName => this.GetDecimalValue(currency, skupina, strName));
		}

		/// <summary>
		/// Resolves a named value for special price rules: "CenaCelkemSDPH" yields the
		/// VAT-inclusive goods total from CenaCelkem, and a name matching no handled case throws
		/// ExceptionMessage carrying that name.
		/// </summary>
		public decimal GetDecimalValue(Currency currency, CenovaSkupinaZakazniku skupina, string strName)
		{
			if (strName == "CenaCelkemSDPH")
				return this.CenaCelkem(currency, skupina, true);

			if (strName.StartsWith("Suma."))
			{
				decimal sum = 0;
				return sum;
			}

			throw new FentaNex.Sys.ExceptionMessage($"Neznámý název hodnoty: {strName}");
		}

		public Customer Customer
		{
			get { return objednavka.Customer; }
			set { objednavka.Customer = value; }
		}

		public decimal CenaKUhrade(Currency currency, CenovaSkupinaZakazniku skupina, Country country)
		{
			// Passes the VAT-inclusive total with transport through Ut.Obj.Round0 and then to two
			// decimals; Math.Round here uses the default midpoint-to-even mode.
			var cena = Ut.Obj.Round0(this.CenaCelkemSDopravou(currency, skupina, true, country));
			return Math.Round(cena, 2);
		}

		/// <summary>
		/// Difference between the payable amount and the unrounded VAT-inclusive total; if that
		/// total is 1234.40 and CenaKUhrade returns 1234.00, the result is -0.40.
		/// </summary>
		public decimal Zaokrouhleni(Currency currency, CenovaSkupinaZakazniku skupina, Country country)
		{
			return Math.Round(this.CenaKUhrade(currency, skupina, country) - this.CenaCelkemSDopravou(currency, skupina, true, country), 2);
		}

		/// <summary>
		/// Empty means a new order (ID 0) whose record, items and payments all report IsEmpty; the
		/// delivery address is not considered.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				if (objednavka.ID != 0 || !objednavka.IsEmpty) return false;

				foreach (var pol in arrPolozky)
					if (!pol.IsEmpty)
						return false;

				foreach (var pol in arrPlatby)
					if (!pol.IsEmpty)
						return false;

				return true;
			}
		}

		/// <summary>
		/// Gives a reason string whenever the order holds data, and null for an empty one.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				if (!IsEmpty)
					return "ObjednavkaShell: !IsEmpty";
				return null;
			}
		}
		#endregion

		#region Manipulace s objednavkou
		public ObjednavkaPolozkaShell AddNewPolozka()
		{
			// New item shell built for ID 0 and linked to this order object so it is saved under
			// it.
			ObjednavkaPolozkaShell newPol = new ObjednavkaPolozkaShell(this.DataSource, 0) {Objednavka = objednavka};
			arrPolozky.Add(newPol);
			return newPol;
		}

		public void AddPolozka(ObjednavkaPolozkaShell polShell)
		{
			polShell.Objednavka = objednavka;
			arrPolozky.Add(polShell);
		}

		public void RemovePolozka(ObjednavkaPolozkaShell polShell)
		{
			arrPolozky.Remove(polShell);
		}

		public Platba AddNewPlatba()
		{
			Platba platba = new Platba(this.DataSource);
			arrPlatby.Add(platba);
			return platba;
		}

		public ObjednavkaPolozkaShell[] PolozkyPodleTypu(ObjednavkaExTypPolozky typ)
		{
			ArrayList arr = new ArrayList();
			foreach (var item in Polozky)
				if (item.TypPolozky.ID == typ.ID)
					arr.Add(item);

			return arr.ToArray(typeof(ObjednavkaPolozkaShell)) as ObjednavkaPolozkaShell[];
		}

		public ObjednavkaPolozkaShell FindPolozkaByNazev(string strNazev)
		{
			foreach (var pol in arrPolozky)
				if (pol.Nazev == strNazev)
					return pol;
			return null;
		}

		#region Save-Delete
		/// <summary>
		/// Skips saving entirely for an empty order, so no blank order record is created.
		/// </summary>
		public void UpdateSmartEx()
		{
			if (!IsEmpty)
				UpdateSmart();
		}
		public void UpdateSmart()
		{
			// The delivery address is saved first so its Firma can be assigned to the order before
			// the order itself is saved.
			if (!dodaciAdresaFirmaShell.IsEmpty)
			{
				dodaciAdresaFirmaShell.UpdateSmart();
				objednavka.DodaciAdresaFirma = dodaciAdresaFirmaShell.Firma;
			}

			// The order is saved before its items and payments, which the loops below link to it.
			objednavka.UpdateSmart();

			// Collects the IDs of the saved items; SortedList.Add throws if two items end up with
			// the same ID.
			SortedList arrPolKeep = new SortedList();
			foreach (var polShell in arrPolozky)
			{
				polShell.Objednavka = objednavka;
				polShell.UpdateSmart();
				arrPolKeep.Add(polShell.Polozka.ID, true);
			}
			// Any stored item whose ID is not in the working list, such as one removed with
			// RemovePolozka, is deleted here.
			foreach (var pol in objednavka.Kids_ObjednavkyExPolozky)
				if (!arrPolKeep.ContainsKey(pol.ID))
					pol.DeleteSmart();


			SortedList arrPlatbatKeep = new SortedList();
			foreach (var platba in arrPlatby)
			{
				platba.Objednavka = objednavka;
				platba.UpdateSmart();
				arrPlatbatKeep.Add(platba.ID, true);
			}
			// Same matching for payments: stored payments missing from arrPlatby are deleted.
			foreach (var platba in objednavka.Kids_Platby)
				if (!arrPlatbatKeep.ContainsKey(platba.ID))
					platba.DeleteSmart();
		}
		/// <summary>
		/// Calls DeleteSmart on the order only; the item and payment lists are not walked here.
		/// </summary>
		public void Delete()
		{
			objednavka.DeleteSmart();
		}
		#endregion

		/// <summary>
		/// The order or address part is passed as null when that field is null.
		/// </summary>
		internal I_ObjednavkaShell_Data SaveToData()
		{
			return DataSource.CF.Cms.VisitorStatusServices.NewObjednavkaShell(
				this.Objednavka?.SaveToData(),
				ObjednavkaPolozkaShell.SaveToList(this.arrPolozky),
				Platba.SaveToList(this.arrPlatby),
				this.DodaciAdresaFirmaShell?.SaveToData()
			);
		}
		/// <summary>
		/// Returns null for null input; otherwise fills all four fields straight from src, without
		/// the lookup by ID that the ID constructor performs.
		/// </summary>
		internal static ObjednavkaShell CreateFromData(I_ObjednavkaShell_Data src, Common.IDataManager dataSource)
		{
			if (src == null)
				return null;
			return new ObjednavkaShell(dataSource) {
				objednavka = ObjednavkaEx.CreateFromData(src.Objednavka, dataSource),
				arrPolozky = ObjednavkaPolozkaShell.CreateListFrom(src.ArrPolozky, dataSource),
				arrPlatby = Platba.CreateListFrom(src.ArrPlatby, dataSource),
				dodaciAdresaFirmaShell = FirmaShell.CreateFromData(src.DodaciAdresaFirmaShell, dataSource)
			};
		}
		#endregion
	}
}
