/*
 * Represents one HotelPokoj inside a HotelRezervace. It prices the room from the reservation's
 * HotelRezervaceDen records that belong to that room. UpdateRezervaceDny makes those day records
 * match a new arrival date and number of nights, deleting and creating records through DeleteSmart
 * and UpdateSmart. PocetNoci, RezervaceDny and the pricing members all read through Rezervace, so
 * they need the constructor that takes a reservation.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShop.Data
{
	public class HotelRezervacePokoj : ISerializeJSDict
	{
		#region Props
		public IDataManager DataSource { get; } = null;
		public HotelPokoj Pokoj { get; set; }

		/// <summary>
		/// Set only by the constructor that takes a HotelRezervace.
		/// </summary>
		HotelRezervace Rezervace { get; } = null;


		public HotelPokoj PokojOrig { get; set; } = null;


		/// <summary>
		/// Pocet luzek urcuje, za jakou cenu je pokoj v rezervaci prodan (nezajima nas aktualni cena)
		/// </summary>
		public int PocetLuzek { get; set; } = 0;

		public string VlastnostiPokojeStr
		{
			get { return Pokoj.VlastnostiStr; }
		}

		public int PocetNoci
		{
			get { return Rezervace.PocetNoci; }
		}


		public string TypPokojeNazev
		{
			get { return Pokoj.TypPokoje.Nazev; }
		}

		public string TypPokojeNazevLang
		{
			get { return Pokoj.TypPokoje.NazevLang; }
		}

		/// <summary>
		/// Filters the reservation's day records by this room's ID, so each room sees only its own
		/// days.
		/// </summary>
		public HotelRezervaceDen[] RezervaceDny
		{
			get
			{
				return Rezervace.Kids_HotelRezervaceDen.Where(a => a.PokojID == Pokoj.ID).ToArray();
			}
		}

		/// <summary>
		/// Priced in Status.DefaultCurrency with a null CenovaSkupinaZakazniku.
		/// </summary>
		public decimal PriceCZK_SDPH
		{
			get { return PriceSDPH(Pokoj.DataSource.Status.DefaultCurrency, null); }
		}


		public string SerializationNeededReason
		{
			get
			{
				if (SerializationNeeded) return "Is not empty";
				else return null;
			}
		}

		public bool SerializationNeeded
		{
            get
            {
                return false;
            }
		}
		#endregion

		#region CTor
		public HotelRezervacePokoj(IDataManager dataSource)
		{
			DataSource = dataSource;
		}

		public HotelRezervacePokoj(HotelRezervace rezervace)
		{
			Rezervace = rezervace;
		}

		#endregion

		#region Funcs
		/// <summary>
		/// Sums Pokoj.ComputeCenaSDPH over each day record, passing 1 and the stored PocetLuzek.
		/// The price therefore follows the bed count sold, not the room's current setup. With no
		/// day records the sum is 0.
		/// </summary>
		public decimal PriceSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			var nPrice = RezervaceDny
										.Select(a => Pokoj.ComputeCenaSDPH(currency, skupina, a.Datum, 1, PocetLuzek))
										.Sum();
			return nPrice;
		}


		/// <summary>
		/// Example: if the arrival maps to CisloDne 100 and there are 3 nights, the wanted range is
		/// 100–102. This room's records outside that range are deleted. Records inside it are kept
		/// as they are, and missing days are created with hrp.PocetLuzek.
		/// </summary>
		public void UpdateRezervaceDny(DateTime dtPrijezd, int nPocetNoci, HotelRezervacePokoj hrp)
		{
			var nCisloDneOd = HotelRezervaceDen.GetCisloDne(dtPrijezd);
			var nCisloDneDo = nCisloDneOd + nPocetNoci - 1;

			SafeDictionary<int, HotelRezervaceDen> arrFound = new SafeDictionary<int, HotelRezervaceDen>();

			foreach (var rday in Rezervace.Kids_HotelRezervaceDen)
			{
				if (rday.PokojID != Pokoj.ID) continue;

				// Records of other rooms were skipped above, so only this room's days are deleted
				// or kept.
				if (rday.CisloDne < nCisloDneOd || rday.CisloDne > nCisloDneDo)
					rday.DeleteSmart();
				else
					arrFound.Add(rday.CisloDne, rday);
			}

			List<int> arrNeedCreate = new List<int>();
			for (int i = nCisloDneOd; i <= nCisloDneDo; i++)
			{
				if (arrFound.ContainsKey(i))
				{
				}
				else
					arrNeedCreate.Add(i);
			}

			foreach (var n in arrNeedCreate)
			{
				HotelRezervaceDen rd = new HotelRezervaceDen(Pokoj.DataSource);
				rd.CisloDne = n;
				rd.Pokoj = Pokoj;
				rd.Rezervace = Rezervace;
				rd.PocetPosteli = hrp.PocetLuzek;

				// Each new record is linked to both the room and the reservation before it is
				// stored.
				rd.UpdateSmart();
			}
		}
		#endregion


		#region ISerialize

		public JSDict SerializeToJSDict()
		{
			return null;
		}

		public void DeserializeFromJSDict(JSDict dict)
		{
		}

		#endregion
	}
}
