/*
 * Holds the price of one HotelPokoj for a given number of persons, both for the whole stay and per
 * night. It also encodes and decodes the pair as a single integer PriceIdent.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.Data
{
	public class HotelPricePersons
	{
		#region Helpers
		/// <summary>
		/// Reverses PriceIdent: "1203" gives room ID 12, which is then loaded by SelectByID.
		/// int.Parse throws on text that is not an integer.
		/// </summary>
		public static HotelPokoj PokojFromPriceIdent(string strIdent, IDataManager dataSource)
		{
			int nIdent = int.Parse(strIdent);
			var nPokojID = nIdent / 100;

			return dataSource.SelectByID<HotelPokoj>(nPokojID);
		}

		/// <summary>
		/// Returns the last two decimal digits of the ident, for example "1203" gives 3.
		/// </summary>
		public static int PocetLuzekFromPriceIdent(string strIdent)
		{
			int nIdent = int.Parse(strIdent);
			return nIdent % 100;
		}

		#endregion

		#region Props
		public HotelPokoj Pokoj { get; private set; }

		/// <summary>
		/// Computes Pokoj.ID * 100 + Persons, for example 12 * 100 + 3 = 1203. The two static
		/// helpers decode it correctly only while Persons is below 100.
		/// </summary>
		public int PriceIdent { get { return Pokoj.ID * 100 + Persons; } }

		public int Persons { get; set; } = 0;

		public decimal Price { get; set; } = 0m;

		public decimal Price1Noc { get; set; } = 0m;

		#endregion

		#region CTor
		public HotelPricePersons(HotelPokoj pokoj, int nPersons, decimal decPrice1Noc, decimal decPrice)
		{
			Pokoj = pokoj;
			Persons = nPersons;
			Price = decPrice;
			Price1Noc = decPrice1Noc;
		}

		#endregion
	}
}
