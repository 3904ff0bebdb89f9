/*
 * Maps one row of the TypyPlatbySpecialni table to an object and back. ReadFrom fills it from a
 * SqlDataReader, SaveToDict writes it out for storage, SetValue sets a member by name from an
 * object, and SqlToTextBuilder with SetImportValue form a text export and import pair. The Dph and
 * TypPlatby properties look up the related records by ID through DataSource, and GetCena uses both
 * to price the payment in the current currency.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// A special price of a payment type, used when its condition (Podminka) holds; conditions are evaluated in PoradiVyhodnoceni order.
	/// </summary>
	public partial class TypPlatbySpecialni : BaseDataObjectEx<TypPlatbySpecialni>, IHasJoinedMaster<TypPlatby>, IComboSlave<TypPlatby, TypPlatbySpecialni>, IHasMaster<TypPlatby>
	{
		public const string TABLE_NAME = "TypyPlatbySpecialni";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			// The column names read here must match DATA_MEMBER_NAMES and the export header. ID is
			// always read here, while SaveToDict writes it only on request.
			CenaBezDPH = rd.GetDecimal("CenaBezDPH");
			DphID = rd.GetInt32("DphID");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Podminka = rd.GetString("Podminka");
			PoradiVyhodnoceni = rd.GetInt32("PoradiVyhodnoceni");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			// ReadFromFinish runs only after every column has been assigned.
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Decimals set by name are parsed with en-US culture, but SetImportValue parses
				// the same column with cs-CZ. The two paths therefore expect different decimal
				// separators, a point here and a comma there.
				case "CenaBezDPH": CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "DphID": DphID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
				case "Podminka": Podminka = objValue as string; break;
				case "PoradiVyhodnoceni": PoradiVyhodnoceni = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CenaBezDPH"] = CenaBezDPH;
			// Only the two foreign keys go through NullifyZero. CenaBezDPH and PoradiVyhodnoceni
			// are stored as they are, including zero.
			dict["DphID"] = DphID.NullifyZero();
			dict["Nazev"] = Nazev;
			dict["Podminka"] = Podminka;
			dict["PoradiVyhodnoceni"] = PoradiVyhodnoceni;
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			// ID is added only when bSaveID is set, so callers can build the dictionary without
			// the key.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header lists the columns in the same order that SqlToTextBuilder appends them.
		/// Changing one without the other shifts every later value under the wrong heading.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaBezDPH;DphID;ID;Nazev;Podminka;PoradiVyhodnoceni;TypPlatbyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["Podminka"], sb);
			Utils.AddInt(rd["PoradiVyhodnoceni"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CenaBezDPH": CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "DphID": DphID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "Podminka": Podminka = Utils.ToStringFromExport(strValue); break;
				case "PoradiVyhodnoceni": PoradiVyhodnoceni = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CenaBezDPH", "DphID", "ID", "Nazev", "Podminka", "PoradiVyhodnoceni", "TypPlatbyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual decimal CenaBezDPH {get; set;}
		public virtual int DphID {get; set;}
		public virtual string Nazev {get; set;}
		public virtual string Podminka {get; set;}
		public virtual int PoradiVyhodnoceni {get; set;}
		public virtual int TypPlatbyID {get; set;}

		public virtual CiselnikDPH Dph
		{
			// Each read looks the rate up again by DphID. Assigning null stores 0.
			get { return DataSource.SelectByID<CiselnikDPH>(DphID); }
			set { DphID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		public TypPlatby JoinedMaster { get { return TypPlatby; } set { TypPlatby = value; } }
		public TypPlatby Master { get { return TypPlatby; } set { TypPlatby = value; } }
		/// <summary>
		/// The special price in the current currency, as TypDopravySpecialni.GetCena: stored in the default currency, converted only when ComputeForeignPriceWhenMissing is set; the VAT rate falls back to the payment type's.
		/// </summary>
		public decimal GetCena(bool bSDPH, Alvivel.Interfaces.Cms.DataEx.ICountry country)
		{
			decimal decCena;
			var cur = DataSource.Status.CurrentCurrency;
			// A price in the default currency is taken as stored, and any other currency is
			// converted. If ComputeForeignPriceWhenMissing is off, a non-default currency makes
			// the call throw, so no price is returned at all.
			if (cur.IsDefault) decCena = CenaBezDPH;
			else if (DataSource.Status.ComputeForeignPriceWhenMissing) decCena = cur.ConvertDefaultCurrencyToThis(CenaBezDPH, bSDPH);
			else throw new Exception("Nelze zjistit cenu platby v měně " + cur.Code);
			// VAT is added to the possibly converted net price, and the currency's rounding is
			// applied last to the result.
			if (bSDPH) decCena = (Dph ?? TypPlatby.Dph).ComputeCenaSDPH_Presna(decCena);
			return cur.RoundCena(decCena, bSDPH);
		}

		/// <summary>
		/// ID is left out of the check, so a record with only an ID set still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CenaBezDPH.IsEmpty() && DphID.IsEmpty() && Nazev.IsEmpty() && Podminka.IsEmpty() && PoradiVyhodnoceni.IsEmpty() && TypPlatbyID.IsEmpty(); } }

		public override void CopyTo(TypPlatbySpecialni a)
		{
			// Base state is copied first, and the target also takes over this record's ID.
			base.CopyToEx(a);
			a.CenaBezDPH = CenaBezDPH;
			a.DphID = DphID;
			a.ID = ID;
			a.Nazev = Nazev;
			a.Podminka = Podminka;
			a.PoradiVyhodnoceni = PoradiVyhodnoceni;
			a.TypPlatbyID = TypPlatbyID;
		}

		public override bool Equals(TypPlatbySpecialni b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(TypPlatbySpecialni b)
		{
			if (b == null) return false;
			// The base comparison runs first. After it every stored field, ID included, must
			// match.
			if (!base.EqualsEx(b)) return false;
			if (CenaBezDPH != b.CenaBezDPH) return false;
			if (DphID != b.DphID) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!Podminka.EqualsNotNull(b.Podminka)) return false;
			if (PoradiVyhodnoceni != b.PoradiVyhodnoceni) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			return true;
		}

		public TypPlatbySpecialni(IDataManager dataSource) { DataSource = dataSource; }
	}//TypPlatbySpecialni
} //namespace ME.EShop.DataEx
