/*
 * Pairs one HotelPokoj with a start date and a number of nights, and prices that stay. GetCenaSDPH
 * sums the price of one night over the stay. Prices builds one HotelPricePersons per possible
 * person count. The JSDict serialization stores the room, the date and the nights, and omits them
 * when all are at their defaults. Identity properties such as ID, PocetLuzek and Ident delegate to
 * Pokoj, so they need a room to be set.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;
using System;

namespace ME.EShop.Data
{
	public class HotelPokojNoci : ISerializeJSDict
	{
		#region Props
		public IDataManager DataSource { get; } = null;
		#endregion

		#region Properties
		HotelPokoj pokoj;
		DateTime dtDatumNastupu = DateTime.MinValue;
		int nPocetNoci = 0;
        const string POKOJ = "Pokoj";
        const string DATUM_NASTUPU = "DatumNastupu";
        const string POCET_NOCI = "PocetNoci";


        public HotelPokoj Pokoj
		{
			get { return pokoj; }
			private set { pokoj = value; }
		}

		public DateTime DatumNastupu
		{
			get { return dtDatumNastupu; }
			private set { dtDatumNastupu = value; }
		}

		public int PocetNoci
		{
			get { return nPocetNoci; }
			private set { nPocetNoci = value; }
		}

		public int ID
		{
			get { return Pokoj.ID; }
		}

		public int PocetLuzek
		{
			get { return Pokoj.PocetLuzek; }
		}

		public int CisloPokoje
		{
			get { return Pokoj.CisloPokoje; }
		}

		public HotelTypPokoje TypPokoje
		{
			get { return Pokoj.TypPokoje; }
		}

		public string Ident
		{
			get { return Pokoj.Ident; }
		}

		public string VlastnostiStr
		{
			get { return Pokoj.VlastnostiStr; }
		}

		public string VlastnostiStrZav
		{
			get { return Pokoj.VlastnostiStrZav; }
		}

		public string SerializationNeededReason
        {
            get
            {
                if (SerializationNeeded) return "Is not empty";
                else return null;
            }
        }

        /// <summary>
        /// Is true when any of the three fields differs from its initial value: null,
        /// DateTime.MinValue or 0.
        /// </summary>
        public bool SerializationNeeded
        {
            get
            {
                if (pokoj != null) return true;
                if (dtDatumNastupu != DateTime.MinValue) return true;
                if (nPocetNoci != 0) return true;
                return false;
            }
        }

		/// <summary>
		/// Builds one entry for each person count from 1 to PocetLuzek. Each entry has the full
		/// stay price and the per-night average. Example: with PocetLuzek 2 and a 3-night total of
		/// 4500 for 2 persons, the second entry holds Price 4500 and Price1Noc 1500.
		/// </summary>
		public HotelPricePersons[] Prices(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			System.Collections.Generic.List<HotelPricePersons> arrPrices = new System.Collections.Generic.List<HotelPricePersons>();
			for (int nPersons = 1; nPersons <= PocetLuzek; nPersons++)
			{
				var cena = GetCenaSDPH(currency, skupina, nPersons);
				// Average price per night, rounded to whole units, divided by PocetNoci.
				var cena0 = (cena / PocetNoci).Round0();

				HotelPricePersons hpp = new HotelPricePersons(Pokoj, nPersons, cena0, cena);
				arrPrices.Add(hpp);
			}

			return arrPrices.ToArray();
		}
		#endregion

		#region CTor

		/// <summary>
		/// Leaves Pokoj null, the date MinValue and the nights 0. DeserializeFromJSDict is expected
		/// to fill them.
		/// </summary>
		public HotelPokojNoci(IDataManager dataSource)
        {
            DataSource = dataSource;
        }

		public HotelPokojNoci(HotelPokoj pokoj, DateTime dtDatumNastupu, int nPocetNoci, IDataManager dataSource) : this(dataSource)
		{
			Pokoj = pokoj;
			DatumNastupu = dtDatumNastupu;
			PocetNoci = nPocetNoci;
		}

		#endregion

		/// <summary>
		/// Forwards the data source to the contained room. It does nothing when no room is set.
		/// </summary>
		public void Init(IDataManager dataSource)
		{
			if (Pokoj != null) Pokoj.Init(dataSource);
		}

		/// <summary>
		/// Adds Pokoj.CenaJedneNociSDPH for each night from DatumNastupu onward. Example: start 1
		/// May with 2 nights prices the nights of 1 May and 2 May. With PocetNoci 0 the result is
		/// 0.
		/// </summary>
		public decimal GetCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina, int nPosteli)
		{
			decimal decCenaSDPH = 0;

			for (int i = 0; i < PocetNoci; i++)
			{
				DateTime dtNoc = DatumNastupu.AddDays(i);
				var decCena = Pokoj.CenaJedneNociSDPH(currency, skupina, dtNoc, nPosteli);
				decCenaSDPH += decCena;
			}

			return decCenaSDPH;
		}

        #region ISerializeJSDict Members

        /// <summary>
        /// Returns null when nothing differs from the defaults. Otherwise it nests the room's own
        /// dictionary and writes the date in full-precision text form.
        /// </summary>
        public JSDict SerializeToJSDict()
        {
            if (!SerializationNeeded) return null;

            JSDict d = new JSDict(160);
            d[POKOJ] = pokoj?.SerializeToJSDict()
                ;
			// Writes the value, or null when it is the default 0.
			d[POCET_NOCI] = nPocetNoci.ToIntXOrNullWhenDefault();

			JSDict dret = d;
            dret.SetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(DATUM_NASTUPU, dtDatumNastupu);

			return dret;
        }

        /// <summary>
        /// A null dict leaves the object unchanged. Missing keys fall back to MinValue and 0, the
        /// same defaults that SerializationNeeded tests.
        /// </summary>
        public void DeserializeFromJSDict(JSDict dict)
        {
            if (dict == null) return;

			JSDict dPokoj = dict.GetDict(POKOJ);
			// When no room entry exists, the current pokoj is kept rather than cleared.
			if (dPokoj != null)
			{
				// The new room is bound to this object's DataSource before it reads its own
				// dictionary.
				pokoj = new HotelPokoj(DataSource);
				pokoj.DeserializeFromJSDict(dPokoj);
			}

			dtDatumNastupu = dict.GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(DATUM_NASTUPU) ?? DateTime.MinValue;
			nPocetNoci = dict.GetIntX(POCET_NOCI) ?? 0;

		}

		#endregion
	}
}
