/*
 * Maps rows of the Doplnek table. Each row links a Produkt to a SkupinaDoplnku by their IDs and
 * uses the same read, set, save, export and import members as the other data objects. Static
 * helpers find a link by group and product, add it only when none exists, and delete it when one
 * does. As long as links are created through AddDoplnek, each group–product pair is stored at most
 * once.
 */
#pragma warning disable
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using FentaNex.Text;
using ME.EShop.Common;
using ME.DataGridEx;

namespace ME.EShop.DataEx
{
	public class Doplnek : BaseDataObjectEx<Doplnek>
	{
		public const string TABLE_NAME = "Doplnek";
		/// <summary>
		/// Order must match SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;ProduktID;SkupinaDoplnkuID";
		
		public override string DBTableName { get { return TABLE_NAME; } }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ProduktID = rd.GetInt32("ProduktID");
			SkupinaDoplnkuID = rd.GetInt32("SkupinaDoplnkuID");
			
			ReadFromFinish();
		}
		
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "ProduktID": ProduktID = objValue.ToIntOrDefault(); break;
			case "SkupinaDoplnkuID": SkupinaDoplnkuID = objValue.ToIntOrDefault(); break;
			}
		}
		
		/// <summary>
		/// Both keys pass through NullifyZero(true). ID is added only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ProduktID"] = ProduktID.NullifyZero(true);
			dict["SkupinaDoplnkuID"] = SkupinaDoplnkuID.NullifyZero(true);
			
			if (bSaveID) dict["ID"] = ID;
		}
		
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ProduktID"], sb);
			Utils.AddInt(rd["SkupinaDoplnkuID"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "ProduktID": ProduktID = strValue.ToIntOrDefault(); break;
			case "SkupinaDoplnkuID": SkupinaDoplnkuID = strValue.ToIntOrDefault(); break;
			}
		}
		
		
		#region Properties
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		public virtual int ProduktID { get; set; }
		public virtual int SkupinaDoplnkuID { get; set; }
		/// <summary>
		/// Each read queries DataSource by ProduktID, and assigning null stores 0; SkupinaDoplnku
		/// below works the same way.
		/// </summary>
		public virtual Produkt Produkt { get { return DataSource.SelectByID<Produkt>(ProduktID); } set { ProduktID = value != null ? value.ID : 0; } }
		public virtual SkupinaDoplnku SkupinaDoplnku { get { return DataSource.SelectByID<SkupinaDoplnku>(SkupinaDoplnkuID); } set { SkupinaDoplnkuID = value != null ? value.ID : 0; } }
		
		#endregion
		
		protected override bool IsEmptyRaw { get {
			// A link counts as empty only when both foreign keys are empty; ID is ignored.
			return ProduktID.IsEmpty() && SkupinaDoplnkuID.IsEmpty();
		} }
		
		public override void CopyTo(Doplnek a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.ProduktID = ProduktID;
			a.SkupinaDoplnkuID = SkupinaDoplnkuID;
		}
		
		public override bool Equals(Doplnek b) { return EqualsDataEx(b); }
		
		public override bool EqualsDataEx(Doplnek b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (ProduktID != b.ProduktID) return false;
			if (SkupinaDoplnkuID != b.SkupinaDoplnkuID) return false;
			return true;
		}
		
		
		/// <summary>Vrací pouze produkty</summary>
		public static Produkt[] GetProdukty(SkupinaDoplnku skupina)
		{
			// Each element comes from the Produkt property, so every link costs one SelectByID;
			// the order follows DoplnkyRaw.
			return skupina.DoplnkyRaw.Select(a => a.Produkt).ToArray();
		}
		
		public static Doplnek FindDoplnek(SkupinaDoplnku skupina, Produkt produkt)
		{
			// Loads every link of the group, then filters in memory by product ID and returns the
			// first match, or null. A null produkt throws once a link is tested.
			return skupina.DataSource.SelectWhere<Doplnek, int>("SkupinaDoplnkuID", skupina.ID, a => a.SkupinaDoplnkuID).FirstOrDefault(a => a.ProduktID == produkt.ID);
		}
		
		/// <summary>Přidá produkt do skupiny</summary>
		public static void AddDoplnek(SkupinaDoplnku skupina, Produkt produkt)
		{
			Doplnek b = FindDoplnek(skupina, produkt);
			// Returning early when the pair already exists makes repeated calls harmless.
			if (b != null) return;
			
			// The navigation setters store skupina.ID and produkt.ID, and UpdateSmart then
			// persists the new link.
			b = new Doplnek(skupina.DataSource) { Produkt = produkt, SkupinaDoplnku = skupina };
			b.UpdateSmart();
		}
		
		/// <summary>Odstraní produkt ze skupiny</summary>
		public static void RemoveDoplnek(SkupinaDoplnku skupina, Produkt produkt)
		{
			Doplnek b = FindDoplnek(skupina, produkt);
			// When no link exists, nothing is deleted and no error is raised.
			if (b != null)
				b.DeleteSmart();
		}
		
		public Doplnek(IDataManager dataSource) : base(dataSource)
		{
		}
		
		public static string[] DATA_MEMBER_NAMES = new string[]
		{
			"ID",
			"ProduktID",
			"SkupinaDoplnkuID",
		};
		
	}
	
}
