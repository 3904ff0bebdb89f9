using ME.DataGridEx;
using ME.Ut;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Sys;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Represents a business object for the table ObjednavkyExTypy.
	/// </summary>
	public class ObjednavkaExTyp : BaseDataObjectEx<ObjednavkaExTyp>
	{
		#region --- Const

		/// <summary>
		/// Represents the name of the corresponding table in the database.
		/// </summary>
		public const string TABLE_NAME = "ObjednavkyExTypy";

		/// <summary>
		/// Represents the name and the order of members for the method SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";

		/// <summary>
		/// Max length of the member Nazev which this string helps to save.
		/// </summary>
		public const int Nazev_MaxLength = 250;

		#endregion

		#region --- Members

		protected string _strNazev;

		#endregion

		#region --- BaseDataObject (TABLE_NAME, ReadFrom, SetValue, SaveToDict, SqlToTextBuilder, SetImportValue)

		/// <summary>
		/// Name of the corresponding table in the database.
		/// </summary>
		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}

		/// <summary>
		/// Reads all of the data from the specified SqlDataReader.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			// Columns are read by name; ReadFromFinish must stay after the assignments.
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		/// <summary>
		/// Sets the specified value to the specified member.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "Nazev": Nazev = objValue as string; break;
			}
		}

		/// <summary>
		/// Saves all of the data to the specified dictionary.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Only the name is saved; ID is added just when bSaveID is set, leaving new rows to
			// get their identity from the database.
			dict["Nazev"] = Nazev;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Used for automatic SQL query generation of all the data in the table.
		/// Sets the columns to be possibly used during the query inside the method and the order of the respective columns should match with the order in <see cref="SqlToTextBuilderHeader"/> string.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			// The call order must match SqlToTextBuilderHeader ("ID;Nazev").
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		/// <summary>
		/// Set the corresponding import values.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				// Imported names pass through ToStringFromExport to restore the exported form
				// before CheckLength in the setter applies the 250-character limit.
				case "Nazev": Nazev = strValue.ToStringFromExport(); break;
			}
		}

		#endregion
		#region --- IDatabaseTable (DataMemberNames)

		/// <summary>
		/// The names of all of the column members in database.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

		/// <summary>
		/// The names of all of the column members in database.
		/// <para>Use the <see cref="BaseDataObject.GetValueAsString(string)" /> function to access the corresponding columns by name.</para>
		/// </summary>
		public override string[] DataMemberNames
		{
			get { return DATA_MEMBER_NAMES; }
		}

		#endregion

		#region --- Data Properties

		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				// Throws through CheckLength before assignment when the name exceeds 250
				// characters, so the old name is kept.
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		#endregion
		#region --- Read-only Properties

		/// <summary>
		/// Returns new array with all of the kids from the ObjednavkyEx table where the column TypObjednavkyID has the id value matching the corresponding value in this object.
		/// </summary>
		public virtual ObjednavkaEx[] Kids_ObjednavkyEx
		{
			// A type with ID 0 or less has no saved orders, so no query runs and an empty array is
			// returned.
			get { return (ID > 0) ? DataSource.SelectWhereArray<ObjednavkaEx, int>("TypObjednavkyID", ID, (a) => a.TypObjednavkyID) : new ObjednavkaEx[0]; }
		}

		/// <summary>
		/// Is true only when all of the data is empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				// Only the name decides emptiness, since ID is not a data column for this check.
				return
					this.Nazev.IsEmpty();
			}
		}

		#endregion

		#region --- Methods

		public override void CopyTo(ObjednavkaExTyp a)
		{
			CopyToEx(a);

			// ID is copied too, so the copy points to the same row; clear it before saving the
			// copy as a new type.
			a.ID = this.ID;
			a.Nazev = this.Nazev;
		}

		/// <summary>
		/// Compares the object with the another object.
		/// Based purely on comparison of the data object properties values.
		/// </summary>
		public override bool Equals(ObjednavkaExTyp b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(ObjednavkaExTyp b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (this.ID != b.ID) return false;
			// Names are compared with EqualsNotNull, so how two null names compare depends on that
			// helper.
			if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}

        /// <summary>
        /// Creates the object with the formatting used in the DataGridEx.
        /// </summary>
        public static GridFormatter GridFormat
		{
			get
			{
				var a = new GridFormatter();
				a.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
				return a;
			}
		}

		#endregion

		#region --- Constructor
		public ObjednavkaExTyp(IDataManager dataSource) : base(dataSource) { }
		#endregion

	}
}
