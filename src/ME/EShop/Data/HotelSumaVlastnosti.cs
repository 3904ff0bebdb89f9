/*
 * Groups HotelPokoj records that share PocetLuzek and Vlastnosti, and chooses which of them to
 * book. NastavPozadovaneKapacity fills the selection from a list of free rooms, starting with the
 * largest bed count. Each room in the selection is wrapped in a HotelPokojNoci for the requested
 * dates. Both dictionaries are keyed by room ID and take part in JSDict serialization and in Init.
 */
using System;
using System.Linq;
using ME.DataGridEx;
using FentaNex.FileFormat.JavaScript;
using ME.Ut;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Collections.Generic;

namespace ME.EShop.Data
{
    public class HotelSumaVlastnosti : ISerializeJSDict
	{
        #region Props
        public IDataManager DataSource { get; } = null;

        public string Vlastnosti
		{
			get;
			set;
		}

		public int ID
		{
			get;
			set;
		}

		public int PocetLuzek
		{
			get;
			set;
		}

		
		public HotelPokoj[] Pokoje
		{
			get
			{
				return arrPokoje.Values.ToArray();
			}
		}

		public HotelPokojNoci[] VybranePokoje
		{
			get
			{
				return arrVybranePokoje.Values.ToArray();
			}
		}

        private const string POKOJE = "Pokoje";
        private const string VYBRANE_POKOJE = "VybranePokoje";

        /// <summary>
        /// Both maps use HotelPokoj.ID as the key.
        /// </summary>
        SafeDictionary<int, HotelPokoj> arrPokoje = new SafeDictionary<int, HotelPokoj>();
        SafeDictionary<int, HotelPokojNoci> arrVybranePokoje = new SafeDictionary<int, HotelPokojNoci>();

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
				if (arrPokoje != null && arrPokoje.Count > 0) return true;
				if (arrVybranePokoje != null && arrVybranePokoje.Count > 0) return true;
				return false;
			}
		}

		#endregion

		public HotelSumaVlastnosti(IDataManager dataSource)
		{
			DataSource = dataSource;

        }

        /// <summary>
        /// Passes the data source on to every stored room and every selected stay.
        /// </summary>
        public void Init(IDataManager dataSource)
		{
			foreach (var p in arrPokoje.Values)
				p.Init(dataSource);
			foreach (var pn in arrVybranePokoje.Values)
				pn.Init(dataSource);
		}

		public void AddPokoj(HotelPokoj pokoj)
        {
            arrPokoje.Add(pokoj.ID, pokoj);
        }

		/// <summary>
		/// arrLuzka[n] is the requested count for n+1 beds, so it needs at least 4 entries. Counts
		/// 4 down to 1 are handled in that order. The first pass takes rooms with exactly that bed
		/// count. The second pass then takes any unused room with more beds. Example: a request of
		/// {0,1,0,0} with free rooms of 3 and 2 beds picks the 2-bed room. Without it, the request
		/// picks the 3-bed one. The order within arrVolnePokoje decides ties.
		/// </summary>
		public void NastavPozadovaneKapacity(DateTime dtOd, int nPocetNoci, int[] arrLuzka, HotelPokoj[] arrVolnePokoje)
		{
			// The previous selection is dropped, so each call starts from scratch.
			arrVybranePokoje.Clear();
			var arrkvi = arrVolnePokoje;
			{
				// Rooms are compared by ID, so a room taken for a larger count cannot be taken
				// again for a smaller one.
				Mnozina<HotelPokoj> mnozUsed = new Mnozina<HotelPokoj>(a => a.ID);
				for (int n = 3; n >= 0; n--)
				{
					var nPocetLuzek = n + 1;

					var nOrderedLuzka = arrLuzka[n];

					for (int i = 0; i < arrkvi.Length; i++)
					{
						if (nOrderedLuzka <= 0) break;

						var pok = arrkvi[i];

						if (pok.PocetLuzek != nPocetLuzek) continue;
						if (mnozUsed.Contains(pok)) continue;

						HotelPokojNoci pokojNoci = new HotelPokojNoci(pok, dtOd, nPocetNoci, DataSource);

						AddVybranyPokoj(pokojNoci);
						mnozUsed.Add(pok);
						nOrderedLuzka--;
					}

					// This pass runs only while the count is still unmet after the exact matches.
					for (int i = 0; i < arrkvi.Length; i++)
					{
						if (nOrderedLuzka <= 0) break;

						var pok = arrkvi[i];

						if (pok.PocetLuzek < nPocetLuzek) continue;
						if (mnozUsed.Contains(pok)) continue;

						HotelPokojNoci pokojNoci = new HotelPokojNoci(pok, dtOd, nPocetNoci, DataSource);

						AddVybranyPokoj(pokojNoci);
						mnozUsed.Add(pok);
						nOrderedLuzka--;
					}
				}


			}
		}


		#region Funcs

		/// <summary>
		/// Throws when the room ID is already selected. The mnozUsed check in
		/// NastavPozadovaneKapacity keeps a single call from reaching that case.
		/// </summary>
		void AddVybranyPokoj(HotelPokojNoci pokojNoci)
		{
			if (arrVybranePokoje.ContainsKey(pokojNoci.Pokoj.ID))
				throw new Exception("Internal error");

			arrVybranePokoje.Add(pokojNoci.Pokoj.ID, pokojNoci);
		}
		#endregion



		#region ISerializeJSDict Members

		public JSDict SerializeToJSDict()
		{
			if (!SerializationNeeded) return null;

			JSDict d = new JSDict(160);
			d[POKOJE] = arrPokoje.SerializeToJSDict();
			d[VYBRANE_POKOJE] = arrVybranePokoje.SerializeToJSDict();

			return d;
		}

		/// <summary>
		/// Replaces both dictionaries. Each entry is built with this object's DataSource before it
		/// reads its data.
		/// </summary>
		public void DeserializeFromJSDict(JSDict dict)
		{
            arrPokoje = dict.DeserializeSafeDictionaryInt<HotelPokoj>(() => new HotelPokoj(DataSource));
            arrVybranePokoje = dict.DeserializeSafeDictionaryInt<HotelPokojNoci>(() => new HotelPokojNoci(DataSource));
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Returns the groups whose PocetLuzek equals the given value exactly.
        /// </summary>
        public static HotelSumaVlastnosti[] FilterPodleLuzek(HotelSumaVlastnosti[] arrData, int nPocetLuzek)
		{
			return arrData.Where(a => a.PocetLuzek == nPocetLuzek).ToArray();
		}

		#endregion

	}


}
