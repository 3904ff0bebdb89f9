/*
 * Maps FakturaUniTypDokladu rows, which are document types whose Enum column holds an ETypFaktury
 * member name, using the same read, save, import and compare pattern as the other data objects.
 * The Enum and Nazev setters check the value length against 100 characters. GetByTyp looks a row
 * up by member name, and GetOrCreateAll makes sure a row exists for each ETypFaktury member by
 * creating the missing ones. The Kids_ properties query child rows whose TypDokladuID equals this
 * ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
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
	[DebuggerDisplay("{Nazev}")]
	public class FakturaUniTypDokladu : BaseDataObjectEx<FakturaUniTypDokladu>
	{
		#region -- Constants --

		#region -- TABLE_NAME --

		public const string TABLE_NAME = "FakturaUniTypDokladu";

		#endregion

		#region -- SqlToTextBuilderHeader --

		public const string SqlToTextBuilderHeader =
			"Enum;ID;Nazev";

		#endregion

		#region -- Atributy --

		/// <summary>
		/// These limits are passed to Utils__.CheckLength in the Enum and Nazev setters.
		/// </summary>
		public const int Enum_MaxLength = 100;
		public const int Nazev_MaxLength = 100;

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
		/// Enum and Nazev are assigned through their setters, so values read from the database also
		/// go through the length check.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			Enum = rd.GetString("Enum");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");

			ReadFromFinish();
		}

		#endregion

		#region -- SetValue --

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "Enum":
				{
					Enum = objValue as string;
					break;
				}

				case "ID":
				{
					ID = objValue.ToIntOrDefault(0);
					break;
				}

				case "Nazev":
				{
					Nazev = objValue as string;
					break;
				}
			}
		}

		#endregion

		#region -- SaveToDict --

		/// <summary>
		/// Enum and Nazev are always written; ID is added only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Enum"] = Enum;
			dict["Nazev"] = Nazev;

			if (bSaveID)
				dict["ID"] = ID;
		}

		#endregion

		#region -- SqlToTextBuilder --

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["Enum"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		#endregion

		#region -- SetImportValue --

		/// <summary>
		/// Both string columns pass through Utils.ToStringFromExport. ID falls back to 0 when it
		/// cannot be converted.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "Enum":
				{
					Enum = Utils.ToStringFromExport(strValue);
					break;
				}

				case "ID":
				{
					ID = strValue.ToIntOrDefault(0);
					break;
				}

				case "Nazev":
				{
					Nazev = Utils.ToStringFromExport(strValue);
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

		#region -- Property Enum --

		protected string _strEnum; // Interní značka

		/// <summary>
		/// Interní značka
		/// </summary>
		public virtual string Enum
		{
			get { return _strEnum; }
			set
			{
				// The check runs before the field is assigned.
				Utils__.CheckLength(value, "Enum", Enum_MaxLength);
				_strEnum = value;
			}
		}

		#endregion

		#region -- Property Nazev --

		protected string _strNazev; // Název v UI

		/// <summary>
		/// Název v UI
		/// </summary>
		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		#endregion

		#region -- Relations --

		#region -- FakturaUniFakturacniRada --

		/// <summary>
		/// Potomek FakturaUniFakturacniRada podle FakturaUniFakturacniRada.TypDokladuID - Identifikátor typu dokladu
		/// </summary>
		public virtual FakturaUniFakturacniRada[] Kids_FakturaUniFakturacniRada
		{
			get
			{
				// An object with ID 0 or less gets an empty array without a query. Otherwise every
				// access runs a new query on TypDokladuID.
				return ID > 0
					? DataSource.SelectWhereArray<FakturaUniFakturacniRada, int>("TypDokladuID", ID,
						a => a.TypDokladuID)
					: new FakturaUniFakturacniRada[0];
			}
		}

		#endregion

		#region -- FakturaUni --

		/// <summary>
		/// Potomek FakturaUni podle FakturaUni.TypDokladuID - Identifikátor
		/// </summary>
		public virtual FakturaUni[] Kids_FakturaUni
		{
			get
			{
				return ID > 0
					? DataSource.SelectWhereArray<FakturaUni, int>("TypDokladuID", ID, a => a.TypDokladuID)
					: new FakturaUni[0];
			}
		}

		#endregion

		#endregion

		#region -- Custom Helpers --

		#region -- Property IsEmptyRaw --

		protected override bool IsEmptyRaw
		{
			// Only Enum and Nazev are checked; ID is ignored.
			get { return Enum.IsEmpty() && Nazev.IsEmpty(); }
		}

		#endregion

		#region -- CopyTo --

		public override void CopyTo(FakturaUniTypDokladu a)
		{
			CopyToEx(a);

			a.Enum = Enum;
			a.ID = ID;
			a.Nazev = Nazev;
		}

		#endregion

		#region -- Equals --

		public override bool Equals(FakturaUniTypDokladu b)
		{
			return EqualsDataEx(b);
		}

		#endregion

		#region -- EqualsDataEx --

		public override bool EqualsDataEx(FakturaUniTypDokladu b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (!Enum.EqualsNotNull(b.Enum)) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}

		#endregion

		#region -- GetByTyp --

		/// <summary>
		/// Matches on eTyp.ToString(), the member name. Returns null when no row matches, and the
		/// first row when several do.
		/// </summary>
		public static FakturaUniTypDokladu GetByTyp(ETypFaktury eTyp, IDataManager dataSource)
		{
			return dataSource.SelectWhere<FakturaUniTypDokladu, string>("Enum", eTyp.ToString(), a => a.Enum)
				.FirstOrDefault();
		}

		#endregion

		#region -- GetOrCreateAll --

		public static FakturaUniTypDokladu[] GetOrCreateAll(IDataManager dataSource)
		{
			// All existing rows are loaded once into a collection built with ToMnozina keyed by
			// ID. New rows are added to it below.
			var arr = dataSource.SelectAll<FakturaUniTypDokladu>().ToMnozina(a => a.ID);
			var arrTyp = EnumExt.GetFields<ETypFaktury>();

			foreach (ETypFaktury eTyp in arrTyp)
			{
				// Members that already have a row with the same Enum string are skipped. If rows
				// exist for all members but one, only that one is created, and a second call
				// creates none.
				if (arr.Any(a => a.Enum == eTyp.ToString())) continue;

				var typDokladu = new FakturaUniTypDokladu(dataSource)
				{
					Enum = eTyp.ToString(),
					Nazev = eTyp.GetCzechNameForUI(),
				};
				// UpdateSmart is called on each new row before it is added to the result.
				typDokladu.UpdateSmart();
				arr.Add(typDokladu);
			}

			// The result holds every loaded row, including any whose Enum matches no ETypFaktury
			// member, plus the rows created above.
			return arr.ToArray();
		}

		#endregion

		#region -- Construcions --

		public FakturaUniTypDokladu(IDataManager dataSource) : base(dataSource)
		{
		}

		#endregion

		#endregion

		#endregion

		#region -- Static members --

		#region -- DATA_MEMBER_NAMES --

		/// <summary>
		/// Same order as SqlToTextBuilderHeader: Enum, ID, Nazev.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES =
		{
			"Enum",
			"ID",
			"Nazev"
		};

		#endregion

		#endregion
	}
}
