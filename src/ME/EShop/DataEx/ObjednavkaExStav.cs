using ME.DataGridEx;
using ME.Ut;
using ME.EShop.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Represents a business object for the table ObjednavkyExStavy.
	/// </summary>
	public class ObjednavkaExStav : BaseDataObjectEx<ObjednavkaExStav>
	{
		#region --- Const

		/// <summary>
		/// Represents the name of the corresponding table in the database.
		/// </summary>
		public const string TABLE_NAME = "ObjednavkyExStavy";

		/// <summary>
		/// Represents the name and the order of members for the method SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev;Poradi";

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
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			Poradi = rd.GetInt32("Poradi");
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
				case "Poradi": Poradi = objValue.ToIntOrDefault(0); break;
			}
		}

		/// <summary>
		/// Saves all of the data to the specified dictionary.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Poradi is written as is, so 0 is stored as 0 rather than NULL.
			dict["Nazev"] = Nazev;
			dict["Poradi"] = Poradi;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Used for automatic SQL query generation of all the data in the table.
		/// Sets the columns to be possibly used during the query inside the method and the order of the respective columns should match with the order in <see cref="SqlToTextBuilderHeader"/> string.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}

		/// <summary>
		/// Set the corresponding import values.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "Nazev": Nazev = strValue.ToStringFromExport(); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(0); break;
			}
		}

		#endregion
		#region --- IDatabaseTable (DataMemberNames)

		/// <summary>
		/// The names of all of the column members in database.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev", "Poradi" };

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
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		public virtual int Poradi { get; set; }

		#endregion
		#region --- Read-only Properties

		/// <summary>
		/// Returns new array with all of the kids from the ObjednavkyEx table where the column StavObjednavkyID has the id value matching the corresponding value in this object.
		/// </summary>
		public virtual ObjednavkaEx[] Kids_ObjednavkyEx
		{
			// An unsaved state (ID 0 or less) returns an empty array without querying.
			get { return (ID > 0) ? DataSource.SelectWhereArray<ObjednavkaEx, int>("StavObjednavkyID", ID, (a) => a.StavObjednavkyID) : new ObjednavkaEx[0]; }
		}

		/// <summary>
		/// Returns new array with all of the kids from the Objednavky table where the column StavObjednavkyID has the id value matching the corresponding value in this object.
		/// </summary>
		public virtual Objednavka[] Kids_Objednavky
		{
			get { return (ID > 0) ? DataSource.SelectWhereArray<Objednavka, int>("StavObjednavkyID", ID, (a) => a.StavObjednavkyID) : new Objednavka[0]; }
		}

		/// <summary>
		/// Is true only when all of the data is empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				// Poradi 0 counts as empty, so a state with no name and order 0 is empty.
				return
					this.Nazev.IsEmpty() &&
					this.Poradi.IsEmpty();
			}
		}

		#endregion

		#region --- Methods

		public override void CopyTo(ObjednavkaExStav a)
		{
			CopyToEx(a);

			a.ID = this.ID;
			a.Nazev = this.Nazev;
			a.Poradi = this.Poradi;
		}

		/// <summary>
		/// Compares the object with the another object.
		/// Based purely on comparison of the data object properties values.
		/// </summary>
		public override bool Equals(ObjednavkaExStav b) { return EqualsDataEx(b); }

		public override bool EqualsDataEx(ObjednavkaExStav b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (this.ID != b.ID) return false;
			if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
			if (this.Poradi != b.Poradi) return false;
			return true;
		}

		/// <summary>
		/// Orders states by Poradi ascending. Non-state or null arguments compare as equal, so they
		/// keep no defined position.
		/// </summary>
		private class CompareStavy : IComparer
		{
			public int Compare(object x, object y)
			{
				var d = x as ObjednavkaExStav;
				var e = y as ObjednavkaExStav;
				if ((d == null) || (e == null)) return 0;
				// The subtraction relies on Poradi staying in a moderate range; values far apart,
				// such as int.MinValue and a positive number, overflow and reverse the order.
				return d.Poradi - e.Poradi;
			}
		}

		/// <summary>
		/// Returns the state with the lowest Poradi, or null when the table has no states.
		/// </summary>
		public static ObjednavkaExStav PrvniStav(IDataManager dataSource)
		{
			var pole = StavyPodlePoradi(dataSource);
			if (pole.Length > 0) return pole[0];
			return null;
		}

		public static ObjednavkaExStav[] StavyPodlePoradi(IDataManager dataSource)
		{
			// Loads every state and sorts a new array each call; Array.Sort is unstable, so states
			// with equal Poradi may come back in any order.
			var pole = dataSource.SelectAll<ObjednavkaExStav>().ToArray();
			Array.Sort(pole, new CompareStavy());
			return pole;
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
				a.AddColumnFormatter("Poradi", "Pořadí", typeof(System.Windows.Forms.DataGridTextBoxColumn), 80);
				return a;
			}
		}

		#endregion

		#region --- Constructor
		public ObjednavkaExStav(IDataManager dataSource) : base(dataSource) { }

		/// <summary>
		/// Deletes the object from the database and dispose of it (if possible).
		/// </summary>
		/// <exception cref="FentaNex.Sys.ExceptionMessage">
		/// Object could not be deleted from the database because it has referential relation with one or more objects of the type ObjednavkaEx, Objednavka. You have to delete (recursively) all the related objects first before deleting this object from the database.
		/// </exception>
		public override void Delete()
		{
			// Deletion is refused while any order of either kind is in this state; both child
			// tables are queried first, and the message is shown to the user as is.
			if (Kids_Objednavky.Length > 0 || Kids_ObjednavkyEx.Length > 0) throw new ExceptionMessage("V tomto stavu se nachází objednávky, nelze ho smazat");
			base.Delete();
		}
		#endregion
    }
}
