/*
 * Represents a classic-system order and maps its 25 columns between a SqlDataReader, a column
 * dictionary, a semicolon-headed text export and a text import, all keyed by DATA_MEMBER_NAMES.
 * Lookup properties turn the stored IDs into country, state, order type, delivery, special
 * delivery and payment objects through DataSource. Polozky and Expedice query the items and
 * shipments whose ObjednavkaID is this order's ID. Faktury builds on Expedice, and JeCoExpedovat
 * and CenaPolozekBezDPH build on Polozky. ExpedujZbytekFaktury creates a shipment for what
 * remains, and PripravTisk writes a printable HTML page.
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
	/// An order of the classic order system: number and date, the customer's billing and delivery address, state, order type, delivery and payment, and its items (PolozkaObjednavky).
	/// </summary>
	public partial class Objednavka : BaseDataObjectEx<Objednavka>
	{
		public const string TABLE_NAME = "Objednavky";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// CountryID is the only nullable column and the only one read with GetInt32X.
		/// ReadFromFinish runs after every property is set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CisloObjednavky = rd.GetInt32("CisloObjednavky");
			CisloPopisne = rd.GetString("CisloPopisne");
			CountryID = rd.GetInt32X("CountryID");
			DIC = rd.GetString("DIC");
			DatumVznikuObjednavky = rd.GetDateTime("DatumVznikuObjednavky");
			DodaciCisloPopisne = rd.GetString("DodaciCisloPopisne");
			DodaciFirma = rd.GetString("DodaciFirma");
			DodaciJmeno = rd.GetString("DodaciJmeno");
			DodaciObec = rd.GetString("DodaciObec");
			DodaciPSC = rd.GetString("DodaciPSC");
			DodaciPrijmeni = rd.GetString("DodaciPrijmeni");
			DodaciUlice = rd.GetString("DodaciUlice");
			Firma = rd.GetString("Firma");
			IC = rd.GetString("IC");
			ID = rd.GetInt32("ID");
			Jmeno = rd.GetString("Jmeno");
			Obec = rd.GetString("Obec");
			PSC = rd.GetString("PSC");
			Prijmeni = rd.GetString("Prijmeni");
			StavObjednavkyID = rd.GetInt32("StavObjednavkyID");
			TypDopravyID = rd.GetInt32("TypDopravyID");
			TypDopravySpecialniID = rd.GetInt32("TypDopravySpecialniID");
			TypObjednavkyID = rd.GetInt32("TypObjednavkyID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			Ulice = rd.GetString("Ulice");
			ReadFromFinish();
		}

		/// <summary>
		/// CountryID, an int?, is filled with ToIntX, while every other int uses ToIntOrDefault.
		/// Dates here are parsed with en-US, and imported ones with cs-CZ. Unknown names are
		/// ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "CisloObjednavky": CisloObjednavky = objValue.ToIntOrDefault(); break;
				case "CisloPopisne": CisloPopisne = objValue as string; break;
				case "CountryID": CountryID = objValue.ToIntX(); break;
				case "DIC": DIC = objValue as string; break;
				case "DatumVznikuObjednavky": DatumVznikuObjednavky = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DodaciCisloPopisne": DodaciCisloPopisne = objValue as string; break;
				case "DodaciFirma": DodaciFirma = objValue as string; break;
				case "DodaciJmeno": DodaciJmeno = objValue as string; break;
				case "DodaciObec": DodaciObec = objValue as string; break;
				case "DodaciPSC": DodaciPSC = objValue as string; break;
				case "DodaciPrijmeni": DodaciPrijmeni = objValue as string; break;
				case "DodaciUlice": DodaciUlice = objValue as string; break;
				case "Firma": Firma = objValue as string; break;
				case "IC": IC = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Jmeno": Jmeno = objValue as string; break;
				case "Obec": Obec = objValue as string; break;
				case "PSC": PSC = objValue as string; break;
				case "Prijmeni": Prijmeni = objValue as string; break;
				case "StavObjednavkyID": StavObjednavkyID = objValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = objValue.ToIntOrDefault(); break;
				case "TypDopravySpecialniID": TypDopravySpecialniID = objValue.ToIntOrDefault(); break;
				case "TypObjednavkyID": TypObjednavkyID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
				case "Ulice": Ulice = objValue as string; break;
			}
		}

		/// <summary>
		/// The five lookup IDs go through NullifyZero because 0 marks an unset reference, as the
		/// lookup setters store 0 for null. CountryID needs no such step, since null already means
		/// no country. CisloObjednavky is written as is, zero included, and ID only when bSaveID is
		/// set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CisloObjednavky"] = CisloObjednavky;
			dict["CisloPopisne"] = CisloPopisne;
			dict["CountryID"] = CountryID;
			dict["DIC"] = DIC;
			dict["DatumVznikuObjednavky"] = DatumVznikuObjednavky;
			dict["DodaciCisloPopisne"] = DodaciCisloPopisne;
			dict["DodaciFirma"] = DodaciFirma;
			dict["DodaciJmeno"] = DodaciJmeno;
			dict["DodaciObec"] = DodaciObec;
			dict["DodaciPSC"] = DodaciPSC;
			dict["DodaciPrijmeni"] = DodaciPrijmeni;
			dict["DodaciUlice"] = DodaciUlice;
			dict["Firma"] = Firma;
			dict["IC"] = IC;
			dict["Jmeno"] = Jmeno;
			dict["Obec"] = Obec;
			dict["PSC"] = PSC;
			dict["Prijmeni"] = Prijmeni;
			dict["StavObjednavkyID"] = StavObjednavkyID.NullifyZero();
			dict["TypDopravyID"] = TypDopravyID.NullifyZero();
			dict["TypDopravySpecialniID"] = TypDopravySpecialniID.NullifyZero();
			dict["TypObjednavkyID"] = TypObjednavkyID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			dict["Ulice"] = Ulice;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Must match the order of SqlToTextBuilder and DATA_MEMBER_NAMES, which list the same 25
		/// columns.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CisloObjednavky;CisloPopisne;CountryID;DIC;DatumVznikuObjednavky;DodaciCisloPopisne;DodaciFirma;DodaciJmeno;DodaciObec;DodaciPSC;DodaciPrijmeni;DodaciUlice;Firma;IC;ID;Jmeno;Obec;PSC;Prijmeni;StavObjednavkyID;TypDopravyID;TypDopravySpecialniID;TypObjednavkyID;TypPlatbyID;Ulice";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CisloObjednavky"], sb);
			Utils.AddString(rd["CisloPopisne"], sb);
			// AddIntX handles the nullable CountryID; the other ints use AddInt.
			Utils.AddIntX(rd["CountryID"], sb);
			Utils.AddString(rd["DIC"], sb);
			Utils.AddDateTime(rd["DatumVznikuObjednavky"], sb);
			Utils.AddString(rd["DodaciCisloPopisne"], sb);
			Utils.AddString(rd["DodaciFirma"], sb);
			Utils.AddString(rd["DodaciJmeno"], sb);
			Utils.AddString(rd["DodaciObec"], sb);
			Utils.AddString(rd["DodaciPSC"], sb);
			Utils.AddString(rd["DodaciPrijmeni"], sb);
			Utils.AddString(rd["DodaciUlice"], sb);
			Utils.AddString(rd["Firma"], sb);
			Utils.AddString(rd["IC"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Jmeno"], sb);
			Utils.AddString(rd["Obec"], sb);
			Utils.AddString(rd["PSC"], sb);
			Utils.AddString(rd["Prijmeni"], sb);
			Utils.AddInt(rd["StavObjednavkyID"], sb);
			Utils.AddInt(rd["TypDopravyID"], sb);
			Utils.AddInt(rd["TypDopravySpecialniID"], sb);
			Utils.AddInt(rd["TypObjednavkyID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
			Utils.AddString(rd["Ulice"], sb);
		}

		/// <summary>
		/// Mirror of SetValue for text: dates parse with cs-CZ, strings go through
		/// ToStringFromExport, and CountryID goes through ToIntX.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CisloObjednavky": CisloObjednavky = strValue.ToIntOrDefault(); break;
				case "CisloPopisne": CisloPopisne = Utils.ToStringFromExport(strValue); break;
				case "CountryID": CountryID = strValue.ToIntX(); break;
				case "DIC": DIC = Utils.ToStringFromExport(strValue); break;
				case "DatumVznikuObjednavky": DatumVznikuObjednavky = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DodaciCisloPopisne": DodaciCisloPopisne = Utils.ToStringFromExport(strValue); break;
				case "DodaciFirma": DodaciFirma = Utils.ToStringFromExport(strValue); break;
				case "DodaciJmeno": DodaciJmeno = Utils.ToStringFromExport(strValue); break;
				case "DodaciObec": DodaciObec = Utils.ToStringFromExport(strValue); break;
				case "DodaciPSC": DodaciPSC = Utils.ToStringFromExport(strValue); break;
				case "DodaciPrijmeni": DodaciPrijmeni = Utils.ToStringFromExport(strValue); break;
				case "DodaciUlice": DodaciUlice = Utils.ToStringFromExport(strValue); break;
				case "Firma": Firma = Utils.ToStringFromExport(strValue); break;
				case "IC": IC = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Jmeno": Jmeno = Utils.ToStringFromExport(strValue); break;
				case "Obec": Obec = Utils.ToStringFromExport(strValue); break;
				case "PSC": PSC = Utils.ToStringFromExport(strValue); break;
				case "Prijmeni": Prijmeni = Utils.ToStringFromExport(strValue); break;
				case "StavObjednavkyID": StavObjednavkyID = strValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = strValue.ToIntOrDefault(); break;
				case "TypDopravySpecialniID": TypDopravySpecialniID = strValue.ToIntOrDefault(); break;
				case "TypObjednavkyID": TypObjednavkyID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
				case "Ulice": Ulice = Utils.ToStringFromExport(strValue); break;
			}
		}

		/// <summary>
		/// These names feed both switches and the export header, so a new column has to be added to
		/// each of them.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"CisloObjednavky", "CisloPopisne", "CountryID", "DIC", "DatumVznikuObjednavky", "DodaciCisloPopisne", "DodaciFirma", "DodaciJmeno", "DodaciObec", "DodaciPSC", "DodaciPrijmeni", "DodaciUlice", "Firma", "IC", "ID", "Jmeno", "Obec", "PSC", "Prijmeni", "StavObjednavkyID", "TypDopravyID", "TypDopravySpecialniID", "TypObjednavkyID", "TypPlatbyID", "Ulice"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int CisloObjednavky {get; set;}
		public virtual string CisloPopisne {get; set;}
		public virtual int? CountryID {get; set;}
		public virtual string DIC {get; set;}
		public virtual DateTime DatumVznikuObjednavky {get; set;}
		public virtual string DodaciCisloPopisne {get; set;}
		public virtual string DodaciFirma {get; set;}
		public virtual string DodaciJmeno {get; set;}
		public virtual string DodaciObec {get; set;}
		public virtual string DodaciPSC {get; set;}
		public virtual string DodaciPrijmeni {get; set;}
		public virtual string DodaciUlice {get; set;}
		public virtual string Firma {get; set;}
		public virtual string IC {get; set;}
		public virtual string Jmeno {get; set;}
		public virtual string Obec {get; set;}
		public virtual string PSC {get; set;}
		public virtual string Prijmeni {get; set;}
		public virtual int StavObjednavkyID {get; set;}
		public virtual int TypDopravyID {get; set;}
		public virtual int TypDopravySpecialniID {get; set;}
		public virtual int TypObjednavkyID {get; set;}
		public virtual int TypPlatbyID {get; set;}
		public virtual string Ulice {get; set;}

		/// <summary>
		/// Unlike the other lookups, clearing the country stores null rather than 0, which matches
		/// the nullable column.
		/// </summary>
		public virtual Country Country
		{
			get { return DataSource.SelectByID<Country>(CountryID); }
			set { CountryID = value?.ID; }
		}

		/// <summary>
		/// The state and the other ID lookups below follow one pattern: each get calls SelectByID
		/// with the stored ID, and each set stores the object's ID, or 0 for null.
		/// </summary>
		public virtual ObjednavkaExStav StavObjednavky
		{
			get { return DataSource.SelectByID<ObjednavkaExStav>(StavObjednavkyID); }
			set { StavObjednavkyID = value == null ? 0 : value.ID; }
		}

		public virtual TypObjednavky TypObjednavky
		{
			get { return DataSource.SelectByID<TypObjednavky>(TypObjednavkyID); }
			set { TypObjednavkyID = value == null ? 0 : value.ID; }
		}

		public virtual TypDopravy TypDopravy
		{
			get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); }
			set { TypDopravyID = value == null ? 0 : value.ID; }
		}

		public virtual TypDopravySpecialni TypDopravySpecialni
		{
			get { return DataSource.SelectByID<TypDopravySpecialni>(TypDopravySpecialniID); }
			set { TypDopravySpecialniID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// An unsaved order (ID 0 or less) returns an empty array without querying. Each read runs
		/// SelectWhereArray again, and JeCoExpedovat and CenaPolozekBezDPH below each read it, so
		/// each of them runs its own query. A caller needing the items several times can keep the
		/// array.
		/// </summary>
		public virtual PolozkaObjednavky[] Polozky { get { return ID > 0 ? DataSource.SelectWhereArray<PolozkaObjednavky, int>("ObjednavkaID", ID, a => a.ObjednavkaID) : new PolozkaObjednavky[0]; } }

		/// <summary>
		/// The order's shipments (ObjednavkaExpedice); an unsaved order has none.
		/// </summary>
		public virtual ObjednavkaExpedice[] Expedice { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaExpedice, int>("ObjednavkaID", ID, a => a.ObjednavkaID) : new ObjednavkaExpedice[0]; } }

		/// <summary>
		/// Invoices issued for the order's shipments, one per invoiced shipment.
		/// </summary>
		public FakturaUni[] Faktury { get { return Expedice.Select(a => a.FakturaUni).Where(a => a != null).ToArray(); } }

		/// <summary>
		/// True while some item still has more ordered than shipped.
		/// </summary>
		public bool JeCoExpedovat { get { return Polozky.Any(a => a.ZbyvaVyexpedovat > 0); } }

		/// <summary>
		/// Items only, without VAT; delivery and payment charges are not included.
		/// </summary>
		public decimal CenaPolozekBezDPH { get { return Polozky.Sum(a => a.CenaBezDPH); } }

		/// <summary>
		/// "Jméno Příjmení, Firma", leaving out the empty parts.
		/// </summary>
		public string CelyNazevZakaznika
		{
			// Example: Jmeno "X", Prijmeni null and Firma " Y " give the parts "X" and "Y", joined
			// as "X, Y". With all three null or blank, both parts are dropped and the result is
			// the empty string.
			get
			{
				// Null parts become empty strings before joining, and Trim removes the space left
				// when one of the two is missing.
				string strJmeno = ((Jmeno ?? "") + " " + (Prijmeni ?? "")).Trim();
				// Filtering on Length drops an empty name or firm so that no lone comma appears.
				return string.Join(", ", new[] { strJmeno, (Firma ?? "").Trim() }.Where(a => a.Length > 0));
			}
		}

		/// <summary>
		/// Makes and saves a shipment of everything not shipped yet. Delivery and payment are charged
		/// with the order's first shipment only.
		/// </summary>
		public ObjednavkaExpedice ExpedujZbytekFaktury()
		{
			// The shell is created with ID 0 and is given this order through Init.
			var shell = new ObjednavkaExpediceShell(DataSource, 0);
			shell.Init(this);
			// This check happens before UpdateSmart, so the shipment being built is not yet
			// counted. Any earlier shipment leaves the delivery and payment fields unset.
			if (Expedice.Length == 0)
			{
				// The delivery type is read once into a local, since each property read runs
				// SelectByID again.
				var doprava = TypDopravy;
				if (doprava != null)
				{
					// Name, price without VAT and VAT percent are assigned onto the shipment
					// itself, so it holds the values read at this moment.
					shell.Expedice.TypDopravyNazev = doprava.Nazev;
					shell.Expedice.TypDopravyCenaBezDPH = doprava.CenaBezDPH;
					shell.Expedice.TypDopravyDPHProc = doprava.ProcentoDPH;
				}
				// A missing payment type, like a missing delivery type, leaves its fields
				// untouched and raises no error.
				var platba = TypPlatby;
				if (platba != null)
				{
					shell.Expedice.TypPlatbyNazev = platba.Nazev;
					shell.Expedice.TypPlatbyCenaBezDPH = platba.CenaBezDPH;
					shell.Expedice.TypPlatbyDPHProc = platba.ProcentoDPH;
				}
			}
			// Runs after the charge fields are filled, so they are included when the shipment is
			// saved.
			shell.UpdateSmart();
			return shell.Expedice;
		}

		/// <summary>
		/// Writes the order (customer, addresses, items, total without VAT) as an HTML page to a
		/// temporary file and opens it for printing.
		/// </summary>
		public void PripravTisk()
		{
			// Every text taken from the order passes through enc (HtmlEncode), so characters such
			// as < or & in names and addresses do not break the markup. Numbers and formatted
			// prices are appended directly.
			Func<string, string> enc = System.Net.WebUtility.HtmlEncode;
			var sb = new System.Text.StringBuilder();
			sb.Append("<html><head><meta charset=\"utf-8\"><title>Objednávka ").Append(CisloObjednavky).Append("</title></head><body>");
			sb.Append("<h1>Objednávka č. ").Append(CisloObjednavky).Append("</h1>");
			// The "g" format and the "0.00" prices below use the current culture, so date layout
			// and decimal separator depend on the machine running it.
			sb.Append("<p>Vytvořeno: ").Append(enc(DatumVznikuObjednavky.ToString("g"))).Append("</p>");
			// Street and house number, then postal code and town, are each joined with a space and
			// trimmed at the ends, so a missing part leaves no leading or trailing space.
			sb.Append("<p>Zákazník: ").Append(enc(CelyNazevZakaznika)).Append("<br>").Append(enc(((Ulice ?? "") + " " + (CisloPopisne ?? "")).Trim()))
				.Append("<br>").Append(enc(((PSC ?? "") + " " + (Obec ?? "")).Trim())).Append("</p>");
			// The delivery name line joins first name, surname and firm with spaces, and only its
			// ends are trimmed.
			sb.Append("<p>Dodací adresa: ").Append(enc(((DodaciJmeno ?? "") + " " + (DodaciPrijmeni ?? "") + " " + (DodaciFirma ?? "")).Trim())).Append("<br>")
				.Append(enc(((DodaciUlice ?? "") + " " + (DodaciCisloPopisne ?? "")).Trim())).Append("<br>").Append(enc(((DodaciPSC ?? "") + " " + (DodaciObec ?? "")).Trim())).Append("</p>");
			sb.Append("<table border=\"1\"><tr><th>Kód</th><th>Název</th><th>Počet</th><th>Cena bez DPH</th></tr>");
			// Polozky is queried here and again through CenaPolozekBezDPH below, so the table rows
			// and the total come from two separate reads.
			foreach (var pol in Polozky)
				sb.Append("<tr><td>").Append(enc(pol.Kod)).Append("</td><td>").Append(enc(pol.NazevDoObjednavkyPlochy)).Append("</td><td>")
					.Append(pol.Pocet.RoundOptimal()).Append("</td><td>").Append(pol.CenaBezDPH.ToString("0.00")).Append("</td></tr>");
			// The printed total is the item sum only. Delivery and payment appear next by name,
			// without prices, and as empty text when their type is missing.
			sb.Append("</table><p>Celkem bez DPH a bez dopravy: ").Append(CenaPolozekBezDPH.ToString("0.00")).Append("</p>");
			sb.Append("<p>Doprava: ").Append(enc(TypDopravy?.Nazev ?? "")).Append(", platba: ").Append(enc(TypPlatby?.Nazev ?? "")).Append("</p></body></html>");

			// The file name depends only on CisloObjednavky, so printing the same order again
			// overwrites the earlier file in the temp folder.
			string strFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "objednavka-" + CisloObjednavky + ".html");
			System.IO.File.WriteAllText(strFile, sb.ToString(), System.Text.Encoding.UTF8);
			// WriteAllText has already written and closed the file before it is shown.
			ME.Ut.Misc.ShowByExtension(strFile);
		}

		/// <summary>
		/// ID is the only column left out. CountryID counts as empty only when null.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CisloObjednavky.IsEmpty() && CisloPopisne.IsEmpty() && CountryID == null && DIC.IsEmpty() && DatumVznikuObjednavky.IsEmpty() && DodaciCisloPopisne.IsEmpty() && DodaciFirma.IsEmpty() && DodaciJmeno.IsEmpty() && DodaciObec.IsEmpty() && DodaciPSC.IsEmpty() && DodaciPrijmeni.IsEmpty() && DodaciUlice.IsEmpty() && Firma.IsEmpty() && IC.IsEmpty() && Jmeno.IsEmpty() && Obec.IsEmpty() && PSC.IsEmpty() && Prijmeni.IsEmpty() && StavObjednavkyID.IsEmpty() && TypDopravyID.IsEmpty() && TypDopravySpecialniID.IsEmpty() && TypObjednavkyID.IsEmpty() && TypPlatbyID.IsEmpty() && Ulice.IsEmpty(); } }

		/// <summary>
		/// CopyToEx runs first, then every column including ID is set on a.
		/// </summary>
		public override void CopyTo(Objednavka a)
		{
			base.CopyToEx(a);
			a.CisloObjednavky = CisloObjednavky;
			a.CisloPopisne = CisloPopisne;
			a.CountryID = CountryID;
			a.DIC = DIC;
			a.DatumVznikuObjednavky = DatumVznikuObjednavky;
			a.DodaciCisloPopisne = DodaciCisloPopisne;
			a.DodaciFirma = DodaciFirma;
			a.DodaciJmeno = DodaciJmeno;
			a.DodaciObec = DodaciObec;
			a.DodaciPSC = DodaciPSC;
			a.DodaciPrijmeni = DodaciPrijmeni;
			a.DodaciUlice = DodaciUlice;
			a.Firma = Firma;
			a.IC = IC;
			a.ID = ID;
			a.Jmeno = Jmeno;
			a.Obec = Obec;
			a.PSC = PSC;
			a.Prijmeni = Prijmeni;
			a.StavObjednavkyID = StavObjednavkyID;
			a.TypDopravyID = TypDopravyID;
			a.TypDopravySpecialniID = TypDopravySpecialniID;
			a.TypObjednavkyID = TypObjednavkyID;
			a.TypPlatbyID = TypPlatbyID;
			a.Ulice = Ulice;
		}

		public override bool Equals(Objednavka b) { return EqualsDataEx(b); }
		/// <summary>
		/// Strings are compared with EqualsNotNull, and CountryID as an int?, where two nulls
		/// compare equal.
		/// </summary>
		public override bool EqualsDataEx(Objednavka b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (CisloObjednavky != b.CisloObjednavky) return false;
			if (!CisloPopisne.EqualsNotNull(b.CisloPopisne)) return false;
			if (CountryID != b.CountryID) return false;
			if (!DIC.EqualsNotNull(b.DIC)) return false;
			if (DatumVznikuObjednavky != b.DatumVznikuObjednavky) return false;
			if (!DodaciCisloPopisne.EqualsNotNull(b.DodaciCisloPopisne)) return false;
			if (!DodaciFirma.EqualsNotNull(b.DodaciFirma)) return false;
			if (!DodaciJmeno.EqualsNotNull(b.DodaciJmeno)) return false;
			if (!DodaciObec.EqualsNotNull(b.DodaciObec)) return false;
			if (!DodaciPSC.EqualsNotNull(b.DodaciPSC)) return false;
			if (!DodaciPrijmeni.EqualsNotNull(b.DodaciPrijmeni)) return false;
			if (!DodaciUlice.EqualsNotNull(b.DodaciUlice)) return false;
			if (!Firma.EqualsNotNull(b.Firma)) return false;
			if (!IC.EqualsNotNull(b.IC)) return false;
			if (ID != b.ID) return false;
			if (!Jmeno.EqualsNotNull(b.Jmeno)) return false;
			if (!Obec.EqualsNotNull(b.Obec)) return false;
			if (!PSC.EqualsNotNull(b.PSC)) return false;
			if (!Prijmeni.EqualsNotNull(b.Prijmeni)) return false;
			if (StavObjednavkyID != b.StavObjednavkyID) return false;
			if (TypDopravyID != b.TypDopravyID) return false;
			if (TypDopravySpecialniID != b.TypDopravySpecialniID) return false;
			if (TypObjednavkyID != b.TypObjednavkyID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			if (!Ulice.EqualsNotNull(b.Ulice)) return false;
			return true;
		}

		public Objednavka(IDataManager dataSource) { DataSource = dataSource; }
	}//Objednavka
} //namespace ME.EShop.DataEx
