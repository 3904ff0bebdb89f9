/*
 * Maps one row of the ProduktTypPlatby table, a link between a product and a payment type, to an
 * object and back. ReadFrom and SetValue fill it from a data reader or by column name. SaveToDict
 * and SqlToTextBuilder write it out, and SetImportValue reads exported text back. Only the two IDs
 * are stored: the Produkt and TypPlatby properties look their records up in DataSource on every
 * read, and the JoinedMaster/JoinedTarget pair hands them to the generic join code.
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
	/// A payment type allowed for a product.
	/// </summary>
	public partial class ProduktTypPlatby : BaseDataObjectEx<ProduktTypPlatby>, IHasJoinedMaster<Produkt>, IHasJoinedTarget<TypPlatby>
	{
		public const string TABLE_NAME = "ProduktTypPlatby";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Columns are read by name, so their order in the query does not matter; ReadFromFinish
		/// runs last, after all fields are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ProduktID = rd.GetInt32("ProduktID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The ID is written only when bSaveID is set, so a caller can leave it out of the
		/// dictionary or carry it along.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ProduktID"] = ProduktID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;ProduktID;TypPlatbyID";
		/// <summary>
		/// Values are written in the column order of SqlToTextBuilderHeader, so a column added to
		/// one must be added to the other at the same place.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ProduktID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "ProduktID", "TypPlatbyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ProduktID {get; set;}
		public virtual int TypPlatbyID {get; set;}

		public virtual Produkt Produkt
		{
			// No object is kept here: each read calls SelectByID with the current ProduktID, so
			// changing the ID changes what this returns.
			get { return DataSource.SelectByID<Produkt>(ProduktID); }
			// A null product stores 0.
			set { ProduktID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public ProduktTypPlatby(Produkt master, TypPlatby target) : this(master.DataSource)
		{
			Produkt = master;
			TypPlatby = target;
		}

		public Produkt JoinedMaster { get { return Produkt; } set { Produkt = value; } }
		public TypPlatby JoinedTarget { get { return TypPlatby; } set { TypPlatby = value; } }

		/// <summary>
		/// The record is empty only while both IDs are unset; one set ID is enough to make it
		/// non-empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return ProduktID.IsEmpty() && TypPlatbyID.IsEmpty(); } }

		public override void CopyTo(ProduktTypPlatby a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.ProduktID = ProduktID;
			a.TypPlatbyID = TypPlatbyID;
		}

		/// <summary>
		/// Equality compares the base fields, then the ID and both link IDs; the linked records
		/// themselves are not loaded.
		/// </summary>
		public override bool Equals(ProduktTypPlatby b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(ProduktTypPlatby b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (ProduktID != b.ProduktID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			return true;
		}

		public ProduktTypPlatby(IDataManager dataSource) { DataSource = dataSource; }
	}//ProduktTypPlatby
} //namespace ME.EShop.DataEx
