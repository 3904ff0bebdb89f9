/*
 * Maps one row of the CKSezony table onto a season object and links it to its child rows: terms
 * (CKTerminVSezone) and price items (CKSezonaCenovaPolozka), both found by SezonaID. A row can
 * arrive from a SqlDataReader (ReadFrom), from name/value pairs (SetValue), or from exported text
 * (SetImportValue). It leaves as a dictionary (SaveToDict) or as semicolon-ordered text
 * (SqlToTextBuilder). Derived members such as TerminOd, TerminDo, the free-term lists and the
 * price-item filters are recomputed on each read from the child arrays. Delete removes the
 * children before the season row itself.
 */
using FentaNex.Data.Sql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.Ut;
using ME.DataGridEx;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Sys.Globalization;
using FentaNex.Sys;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Season record bound to the CKSezony table; the base class supplies DataSource,
	/// ReadFromFinish, CopyToEx and EqualsEx, which the overrides below call.
	/// </summary>
	public class CKSezona : BaseDataObjectEx<CKSezona>
	{
    	public const string TABLE_NAME = "CKSezony";

		public override string DBTableName { get { return TABLE_NAME; } }
        
		/// <summary>
		/// Reads every column by name, assigning through the property setters, so the string length
		/// checks also apply to database values; ReadFromFinish runs only after all fields are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			DopravaAutobus = rd.GetBool("DopravaAutobus");
			DopravaLetadlo = rd.GetBool("DopravaLetadlo");
			DopravaVlastni = rd.GetBool("DopravaVlastni");
			ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
			HotelID = rd.GetInt32("HotelID");
			ID = rd.GetInt32("ID");
			LetisteBratislava = rd.GetBool("LetisteBratislava");
			LetisteBrno = rd.GetBool("LetisteBrno");
			LetisteOstrava = rd.GetBool("LetisteOstrava");
			LetistePraha = rd.GetBool("LetistePraha");
			LetisteViden = rd.GetBool("LetisteViden");
			NakupniCenyCurrencyID = rd.GetInt32("NakupniCenyCurrencyID");
			NakupniCenyJsouZaCelyPobyt = rd.GetBool("NakupniCenyJsouZaCelyPobyt");
			NakupniCenyJsouZaDni = rd.GetInt32("NakupniCenyJsouZaDni");
			NakupniCenyZaAutobusovouDopravuCurrencyID = rd.GetInt32("NakupniCenyZaAutobusovouDopravuCurrencyID");
			NakupniCenyZaLeteckouDopravuCurrencyID = rd.GetInt32("NakupniCenyZaLeteckouDopravuCurrencyID");
			Nazev = rd.GetString("Nazev");
			Poznamka = rd.GetString("Poznamka");
			ProvizeDealerDopravaProc = rd.GetDecimal("ProvizeDealerDopravaProc");
			ProvizeDealerPriplatkyDoc = rd.GetDecimal("ProvizeDealerPriplatkyDoc");
			ProvizeDealerStravaProc = rd.GetDecimal("ProvizeDealerStravaProc");
			ProvizeDealerTaxaProc = rd.GetDecimal("ProvizeDealerTaxaProc");
			ProvizeDealerUbytovaniProc = rd.GetDecimal("ProvizeDealerUbytovaniProc");
			TypStravyID = rd.GetInt32("TypStravyID");
			ReadFromFinish();
		}

	    /// <summary>
	    /// Assigns one field by column name; an unknown name matches no case and is silently
	    /// ignored. String fields use "as string", so a non-string value such as a boxed number
	    /// becomes null rather than text. Decimals are converted with the en-US culture.
	    /// </summary>
	    public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
            	case "DopravaAutobus":
            		DopravaAutobus = objValue.ToBoolOrDefault();
            		break;
            	case "DopravaLetadlo":
            		DopravaLetadlo = objValue.ToBoolOrDefault();
            		break;
            	case "DopravaVlastni":
            		DopravaVlastni = objValue.ToBoolOrDefault();
            		break;
            	case "ExternalSourceIdent":
            		ExternalSourceIdent = objValue as string;
            		break;
            	case "HotelID":
            		HotelID = objValue.ToIntOrDefault();
            		break;
            	case "ID":
            		ID = objValue.ToIntOrDefault();
            		break;
            	case "LetisteBratislava":
            		LetisteBratislava = objValue.ToBoolOrDefault();
            		break;
            	case "LetisteBrno":
            		LetisteBrno = objValue.ToBoolOrDefault();
            		break;
            	case "LetisteOstrava":
            		LetisteOstrava = objValue.ToBoolOrDefault();
            		break;
            	case "LetistePraha":
            		LetistePraha = objValue.ToBoolOrDefault();
            		break;
            	case "LetisteViden":
            		LetisteViden = objValue.ToBoolOrDefault();
            		break;
            	case "NakupniCenyCurrencyID":
            		NakupniCenyCurrencyID = objValue.ToIntOrDefault();
            		break;
            	case "NakupniCenyJsouZaCelyPobyt":
            		NakupniCenyJsouZaCelyPobyt = objValue.ToBoolOrDefault();
            		break;
            	case "NakupniCenyJsouZaDni":
            		NakupniCenyJsouZaDni = objValue.ToIntOrDefault();
            		break;
            	case "NakupniCenyZaAutobusovouDopravuCurrencyID":
            		NakupniCenyZaAutobusovouDopravuCurrencyID = objValue.ToIntOrDefault();
            		break;
            	case "NakupniCenyZaLeteckouDopravuCurrencyID":
            		NakupniCenyZaLeteckouDopravuCurrencyID = objValue.ToIntOrDefault();
            		break;
            	case "Nazev":
            		Nazev = objValue as string;
            		break;
            	case "Poznamka":
            		Poznamka = objValue as string;
            		break;
            	case "ProvizeDealerDopravaProc":
            		// Decimal conversion here uses en-US, while SetImportValue uses cs-CZ for the
            		// same fields, so the two paths read a decimal separator differently.
            		ProvizeDealerDopravaProc = objValue.ToDecimalOrDefault(Culture.enUS);
            		break;
            	case "ProvizeDealerPriplatkyDoc":
            		ProvizeDealerPriplatkyDoc = objValue.ToDecimalOrDefault(Culture.enUS);
            		break;
            	case "ProvizeDealerStravaProc":
            		ProvizeDealerStravaProc = objValue.ToDecimalOrDefault(Culture.enUS);
            		break;
            	case "ProvizeDealerTaxaProc":
            		ProvizeDealerTaxaProc = objValue.ToDecimalOrDefault(Culture.enUS);
            		break;
            	case "ProvizeDealerUbytovaniProc":
            		ProvizeDealerUbytovaniProc = objValue.ToDecimalOrDefault(Culture.enUS);
            		break;
            	case "TypStravyID":
            		TypStravyID = objValue.ToIntOrDefault();
            		break;
            }
        }
        
     	/// <summary>
     	/// Column order must stay identical to the Utils.Add* calls in SqlToTextBuilder, because a
     	/// text consumer pairs values with this header by position.
     	/// </summary>
     	public const string SqlToTextBuilderHeader = "DopravaAutobus;DopravaLetadlo;DopravaVlastni;ExternalSourceIdent;HotelID;ID;LetisteBratislava;LetisteBrno;LetisteOstrava;LetistePraha;LetisteViden;NakupniCenyCurrencyID;NakupniCenyJsouZaCelyPobyt;NakupniCenyJsouZaDni;NakupniCenyZaAutobusovouDopravuCurrencyID;NakupniCenyZaLeteckouDopravuCurrencyID;Nazev;Poznamka;ProvizeDealerDopravaProc;ProvizeDealerPriplatkyDoc;ProvizeDealerStravaProc;ProvizeDealerTaxaProc;ProvizeDealerUbytovaniProc;TypStravyID";
     	/// <summary>
     	/// Appends the current reader row to sb as typed values in the header's order, reading raw
     	/// reader values by name. Adding a column means changing both this method and
     	/// SqlToTextBuilderHeader in the same position.
     	/// </summary>
     	public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
     	{
			Utils.AddBool(rd["DopravaAutobus"], sb);
			Utils.AddBool(rd["DopravaLetadlo"], sb);
			Utils.AddBool(rd["DopravaVlastni"], sb);
			Utils.AddString(rd["ExternalSourceIdent"], sb);
			Utils.AddInt(rd["HotelID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddBool(rd["LetisteBratislava"], sb);
			Utils.AddBool(rd["LetisteBrno"], sb);
			Utils.AddBool(rd["LetisteOstrava"], sb);
			Utils.AddBool(rd["LetistePraha"], sb);
			Utils.AddBool(rd["LetisteViden"], sb);
			Utils.AddInt(rd["NakupniCenyCurrencyID"], sb);
			Utils.AddBool(rd["NakupniCenyJsouZaCelyPobyt"], sb);
			Utils.AddInt(rd["NakupniCenyJsouZaDni"], sb);
			Utils.AddInt(rd["NakupniCenyZaAutobusovouDopravuCurrencyID"], sb);
			Utils.AddInt(rd["NakupniCenyZaLeteckouDopravuCurrencyID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddString(rd["Poznamka"], sb);
			Utils.AddDecimal(rd["ProvizeDealerDopravaProc"], sb);
			Utils.AddDecimal(rd["ProvizeDealerPriplatkyDoc"], sb);
			Utils.AddDecimal(rd["ProvizeDealerStravaProc"], sb);
			Utils.AddDecimal(rd["ProvizeDealerTaxaProc"], sb);
			Utils.AddDecimal(rd["ProvizeDealerUbytovaniProc"], sb);
			Utils.AddInt(rd["TypStravyID"], sb);
    	}
        
	    /// <summary>
	    /// Counterpart of SqlToTextBuilder for text import: strings pass through
	    /// Utils.ToStringFromExport and decimals are parsed with the cs-CZ culture. Names that
	    /// match no case are ignored, and unparsable numbers fall back to the OrDefault result.
	    /// </summary>
	    public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
            	case "DopravaAutobus":
            		DopravaAutobus = strValue.ToBoolOrDefault();
            		break;
            	case "DopravaLetadlo":
            		DopravaLetadlo = strValue.ToBoolOrDefault();
            		break;
            	case "DopravaVlastni":
            		DopravaVlastni = strValue.ToBoolOrDefault();
            		break;
            	case "ExternalSourceIdent":
            		ExternalSourceIdent = Utils.ToStringFromExport(strValue);
            		break;
            	case "HotelID":
            		HotelID = strValue.ToIntOrDefault();
            		break;
            	case "ID":
            		ID = strValue.ToIntOrDefault();
            		break;
            	case "LetisteBratislava":
            		LetisteBratislava = strValue.ToBoolOrDefault();
            		break;
            	case "LetisteBrno":
            		LetisteBrno = strValue.ToBoolOrDefault();
            		break;
            	case "LetisteOstrava":
            		LetisteOstrava = strValue.ToBoolOrDefault();
            		break;
            	case "LetistePraha":
            		LetistePraha = strValue.ToBoolOrDefault();
            		break;
            	case "LetisteViden":
            		LetisteViden = strValue.ToBoolOrDefault();
            		break;
            	case "NakupniCenyCurrencyID":
            		NakupniCenyCurrencyID = strValue.ToIntOrDefault();
            		break;
            	case "NakupniCenyJsouZaCelyPobyt":
            		NakupniCenyJsouZaCelyPobyt = strValue.ToBoolOrDefault();
            		break;
            	case "NakupniCenyJsouZaDni":
            		NakupniCenyJsouZaDni = strValue.ToIntOrDefault();
            		break;
            	case "NakupniCenyZaAutobusovouDopravuCurrencyID":
            		NakupniCenyZaAutobusovouDopravuCurrencyID = strValue.ToIntOrDefault();
            		break;
            	case "NakupniCenyZaLeteckouDopravuCurrencyID":
            		NakupniCenyZaLeteckouDopravuCurrencyID = strValue.ToIntOrDefault();
            		break;
            	case "Nazev":
            		Nazev = Utils.ToStringFromExport(strValue);
            		break;
            	case "Poznamka":
            		Poznamka = Utils.ToStringFromExport(strValue);
            		break;
            	case "ProvizeDealerDopravaProc":
            		ProvizeDealerDopravaProc = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
            		break;
            	case "ProvizeDealerPriplatkyDoc":
            		ProvizeDealerPriplatkyDoc = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
            		break;
            	case "ProvizeDealerStravaProc":
            		ProvizeDealerStravaProc = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
            		break;
            	case "ProvizeDealerTaxaProc":
            		ProvizeDealerTaxaProc = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
            		break;
            	case "ProvizeDealerUbytovaniProc":
            		ProvizeDealerUbytovaniProc = strValue.ToDecimalOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
            		break;
            	case "TypStravyID":
            		TypStravyID = strValue.ToIntOrDefault();
            		break;
            }
        }

	    /// <summary>
	    /// Fills dict with column values for a write; ID is added only when bSaveID is true, so an
	    /// insert can leave ID out while an update includes it.
	    /// </summary>
	    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
        	dict["DopravaAutobus"] = DopravaAutobus;
        	dict["DopravaLetadlo"] = DopravaLetadlo;
        	dict["DopravaVlastni"] = DopravaVlastni;
        	dict["ExternalSourceIdent"] = ExternalSourceIdent;
        	// The reference IDs (HotelID, the three currency IDs and TypStravyID) go through
        	// IntExt.NullifyZero, whereas NakupniCenyJsouZaDni is a plain number and is written
        	// unchanged.
        	dict["HotelID"] = FentaNex.Sys.IntExt.NullifyZero(HotelID, true);
        	dict["LetisteBratislava"] = LetisteBratislava;
        	dict["LetisteBrno"] = LetisteBrno;
        	dict["LetisteOstrava"] = LetisteOstrava;
        	dict["LetistePraha"] = LetistePraha;
        	dict["LetisteViden"] = LetisteViden;
        	dict["NakupniCenyCurrencyID"] = FentaNex.Sys.IntExt.NullifyZero(NakupniCenyCurrencyID, true);
        	dict["NakupniCenyJsouZaCelyPobyt"] = NakupniCenyJsouZaCelyPobyt;
        	dict["NakupniCenyJsouZaDni"] = NakupniCenyJsouZaDni;
        	dict["NakupniCenyZaAutobusovouDopravuCurrencyID"] = FentaNex.Sys.IntExt.NullifyZero(NakupniCenyZaAutobusovouDopravuCurrencyID, true);
        	dict["NakupniCenyZaLeteckouDopravuCurrencyID"] = FentaNex.Sys.IntExt.NullifyZero(NakupniCenyZaLeteckouDopravuCurrencyID, true);
        	dict["Nazev"] = Nazev;
        	dict["Poznamka"] = Poznamka;
        	dict["ProvizeDealerDopravaProc"] = ProvizeDealerDopravaProc;
        	dict["ProvizeDealerPriplatkyDoc"] = ProvizeDealerPriplatkyDoc;
        	dict["ProvizeDealerStravaProc"] = ProvizeDealerStravaProc;
        	dict["ProvizeDealerTaxaProc"] = ProvizeDealerTaxaProc;
        	dict["ProvizeDealerUbytovaniProc"] = ProvizeDealerUbytovaniProc;
        	dict["TypStravyID"] = FentaNex.Sys.IntExt.NullifyZero(TypStravyID, true);
        	// Written last and only on request; every other column is always present in dict.
        	if (bSaveID) dict["ID"] = ID;
        }

		/// <summary>
		/// Exposes the shared static list, so every instance reports the same column names.
		/// </summary>
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// Same names and order as SqlToTextBuilderHeader; because this field is a public static
		/// array and not readonly, any change to its contents is seen by every instance through
		/// DataMemberNames.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[]{"DopravaAutobus", "DopravaLetadlo", "DopravaVlastni", "ExternalSourceIdent", "HotelID", "ID", "LetisteBratislava", "LetisteBrno", "LetisteOstrava", "LetistePraha", "LetisteViden", "NakupniCenyCurrencyID", "NakupniCenyJsouZaCelyPobyt", "NakupniCenyJsouZaDni", "NakupniCenyZaAutobusovouDopravuCurrencyID", "NakupniCenyZaLeteckouDopravuCurrencyID", "Nazev", "Poznamka", "ProvizeDealerDopravaProc", "ProvizeDealerPriplatkyDoc", "ProvizeDealerStravaProc", "ProvizeDealerTaxaProc", "ProvizeDealerUbytovaniProc", "TypStravyID"};

		/// <summary>
		/// Obsahuje-li sezóna daný termín
		/// </summary>
		public bool ObsahujeDatum(DateTime dtDate)
		{
			// Returns true at the first term whose own ObsahujeDatum accepts the date; a season
			// without terms always returns false.
			foreach (var term in Terminy) { if (term.ObsahujeDatum(dtDate)) { return true; } }
			return false;
		}

		/// <summary>
		/// Volné termíny typu apartmánu v sezóně. V rámci sezóny se termíny nesmí protnout.
		/// </summary>
		public CKRezervaceTermin[] VolneTerminyTypuApartmanu(CKTypApartmanu typApart)
		{
			// Builds a new CKRezervaceTermin for each term that still has a free apartment of the
			// given type, copying only its start and end; result order follows Terminy.
			var alVolneTermy = new ArrayList();
			foreach (var term in Terminy) { 
				// NajdiVolnyApartman returning non-null is the test for "free"; the apartment it
				// finds is not used further here.
				if (term.NajdiVolnyApartman(typApart) != null) {
					var a = new CKRezervaceTermin { TerminOd = term.TerminOd, TerminDo = term.TerminDo };
					alVolneTermy.Add(a);
				}
			}
			return alVolneTermy.ToArray(typeof(CKRezervaceTermin)) as CKRezervaceTermin[];
		}

		/// <summary>
		/// Najde určitý typ apartmánu
		/// </summary>
		public CKSezonaCenovaPolozka FindPolozka(ObjednavkaExTypPolozky typ, CKTypApartmanu typApartmanu, string strNazev)
		{
			// A null apartment type is matched as TypApartmanuID 0. The typ argument is
			// dereferenced without a null check.
			int intTypApartID = typApartmanu != null ? typApartmanu.ID : 0;
			// Returns the first item matching type, apartment-type ID and an exact, case-sensitive
			// name; null when none matches. Example: typApartmanu null, strNazev equal to some
			// item's CenovaPolozka.Nazev returns that item only if its TypApartmanuID is 0.
			foreach (var polozka in Kids_CKSezonyCenovePolozky) { if (polozka.TypID == typ.ID && polozka.TypApartmanuID == intTypApartID && polozka.CenovaPolozka.Nazev == strNazev) { return polozka; } }
			return null;
		}

		/// <summary>
		/// Položky ceníku podle daného apartmánu
		/// </summary>
		public CKSezonaCenovaPolozka[] PolozkyApartmanu(CKTypApartmanu typApartmanu)
		{
			// A null apartment type yields an empty array, never null, so callers can iterate
			// without checking.
			if (typApartmanu == null) return new CKSezonaCenovaPolozka[0];
			// Keeps only accommodation-type items of this apartment type; each item's Typ is
			// loaded to test JeCKUbytovani.
			return Kids_CKSezonyCenovePolozky.Where(a => a.Typ.JeCKUbytovani && a.TypApartmanuID == typApartmanu.ID).ToArray();
		}

		/// <summary>
		/// Položky ceníku pro ubytování všechny
		/// </summary>
		public CKSezonaCenovaPolozka[] PolozkyUbytovani
		{
			get
			{
				// Filters all price items to accommodation types, in query order; an empty result
				// is an empty array.
				var alOut = new ArrayList();
				foreach (var polozka in Kids_CKSezonyCenovePolozky) { if (polozka.Typ.JeCKUbytovani) { alOut.Add(polozka); } }
				return alOut.ToArray(typeof(CKSezonaCenovaPolozka)) as CKSezonaCenovaPolozka[];
			}

		}

		/// <summary>
		/// Položky ceníku pro stravu
		/// </summary>
		public CKSezonaCenovaPolozka[] PolozkyStrava
		{
			get
			{
				// Same filter pattern as PolozkyUbytovani, selecting items whose Typ.JeCKStrava is
				// true.
				var alOut = new ArrayList();
				foreach (var polozka in Kids_CKSezonyCenovePolozky) { if (polozka.Typ.JeCKStrava) { alOut.Add(polozka); } }
				return alOut.ToArray(typeof(CKSezonaCenovaPolozka)) as CKSezonaCenovaPolozka[];
			}

		}

		/// <summary>
		/// Položky ceníku pro dopravu
		/// </summary>
		public CKSezonaCenovaPolozka[] PolozkyDoprava
		{
			get
			{
				// Same filter pattern, selecting items whose Typ.JeCKDoprava is true.
				var alOut = new ArrayList();
				foreach (var polozka in Kids_CKSezonyCenovePolozky) { if (polozka.Typ.JeCKDoprava) { alOut.Add(polozka); } }
				return alOut.ToArray(typeof(CKSezonaCenovaPolozka)) as CKSezonaCenovaPolozka[];
			}

		}

		/// <summary>
		/// Položky ceníku pro příplatky
		/// </summary>
		public CKSezonaCenovaPolozka[] PolozkyPriplatky
		{
			get
			{
				// Same filter pattern, selecting items whose Typ.JeCKPriplatek is true.
				var alOut = new ArrayList();
				foreach (var polozka in Kids_CKSezonyCenovePolozky) { if (polozka.Typ.JeCKPriplatek) { alOut.Add(polozka); } }
				return alOut.ToArray(typeof(CKSezonaCenovaPolozka)) as CKSezonaCenovaPolozka[];
			}

		}

		/// <summary>
		/// Unfiltered price items; like the filters above, each read goes back to DataSource
		/// through Kids_CKSezonyCenovePolozky.
		/// </summary>
		public CKSezonaCenovaPolozka[] CenovePolozky { get { return Kids_CKSezonyCenovePolozky; } }

		/// <summary>
		/// Each read calls Kids_CKTerminyVSezone and therefore DataSource again; loops that touch
		/// Terminy repeatedly should hold it in a local, as TerminOd does.
		/// </summary>
		public CKTerminVSezone[] Terminy { get { return Kids_CKTerminyVSezone; } }
		public CKTerminVSezone[] VolneTerminy
		{
			get
			{
				// Keeps the terms whose JeVolny is true, preserving their order.
				ArrayList alVolneTermy = new ArrayList();
				foreach (CKTerminVSezone term in Terminy)
				{
					if (term.JeVolny) { alVolneTermy.Add(term); }
				}
				return alVolneTermy.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}

		public CKTypApartmanu[] VolneTypyApartmanu
		{
			get
			{
				// SortedList keyed by apartment-type ID removes duplicates across terms and sorts
				// the result. Example: terms offering types {3,1} and {1,2} give types 1, 2, 3,
				// each once.
				SortedList alTypApartmanu = new SortedList();
				foreach (CKTerminVSezone term in Terminy)
				{
					// For a repeated ID the later term's instance overwrites the earlier one; only
					// the key decides uniqueness.
					foreach (var typApart in term.DostupneTypyApartmanu) { alTypApartmanu[typApart.ID] = typApart; }
				}
				// Copies the sorted values, ordered by ascending ID, into a typed CKTypApartmanu
				// array.
				return ME.Ut.List.ValuesToArray(alTypApartmanu, typeof(CKTypApartmanu)) as CKTypApartmanu[];
			}
		}

		/// <summary>
		/// Earliest start among all terms. Example: terms starting on day 10 and day 3 give day 3.
		/// </summary>
		public DateTime TerminOd
		{
			get
			{
				var terminy = Terminy;
				// Without terms the season has no start and DateTime.MinValue is returned.
				if (terminy.Length == 0) { return DateTime.MinValue; }

				var dtOd = terminy[0].TerminOd;
				foreach (var termin in terminy) { if (termin.TerminOd < dtOd) dtOd = termin.TerminOd; }
				return dtOd;
			}
		}

		/// <summary>
		/// Latest end among all terms. Example: terms ending on day 15 and day 20 give day 20.
		/// </summary>
		public DateTime TerminDo
		{
			get
			{
				var terminy = Terminy;
				// Without terms this also returns DateTime.MinValue, not MaxValue, so an empty
				// season reports equal start and end.
				if (terminy.Length == 0) { return DateTime.MinValue; }

				var dtDo = terminy[0].TerminDo;
				foreach (var termin in terminy) { if (termin.TerminDo > dtDo) dtDo = termin.TerminDo; }
				return dtDo;
			}
		}

		/// <summary>
		/// Sets up three columns inside design mode, then adds one row per season and sorts by
		/// start date.
		/// </summary>
		public static void FillDataGrid(CKSezona[] arrSezony, DataGridView dataGrid)
		{
			dataGrid.EnterDesignMode();
			dataGrid.AddDateTimeColumn("Termín od", 90, false);
			dataGrid.AddDateTimeColumn("Termín do", 90, false);
			dataGrid.AddObjectColumn(typeof(CKSezona));
			dataGrid.FinishDesignMode();
            
			// The row array order must match the column order above: start, end, then the season
			// object itself.
			foreach (var sezona in arrSezony) dataGrid.AddRow(new object[] {sezona.TerminOd, sezona.TerminDo, sezona});
			// Sort refers to the column by its header text, which must equal the text used in
			// AddDateTimeColumn.
			dataGrid.Sort = "Termín od";
		}
        
		public CKSezona(IDataManager dataSource) : base(dataSource) { }

		/// <summary>
		/// Deletes the terms one by one, then the price items, then the season row, so no child is
		/// left referencing a removed season. A season with ID 0 or less has no children here,
		/// because the Kids_ getters return empty arrays.
		/// </summary>
		public override void Delete()
		{
			var terminy = Kids_CKTerminyVSezone;
			foreach (var termin in terminy) { termin.Delete(); }

			CKSezonaCenovaPolozka.Delete(Kids_CKSezonyCenovePolozky);

			DataSource.DeleteRaw<CKSezona>(this);
		}

		/// <summary>
		/// True only when every data field is empty; ID is not checked, so a saved row whose data
		/// fields are all empty still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return DopravaAutobus.IsEmpty() && DopravaLetadlo.IsEmpty() && DopravaVlastni.IsEmpty() && ExternalSourceIdent.IsEmpty() && HotelID.IsEmpty() && LetisteBratislava.IsEmpty() && LetisteBrno.IsEmpty() && LetisteOstrava.IsEmpty() && LetistePraha.IsEmpty() && LetisteViden.IsEmpty() && NakupniCenyCurrencyID.IsEmpty() && NakupniCenyJsouZaCelyPobyt.IsEmpty() && NakupniCenyJsouZaDni.IsEmpty() && NakupniCenyZaAutobusovouDopravuCurrencyID.IsEmpty() && NakupniCenyZaLeteckouDopravuCurrencyID.IsEmpty() && Nazev.IsEmpty() && Poznamka.IsEmpty() && ProvizeDealerDopravaProc.IsEmpty() && ProvizeDealerPriplatkyDoc.IsEmpty() && ProvizeDealerStravaProc.IsEmpty() && ProvizeDealerTaxaProc.IsEmpty() && ProvizeDealerUbytovaniProc.IsEmpty() && TypStravyID.IsEmpty();
			}
		}

    
		/// <summary>
		/// Runs the base CopyToEx first, then overwrites every column, ID included, so the target
		/// ends up with this row's identity.
		/// </summary>
		public override void CopyTo(CKSezona a)
		{
			CopyToEx(a);
			a.DopravaAutobus = DopravaAutobus;
			a.DopravaLetadlo = DopravaLetadlo;
			a.DopravaVlastni = DopravaVlastni;
			a.ExternalSourceIdent = ExternalSourceIdent;
			a.HotelID = HotelID;
			a.ID = ID;
			a.LetisteBratislava = LetisteBratislava;
			a.LetisteBrno = LetisteBrno;
			a.LetisteOstrava = LetisteOstrava;
			a.LetistePraha = LetistePraha;
			a.LetisteViden = LetisteViden;
			a.NakupniCenyCurrencyID = NakupniCenyCurrencyID;
			a.NakupniCenyJsouZaCelyPobyt = NakupniCenyJsouZaCelyPobyt;
			a.NakupniCenyJsouZaDni = NakupniCenyJsouZaDni;
			a.NakupniCenyZaAutobusovouDopravuCurrencyID = NakupniCenyZaAutobusovouDopravuCurrencyID;
			a.NakupniCenyZaLeteckouDopravuCurrencyID = NakupniCenyZaLeteckouDopravuCurrencyID;
			a.Nazev = Nazev;
			a.Poznamka = Poznamka;
			a.ProvizeDealerDopravaProc = ProvizeDealerDopravaProc;
			a.ProvizeDealerPriplatkyDoc = ProvizeDealerPriplatkyDoc;
			a.ProvizeDealerStravaProc = ProvizeDealerStravaProc;
			a.ProvizeDealerTaxaProc = ProvizeDealerTaxaProc;
			a.ProvizeDealerUbytovaniProc = ProvizeDealerUbytovaniProc;
			a.TypStravyID = TypStravyID;
		}
    
		/// <summary>
		/// Equality means identical data: EqualsEx plus every column including ID, with strings
		/// compared through EqualsNotNull.
		/// </summary>
		public override bool Equals(CKSezona b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(CKSezona b)
		{
			// A null argument is never equal, even to an otherwise empty instance.
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (DopravaAutobus != b.DopravaAutobus) return false;
			if (DopravaLetadlo != b.DopravaLetadlo) return false;
			if (DopravaVlastni != b.DopravaVlastni) return false;
			if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
			if (HotelID != b.HotelID) return false;
			if (ID != b.ID) return false;
			if (LetisteBratislava != b.LetisteBratislava) return false;
			if (LetisteBrno != b.LetisteBrno) return false;
			if (LetisteOstrava != b.LetisteOstrava) return false;
			if (LetistePraha != b.LetistePraha) return false;
			if (LetisteViden != b.LetisteViden) return false;
			if (NakupniCenyCurrencyID != b.NakupniCenyCurrencyID) return false;
			if (NakupniCenyJsouZaCelyPobyt != b.NakupniCenyJsouZaCelyPobyt) return false;
			if (NakupniCenyJsouZaDni != b.NakupniCenyJsouZaDni) return false;
			if (NakupniCenyZaAutobusovouDopravuCurrencyID != b.NakupniCenyZaAutobusovouDopravuCurrencyID) return false;
			if (NakupniCenyZaLeteckouDopravuCurrencyID != b.NakupniCenyZaLeteckouDopravuCurrencyID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (!Poznamka.EqualsNotNull(b.Poznamka)) return false;
			if (ProvizeDealerDopravaProc != b.ProvizeDealerDopravaProc) return false;
			if (ProvizeDealerPriplatkyDoc != b.ProvizeDealerPriplatkyDoc) return false;
			if (ProvizeDealerStravaProc != b.ProvizeDealerStravaProc) return false;
			if (ProvizeDealerTaxaProc != b.ProvizeDealerTaxaProc) return false;
			if (ProvizeDealerUbytovaniProc != b.ProvizeDealerUbytovaniProc) return false;
			if (TypStravyID != b.TypStravyID) return false;
			return true;
		}
    
		public virtual bool DopravaAutobus { get; set; }
		
		public virtual bool DopravaLetadlo { get; set; }
		
		public virtual bool DopravaVlastni { get; set; }
		
		protected string _strExternalSourceIdent;
		/// <summary>
		/// The length check runs before the backing field is set, so ReadFrom, SetValue and
		/// SetImportValue all pass through it.
		/// </summary>
		public virtual string ExternalSourceIdent
		{
			get { return _strExternalSourceIdent; }
			set
			{
				Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
				_strExternalSourceIdent = value;
			}
		}
		/// <summary>
		/// Limit enforced by the setter above.
		/// </summary>
		public const int ExternalSourceIdent_MaxLength = 50;
		
		public virtual int HotelID { get; set; }
		
		public virtual bool LetisteBratislava { get; set; }
		
		public virtual bool LetisteBrno { get; set; }
		
		public virtual bool LetisteOstrava { get; set; }
		
		public virtual bool LetistePraha { get; set; }
		
		public virtual bool LetisteViden { get; set; }
		
		public virtual int NakupniCenyCurrencyID { get; set; }
		
		public virtual bool NakupniCenyJsouZaCelyPobyt { get; set; }
		
		public virtual int NakupniCenyJsouZaDni { get; set; }
		
		public virtual int NakupniCenyZaAutobusovouDopravuCurrencyID { get; set; }
		
		public virtual int NakupniCenyZaLeteckouDopravuCurrencyID { get; set; }
		
		protected string _strNazev;
		/// <summary>
		/// Same check-then-store pattern as ExternalSourceIdent, with a 50-character limit.
		/// </summary>
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		public const int Nazev_MaxLength = 50;
		
		protected string _strPoznamka;
		/// <summary>
		/// Same check-then-store pattern, with a 1000-character limit.
		/// </summary>
		public virtual string Poznamka
		{
			get { return _strPoznamka; }
			set
			{
				Utils__.CheckLength(value, "Poznamka", Poznamka_MaxLength);
				_strPoznamka = value;
			}
		}
		public const int Poznamka_MaxLength = 1000;
		
		public virtual decimal ProvizeDealerDopravaProc { get; set; }
		
		public virtual decimal ProvizeDealerPriplatkyDoc { get; set; }
		
		public virtual decimal ProvizeDealerStravaProc { get; set; }
		
		public virtual decimal ProvizeDealerTaxaProc { get; set; }
		
		public virtual decimal ProvizeDealerUbytovaniProc { get; set; }
		
		public virtual int TypStravyID { get; set; }

		/// <summary>
		/// The getter loads the hotel from DataSource on every read; the setter stores only the ID,
		/// with null stored as 0.
		/// </summary>
		public virtual CKHotel Hotel
		{
			get { return DataSource.SelectByID<CKHotel>(HotelID); }
			set { HotelID = (value != null ? value.ID : 0); }
		}

		/// <summary>
		/// Resolved from DataSource on each read; assigning null stores 0, which SaveToDict then
		/// passes through NullifyZero.
		/// </summary>
		public virtual Currency NakupniCenyCurrency
		{
			get { return DataSource.SelectByID<Currency>(NakupniCenyCurrencyID); }
			set { NakupniCenyCurrencyID = (value != null ? value.ID : 0); }
		}

		/// <summary>
		/// Same lookup and null-to-0 pattern as NakupniCenyCurrency, for the bus transport currency
		/// ID.
		/// </summary>
		public virtual Currency NakupniCenyZaAutobusovouDopravuCurrency
		{
			get { return DataSource.SelectByID<Currency>(NakupniCenyZaAutobusovouDopravuCurrencyID); }
			set { NakupniCenyZaAutobusovouDopravuCurrencyID = (value != null ? value.ID : 0); }
		}

		/// <summary>
		/// Same lookup and null-to-0 pattern, for the air transport currency ID.
		/// </summary>
		public virtual Currency NakupniCenyZaLeteckouDopravuCurrency
		{
			get { return DataSource.SelectByID<Currency>(NakupniCenyZaLeteckouDopravuCurrencyID); }
			set { NakupniCenyZaLeteckouDopravuCurrencyID = (value != null ? value.ID : 0); }
		}

		/// <summary>
		/// Same lookup and null-to-0 pattern as Hotel, for the board type.
		/// </summary>
		public virtual CKTypStravy TypStravy
		{
			get { return DataSource.SelectByID<CKTypStravy>(TypStravyID); }
			set { TypStravyID = (value != null ? value.ID : 0); }
		}

		/// <summary>
		/// Queries terms by SezonaID only when ID is positive, so an unsaved season has no terms
		/// rather than matching rows with SezonaID 0.
		/// </summary>
		public virtual CKTerminVSezone[] Kids_CKTerminyVSezone
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<CKTerminVSezone, int>("SezonaID", ID, a => a.SezonaID) : new CKTerminVSezone[] { }; }
		}
		/// <summary>
		/// Same guard as Kids_CKTerminyVSezone: price items are selected by SezonaID only for a
		/// positive ID, otherwise an empty array is returned.
		/// </summary>
		public virtual CKSezonaCenovaPolozka[] Kids_CKSezonyCenovePolozky
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<CKSezonaCenovaPolozka, int>("SezonaID", ID, a => a.SezonaID) : new CKSezonaCenovaPolozka[] { }; }
		}
	}
}
