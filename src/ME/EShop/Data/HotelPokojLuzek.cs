/*
 * Stores a room ID and bed count and round-trips them through a JSDict, treating both values being
 * zero as empty.
 */
using FentaNex.Collections.Generic;
using ME.EShop.DataEx;
using FentaNex.FileFormat.JavaScript;

namespace ME.EShop.Data
{
	public class HotelPokojLuzek : ISerializeJSDict
	{
		private int nPokojID;
		private int nPocetLuzek;

		private const string POKOJ_ID = "PokojID";
		private const string POCET_LUZEK = "PocetLuzek";

		public int PokojID { get => nPokojID; set => nPokojID = value; }
		public int PocetLuzek { get => nPocetLuzek; set => nPocetLuzek = value; }

		public string SerializationNeededReason => SerializationNeeded ? ": !IsEmpty" : null;
		private bool SerializationNeeded
		{
			get
			{
				if( nPokojID != 0 )
					return true;
				if( nPocetLuzek != 0 )
					return true;

				return false;
			}
		}

		public JSDict SerializeToJSDict()
		{
			// Both values zero produce null instead of a dictionary.
			if( !SerializationNeeded )
				return null;

			var dict = new JSDict( 16 * 10 )
			{
				[POKOJ_ID] = nPokojID,
				[POCET_LUZEK] = nPocetLuzek,
			};

			return dict;
		}

		public void DeserializeFromJSDict( JSDict dict )
		{
			// A null dictionary leaves the current values unchanged.
			if( dict is null )
				return;

			// An entry for which GetIntX gives null becomes 0.
			nPokojID = dict.GetIntX( POKOJ_ID ) ?? 0;
			nPocetLuzek = dict.GetIntX( POCET_LUZEK ) ?? 0;
		}

	}
}
