/*
 * Maps rows of the Recenze table to objects and back. ReadFrom fills the properties from a
 * SqlDataReader, and SetValue and SetImportValue set one property by name from an object or an
 * exported string. SaveToDict writes the values into a dictionary keyed by column name, and
 * SqlToTextBuilder copies a reader row straight into text in the column order of
 * SqlToTextBuilderHeader. RecenzeForWeb takes the rows from SelectAll and orders them by Priorita,
 * highest first.
 */
using System.Collections.Generic;
using System.Web;
using System.Text;
using FentaNex.Sys;
using ME.Ut;
using FentaNex.Text;
using FentaNex;
using FentaNex.IO;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace ME.EShop.DataEx
{
    public class Recenze : BaseDataObjectEx<Recenze>
    {
        /// <summary>
        /// The names are in the same order as SqlToTextBuilderHeader. Each one also appears as a
        /// case label in SetValue and SetImportValue; a name missing there would do nothing when
        /// set by name.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "Autor", "ID", "PoziceAutora", "Priorita", "Text", "Web" };

        public const string TABLE_NAME = "Recenze";
		/// <summary>
		/// The order of this semicolon-separated header must match the order of the Add calls in
		/// SqlToTextBuilder, or headers and values fall out of line.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Autor;ID;PoziceAutora;Priorita;Text;Web";

        public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{

			Autor = rd.GetString("Autor");
			ID = rd.GetInt32("ID");
			PoziceAutora = rd.GetString("PoziceAutora");
			Priorita = rd.GetInt32("Priorita");
			Text = rd.GetString("Text");
			Web = rd.GetString("Web");
			ReadFromFinish();
		}

        /// <summary>
        /// Names not in the switch are ignored without error. Strings are assigned with "as
        /// string", so a value of another type sets the property to null instead of throwing.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {

            switch (strName)
            {
                case "Autor": Autor = objValue as string; return;
                case "ID": ID = objValue.ToIntOrDefault(); return;
                case "PoziceAutora": PoziceAutora = objValue as string; return;
                case "Priorita": Priorita = objValue.ToIntOrDefault(); return;
                case "Text": Text = objValue as string; return;
                case "Web": Web = objValue as string; return;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Autor"] = Autor;
            dict["PoziceAutora"] = PoziceAutora;
            dict["Priorita"] = Priorita;
            dict["Text"] = Text;
            dict["Web"] = Web;
            // ID is written only when bSaveID is set, so callers can leave it out of the
            // dictionary.
            if (bSaveID) dict["ID"] = ID;

		}

        /// <summary>
        /// This method is static and reads the reader's raw column values, so no Recenze object is
        /// built. The values go out in the header's order: Autor, ID, PoziceAutora, Priorita, Text,
        /// Web.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddString(rd["Autor"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["PoziceAutora"], sb);
            Utils.AddInt(rd["Priorita"], sb);
            Utils.AddString(rd["Text"], sb);
            Utils.AddString(rd["Web"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {

            switch (strName)
            {
                case "Autor": Autor = Utils.ToStringFromExport(strValue); return;
                case "ID": ID = strValue.ToIntOrDefault(); return;
                case "PoziceAutora": PoziceAutora = Utils.ToStringFromExport(strValue); return;
                case "Priorita": Priorita = strValue.ToIntOrDefault(); return;
                case "Text": Text = Utils.ToStringFromExport(strValue); return;
                case "Web": Web = Utils.ToStringFromExport(strValue); return;
            }
        }


       public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

       #region .NET Properties
       
		public virtual string Autor { get; set; }
		public virtual string PoziceAutora { get; set; }
		public virtual int Priorita { get; set; }
		public virtual string Text { get; set; }
		public virtual string Web { get; set; }
        #endregion
	
	    /// <summary>
	    /// ID is not checked, so an object whose only set value is ID counts as empty here.
	    /// </summary>
	    protected override bool IsEmptyRaw {
            get { 
                return Autor.IsEmpty() && PoziceAutora.IsEmpty() && Priorita.IsEmpty() && Text.IsEmpty() && Web.IsEmpty() 
;
             }
        }

	    public override void CopyTo(Recenze a)
	    {
	        // Base members are copied first, and the assignments below then set this type's own
	        // fields.
	        CopyToEx(a);
	   
			a.Autor = Autor;
			a.ID = ID;
			a.PoziceAutora = PoziceAutora;
			a.Priorita = Priorita;
			a.Text = Text;
			a.Web = Web;
	    }

        public override bool Equals(Recenze b)
        {
            return EqualsDataEx(b);
        }

		public override bool EqualsDataEx(Recenze b)
		{
			if (b == null) return false;
			// The base comparison runs before the field checks, and unlike IsEmptyRaw, ID takes
			// part.
			if (!EqualsEx(b)) return false;

			if (!Autor.EqualsNotNull(b.Autor)) return false;
			if (!(ID == b.ID)) return false;
			if (!PoziceAutora.EqualsNotNull(b.PoziceAutora)) return false;
			if (!(Priorita == b.Priorita)) return false;
			if (!Text.EqualsNotNull(b.Text)) return false;
			if (!Web.EqualsNotNull(b.Web)) return false;
			return true;
		}
        
        public static Recenze[] RecenzeForWeb(Common.IDataManager dataSource)
        {
            // The sort runs in memory after the rows are loaded. For example, Priorita values 1,
            // 5, 3 come out as 5, 3, 1.
            return dataSource.SelectAll<Recenze>().GetSortDesc(a => a.Priorita).ToArray();
        }


        #region Constructors

        public Recenze(Common.IDataManager dataSource) : base(dataSource){}

        #endregion

    }
}
