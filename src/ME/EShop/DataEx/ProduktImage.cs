/*
 * Converts rows of the ProduktImages table to objects and back. ReadFrom fills the properties from
 * a SqlDataReader, and SaveToDict writes them into a column dictionary for storage. SetValue and
 * SetImportValue set one property by its column name. The row keeps only the IDs of its product
 * and image, and the Produkt and Image properties look those objects up through DataSource. Poradi
 * holds the display order that NormalizePoradiAndUpdateIfAlreadyInserted renumbers.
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
	/// One further picture of a product (besides its master image), in display order.
	/// </summary>
	public partial class ProduktImage : BaseDataObjectEx<ProduktImage>, IHasJoinedMaster<Produkt>, IHasJoinedTarget<ImageOriginal>, IComboSlave<Produkt, ProduktImage>, IHasPoradi
	{
		public const string TABLE_NAME = "ProduktImages";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Each column is read by its name, and ReadFromFinish is called last, once every property
		/// holds the row's value.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ImageID = rd.GetInt32("ImageID");
			Popis = rd.GetString("Popis");
			Poradi = rd.GetInt32("Poradi");
			ProduktID = rd.GetInt32("ProduktID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			// A name not listed here is ignored without error; Popis becomes null when the value
			// is not a string.
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ImageID": ImageID = objValue.ToIntOrDefault(); break;
				case "Popis": Popis = objValue as string; break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// ID goes into the dictionary only when bSaveID is set; the two foreign keys pass through
		/// NullifyZero, while Poradi and Popis are stored as they are.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ImageID"] = ImageID.NullifyZero();
			dict["Popis"] = Popis;
			dict["Poradi"] = Poradi;
			dict["ProduktID"] = ProduktID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header names the columns in the same order that SqlToTextBuilder writes them, so a
		/// change to one must be made in the other.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;ImageID;Popis;Poradi;ProduktID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ImageID"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddInt(rd["ProduktID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ImageID": ImageID = strValue.ToIntOrDefault(); break;
				case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "ImageID", "Popis", "Poradi", "ProduktID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ImageID {get; set;}
		public virtual string Popis {get; set;}
		public virtual int Poradi {get; set;}
		public virtual int ProduktID {get; set;}

		/// <summary>
		/// Every read calls DataSource.SelectByID with ProduktID. Setting null stores 0; otherwise
		/// only value.ID is kept, so the product should already have its ID.
		/// </summary>
		public virtual Produkt Produkt
		{
			get { return DataSource.SelectByID<Produkt>(ProduktID); }
			set { ProduktID = value == null ? 0 : value.ID; }
		}

		public virtual ImageOriginal Image
		{
			get { return DataSource.SelectByID<ImageOriginal>(ImageID); }
			set { ImageID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public ProduktImage(Produkt master, ImageOriginal target) : this(master.DataSource)
		{
			Produkt = master;
			Image = target;
		}

		public Produkt JoinedMaster { get { return Produkt; } set { Produkt = value; } }
		public ImageOriginal JoinedTarget { get { return Image; } set { Image = value; } }

		/// <summary>
		/// Numbers the pictures 1, 2, 3 ... in the given order; the ones already stored are saved.
		/// </summary>
		public static void NormalizePoradiAndUpdateIfAlreadyInserted(IEnumerable<ProduktImage> arrImages)
		{
			// Example: three images passed in any order get Poradi 1, 2 and 3 in the order they
			// are enumerated, whatever they held before. Only those with an ID above 0 are saved
			// through UpdateSmart; the others change only in memory. An empty sequence changes
			// nothing.
			int n = 1;
			foreach (var a in arrImages)
			{
				a.Poradi = n++;
				if (a.ID > 0) a.UpdateSmart();
			}
		}

		/// <summary>
		/// True only when all columns except ID are empty, so an object that has only an ID still
		/// counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return ImageID.IsEmpty() && Popis.IsEmpty() && Poradi.IsEmpty() && ProduktID.IsEmpty(); } }

		public override void CopyTo(ProduktImage a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.ImageID = ImageID;
			a.Popis = Popis;
			a.Poradi = Poradi;
			a.ProduktID = ProduktID;
		}

		public override bool Equals(ProduktImage b) { return EqualsDataEx(b); }
		/// <summary>
		/// Returns false for null, then compares the base state and every column, including ID;
		/// Popis is compared with EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(ProduktImage b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (ImageID != b.ImageID) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (Poradi != b.Poradi) return false;
			if (ProduktID != b.ProduktID) return false;
			return true;
		}

		public ProduktImage(IDataManager dataSource) { DataSource = dataSource; }
	}//ProduktImage
} //namespace ME.EShop.DataEx
