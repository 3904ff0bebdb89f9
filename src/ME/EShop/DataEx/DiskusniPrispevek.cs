/*
 * Maps one row of the DiskusniPrispevky table to an object and back. ReadFrom fills the properties
 * from a SqlDataReader. SetValue and SetImportValue assign single columns by name, from objects or
 * from exported text. SaveToDict writes the columns into a dictionary, and SqlToTextBuilder writes
 * a reader row straight to a TextBuilder. Every path assigns strings through the properties, so
 * the length checks against the *_MaxLength constants always run. Linked rows (author, discussion,
 * parent, child posts, images) are queried through DataSource each time a navigation property is
 * read, and Delete removes the image links before the row itself.
 */
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using ME.EShop.Common;
using ME.DataGridEx;

namespace ME.EShop.DataEx
{
	public class DiskusniPrispevek : BaseDataObjectEx<DiskusniPrispevek>
	{
		public const string TABLE_NAME = "DiskusniPrispevky";
		/// <summary>
		/// Column order here must match the order in which SqlToTextBuilder writes values and the
		/// order of DATA_MEMBER_NAMES, so keep all three in step when adding a column.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AutorCustomerID;DiskuseID;Email;ID;IPAdresaAutora;Jmeno;Nadpis;ParentID;Prispevek;Vytvoreno;Web";
		public const int Email_MaxLength = 150;
		public const int IPAdresaAutora_MaxLength = 16;
		public const int Jmeno_MaxLength = 150;
		public const int Nadpis_MaxLength = 200;
		public const int Prispevek_MaxLength = 1000;
		public const int Web_MaxLength = 150;
		
		/// <summary>
		/// Only the string columns have backing fields, because their setters must run the length
		/// check before storing.
		/// </summary>
		protected string _strEmail;
		protected string _strIPAdresaAutora;
		protected string _strJmeno;
		protected string _strNadpis;
		protected string _strPrispevek;
		protected string _strWeb;
		
		public override string DBTableName { get { return TABLE_NAME; } }
		
		/// <summary>
		/// Columns are read by name, so column order in the query does not matter. ReadFromFinish
		/// is called last, after every property is assigned.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			AutorCustomerID = rd.GetInt32("AutorCustomerID");
			DiskuseID = rd.GetInt32("DiskuseID");
			Email = rd.GetString("Email");
			ID = rd.GetInt32("ID");
			IPAdresaAutora = rd.GetString("IPAdresaAutora");
			Jmeno = rd.GetString("Jmeno");
			Nadpis = rd.GetString("Nadpis");
			ParentID = rd.GetInt32("ParentID");
			Prispevek = rd.GetString("Prispevek");
			Vytvoreno = rd.GetDateTime("Vytvoreno");
			Web = rd.GetString("Web");
			
			ReadFromFinish();
		}
		
		/// <summary>
		/// Unknown column names fall through the switch and are ignored. For string columns, "as
		/// string" turns any non-string value into null. Vytvoreno is parsed here with the en-US
		/// culture, while SetImportValue uses cs-CZ.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "AutorCustomerID": AutorCustomerID = objValue.ToIntOrDefault(); break;
			case "DiskuseID": DiskuseID = objValue.ToIntOrDefault(); break;
			case "Email": Email = objValue as string; break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "IPAdresaAutora": IPAdresaAutora = objValue as string; break;
			case "Jmeno": Jmeno = objValue as string; break;
			case "Nadpis": Nadpis = objValue as string; break;
			case "ParentID": ParentID = objValue.ToIntOrDefault(); break;
			case "Prispevek": Prispevek = objValue as string; break;
			case "Vytvoreno": Vytvoreno = objValue.ToDateTimeOrDefault(Culture.enUS); break;
			case "Web": Web = objValue as string; break;
			}
		}
		
		/// <summary>
		/// The foreign key integers pass through NullifyZero(true) before storing, while strings
		/// and Vytvoreno are stored as they are. ID is written only when bSaveID is true; otherwise
		/// the dictionary gets no ID key at all.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["AutorCustomerID"] = AutorCustomerID.NullifyZero(true);
			dict["DiskuseID"] = DiskuseID.NullifyZero(true);
			dict["Email"] = Email;
			dict["IPAdresaAutora"] = IPAdresaAutora;
			dict["Jmeno"] = Jmeno;
			dict["Nadpis"] = Nadpis;
			dict["ParentID"] = ParentID.NullifyZero(true);
			dict["Prispevek"] = Prispevek;
			dict["Vytvoreno"] = Vytvoreno;
			dict["Web"] = Web;
			
			if (bSaveID) dict["ID"] = ID;
		}
		
		/// <summary>
		/// Static, because it copies raw reader values without building an object; the calls must
		/// stay in SqlToTextBuilderHeader order (AutorCustomerID first, Web last).
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["AutorCustomerID"], sb);
			Utils.AddInt(rd["DiskuseID"], sb);
			Utils.AddString(rd["Email"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["IPAdresaAutora"], sb);
			Utils.AddString(rd["Jmeno"], sb);
			Utils.AddString(rd["Nadpis"], sb);
			Utils.AddInt(rd["ParentID"], sb);
			Utils.AddString(rd["Prispevek"], sb);
			Utils.AddDateTime(rd["Vytvoreno"], sb);
			Utils.AddString(rd["Web"], sb);
		}
		
		/// <summary>
		/// Counterpart of SqlToTextBuilder for re-importing text. Strings go through
		/// Utils.ToStringFromExport, and the date is parsed with the cs-CZ culture. Names not
		/// listed are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "AutorCustomerID": AutorCustomerID = strValue.ToIntOrDefault(); break;
			case "DiskuseID": DiskuseID = strValue.ToIntOrDefault(); break;
			case "Email": Email = Utils.ToStringFromExport(strValue); break;
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "IPAdresaAutora": IPAdresaAutora = Utils.ToStringFromExport(strValue); break;
			case "Jmeno": Jmeno = Utils.ToStringFromExport(strValue); break;
			case "Nadpis": Nadpis = Utils.ToStringFromExport(strValue); break;
			case "ParentID": ParentID = strValue.ToIntOrDefault(); break;
			case "Prispevek": Prispevek = Utils.ToStringFromExport(strValue); break;
			case "Vytvoreno": Vytvoreno = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
			case "Web": Web = Utils.ToStringFromExport(strValue); break;
			}
		}
		
		
		#region Properties
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		public virtual int AutorCustomerID { get; set; }
		public virtual int DiskuseID { get; set; }
		public virtual string Email { get { return _strEmail; } set { Utils__.CheckLength(value, "Email", Email_MaxLength); _strEmail = value; } }
		public virtual string IPAdresaAutora { get { return _strIPAdresaAutora; } set { Utils__.CheckLength(value, "IPAdresaAutora", IPAdresaAutora_MaxLength); _strIPAdresaAutora = value; } }
		public virtual string Jmeno { get { return _strJmeno; } set { Utils__.CheckLength(value, "Jmeno", Jmeno_MaxLength); _strJmeno = value; } }
		public virtual string Nadpis { get { return _strNadpis; } set { Utils__.CheckLength(value, "Nadpis", Nadpis_MaxLength); _strNadpis = value; } }
		public virtual int ParentID { get; set; }
		public virtual string Prispevek { get { return _strPrispevek; } set { Utils__.CheckLength(value, "Prispevek", Prispevek_MaxLength); _strPrispevek = value; } }
		public virtual DateTime Vytvoreno { get; set; }
		public virtual string Web { get { return _strWeb; } set { Utils__.CheckLength(value, "Web", Web_MaxLength); _strWeb = value; } }
		/// <summary>
		/// Each read runs a new SelectByID on DataSource; assigning null stores 0 in
		/// AutorCustomerID. The next two properties follow the same rule.
		/// </summary>
		public virtual Customer AutorCustomer { get { return DataSource.SelectByID<Customer>(AutorCustomerID); } set { AutorCustomerID = value != null ? value.ID : 0; } }
		public virtual Diskuse Diskuse { get { return DataSource.SelectByID<Diskuse>(DiskuseID); } set { DiskuseID = value != null ? value.ID : 0; } }
		public virtual DiskusniPrispevek Parent { get { return DataSource.SelectByID<DiskusniPrispevek>(ParentID); } set { ParentID = value != null ? value.ID : 0; } }
		/// <summary>
		/// For an unsaved record (ID 0 or less) an empty array is returned without querying;
		/// otherwise images are selected by DiskusniPrispevekID equal to this ID.
		/// </summary>
		public virtual DiskusniPrispevekImage[] Kids_DiskusniPrispevekImage { get { return ID > 0 ? DataSource.SelectWhereArray<DiskusniPrispevekImage, int>("DiskusniPrispevekID", ID, a => a.DiskusniPrispevekID) : new DiskusniPrispevekImage[0]; } }
		/// <summary>
		/// Child posts are those whose ParentID equals this ID, with the same empty-array rule for
		/// ID &lt;= 0.
		/// </summary>
		public virtual DiskusniPrispevek[] Kids_DiskusniPrispevky { get { return ID > 0 ? DataSource.SelectWhereArray<DiskusniPrispevek, int>("ParentID", ID, a => a.ParentID) : new DiskusniPrispevek[0]; } }
		
		#endregion
		
		protected override bool IsEmptyRaw { get {
			// True only when every data column is empty; ID is not part of the test.
			return AutorCustomerID.IsEmpty() && DiskuseID.IsEmpty() && Email.IsEmpty() && IPAdresaAutora.IsEmpty() && Jmeno.IsEmpty() && Nadpis.IsEmpty() && ParentID.IsEmpty() && Prispevek.IsEmpty() && Vytvoreno.IsEmpty() && Web.IsEmpty();
		} }
		
		/// <summary>
		/// CopyToEx runs first, then every column including ID is copied through the setters, so
		/// the target re-runs the length checks.
		/// </summary>
		public override void CopyTo(DiskusniPrispevek a)
		{
			CopyToEx(a);
			a.AutorCustomerID = AutorCustomerID;
			a.DiskuseID = DiskuseID;
			a.Email = Email;
			a.ID = ID;
			a.IPAdresaAutora = IPAdresaAutora;
			a.Jmeno = Jmeno;
			a.Nadpis = Nadpis;
			a.ParentID = ParentID;
			a.Prispevek = Prispevek;
			a.Vytvoreno = Vytvoreno;
			a.Web = Web;
		}
		
		public override bool Equals(DiskusniPrispevek b) { return EqualsDataEx(b); }
		
		/// <summary>
		/// Unlike IsEmptyRaw, equality also compares ID, so two posts with the same content but
		/// different IDs are not equal.
		/// </summary>
		public override bool EqualsDataEx(DiskusniPrispevek b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (AutorCustomerID != b.AutorCustomerID) return false;
			if (DiskuseID != b.DiskuseID) return false;
			if (!Email.EqualsNotNull(b.Email)) return false;
			if (ID != b.ID) return false;
			if (!IPAdresaAutora.EqualsNotNull(b.IPAdresaAutora)) return false;
			if (!Jmeno.EqualsNotNull(b.Jmeno)) return false;
			if (!Nadpis.EqualsNotNull(b.Nadpis)) return false;
			if (ParentID != b.ParentID) return false;
			if (!Prispevek.EqualsNotNull(b.Prispevek)) return false;
			if (Vytvoreno != b.Vytvoreno) return false;
			if (!Web.EqualsNotNull(b.Web)) return false;
			return true;
		}
		
		
		/// <summary>Vraci poslední příspěvek</summary>
		public static DiskusniPrispevek PosledniPrispevek(Diskuse diskuse, IDataManager dataSource)
		{
			DiskusniPrispevek[] a = PrispevkyPodleData(diskuse, dataSource);
			
			// The array is sorted newest first, so index 0 is the latest post; an empty discussion
			// gives null.
			return (a.Length == 0) ? null : a[0];
		}
		
		/// <summary>Vraci příspěvky diskuse podle data sestupně</summary>
		public static DiskusniPrispevek[] PrispevkyPodleData(Diskuse diskuse, IDataManager dataSource)
		{
			// Loads all posts of the discussion and sorts them in memory by Vytvoreno, descending.
			// A null diskuse throws on diskuse.ID.
			return dataSource.SelectWhere<DiskusniPrispevek, int>("DiskuseID", diskuse.ID, p => p.DiskuseID).GetSortDesc(p => p.Vytvoreno).ToArray();
		}
		
		public static void FillDataGridView(DataGridView dataGrid, DiskusniPrispevek[] arrData)
		{
			// Columns must be added between EnterDesignMode and FinishDesignMode. The object
			// column carries the post instance itself for later lookup.
			dataGrid.EnterDesignMode();
			dataGrid.AddTextColumn("Nadpis", "Nadpis", 150);
			dataGrid.AddTextColumn("Prispevek", "Prispevek", 250);
			dataGrid.AddDateTimeColumn("Vytvoreno", "Vytvořeno", 80);
			dataGrid.AddTextColumn("IPAdresaAutora", "IP adresa", 250);
			dataGrid.AddObjectColumn(typeof(DiskusniPrispevek));
			
			// The cast relies on array covariance, so the post array is passed without copying.
			dataGrid.AddDataArray((object[])arrData);
			dataGrid.FinishDesignMode();
		}
		
		/// <summary>
		/// Builds a new array on every read by collecting the Image of each link that FindImages
		/// returns for this post.
		/// </summary>
		public ImageOriginal[] Images { get {
			ArrayList list = new ArrayList();
			foreach (DiskusniPrispevekImage img in DiskusniPrispevekImage.FindImages(this))
				list.Add(img.Image);
			return list.ToArray(typeof(ImageOriginal)) as ImageOriginal[];
		} }
		
		/// <summary>IP adresa autora se skrytou první a poslední částí</summary>
		public string IPAdresaSafe { get {
			string s = IPAdresaAutora;
			// A missing address stays null instead of being masked.
			if (s == null) return null;
			
			int i = s.IndexOf('.');
			if (i > 0) s = "*" + s.Substring(i);
			// Continuing the example, the last dot in "*.168.1.10" cuts off "10", giving
			// "*.168.1.*".
			i = s.LastIndexOf('.');
			if (i > 0) s = s.Substring(0, i) + ".*";
			return s;
		} }
		
		public DiskusniPrispevek(IDataManager dataSource) : base(dataSource)
		{
		}
		
		public void AddImage(ImageOriginal image)
		{
			DiskusniPrispevekImage.Create(this, image);
		}
		
		public void RemoveImage(ImageOriginal image)
		{
			DiskusniPrispevekImage.Delete(this, image);
		}
		
		/// <summary>
		/// Images is read once before the loop, so the image links are removed by
		/// DiskusniPrispevekImage.Delete before base.Delete removes the post row.
		/// </summary>
		public override void Delete()
		{
			foreach (ImageOriginal image in Images)
				DiskusniPrispevekImage.Delete(this, image);
			base.Delete();
		}
		
		/// <summary>
		/// Same names and order as SqlToTextBuilderHeader; DataMemberNames returns this shared
		/// array.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"AutorCustomerID",
			"DiskuseID",
			"Email",
			"ID",
			"IPAdresaAutora",
			"Jmeno",
			"Nadpis",
			"ParentID",
			"Prispevek",
			"Vytvoreno",
			"Web",
		};
		
	}
	
}
