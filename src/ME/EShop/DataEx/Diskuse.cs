/*
 * Maps one discussion to a row of the Diskuse table, which holds only an ID and a name. The row is
 * filled from a SqlDataReader, by name through SetValue or SetImportValue, or by CopyTo, and is
 * written back through SaveToDict. A discussion holds no posts itself: Kids_DiskusniPrispevky
 * queries them by DiskuseID, and Prispevky and PosledniPrispevek hand the lookup to static
 * DiskusniPrispevek helpers. PosledniPrispevky trims the helper's result to a maximum count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Security.Cryptography;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Web;
using FentaNex.Drawing;


namespace ME.EShop.DataEx
{
	/// <summary>
	/// Discussion forum; its posts point to it through DiskuseID.
	/// </summary>
	public class Diskuse : BaseDataObjectEx<Diskuse>
	{
		public const string TABLE_NAME = "Diskuse";
		public override string DBTableName { get { return TABLE_NAME; } }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "Nazev":
					// A value that is not a string, such as a number, sets Nazev to null rather
					// than being converted.
					Nazev = objValue as string;
					break;
			}
		}
		
		public const string SqlToTextBuilderHeader = "ID;Nazev";
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;
			// The ID is written only on request, so callers can leave the key out, for example
			// when the database is to assign it.
			if (bSaveID)
				dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {"ID", "Nazev"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// Limit of 100 characters, stricter than the 250 used by the other records.
		/// </summary>
		public const int Nazev_MaxLength = 100;
		protected string _strNazev;
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				// Runs on every assignment, including ReadFrom, SetValue, SetImportValue and
				// CopyTo, so a name longer than 100 characters is checked wherever it comes from.
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual DiskusniPrispevek[] Kids_DiskusniPrispevky
		{
			// Only a saved record (ID above 0) queries the database; an unsaved one gets an empty
			// array.
			get { return ID > 0 ? DataSource.SelectWhereArray<DiskusniPrispevek, int>("DiskuseID", ID, a => a.DiskuseID) : new DiskusniPrispevek[0]; }
		}
		
		protected override bool IsEmptyRaw
		{
			get
			{
				return Nazev.IsEmpty();
			}
		}

		public override void CopyTo(Diskuse a)
		{
			CopyToEx(a);
			
			a.ID = ID;
			a.Nazev = Nazev;
		}

		public override bool Equals(Diskuse b) { return this.EqualsDataEx(b); }
		public override bool EqualsDataEx(Diskuse b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			
			return true;
		}
			
		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter formatt = new GridFormatter();
				// Defines the one grid column, Nazev, with a width of 150.
				formatt.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
				return formatt;
			}
		}

		public DiskusniPrispevek[] Prispevky
		{
			get
			{
				return DiskusniPrispevek.PrispevkyPodleData(this, DataSource);
			}
		}

		/// <summary>
		/// Loads every post just to count them.
		/// </summary>
		public int PocetPrispevku { get { return Kids_DiskusniPrispevky.Length; } }

		public DateTime PosledniPrispevekDatum
		{
			get
			{
				DiskusniPrispevek a = PosledniPrispevek;
				// With no post, DateTime.MinValue is returned, so callers must treat that value as
				// "no posts yet".
				if (a != null)
					return a.Vytvoreno;
				else
					return DateTime.MinValue;
			}
		}
		
		public DiskusniPrispevek PosledniPrispevek
		{
			get
			{
				return DiskusniPrispevek.PosledniPrispevek(this, DataSource);
			}
		}
		
		public Diskuse(IDataManager dataSource) : base(dataSource) { }
		
		/// <summary>
		/// Returns the first nMax posts in the order PrispevkyPodleData gives them; "last" holds
		/// only if that order is newest first.
		/// </summary>
		public DiskusniPrispevek[] PosledniPrispevky(int nMax)
		{
			// Each read of Prispevky runs a new query through
			// DiskusniPrispevek.PrispevkyPodleData.
			DiskusniPrispevek[] arrPrisp = Prispevky;
			// When there are fewer than nMax posts the same array is returned, not a copy.
			if (arrPrisp.Length < nMax)
				return arrPrisp; // vse
			
			// With 5 posts and nMax 3, a new array holds posts 0 to 2; with exactly 3 posts, all 3
			// are copied into a new array.
			DiskusniPrispevek[] arrPrispRet = new DiskusniPrispevek[nMax];
			for (int ii = 0; ii < nMax; ii++)
				arrPrispRet[ii] = arrPrisp[ii];
			
			return arrPrispRet;
		}
	}
}
