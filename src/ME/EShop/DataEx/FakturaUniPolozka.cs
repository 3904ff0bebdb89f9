/*
 * Maps a FakturaUniPolozka table row to an object and back. ReadFrom fills the properties from a
 * SqlDataReader, SaveToDict writes them into a dictionary keyed by column name, and SetValue and
 * SetImportValue set one property by name from an object or from an imported string.
 * SqlToTextBuilder writes a raw reader row as text in the column order of SqlToTextBuilderHeader.
 * The FakturaUni relation resolves FakturaUniID through the DataSource passed to the constructor.
 * CopyTo, EqualsDataEx and IsEmptyRaw each walk the column list by hand, so a new column has to be
 * added to each of them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using FentaNex.Collections.Generic;
using FentaNex.Data;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Security.Cryptography;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
	public class FakturaUniPolozka : BaseDataObjectEx<FakturaUniPolozka>
	{
		#region -- Constants --

		#region -- TABLE_NAME --

		public const string TABLE_NAME = "FakturaUniPolozka";

		#endregion

		#region -- SqlToTextBuilderHeader --

		/// <summary>
		/// Names are in the same order as the calls in SqlToTextBuilder, so a new column needs an
		/// entry in both at the same position.
		/// </summary>
		public const string SqlToTextBuilderHeader =
			"CenaBezDPH;CenaSDPH;DPH;FakturaUniID;ID;JednotkovaCena;Mnozstvi;Nazev;ProcentoDPH";

		#endregion

		#endregion

		#region -- Extended Properties --

		#region -- DBTableName --

		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}

		#endregion

		#region -- ReadFrom --

		/// <summary>
		/// ReadFromFinish is called only after every property has been filled from the reader.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CenaBezDPH = rd.GetDecimal("CenaBezDPH");
			CenaSDPH = rd.GetDecimal("CenaSDPH");
			DPH = rd.GetDecimal("DPH");
			FakturaUniID = rd.GetInt32("FakturaUniID");
			ID = rd.GetInt32("ID");
			JednotkovaCena = rd.GetDecimal("JednotkovaCena");
			Mnozstvi = rd.GetDecimal("Mnozstvi");
			Nazev = rd.GetString("Nazev");
			ProcentoDPH = rd.GetDecimal("ProcentoDPH");

			ReadFromFinish();
		}

		#endregion

		#region -- SetValue --

		/// <summary>
		/// A name that matches no case is ignored without error. Numbers are converted with the
		/// en-US culture and 0 as the default, so "12.5" becomes 12.5.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CenaBezDPH":
				{
					CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS, 0);
					break;
				}

				case "CenaSDPH":
				{
					CenaSDPH = objValue.ToDecimalOrDefault(Culture.enUS, 0);
					break;
				}

				case "DPH":
				{
					DPH = objValue.ToDecimalOrDefault(Culture.enUS, 0);
					break;
				}

				case "FakturaUniID":
				{
					FakturaUniID = objValue.ToIntOrDefault(0);
					break;
				}

				case "ID":
				{
					ID = objValue.ToIntOrDefault(0);
					break;
				}

				case "JednotkovaCena":
				{
					JednotkovaCena = objValue.ToDecimalOrDefault(Culture.enUS, 0);
					break;
				}

				case "Mnozstvi":
				{
					Mnozstvi = objValue.ToDecimalOrDefault(Culture.enUS, 0);
					break;
				}

				case "Nazev":
				{
					// The as cast gives null when the value is not a string, for example a boxed
					// int.
					Nazev = objValue as string;
					break;
				}

				case "ProcentoDPH":
				{
					ProcentoDPH = objValue.ToDecimalOrDefault(Culture.enUS, 0);
					break;
				}
			}
		}

		#endregion

		#region -- SaveToDict --

		/// <summary>
		/// Every column except ID is always written; bSaveID alone decides whether ID is added.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CenaBezDPH"] = CenaBezDPH;
			dict["CenaSDPH"] = CenaSDPH;
			dict["DPH"] = DPH;
			// FakturaUniID goes through NullifyZero(true), while every other value is stored as it
			// is.
			dict["FakturaUniID"] = FakturaUniID.NullifyZero(true);
			dict["JednotkovaCena"] = JednotkovaCena;
			dict["Mnozstvi"] = Mnozstvi;
			dict["Nazev"] = Nazev;
			dict["ProcentoDPH"] = ProcentoDPH;

			if (bSaveID)
				dict["ID"] = ID;
		}

		#endregion

		#region -- SqlToTextBuilder --

		/// <summary>
		/// Reads raw reader values rather than object properties, and appends them in the order of
		/// SqlToTextBuilderHeader.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddDecimal(rd["CenaSDPH"], sb);
			Utils.AddDecimal(rd["DPH"], sb);
			Utils.AddInt(rd["FakturaUniID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDecimal(rd["JednotkovaCena"], sb);
			Utils.AddDecimal(rd["Mnozstvi"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddDecimal(rd["ProcentoDPH"], sb);
		}

		#endregion

		#region -- SetImportValue --

		/// <summary>
		/// Unlike SetValue, numbers here are parsed with the cs-CZ culture, where the comma is the
		/// decimal separator, so "12,5" becomes 12.5.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CenaBezDPH":
				{
					CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
					break;
				}

				case "CenaSDPH":
				{
					CenaSDPH = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
					break;
				}

				case "DPH":
				{
					DPH = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
					break;
				}

				case "FakturaUniID":
				{
					FakturaUniID = strValue.ToIntOrDefault(0);
					break;
				}

				case "ID":
				{
					ID = strValue.ToIntOrDefault(0);
					break;
				}

				case "JednotkovaCena":
				{
					JednotkovaCena = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
					break;
				}

				case "Mnozstvi":
				{
					Mnozstvi = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
					break;
				}

				case "Nazev":
				{
					// Nazev is passed through Utils.ToStringFromExport rather than taken as the
					// raw imported text.
					Nazev = Utils.ToStringFromExport(strValue);
					break;
				}

				case "ProcentoDPH":
				{
					ProcentoDPH = strValue.ToDecimalOrDefault(Culture.csCZ, 0);
					break;
				}
			}
		}

		#endregion

		#endregion

		#region -- Methods --

		#region -- DataMemberNames --

		public override string[] DataMemberNames
		{
			get { return DATA_MEMBER_NAMES; }
		}

		#endregion

		#region -- Property CenaBezDPH --

		public virtual decimal CenaBezDPH { get; set; }

		#endregion

		#region -- Property CenaSDPH --

		public virtual decimal CenaSDPH { get; set; }

		#endregion

		#region -- Property DPH --

		public virtual decimal DPH { get; set; }

		#endregion

		#region -- Property FakturaUniID --

		public virtual int FakturaUniID { get; set; }

		#endregion

		#region -- Property JednotkovaCena --

		public virtual decimal JednotkovaCena { get; set; }

		#endregion

		#region -- Property Mnozstvi --

		public virtual decimal Mnozstvi { get; set; }

		#endregion

		#region -- Property Nazev --

		public virtual string Nazev { get; set; }

		#endregion

		#region -- Property ProcentoDPH --

		public virtual decimal ProcentoDPH { get; set; }

		#endregion

		#region -- Relations --

		#region -- FakturaUni --

		/// <summary>
		/// The getter runs DataSource.SelectByID on every access and caches nothing. The setter
		/// stores only the ID, so assigning null sets FakturaUniID to 0.
		/// </summary>
		public virtual FakturaUni FakturaUni
		{
			get { return DataSource.SelectByID<FakturaUni>(FakturaUniID); }
			set { FakturaUniID = (value != null ? value.ID : 0); }
		}

		#endregion

		#endregion

		#region -- Custom Helpers --

		#region -- Property IsEmptyRaw --

		/// <summary>
		/// ID is not checked here, so an object with only an ID set still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return
					CenaBezDPH.IsEmpty() &&
					CenaSDPH.IsEmpty() &&
					DPH.IsEmpty() &&
					FakturaUniID.IsEmpty() &&
					JednotkovaCena.IsEmpty() &&
					Mnozstvi.IsEmpty() &&
					Nazev.IsEmpty() &&
					ProcentoDPH.IsEmpty();
			}
		}

		#endregion

		#region -- CopyTo --

		/// <summary>
		/// CopyToEx runs first, then every column, ID included, is copied, so the target ends up
		/// with the same key as the source.
		/// </summary>
		public override void CopyTo(FakturaUniPolozka a)
		{
			CopyToEx(a);

			a.CenaBezDPH = CenaBezDPH;
			a.CenaSDPH = CenaSDPH;
			a.DPH = DPH;
			a.FakturaUniID = FakturaUniID;
			a.ID = ID;
			a.JednotkovaCena = JednotkovaCena;
			a.Mnozstvi = Mnozstvi;
			a.Nazev = Nazev;
			a.ProcentoDPH = ProcentoDPH;
		}

		#endregion

		#region -- Equals --

		public override bool Equals(FakturaUniPolozka b)
		{
			return EqualsDataEx(b);
		}

		#endregion

		#region -- EqualsDataEx --

		/// <summary>
		/// Returns false for null b and when EqualsEx fails, before any column is compared. Nazev
		/// is compared with EqualsNotNull, and ID counts here even though IsEmptyRaw ignores it.
		/// </summary>
		public override bool EqualsDataEx(FakturaUniPolozka b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (CenaBezDPH != b.CenaBezDPH) return false;
			if (CenaSDPH != b.CenaSDPH) return false;
			if (DPH != b.DPH) return false;
			if (FakturaUniID != b.FakturaUniID) return false;
			if (ID != b.ID) return false;
			if (JednotkovaCena != b.JednotkovaCena) return false;
			if (Mnozstvi != b.Mnozstvi) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (ProcentoDPH != b.ProcentoDPH) return false;
			return true;
		}

		#endregion

		#endregion

		#region -- Construcions --

		public FakturaUniPolozka(IDataManager dataSource)
			: base(dataSource)
		{
		}

		#endregion

		#endregion

		#region -- Static members --

		#region -- DATA_MEMBER_NAMES --

		/// <summary>
		/// A public static, writable array shared by all instances through DataMemberNames. Its
		/// order matches SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES =
		{
			"CenaBezDPH",
			"CenaSDPH",
			"DPH",
			"FakturaUniID",
			"ID",
			"JednotkovaCena",
			"Mnozstvi",
			"Nazev",
			"ProcentoDPH"
		};

		#endregion

		#endregion
	}
}
