/*
 * Holds a stored file record from the DatoveSoubory table, with its name and MIME type ID as
 * columns. The file bytes are kept apart and moved through DataSource.LoadFileData and
 * SaveFileData, keyed by strIdent and ID. The row is filled by ReadFrom, SetValue or
 * SetImportValue and written by SaveToDict. The object can also be turned into a JSDict and back,
 * where the MIME type travels under the key TypeID. Order items that point to this file are looked
 * up by DatovySouborID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using FentaNex.IO;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Security.Cryptography;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Web;
using FentaNex.Drawing;

namespace ME.EShop.DataEx
{
	public class DatovySoubor : BaseDataObjectEx<DatovySoubor>, ISerializeJSDict
	{
		const string strIdent = "DatoveSoubory";
		public const string TABLE_NAME = "DatoveSoubory";
		public const string NAZEV = "Nazev";
		/// <summary>
		/// This key is used only in the JS dictionary; the database column is named MimeTypeID.
		/// </summary>
		public const string MIME_TYPE_ID = "TypeID";
		public override string DBTableName { get { return "DatoveSoubory"; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			MimeTypeID = rd.GetInt32("MimeTypeID");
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
				case "MimeTypeID":
					MimeTypeID = objValue.ToIntOrDefault();
					break;
				case "Nazev":
					Nazev = objValue as string;
					break;
			}
		}
		
		public const string SqlToTextBuilderHeader = "ID;MimeTypeID;Nazev";
		
		/// <summary>
		/// ID is added only when bSaveID is set, and MimeTypeID passes through NullifyZero(true).
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["MimeTypeID"] = MimeTypeID.NullifyZero(true);
			dict["Nazev"] = Nazev;
			if (bSaveID)
				dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["MimeTypeID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "MimeTypeID":
					MimeTypeID = strValue.ToIntOrDefault();
					break;
				case "Nazev":
					Nazev = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {"ID", "MimeTypeID", "Nazev"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int MimeTypeID { get; set; }
		
		public const int Nazev_MaxLength = 250;
		protected string _strNazev;
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, NAZEV, Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual MimeType MimeType
		{
			get { return DataSource.SelectByID<MimeType>(MimeTypeID); }
			set { MimeTypeID = value?.ID ?? 0; }
		}
		public virtual ObjednavkaExPolozka[] Kids_ObjednavkyExPolozky
		{
			// An unsaved object, with ID 0 or less, returns an empty array without querying.
			get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaExPolozka, int>("DatovySouborID", ID, a => a.DatovySouborID) : new ObjednavkaExPolozka[0]; }
		}
		
		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is excluded, so SerializationNeededReason and SerializeToJSDict treat an
				// object holding only an ID as empty.
				return MimeTypeID.IsEmpty() && Nazev.IsEmpty();
			}
		}

		public override void CopyTo(DatovySoubor a)
		{
			CopyToEx(a);
			
			a.ID = ID;
			a.MimeTypeID = MimeTypeID;
			a.Nazev = Nazev;
		}

		public override bool Equals(DatovySoubor b) { return this.EqualsDataEx(b); }
		public override bool EqualsDataEx(DatovySoubor b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			
			if (ID != b.ID) return false;
			if (MimeTypeID != b.MimeTypeID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			
			return true;
		}

		public string NazevShort
		{
			get
			{
				return Path.GetFileName(Nazev);
			}
		}

		public string SerializationNeededReason
		{
			get
			{
				if (!IsEmpty) return "DatovySoubor: !IsEmpty";
				return null;
			}
		}

		public DatovySoubor(IDataManager dataSource) : base(dataSource) { }

		public byte[] LoadData()
		{
			// File data is keyed by ID, so there is nothing to load until the record has been
			// saved.
			if (ID <= 0) throw new Exception("Objekt 'DatovySoubor' není uložen");
			return DataSource.LoadFileData(strIdent, ID);
		}

		public void SaveData(byte[] arrData)
		{
			// An unsaved record is persisted first through UpdateSmart, so the record exists
			// before SaveFileData uses its ID as the key.
			if (ID <= 0)
				UpdateSmart();
			DataSource.SaveFileData(strIdent, ID, arrData);
		}

		public JSDict SerializeToJSDict()
		{
			// An empty object serializes to null instead of to an empty dictionary.
			if (SerializationNeededReason == null)
				return null;
			JSDict a = new JSDict(160);
			a[NAZEV] = Nazev;
			// A default MimeTypeID goes through ToIntXOrNullWhenDefault. DeserializeFromJSDict
			// maps a null or missing TypeID back to 0 with ?? 0, so the value survives the round
			// trip.
			a[MIME_TYPE_ID] = MimeTypeID.ToIntXOrNullWhenDefault();
			return a;
		}

		public void DeserializeFromJSDict(JSDict dict)
		{
			Nazev = dict.GetString(NAZEV);
			MimeTypeID = dict.GetIntX(MIME_TYPE_ID) ?? 0;
		}
	}
}
