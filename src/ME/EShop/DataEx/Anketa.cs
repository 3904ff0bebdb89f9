/*
 * Maps three linked tables onto data objects: polls, their answers and the individual votes. Each
 * class reads a row from a SqlDataReader, writes its columns into a dictionary, exports and
 * imports text, copies and compares field by field, and describes its grid columns. A poll owns
 * answers through AnketaID and an answer owns votes through AnketaOdpovedID, and child arrays are
 * queried again on every property read. Each answer stores its own vote count: inserting or
 * deleting a vote changes the parent answer's PocetHlasu and saves it. Poll totals and answer
 * percentages are computed from those stored counts, not from vote rows.
 */
using FentaNex.Data.Sql;
using FentaNex.Net;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using FentaNex.Security.Cryptography;
using ME.EShop.Common;
using ME;
using ME.EShop;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.IO;
using FentaNex.Sys.Globalization;
using System.Drawing;
using System.Windows.Forms;
using FentaNex.Security;
using System.Net;

#pragma warning disable 109

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Ankety
	/// </summary>
	public class Anketa : BaseDataObjectEx<Anketa>
	{
		public const string TABLE_NAME = "Ankety";

		/// <summary>
		/// Column order here matches SqlToTextBuilder and DATA_MEMBER_NAMES, so a column added to
		/// one of the three must be added to the others in the same position.
		/// </summary>
		public const string SqlToTextBuilderHeader = "DatumUzavreni;DatumZalozeni;ID;JeAktivni;OpetovneHlasovaniPoHodinach;Otazka";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			// Columns are read by name, so their order does not matter here, but ReadFromFinish
			// must stay last because it runs after every field is set.
			DatumUzavreni = rd.GetDateTime("DatumUzavreni");
			DatumZalozeni = rd.GetDateTime("DatumZalozeni");
			ID = rd.GetInt32("ID");
			JeAktivni = rd.GetBool("JeAktivni");
			OpetovneHlasovaniPoHodinach = rd.GetInt32("OpetovneHlasovaniPoHodinach");
			Otazka = rd.GetString("Otazka");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			// Dates are parsed with the en-US culture here but with cs-CZ in SetImportValue.
			// Unknown names are ignored without error, and Otazka uses an "as" cast, so a
			// non-string value becomes null.
			switch (strName)
			{
				case "DatumUzavreni": DatumUzavreni = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DatumZalozeni": DatumZalozeni = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "JeAktivni": JeAktivni = objValue.ToBoolOrDefault(false); break;
				case "OpetovneHlasovaniPoHodinach": OpetovneHlasovaniPoHodinach = objValue.ToIntOrDefault(0); break;
				case "Otazka": Otazka = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DatumUzavreni"] = DatumUzavreni;
			dict["DatumZalozeni"] = DatumZalozeni;
			dict["JeAktivni"] = JeAktivni;
			dict["OpetovneHlasovaniPoHodinach"] = OpetovneHlasovaniPoHodinach;
			dict["Otazka"] = Otazka;

			// With bSaveID false the dictionary gets no "ID" key at all, only the data columns.
			if (bSaveID) dict["ID"] = ID;
		}



		public static string[] DATA_MEMBER_NAMES = { "DatumUzavreni", "DatumZalozeni", "ID", "JeAktivni", "OpetovneHlasovaniPoHodinach", "Otazka" };


		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// Fields are written in the same order as SqlToTextBuilderHeader, one call per column.
			rd["DatumUzavreni"].AddDateTime(sb);
			rd["DatumZalozeni"].AddDateTime(sb);
			rd["ID"].AddInt(sb);
			rd["JeAktivni"].AddBool(sb);
			rd["OpetovneHlasovaniPoHodinach"].AddInt(sb);
			rd["Otazka"].AddString(sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				// Import text uses cs-CZ dates and ToStringFromExport for strings, so exported
				// text must use the same conventions to round-trip.
				case "DatumUzavreni": DatumUzavreni = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DatumZalozeni": DatumZalozeni = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "JeAktivni": JeAktivni = strValue.ToBoolOrDefault(false); break;
				case "OpetovneHlasovaniPoHodinach": OpetovneHlasovaniPoHodinach = strValue.ToIntOrDefault(0); break;
				case "Otazka": Otazka = strValue.ToStringFromExport(); break;
			}
		}

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual DateTime DatumUzavreni { get; set; }

		public virtual DateTime DatumZalozeni { get; set; }

		public virtual bool JeAktivni { get; set; }

		public virtual int OpetovneHlasovaniPoHodinach { get; set; }

		public const int Otazka_MaxLength = 500;
		protected string _strOtazka;
		public virtual string Otazka
		{
			get { return _strOtazka; }
			set
			{
				// Every assignment, including those from ReadFrom, SetValue and CopyTo, passes
				// through CheckLength against the 500-character limit before the field is stored.
				Utils__.CheckLength(value, nameof(Otazka), Otazka_MaxLength);
				_strOtazka = value;
			}
		}

		/// <summary>
		/// For a poll with ID 0 or below, this returns an empty array without querying. Otherwise
		/// every read runs a new query, so keep the result in a local variable when it is used more
		/// than once.
		/// </summary>
		public virtual AnketaOdpoved[] Kids_AnketyOdpovedi { get { return ID > 0 ? DataSource.SelectWhereArray<AnketaOdpoved, int>("AnketaID", ID, a => a.AnketaID) : new AnketaOdpoved[0]; } }


		/// <summary>
		/// Je objekt prázdný.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				// True only when all five data fields are empty; ID is not part of the check.
				return DatumUzavreni.IsEmpty() &&
				DatumZalozeni.IsEmpty() &&
				JeAktivni.IsEmpty() &&
				OpetovneHlasovaniPoHodinach.IsEmpty() &&
				Otazka.IsEmpty();
			}
		}

		/// Zkopíruj sebe do <paramref name="a"/>
		public override void CopyTo(Anketa a)
		{
			// CopyToEx runs before the column copies. Otazka is assigned through its setter, so
			// the length check applies to the target as well.
			CopyToEx(a);
			a.DatumUzavreni = DatumUzavreni;
			a.DatumZalozeni = DatumZalozeni;
			a.ID = ID;
			a.JeAktivni = JeAktivni;
			a.OpetovneHlasovaniPoHodinach = OpetovneHlasovaniPoHodinach;
			a.Otazka = Otazka;
		}

		/// <summary>
		/// Přetíží metod object.Equals
		/// </summary>
		/// <param name="b">Objekt pro porovnání</param>
		/// <returns>Jsou objekty identické?</returns>
		public override bool Equals(Anketa b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dataSource">datový zdroj</param>
		public Anketa(IDataManager dataSource) : base(dataSource)
		{
		}

		public override bool EqualsDataEx(Anketa b)
		{
			// A null argument returns false. Base state is compared via EqualsEx before the
			// columns, and strings are compared with EqualsNotNull instead of ==.
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (DatumUzavreni != b.DatumUzavreni) return false;
			if (DatumZalozeni != b.DatumZalozeni) return false;
			if (ID != b.ID) return false;
			if (JeAktivni != b.JeAktivni) return false;
			if (OpetovneHlasovaniPoHodinach != b.OpetovneHlasovaniPoHodinach) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Otazka, b.Otazka)) return false;

			return true;
		}



		/// <summary>Smaže patřičné záznamy, jen tehdy pokud tato entita má nějaké Kids_dependent (jinak je to zbytečné)</summary>
		public override void Delete()
		{
			// Answers are deleted first, each through its own Delete, which also removes that
			// answer's vote rows. Only then is the poll row deleted.
			AnketaOdpoved[] AnketyOdpovedi = Kids_AnketyOdpovedi;
			foreach (AnketaOdpoved a in AnketyOdpovedi) a.Delete();

			DataSource.DeleteRaw(this);
		}

		/// <summary>Sada odpovědí</summary>
		public AnketaOdpoved[] Odpovedi { get { return Kids_AnketyOdpovedi; } }

		/// <summary>Uživatel je omezen v hlasování</summary>
		bool bBlockUser = false;

		/// <summary>Uživatel je omezen v hlasování</summary>
		public bool BlockUser { get { return bBlockUser; } set { bBlockUser = value; } }

		/// <summary>Může hlasovat</summary>
		public bool MuzeHlasovat { get { return JeAktivni && !BlockUser; } }

		/// <summary>počet hlasů celkem</summary>
		public int PocetHlasu
		{
			get
			{
				// Adds the stored PocetHlasu of every answer and counts no vote rows. For answers
				// holding 3, 5 and 0 the result is 8. Each read queries the answers again through
				// Odpovedi.
				int nSum = 0;
				foreach (AnketaOdpoved a in Odpovedi)
					nSum += a.PocetHlasu;
				return nSum;
			}
		}

		public static ME.DataGridEx.GridFormatter GridFormatter
		{
			get
			{
				// Přidání formátů pro grid
				ME.DataGridEx.GridFormatter gridF = new ME.DataGridEx.GridFormatter();
				// Only four columns are shown in the grid. ID and OpetovneHlasovaniPoHodinach have
				// no formatter here; the last argument is the column width.
				gridF.AddColumnFormatter("Otazka", "Otázka", typeof(DataGridTextBoxColumn), 150);
				gridF.AddColumnFormatter("JeAktivni", "Aktivní", typeof(DataGridBoolColumn), 60);
				gridF.AddColumnFormatter("DatumZalozeni", "Datum založení", typeof(DataGridTextBoxColumn), 80);
				gridF.AddColumnFormatter("DatumUzavreni", "Datum uzavření", typeof(DataGridTextBoxColumn), 80);
				return gridF;
			}
		}
	}

	/// <summary>
	/// Ankety - hlasy
	/// </summary>
	public class AnketaHlas : BaseDataObjectEx<AnketaHlas>
	{
		public const string TABLE_NAME = "AnketyHlasy";

		/// <summary>
		/// Must list the same columns in the same order that SqlToTextBuilder writes them.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AnketaOdpovedID;Cookie;DatumHlasovani;ID;IPAdresa";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			AnketaOdpovedID = rd.GetInt32("AnketaOdpovedID");
			Cookie = rd.GetString("Cookie");
			DatumHlasovani = rd.GetDateTime("DatumHlasovani");
			ID = rd.GetInt32("ID");
			IPAdresa = rd.GetString("IPAdresa");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "AnketaOdpovedID": AnketaOdpovedID = objValue.ToIntOrDefault(0); break;
				case "Cookie": Cookie = objValue as string; break;
				case "DatumHlasovani": DatumHlasovani = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "IPAdresa": IPAdresa = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// The foreign key goes through NullifyZero, as every foreign key in these classes
			// does.
			dict["AnketaOdpovedID"] = AnketaOdpovedID.NullifyZero();
			dict["Cookie"] = Cookie;
			dict["DatumHlasovani"] = DatumHlasovani;
			dict["IPAdresa"] = IPAdresa;

			if (bSaveID) dict["ID"] = ID;
		}



		public static string[] DATA_MEMBER_NAMES = { "AnketaOdpovedID", "Cookie", "DatumHlasovani", "ID", "IPAdresa" };


		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			rd["AnketaOdpovedID"].AddInt(sb);
			rd["Cookie"].AddString(sb);
			rd["DatumHlasovani"].AddDateTime(sb);
			rd["ID"].AddInt(sb);
			rd["IPAdresa"].AddString(sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "AnketaOdpovedID": AnketaOdpovedID = strValue.ToIntOrDefault(0); break;
				case "Cookie": Cookie = strValue.ToStringFromExport(); break;
				case "DatumHlasovani": DatumHlasovani = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "IPAdresa": IPAdresa = strValue.ToStringFromExport(); break;
			}
		}

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int AnketaOdpovedID { get; set; }

		public const int Cookie_MaxLength = 20;
		protected string _strCookie;
		public virtual string Cookie
		{
			get { return _strCookie; }
			set
			{
				// Cookie is limited to 20 characters and IPAdresa to 24, both checked on every
				// assignment.
				Utils__.CheckLength(value, nameof(Cookie), Cookie_MaxLength);
				_strCookie = value;
			}
		}

		public virtual DateTime DatumHlasovani { get; set; }

		public const int IPAdresa_MaxLength = 24;
		protected string _strIPAdresa;
		public virtual string IPAdresa
		{
			get { return _strIPAdresa; }
			set
			{
				Utils__.CheckLength(value, nameof(IPAdresa), IPAdresa_MaxLength);
				_strIPAdresa = value;
			}
		}

		/// <summary>
		/// The getter queries the answer by ID on every read. The setter stores only the ID, and
		/// null becomes 0.
		/// </summary>
		public virtual AnketaOdpoved AnketaOdpoved { get { return DataSource.SelectByID<AnketaOdpoved>(AnketaOdpovedID); } set { AnketaOdpovedID = value == null ? 0 : value.ID; } }

		/// <summary>
		/// Je objekt prázdný.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return AnketaOdpovedID.IsEmpty() &&
				Cookie.IsEmpty() &&
				DatumHlasovani.IsEmpty() &&
				IPAdresa.IsEmpty();
			}
		}

		/// Zkopíruj sebe do <paramref name="a"/>
		public override void CopyTo(AnketaHlas a)
		{
			CopyToEx(a);
			a.AnketaOdpovedID = AnketaOdpovedID;
			a.Cookie = Cookie;
			a.DatumHlasovani = DatumHlasovani;
			a.ID = ID;
			a.IPAdresa = IPAdresa;
		}

		/// <summary>
		/// Přetíží metod object.Equals
		/// </summary>
		/// <param name="b">Objekt pro porovnání</param>
		/// <returns>Jsou objekty identické?</returns>
		public override bool Equals(AnketaHlas b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dataSource">datový zdroj</param>
		public AnketaHlas(IDataManager dataSource) : base(dataSource)
		{
		}

		public override bool EqualsDataEx(AnketaHlas b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (AnketaOdpovedID != b.AnketaOdpovedID) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Cookie, b.Cookie)) return false;
			if (DatumHlasovani != b.DatumHlasovani) return false;
			if (ID != b.ID) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(IPAdresa, b.IPAdresa)) return false;

			return true;
		}



		public static ME.DataGridEx.GridFormatter GridFormatter
		{
			get
			{
				// Přidání formátů pro grid
				ME.DataGridEx.GridFormatter gridF = new ME.DataGridEx.GridFormatter();
				gridF.AddColumnFormatter("IPAdresa", "IP adresa", typeof(DataGridTextBoxColumn), 120);
				gridF.AddColumnFormatter("Cookie", "Cookie", typeof(DataGridTextBoxColumn), 150);
				gridF.AddColumnFormatter("DatumHlasovani", "Datum hlasování", typeof(DataGridTextBoxColumn), 80);
				return gridF;
			}
		}



		public override void Insert()
		{
			// The vote row is written first. The parent answer is then loaded, its stored count
			// raised by one (4 becomes 5) and saved in a second, separate write.
			DataSource.InsertRaw(this);

			AnketaOdpoved ao = AnketaOdpoved;
			ao.PocetHlasu++;
			ao.Update();
		}

		public override void Update()
		{
			// Only this row is written. If AnketaOdpovedID has changed, neither answer's
			// PocetHlasu is adjusted.
			DataSource.UpdateRaw(this);
		}

		public override void Delete()
		{
			// The parent answer is loaded while the vote row still exists. After the row is
			// deleted, the answer's count is lowered by one and saved.
			AnketaOdpoved ao = AnketaOdpoved;
			DataSource.DeleteRaw(this);
			ao.PocetHlasu--;
			ao.Update();
		}
	}

	/// <summary>
	/// Ankety - odpovědi
	/// </summary>
	public class AnketaOdpoved : BaseDataObjectEx<AnketaOdpoved>
	{
		public const string TABLE_NAME = "AnketyOdpovedi";

		public const string SqlToTextBuilderHeader = "AnketaID;Barva;ID;Odpoved;PocetHlasu;Poradi";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			AnketaID = rd.GetInt32("AnketaID");
			Barva = rd.GetString("Barva");
			ID = rd.GetInt32("ID");
			Odpoved = rd.GetString("Odpoved");
			PocetHlasu = rd.GetInt32("PocetHlasu");
			Poradi = rd.GetInt32("Poradi");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "AnketaID": AnketaID = objValue.ToIntOrDefault(0); break;
				case "Barva": Barva = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "Odpoved": Odpoved = objValue as string; break;
				case "PocetHlasu": PocetHlasu = objValue.ToIntOrDefault(0); break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(0); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// The foreign key goes through NullifyZero, while PocetHlasu and Poradi are stored as
			// plain integers, so 0 stays 0.
			dict["AnketaID"] = AnketaID.NullifyZero();
			dict["Barva"] = Barva;
			dict["Odpoved"] = Odpoved;
			dict["PocetHlasu"] = PocetHlasu;
			dict["Poradi"] = Poradi;

			if (bSaveID) dict["ID"] = ID;
		}



		public static string[] DATA_MEMBER_NAMES = { "AnketaID", "Barva", "ID", "Odpoved", "PocetHlasu", "Poradi" };


		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			rd["AnketaID"].AddInt(sb);
			rd["Barva"].AddString(sb);
			rd["ID"].AddInt(sb);
			rd["Odpoved"].AddString(sb);
			rd["PocetHlasu"].AddInt(sb);
			rd["Poradi"].AddInt(sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "AnketaID": AnketaID = strValue.ToIntOrDefault(0); break;
				case "Barva": Barva = strValue.ToStringFromExport(); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "Odpoved": Odpoved = strValue.ToStringFromExport(); break;
				case "PocetHlasu": PocetHlasu = strValue.ToIntOrDefault(0); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(0); break;
			}
		}

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int AnketaID { get; set; }

		public const int Barva_MaxLength = 10;
		protected string _strBarva;
		public virtual string Barva
		{
			get { return _strBarva; }
			set
			{
				Utils__.CheckLength(value, nameof(Barva), Barva_MaxLength);
				_strBarva = value;
			}
		}

		public const int Odpoved_MaxLength = 500;
		protected string _strOdpoved;
		public virtual string Odpoved
		{
			get { return _strOdpoved; }
			set
			{
				Utils__.CheckLength(value, nameof(Odpoved), Odpoved_MaxLength);
				_strOdpoved = value;
			}
		}

		public virtual int PocetHlasu { get; set; }

		public virtual int Poradi { get; set; }

		public virtual Anketa Anketa { get { return DataSource.SelectByID<Anketa>(AnketaID); } set { AnketaID = value == null ? 0 : value.ID; } }

		/// <summary>
		/// An unsaved answer (ID 0 or below) gets an empty array without a query. Otherwise each
		/// read queries the vote rows again.
		/// </summary>
		public virtual AnketaHlas[] Kids_AnketyHlasy { get { return ID > 0 ? DataSource.SelectWhereArray<AnketaHlas, int>("AnketaOdpovedID", ID, a => a.AnketaOdpovedID) : new AnketaHlas[0]; } }


		/// <summary>
		/// Je objekt prázdný.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return AnketaID.IsEmpty() &&
				Barva.IsEmpty() &&
				Odpoved.IsEmpty() &&
				PocetHlasu.IsEmpty() &&
				Poradi.IsEmpty();
			}
		}

		/// Zkopíruj sebe do <paramref name="a"/>
		public override void CopyTo(AnketaOdpoved a)
		{
			CopyToEx(a);
			a.AnketaID = AnketaID;
			a.Barva = Barva;
			a.ID = ID;
			a.Odpoved = Odpoved;
			a.PocetHlasu = PocetHlasu;
			a.Poradi = Poradi;
		}

		/// <summary>
		/// Přetíží metod object.Equals
		/// </summary>
		/// <param name="b">Objekt pro porovnání</param>
		/// <returns>Jsou objekty identické?</returns>
		public override bool Equals(AnketaOdpoved b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dataSource">datový zdroj</param>
		public AnketaOdpoved(IDataManager dataSource) : base(dataSource)
		{
			// Assigning Color writes Barva through ColorNETToHTML, so every new answer starts with
			// blue. ReadFrom, SetValue or SetImportValue then overwrite Barva with stored data.
			Color = System.Drawing.Color.Blue;
		}

		public override bool EqualsDataEx(AnketaOdpoved b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (AnketaID != b.AnketaID) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Barva, b.Barva)) return false;
			if (ID != b.ID) return false;
			if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Odpoved, b.Odpoved)) return false;
			if (PocetHlasu != b.PocetHlasu) return false;
			if (Poradi != b.Poradi) return false;

			return true;
		}


		/// <summary>
		/// Barva odpovědi
		/// </summary>
		public System.Drawing.Color Color
		{
			get
			{
				// Barva is converted on each read; nothing is cached, so Color and Barva always
				// agree.
				return ME.Editor.Colors.ColorHTMLToNET(Barva);
			}
			set
			{
				Barva = ME.Editor.Colors.ColorNETToHTML(value);
			}
		}

		/// <summary>procenta</summary>
		public decimal PocetHlasuProcent
		{
			get
			{
				// With no votes this returns 0 without loading the poll. Otherwise it divides by
				// the poll's summed count: 3 votes out of 12 gives 300 / 12 = 25.
				if (PocetHlasu == 0) return 0;
				return (100 * PocetHlasu) / (decimal)Anketa.PocetHlasu;
			}
		}

		/// <summary>procenta</summary>
		public decimal PocetHlasuProcent_2
		{
			get
			{
				// Math.Round without a mode uses banker's rounding, to two decimals: 1 of 3 votes
				// gives 33.333… and then 33.33.
				return Math.Round(PocetHlasuProcent, 2);
			}
		}

		/// <summary>procenta</summary>
		public int PocetHlasuProcent_0
		{
			get
			{
				// The unrounded percentage is passed to Obj.Round0 and the result cast to int.
				return (int)Obj.Round0(PocetHlasuProcent);
			}
		}


		public override void Insert()
		{
			// Unlike AnketaHlas.Insert, this writes only the row and touches no counters.
			DataSource.InsertRaw(this);
		}

		public override void Update()
		{
			DataSource.UpdateRaw(this);
		}

		/// <summary>Smaže patřičné záznamy, jen tehdy pokud tato entita má nějaké Kids_dependent (jinak je to zbytečné)</summary>
		public override void Delete()
		{
			AnketaHlas[] AnketyHlasy = Kids_AnketyHlasy;
			// Votes are removed with DeleteRaw instead of AnketaHlas.Delete, so no per-vote
			// decrement and save of this answer runs before the answer row itself is deleted.
			foreach (AnketaHlas a in AnketyHlasy) DataSource.DeleteRaw(a);

			DataSource.DeleteRaw(this);
		}



		public static ME.DataGridEx.GridFormatter GridFormatter
		{
			get
			{
				// Přidání formátů pro grid
				ME.DataGridEx.GridFormatter gridF = new ME.DataGridEx.GridFormatter();
				// The grid shows the answer text, its stored vote count and its order. Barva and
				// AnketaID get no column.
				gridF.AddColumnFormatter("Odpoved", "Odpověď", typeof(DataGridTextBoxColumn), 150);
				gridF.AddColumnFormatter("PocetHlasu", "Počet hlasů", typeof(DataGridTextBoxColumn), 60);
				gridF.AddColumnFormatter("Poradi", "Pořadí", typeof(DataGridTextBoxColumn), 80);
				return gridF;
			}
		}
	}
}
