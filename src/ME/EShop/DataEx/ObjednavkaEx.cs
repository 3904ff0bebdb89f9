/*
 * Represents one order row of the ObjednavkyEx table and moves its values between several forms.
 * These forms are a SqlDataReader row, name-value setters for object and text input, a dictionary
 * for writing, a semicolon text export, and the I_ObjednavkaEx_Data object of the visitor-status
 * service. Foreign keys are stored as plain int IDs, with 0 meaning unset. The matching objects
 * are fetched on demand through the IDataManager passed to the constructor, and every lookup and
 * child query depends on it. Items (ObjednavkaExPolozka) and payments (Platba) are found by their
 * ObjednavkaID equal to this order's ID. The paid amount and the item price and type filters are
 * all computed from those queries.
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
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// An order of the modern order system: its type, state, delivery and payment, customer, delivery address company, items (ObjednavkaExPolozka) and payments (Platba).
	/// </summary>
	public partial class ObjednavkaEx : BaseDataObjectEx<ObjednavkaEx>
	{
		public const string TABLE_NAME = "ObjednavkyEx";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Fills every column property from the current reader row and then calls ReadFromFinish.
		/// That call comes last so the base class sees a fully loaded object. Each column name here
		/// must exist in the result set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CustomerID = rd.GetInt32("CustomerID");
			DatumObjednani = rd.GetDateTime("DatumObjednani");
			DatumVytvoreni = rd.GetDateTime("DatumVytvoreni");
			DodaciAdresaFirmaID = rd.GetInt32("DodaciAdresaFirmaID");
			ID = rd.GetInt32("ID");
			ModuleNamedID = rd.GetInt32("ModuleNamedID");
			Neodeslano = rd.GetBool("Neodeslano");
			Poznamka = rd.GetString("Poznamka");
			StavObjednavkyID = rd.GetInt32("StavObjednavkyID");
			TerminDodani = rd.GetDateTime("TerminDodani");
			TerminDodani2 = rd.GetDateTime("TerminDodani2");
			TypDopravyID = rd.GetInt32("TypDopravyID");
			TypObjednavkyID = rd.GetInt32("TypObjednavkyID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			Value1 = rd.GetString("Value1");
			Value2 = rd.GetString("Value2");
			Value3 = rd.GetString("Value3");
			ZpusobDodaniID = rd.GetInt32("ZpusobDodaniID");
			ReadFromFinish();
		}

		/// <summary>
		/// Assigns one property by its column name, using the names of DATA_MEMBER_NAMES. An
		/// unknown name matches no case and is ignored without error. Dates are parsed with the
		/// en-US culture. Strings use "as", so a value that is not a string sets the property to
		/// null.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "CustomerID": CustomerID = objValue.ToIntOrDefault(); break;
				case "DatumObjednani": DatumObjednani = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DatumVytvoreni": DatumVytvoreni = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DodaciAdresaFirmaID": DodaciAdresaFirmaID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ModuleNamedID": ModuleNamedID = objValue.ToIntOrDefault(); break;
				case "Neodeslano": Neodeslano = objValue.ToBoolOrDefault(); break;
				case "Poznamka": Poznamka = objValue as string; break;
				case "StavObjednavkyID": StavObjednavkyID = objValue.ToIntOrDefault(); break;
				case "TerminDodani": TerminDodani = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "TerminDodani2": TerminDodani2 = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "TypDopravyID": TypDopravyID = objValue.ToIntOrDefault(); break;
				case "TypObjednavkyID": TypObjednavkyID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
				case "Value1": Value1 = objValue as string; break;
				case "Value2": Value2 = objValue as string; break;
				case "Value3": Value3 = objValue as string; break;
				case "ZpusobDodaniID": ZpusobDodaniID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Writes the columns for saving. All foreign keys go through NullifyZero, and the other
		/// values go in unchanged. ID is added only when bSaveID is true, so with false the
		/// dictionary holds the 17 other columns.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CustomerID"] = CustomerID.NullifyZero();
			dict["DatumObjednani"] = DatumObjednani;
			dict["DatumVytvoreni"] = DatumVytvoreni;
			dict["DodaciAdresaFirmaID"] = DodaciAdresaFirmaID.NullifyZero();
			dict["ModuleNamedID"] = ModuleNamedID.NullifyZero();
			dict["Neodeslano"] = Neodeslano;
			dict["Poznamka"] = Poznamka;
			dict["StavObjednavkyID"] = StavObjednavkyID.NullifyZero();
			dict["TerminDodani"] = TerminDodani;
			dict["TerminDodani2"] = TerminDodani2;
			dict["TypDopravyID"] = TypDopravyID.NullifyZero();
			dict["TypObjednavkyID"] = TypObjednavkyID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			dict["Value1"] = Value1;
			dict["Value2"] = Value2;
			dict["Value3"] = Value3;
			dict["ZpusobDodaniID"] = ZpusobDodaniID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Column names for the text export, separated by semicolons and in the same order as
		/// SqlToTextBuilder appends values. Changing the order of one means changing the other.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CustomerID;DatumObjednani;DatumVytvoreni;DodaciAdresaFirmaID;ID;ModuleNamedID;Neodeslano;Poznamka;StavObjednavkyID;TerminDodani;TerminDodani2;TypDopravyID;TypObjednavkyID;TypPlatbyID;Value1;Value2;Value3;ZpusobDodaniID";
		/// <summary>
		/// Static, so it works straight from a reader row without building an object. It passes the
		/// raw column values to the Utils.Add* helpers by type, in the order of
		/// SqlToTextBuilderHeader.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CustomerID"], sb);
			Utils.AddDateTime(rd["DatumObjednani"], sb);
			Utils.AddDateTime(rd["DatumVytvoreni"], sb);
			Utils.AddInt(rd["DodaciAdresaFirmaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ModuleNamedID"], sb);
			Utils.AddBool(rd["Neodeslano"], sb);
			Utils.AddString(rd["Poznamka"], sb);
			Utils.AddInt(rd["StavObjednavkyID"], sb);
			Utils.AddDateTime(rd["TerminDodani"], sb);
			Utils.AddDateTime(rd["TerminDodani2"], sb);
			Utils.AddInt(rd["TypDopravyID"], sb);
			Utils.AddInt(rd["TypObjednavkyID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
			Utils.AddString(rd["Value1"], sb);
			Utils.AddString(rd["Value2"], sb);
			Utils.AddString(rd["Value3"], sb);
			Utils.AddInt(rd["ZpusobDodaniID"], sb);
		}

		/// <summary>
		/// Text counterpart of SetValue, used for imported strings. Dates are read with the cs-CZ
		/// culture here, not en-US, and strings pass through Utils.ToStringFromExport. Unknown
		/// names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CustomerID": CustomerID = strValue.ToIntOrDefault(); break;
				case "DatumObjednani": DatumObjednani = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DatumVytvoreni": DatumVytvoreni = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DodaciAdresaFirmaID": DodaciAdresaFirmaID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ModuleNamedID": ModuleNamedID = strValue.ToIntOrDefault(); break;
				case "Neodeslano": Neodeslano = strValue.ToBoolOrDefault(); break;
				case "Poznamka": Poznamka = Utils.ToStringFromExport(strValue); break;
				case "StavObjednavkyID": StavObjednavkyID = strValue.ToIntOrDefault(); break;
				case "TerminDodani": TerminDodani = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "TerminDodani2": TerminDodani2 = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "TypDopravyID": TypDopravyID = strValue.ToIntOrDefault(); break;
				case "TypObjednavkyID": TypObjednavkyID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
				case "Value1": Value1 = Utils.ToStringFromExport(strValue); break;
				case "Value2": Value2 = Utils.ToStringFromExport(strValue); break;
				case "Value3": Value3 = Utils.ToStringFromExport(strValue); break;
				case "ZpusobDodaniID": ZpusobDodaniID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// All 18 column names, including ID, in the same alphabetical order as the export header.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"CustomerID", "DatumObjednani", "DatumVytvoreni", "DodaciAdresaFirmaID", "ID", "ModuleNamedID", "Neodeslano", "Poznamka", "StavObjednavkyID", "TerminDodani", "TerminDodani2", "TypDopravyID", "TypObjednavkyID", "TypPlatbyID", "Value1", "Value2", "Value3", "ZpusobDodaniID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// Raw foreign keys and columns. An int key of 0 stands for no linked row, which the
		/// navigation setters below also produce from null.
		/// </summary>
		public virtual int CustomerID {get; set;}
		public virtual DateTime DatumObjednani {get; set;}
		public virtual DateTime DatumVytvoreni {get; set;}
		public virtual int DodaciAdresaFirmaID {get; set;}
		public virtual int ModuleNamedID {get; set;}
		public virtual bool Neodeslano {get; set;}
		public virtual string Poznamka {get; set;}
		public virtual int StavObjednavkyID {get; set;}
		public virtual DateTime TerminDodani {get; set;}
		public virtual DateTime TerminDodani2 {get; set;}
		public virtual int TypDopravyID {get; set;}
		public virtual int TypObjednavkyID {get; set;}
		public virtual int TypPlatbyID {get; set;}
		public virtual string Value1 {get; set;}
		public virtual string Value2 {get; set;}
		public virtual string Value3 {get; set;}
		public virtual int ZpusobDodaniID {get; set;}

		/// <summary>
		/// Each navigation getter runs SelectByID on DataSource every time it is read, so repeated
		/// reads mean repeated lookups. Each setter stores only the ID, and null becomes 0. The
		/// same pattern holds for the seven properties that follow.
		/// </summary>
		public virtual ObjednavkaExTyp TypObjednavky
		{
			get { return DataSource.SelectByID<ObjednavkaExTyp>(TypObjednavkyID); }
			set { TypObjednavkyID = value == null ? 0 : value.ID; }
		}

		public virtual TypDopravy TypDopravy
		{
			get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); }
			set { TypDopravyID = value == null ? 0 : value.ID; }
		}

		public virtual Firma DodaciAdresaFirma
		{
			get { return DataSource.SelectByID<Firma>(DodaciAdresaFirmaID); }
			set { DodaciAdresaFirmaID = value == null ? 0 : value.ID; }
		}

		public virtual Customer Customer
		{
			get { return DataSource.SelectByID<Customer>(CustomerID); }
			set { CustomerID = value == null ? 0 : value.ID; }
		}

		public virtual ObjednavkaExStav StavObjednavky
		{
			get { return DataSource.SelectByID<ObjednavkaExStav>(StavObjednavkyID); }
			set { StavObjednavkyID = value == null ? 0 : value.ID; }
		}

		public virtual ObjednavkaExZpusobDodani ZpusobDodani
		{
			get { return DataSource.SelectByID<ObjednavkaExZpusobDodani>(ZpusobDodaniID); }
			set { ZpusobDodaniID = value == null ? 0 : value.ID; }
		}

		public virtual ModuleNamed ModuleNamed
		{
			get { return DataSource.SelectByID<ModuleNamed>(ModuleNamedID); }
			set { ModuleNamedID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// An order with ID 0 or less gets an empty array without querying. Otherwise it gets the
		/// items whose ObjednavkaID equals this ID. Kids_Platby below works the same way for
		/// payments.
		/// </summary>
		public virtual ObjednavkaExPolozka[] Kids_ObjednavkyExPolozky { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaExPolozka, int>("ObjednavkaID", ID, a => a.ObjednavkaID) : new ObjednavkaExPolozka[0]; } }

		public virtual Platba[] Kids_Platby { get { return ID > 0 ? DataSource.SelectWhereArray<Platba, int>("ObjednavkaID", ID, a => a.ObjednavkaID) : new Platba[0]; } }

		/// <summary>
		/// Short aliases. Each access still runs the child query again.
		/// </summary>
		public ObjednavkaExPolozka[] Polozky => Kids_ObjednavkyExPolozky;
		public Platba[] Platby => Kids_Platby;
		/// <summary>
		/// Adds up Castka of every payment as stored, without looking at each payment's CurrencyID.
		/// With no payments, or an unsaved order, the result is 0.
		/// </summary>
		public decimal Zaplaceno => Platby.Sum(a => a.Castka);
		/// <summary>
		/// Returns ETyp.Undefined when no ModuleNamed row is found. The setter resolves the enum to
		/// a row through ModuleNamed.GetByEnum and stores that row's ID through the ModuleNamed
		/// setter.
		/// </summary>
		public ModuleNamed.ETyp ModuleNamedTyp
		{
			get { return ModuleNamed?.Typ ?? ModuleNamed.ETyp.Undefined; }
			set { ModuleNamed = ME.EShop.DataEx.ModuleNamed.GetByEnum(value, DataSource); }
		}
		/// <summary>
		/// The sale price with VAT of all items in the current currency and price group.
		/// </summary>
		public decimal CelkovaCenaZboziSDPH() => Polozky.Sum(a => a.CenaProdejSDPH());
		/// <summary>
		/// Exact match on the item's Typ enum value.
		/// </summary>
		public ObjednavkaExPolozka[] GetPolozkyTypu(ObjednavkaExTypPolozky.ETyp eTyp) => Polozky.Where(a => a.Typ == eTyp).ToArray();
		/// <summary>
		/// Matches items whose Typ enum member name starts with the prefix, using an ordinal
		/// comparison. The accented letters in the prefixes must therefore match the member names
		/// character for character. For example, every member whose name begins with "CKStrava"
		/// lands in PolozkyCKStrava.
		/// </summary>
		private ObjednavkaExPolozka[] GetPolozkyTypuZacina(string strPrefix) => Polozky.Where(a => a.Typ.ToString().StartsWith(strPrefix, StringComparison.Ordinal)).ToArray();
		public ObjednavkaExPolozka[] PolozkyCKUbytovani => GetPolozkyTypuZacina("CKUbytování");
		public ObjednavkaExPolozka[] PolozkyCKStrava => GetPolozkyTypuZacina("CKStrava");
		public ObjednavkaExPolozka[] PolozkyCKDoprava => GetPolozkyTypuZacina("CKDoprava");
		public ObjednavkaExPolozka[] PolozkyCKPriplatek => GetPolozkyTypuZacina("CKPříplatek");
		/// <summary>
		/// Builds the service data object from the positional arguments of NewObjednavkaEx. IDs go
		/// through NullifyZero and Poznamka through NullifyEmpty. ID, Value1, Value2 and Value3 are
		/// not among the arguments.
		/// </summary>
		internal I_ObjednavkaEx_Data SaveToData()
		{
			return DataSource.CF.Cms.VisitorStatusServices.NewObjednavkaEx(TypObjednavkyID.NullifyZero(), TypDopravyID.NullifyZero(), DodaciAdresaFirmaID.NullifyZero(),
				DatumObjednani, TerminDodani, TerminDodani2, CustomerID.NullifyZero(), DatumVytvoreni, Neodeslano, StavObjednavkyID.NullifyZero(),
				ZpusobDodaniID.NullifyZero(), Poznamka.NullifyEmpty(), ModuleNamedID.NullifyZero(), TypPlatbyID.NullifyZero());
		}
		/// <summary>
		/// Reverse of SaveToData; null gives null, and missing IDs become 0.
		/// </summary>
		public static ObjednavkaEx CreateFromData(I_ObjednavkaEx_Data src, IDataManager dataSource)
		{
			// A null source gives null, not an empty order. In the initializer below,
			// GetValueOrDefault turns a missing date into DateTime.MinValue and a missing
			// Neodeslano into false.
			if (src == null) return null;
			return new ObjednavkaEx(dataSource)
			{
				TypObjednavkyID = src.TypObjednavkyID.GetValueOrDefault(), TypDopravyID = src.TypDopravyID.GetValueOrDefault(), DodaciAdresaFirmaID = src.DodaciAdresaFirmaID.GetValueOrDefault(),
				DatumObjednani = src.DatumObjednani.GetValueOrDefault(), TerminDodani = src.TerminDodani.GetValueOrDefault(), TerminDodani2 = src.TerminDodani2.GetValueOrDefault(),
				CustomerID = src.CustomerID.GetValueOrDefault(), DatumVytvoreni = src.DatumVytvoreni.GetValueOrDefault(), Neodeslano = src.Neodeslano.GetValueOrDefault(),
				StavObjednavkyID = src.StavObjednavkyID.GetValueOrDefault(), ZpusobDodaniID = src.ZpusobDodaniID.GetValueOrDefault(), Poznamka = src.Poznamka,
				ModuleNamedID = src.ModuleNamedID.GetValueOrDefault(), TypPlatbyID = src.TypPlatbyID.GetValueOrDefault(),
			};
		}

		/// <summary>
		/// Counts as empty only when every column except ID passes IsEmpty, so the ID alone does
		/// not make an order non-empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CustomerID.IsEmpty() && DatumObjednani.IsEmpty() && DatumVytvoreni.IsEmpty() && DodaciAdresaFirmaID.IsEmpty() && ModuleNamedID.IsEmpty() && Neodeslano.IsEmpty() && Poznamka.IsEmpty() && StavObjednavkyID.IsEmpty() && TerminDodani.IsEmpty() && TerminDodani2.IsEmpty() && TypDopravyID.IsEmpty() && TypObjednavkyID.IsEmpty() && TypPlatbyID.IsEmpty() && Value1.IsEmpty() && Value2.IsEmpty() && Value3.IsEmpty() && ZpusobDodaniID.IsEmpty(); } }

		/// <summary>
		/// Calls base.CopyToEx first and then copies every column, ID included, so the target takes
		/// this row's identity.
		/// </summary>
		public override void CopyTo(ObjednavkaEx a)
		{
			base.CopyToEx(a);
			a.CustomerID = CustomerID;
			a.DatumObjednani = DatumObjednani;
			a.DatumVytvoreni = DatumVytvoreni;
			a.DodaciAdresaFirmaID = DodaciAdresaFirmaID;
			a.ID = ID;
			a.ModuleNamedID = ModuleNamedID;
			a.Neodeslano = Neodeslano;
			a.Poznamka = Poznamka;
			a.StavObjednavkyID = StavObjednavkyID;
			a.TerminDodani = TerminDodani;
			a.TerminDodani2 = TerminDodani2;
			a.TypDopravyID = TypDopravyID;
			a.TypObjednavkyID = TypObjednavkyID;
			a.TypPlatbyID = TypPlatbyID;
			a.Value1 = Value1;
			a.Value2 = Value2;
			a.Value3 = Value3;
			a.ZpusobDodaniID = ZpusobDodaniID;
		}

		public override bool Equals(ObjednavkaEx b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares the base state and then every column, ID included, stopping at the first
		/// difference. Strings are compared through EqualsNotNull. Equals above simply delegates
		/// here.
		/// </summary>
		public override bool EqualsDataEx(ObjednavkaEx b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (CustomerID != b.CustomerID) return false;
			if (DatumObjednani != b.DatumObjednani) return false;
			if (DatumVytvoreni != b.DatumVytvoreni) return false;
			if (DodaciAdresaFirmaID != b.DodaciAdresaFirmaID) return false;
			if (ID != b.ID) return false;
			if (ModuleNamedID != b.ModuleNamedID) return false;
			if (Neodeslano != b.Neodeslano) return false;
			if (!Poznamka.EqualsNotNull(b.Poznamka)) return false;
			if (StavObjednavkyID != b.StavObjednavkyID) return false;
			if (TerminDodani != b.TerminDodani) return false;
			if (TerminDodani2 != b.TerminDodani2) return false;
			if (TypDopravyID != b.TypDopravyID) return false;
			if (TypObjednavkyID != b.TypObjednavkyID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			if (!Value1.EqualsNotNull(b.Value1)) return false;
			if (!Value2.EqualsNotNull(b.Value2)) return false;
			if (!Value3.EqualsNotNull(b.Value3)) return false;
			if (ZpusobDodaniID != b.ZpusobDodaniID) return false;
			return true;
		}

		/// <summary>
		/// The data manager given here serves every lookup and child query of this object.
		/// </summary>
		public ObjednavkaEx(IDataManager dataSource) { DataSource = dataSource; }
	}//ObjednavkaEx
} //namespace ME.EShop.DataEx
