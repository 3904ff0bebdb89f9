/*
 * Maps one row of the RestauraceTypyJidel table (ID, Nazev, Poradi) to an object and back.
 * ReadFrom fills it from a SqlDataReader. SetValue sets one column by name from a value, and
 * SetImportValue does the same from exported text. SaveToDict writes the columns into a dictionary
 * for saving. SqlToTextBuilder writes the same columns straight from a reader, in the order given
 * by SqlToTextBuilderHeader. The dishes belonging to a type are fetched through DataSource by this
 * row's ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Text;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx
{	
	public class RestauraceTypJidla : BaseDataObjectEx<RestauraceTypJidla>
	{		
		public const string TABLE_NAME = "RestauraceTypyJidel";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			this.ID = rd.GetInt32("ID");
			this.Nazev = rd.GetString("Nazev");
			this.Poradi = rd.GetInt32("Poradi");
			// ReadFromFinish runs only after every column has been assigned, so it sees the fully
			// loaded row.
			this.ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID":
					this.ID = objValue.ToIntOrDefault();
					break;
				case "Nazev":
					// The as cast yields null for a non-string value instead of throwing.
					this.Nazev = objValue as string;
					break;
				case "Poradi":
					this.Poradi = objValue.ToIntOrDefault();
					break;							
			}
		}
		
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = this.Nazev;
			dict["Poradi"] = this.Poradi;

			// Without bSaveID the dictionary holds only Nazev and Poradi, so the key is left out
			// of what is saved.
			if (bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// Values are appended in the same order as SqlToTextBuilderHeader, and the two must
			// change together.
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}

		public const string SqlToTextBuilderHeader = "ID;Nazev;Poradi";
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID":
					this.ID = strValue.ToIntOrDefault();
					break;
				case "Nazev":
					this.Nazev = Utils.ToStringFromExport(strValue);
					break;
				case "Poradi":
					this.Poradi = strValue.ToIntOrDefault();
					break;							
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{"ID","Nazev","Poradi"};
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		
		protected string _strNazev;
		public const int Nazev_MaxLength = 150;
		public virtual string Nazev
		{
			get { return _strNazev; }
			set{
				// The length is checked against Nazev_MaxLength (150) before the field is stored.
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		public virtual int Poradi { get; set; }
		public override string NazevDoComba => Nazev;
		
		/// <summary>
		/// An unsaved row (ID 0 or less) gets an empty array without a query. Otherwise the result
		/// is the RestauraceJidlo rows whose TypJidlaID equals this ID.
		/// </summary>
		public virtual RestauraceJidlo[] Kids_RestauraceJidla { get { return ID > 0 ? DataSource.SelectWhereArray<RestauraceJidlo, int>("TypJidlaID", this.ID, a => a.TypJidlaID) : new RestauraceJidlo[0]; } }
		
		protected override bool IsEmptyRaw
		{
			get
			{
				// The type counts as empty only when both the name and the order value are empty;
				// ID is not considered.
				return Nazev.IsEmpty() && Poradi.IsEmpty();
			}
		}

		public override void CopyTo(RestauraceTypJidla a)
		{
			// Base state is copied first, then the three columns including ID.
			base.CopyToEx(a);
			
			a.ID = this.ID;
			a.Nazev = this.Nazev;
			a.Poradi = this.Poradi;
		}

		public override bool Equals(RestauraceTypJidla b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(RestauraceTypJidla b)
		{
			if (b == null)
				return false;

			if (!base.EqualsEx(b))
				return false;

			if (this.ID != b.ID)
				return false;

			if (!this.Nazev.EqualsNotNull(b.Nazev))
				return false;

			if (this.Poradi != b.Poradi)
				return false;


			return true;
		}
		
		public static GridFormatter GridFormat
		{
			get
			{
				GridFormatter gf = new GridFormatter();
				// The grid shows only the Nazev column and passes Nazev_MaxLength to it.
				gf.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
				return gf;
			}
		}

		public RestauraceTypJidla(IDataManager dataSource) : base(dataSource)
		{
		}
	} //end of class RestauraceTypJidla.generated
} //end of namespace ME.EShop.DataEx
