/*
 * Edits a reservation together with what is booked under it: the Rezervace record, the
 * RezervaceObjednavka linking it to an order, an ObjednavkaShell for that order, the reserved
 * dates and an OsobaShell for the person who ordered. The constructor loads the reservation by ID
 * and works on its Clone(), and creates the link record when none exists. Dates are added and
 * removed only in memory. UpdateSmart saves the order and the person before the reservation and
 * links the order only once it has an ID. It then deletes stored dates no longer in the list.
 * SaveToData and CreateFromData carry the five parts through I_RezervaceShell_Data.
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
	public class RezervaceShell
	{
		#region Private
		ME.EShop.Common.IDataManager DataSource { get; }
		/// <summary>
		/// Stops at the first changed part: reservation, link record, order, orderer, then each
		/// date.
		/// </summary>
		public bool HasChanged()
		{
			if (_rezervace.HasChanged()) return true;
			if (_rezervaceObjednavka.HasChanged()) return true;
			if (_objednavkaShell.HasChanged()) return true;
			if (_objednavatelOsobaShell.HasChanged()) return true;

			foreach (var rezTermin in this.Terminy) {
				if (rezTermin.HasChanged())
					return true;
			}

			return false;
		}

		Rezervace _rezervace = null;
		RezervaceObjednavka _rezervaceObjednavka = null;
		ObjednavkaShell _objednavkaShell = null;
		List<RezervaceTermin> _arrTerminy = new List<RezervaceTermin>();
		OsobaShell _objednavatelOsobaShell = null;
		#endregion

		#region Constructors
		public RezervaceShell(Common.IDataManager dataSource)
		{
			this.DataSource = dataSource;
		}

		public RezervaceShell(Common.IDataManager dataSource, Rezervace rezervace) : this(dataSource, rezervace != null ? rezervace.ID : 0)
		{
		}

		public RezervaceShell(Common.IDataManager dataSource, int nRezervaceID) : this(dataSource)
		{
			_rezervace = dataSource.SelectByID<Rezervace>(nRezervaceID);
			if (_rezervace != null)
				_rezervace = _rezervace.Clone();
			else {
				_rezervace = new Rezervace(dataSource);
			}

			//.....
			_rezervaceObjednavka = _rezervace.RezervaceObjednavka;
			// A reservation without an order link gets a new link record pointing at it, saved
			// only if the order ends up with an ID; a null order on the link reaches
			// ObjednavkaShell as ID 0.
			if (_rezervaceObjednavka == null) {
				_rezervaceObjednavka = new RezervaceObjednavka(dataSource) { Rezervace = _rezervace };
			}

			//.....
			foreach (var rezTerm in _rezervace.Kids_RezervaceTerminy)
				_arrTerminy.Add(rezTerm);

			//.....
			_objednavkaShell = new ObjednavkaShell(dataSource, _rezervaceObjednavka.Objednavka);

			_objednavatelOsobaShell = new OsobaShell(dataSource, _rezervace.Objednavatel);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Hotel of the first apartment in apartment-ID order, or null when no dates are booked.
		/// </summary>
		public CKHotel Hotel {
			get {
				var aps = this.Apartmany;
				if (aps.Length > 0)
					return aps[0].Hotel;
				return null;
			}
		}

		public ObjednavkaShell ObjednavkaShell
		{
			get { return _objednavkaShell; }
		}

		public OsobaShell ObjednavatelShell
		{
			get { return _objednavatelOsobaShell; }
		}

		public decimal CelkovaCena(Currency currency, CenovaSkupinaZakazniku skupina, bool bSDPH)
		{
			return _objednavkaShell.CenaCelkem(currency, skupina, bSDPH);
		}

		public ObjednavkaPolozkaShell[] ObjednanePolozky
		{
			get { return _objednavkaShell.Polozky; }
		}

		public CKApartman Apartman
		{
			get { return _rezervace.Apartman; }
		}

		/// <summary>
		/// First type in type-ID order, or null when there are no dates.
		/// </summary>
		public CKTypApartmanu TypApartmanu {
			get {
				var arr = this.TypyApartmanu;
				if (arr.Length > 0)
					return arr[0];
				return null;
			}
		}

		public Platba[] Platby
		{
			get { return _objednavkaShell.Platby; }
		}

		/// <summary>
		/// Distinct apartment types keyed by ID, so each type appears once and the result is sorted
		/// by type ID.
		/// </summary>
		public CKTypApartmanu[] TypyApartmanu { 
			get {
				System.Collections.SortedList sl = new System.Collections.SortedList();
				foreach (var ck in this.Apartmany) {
					var ta = ck.TypApartmanu;
					sl[ta.ID] = ta;
				}
				return ME.Ut.List.ValuesToArray(sl, typeof(CKTypApartmanu)) as CKTypApartmanu[];
			}
		}

		/// <summary>
		/// Distinct apartments of all reserved units keyed by ID; for dates in apartments 7, 3 and
		/// 7 the result is apartments 3 and 7.
		/// </summary>
		public CKApartman[] Apartmany
		{ 
			get {
				System.Collections.SortedList sl = new System.Collections.SortedList();
				foreach (var rt in this.Terminy) {
					var ck = rt.RezervacniJednotka.Apartman;
					sl[ck.ID] = ck;
				}
				return ME.Ut.List.ValuesToArray(sl, typeof(CKApartman)) as CKApartman[];
			}
		}

		public Rezervace Rezervace
		{
			get { return _rezervace; }
		}
		public RezervaceTermin[] Terminy
		{
			get { return _arrTerminy.ToArray(); }
		}

		public RezervaceStav StavRezervace
		{
			get { return _rezervace.StavRezervace; }
			set { _rezervace.StavRezervace = value; }
		}
		/// <summary>
		/// Returns the first non-empty reason among the parts, checked in the order shown, or null.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				var ret = _rezervace?.SerializationNeededReason;
				if (ret.IsNotEmpty())
					return ret;

				ret = _rezervaceObjednavka?.SerializationNeededReason;
				if (ret.IsNotEmpty())
					return ret;

				ret = _objednavkaShell?.SerializationNeededReason;
				if (ret.IsNotEmpty())
					return ret;

				if (_arrTerminy != null)
					return "RezervaceShell: arrTerminy != null";

				ret = _objednavatelOsobaShell?.SerializationNeededReason;
				if (ret.IsNotEmpty())
					return ret;

				return null;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Asks the unit whether it is free from dtOd to dtDo and throws ExceptionMessage when it
		/// is not; a free date is only added to the working list until UpdateSmart saves it.
		/// </summary>
		public RezervaceTermin AddTermin(RezervacniJednotka jednotka, DateTime dtOd, DateTime dtDo)
		{
			if (jednotka.JeVolnoVTerminu(dtOd, dtDo, null)) {
				RezervaceTermin rezTermin = new RezervaceTermin(DataSource);
				rezTermin.TerminOd = dtOd;
				rezTermin.TerminDo = dtDo;
				rezTermin.RezervacniJednotka = jednotka;
				rezTermin.Rezevace = _rezervace;
				_arrTerminy.Add(rezTermin);
				return rezTermin;
			}
			else {
				throw new ExceptionMessage("Termín už je obsazen");
			}
		}

		public void RemoveTermin(RezervaceTermin termin)
		{
			_arrTerminy.Remove(termin);
		}

		/// <summary>
		/// First date whose TerminOd equals dtOd exactly, time included, or null.
		/// </summary>
		public RezervaceTermin FindTerminOd(DateTime dtOd)
		{
			foreach (var rt in _arrTerminy)
				if (rt.TerminOd == dtOd)
					return rt;
			return null;
		}
		#endregion

		#region Save - Delete
		public void UpdateSmart()
		{
			// UpdateSmartEx leaves an empty order unsaved, so its ID stays 0 and the link record
			// below is then skipped.
			_objednavkaShell.UpdateSmartEx();
			// The orderer is saved before the reservation so the reservation is saved referring to
			// the stored person.
			_objednavatelOsobaShell.UpdateSmart();

			//.....
			_rezervace.Objednavatel = _objednavatelOsobaShell.Osoba;
			_rezervace.UpdateSmart();
			if (_objednavkaShell.Objednavka.ID != 0) {
				_rezervaceObjednavka.Rezervace = _rezervace;
				_rezervaceObjednavka.Objednavka = _objednavkaShell.Objednavka;
				_rezervaceObjednavka.UpdateSmart();
			}

			//.....
			System.Collections.SortedList arrKeep = new System.Collections.SortedList();
			foreach (RezervaceTermin rezTerm in _arrTerminy) {
				rezTerm.Rezevace = _rezervace;
				rezTerm.UpdateSmart();
				arrKeep.Add(rezTerm.ID, rezTerm);
			}
			//.....
			foreach (RezervaceTermin rezTermin in _rezervace.Kids_RezervaceTerminy)
				if (!arrKeep.ContainsKey(rezTermin.ID)) rezTermin.DeleteSmart();
		}
		#endregion

		public I_RezervaceShell_Data SaveToData()
		{
			return DataSource.CF.Cms.VisitorStatusServices.NewRezervaceShell(
				_rezervace.SaveToData(),
				_rezervaceObjednavka.SaveToData(),
				_objednavkaShell.SaveToData(),
				RezervaceTermin.SaveToList(this._arrTerminy),
				_objednavatelOsobaShell.SaveToData()
			);
		}
		/// <summary>
		/// Returns null for null input; otherwise fills the fields straight from src without
		/// loading anything by ID.
		/// </summary>
		public static RezervaceShell CreateFromData(I_RezervaceShell_Data src, Common.IDataManager dataSource)
		{
			if (src == null)
				return null;
			return new RezervaceShell(dataSource) {
				_rezervace = ME.EShop.DataEx.Rezervace.CreateFromData(src.Rezervace, dataSource),
				_rezervaceObjednavka = RezervaceObjednavka.CreateFromData(src.RezervaceObjednavka, dataSource),
				_objednavkaShell = ME.EShop.DataEx.ObjednavkaShell.CreateFromData(src.ObjednavkaShell, dataSource),
				_arrTerminy = RezervaceTermin.CreateListFrom(src.ArrTerminy, dataSource),
				_objednavatelOsobaShell = OsobaShell.CreateFromData(src.ObjednavatelShell, dataSource)
			};
		}
	}
}
