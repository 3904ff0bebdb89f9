/*
 * Holds contact and address fields as strings and converts them to and from a JSDict under fixed
 * key names. It reports a non-null reason only when at least one field is not empty.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.FileFormat.JavaScript;

using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.EShop.Data
{
	public class HotelKontaktniInfo : ISerializeJSDict
	{
		private string strJmeno;
		private string strPrijmeni;
		private string strEmail;
		private string strTelefon;
		private string strUliceCP;
		private string strPSC;
		private string strObec;
		private string strStat;
		private string strPoznamka;

		/// <summary>
		/// These keys are used both to write and to read, so renaming one stops data written under
		/// the old name from being read back.
		/// </summary>
		private const string JMENO = "Jmeno";
		private const string PRIJMENI = "Prijmeni";
		private const string EMAIL = "Email";
		private const string TELEFON = "Telefon";
		private const string ULICECP = "UliceCP";
		private const string _PSC = "PSC";
		private const string OBEC = "Obec";
		private const string STAT = "Stat";
		private const string POZNAMKA = "Poznamka";

		public string Jmeno { get => strJmeno; set => strJmeno = value; }
		public string Prijmeni { get => strPrijmeni; set => strPrijmeni = value; }
		public string Email { get => strEmail; set => strEmail = value; }
		public string Telefon { get => strTelefon; set => strTelefon = value; }
		public string UliceCP { get => strUliceCP; set => strUliceCP = value; }
		public string PSC { get => strPSC; set => strPSC = value; }
		public string Obec { get => strObec; set => strObec = value; }
		public string Stat { get => strStat; set => strStat = value; }
		public string Poznamka { get => strPoznamka; set => strPoznamka = value; }

		/// <summary>
		/// Non-null only when some field is not empty; null means there is nothing to store.
		/// </summary>
		public string SerializationNeededReason => SerializationNeeded ? "HotelKontaktniInfo: !IsEmpty" : null;
		private bool SerializationNeeded
		{
			get
			{
				if( strJmeno.IsNotEmpty() )
					return true;
				if( strPrijmeni.IsNotEmpty() )
					return true;
				if( strEmail.IsNotEmpty() )
					return true;
				if( strTelefon.IsNotEmpty() )
					return true;
				if( strUliceCP.IsNotEmpty() )
					return true;
				if( strPSC.IsNotEmpty() )
					return true;
				if( strObec.IsNotEmpty() )
					return true;
				if( strStat.IsNotEmpty() )
					return true;
				if( strPoznamka.IsNotEmpty() )
					return true;

				return false;
			}
		}

		public JSDict SerializeToJSDict()
		{
			// Unlike HotelPokojLuzek, this always builds a dictionary with all nine keys,
			// including empty or null fields.
			var dict = new JSDict( 16 * 10 )
			{
				[JMENO] = strJmeno,
				[PRIJMENI] = strPrijmeni,
				[EMAIL] = strEmail,
				[TELEFON] = strTelefon,
				[ULICECP] = strUliceCP,
				[_PSC] = strPSC,
				[OBEC] = strObec,
				[STAT] = strStat,
				[POZNAMKA] = strPoznamka,
			};

			return dict;
		}

		public void DeserializeFromJSDict( JSDict dict )
		{
			// Every field is overwritten through ToStr; a null dictionary throws here, since it is
			// indexed without a check.
			strJmeno = dict[JMENO].ToStr();
			strPrijmeni = dict[PRIJMENI].ToStr();
			strEmail = dict[EMAIL].ToStr();
			strTelefon = dict[TELEFON].ToStr();
			strUliceCP = dict[ULICECP].ToStr();
			strPSC = dict[_PSC].ToStr();
			strObec = dict[OBEC].ToStr();
			strStat = dict[STAT].ToStr();
			strPoznamka = dict[POZNAMKA].ToStr();
		}

	}
}
