/*
 * Maps the TypyZobrazeni table, which holds a name and two product counts per display type, to
 * objects. ReadFrom, SetValue, SetImportValue and SaveToDict move the four columns between the
 * reader, dictionaries and text import. Only Nazev is length-checked, and the two counts are plain
 * integers. Insert, Update and Delete go straight to DataSource's raw operations.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;

using ME.DataGridEx;

namespace ME.EShop.DataEx
{
    public class TypZobrazeni : BaseDataObjectEx<TypZobrazeni>
    {
        public const string TABLE_NAME = "TypyZobrazeni";
        public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev", "PocetProduktuNaRadek", "PocetProduktuNaStranku" };

        public const string SqlToTextBuilderHeader =
            "ID;Nazev;PocetProduktuNaRadek;PocetProduktuNaStranku";

        #region assignments

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            PocetProduktuNaRadek = rd.GetInt32("PocetProduktuNaRadek");
            PocetProduktuNaStranku = rd.GetInt32("PocetProduktuNaStranku");
            // All four columns are assigned before ReadFromFinish runs.
            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = objValue as string; break;
                // Both counts are converted with ToIntOrDefault, so non-numeric input does not
                // throw here.
                case "PocetProduktuNaRadek": PocetProduktuNaRadek = objValue.ToIntOrDefault(); break;
                case "PocetProduktuNaStranku": PocetProduktuNaStranku = objValue.ToIntOrDefault(); break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            dict["PocetProduktuNaRadek"] = PocetProduktuNaRadek;
            dict["PocetProduktuNaStranku"] = PocetProduktuNaStranku;
            // ID is written only when bSaveID is true. The name and both counts are always
            // written.
            if (bSaveID) dict["ID"] = ID;
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Column order must match SqlToTextBuilderHeader: ID, Nazev, PocetProduktuNaRadek,
            // PocetProduktuNaStranku.
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["PocetProduktuNaRadek"], sb);
            Utils.AddInt(rd["PocetProduktuNaStranku"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
                // Numeric columns are parsed with ToIntOrDefault, while the name goes through
                // ToStringFromExport.
                case "PocetProduktuNaRadek": PocetProduktuNaRadek = strValue.ToIntOrDefault(); break;
                case "PocetProduktuNaStranku": PocetProduktuNaStranku = strValue.ToIntOrDefault(); break;
            }
        }

        #endregion generic

        #region object

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Nazev_MaxLength = 50;
        protected string _strNazev;
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }

        public virtual int PocetProduktuNaRadek { get; set; }
        public virtual int PocetProduktuNaStranku { get; set; }

        protected override bool IsEmptyRaw
        {
            get
            {
                // The object counts as empty only when the name and both counts are all empty
                // according to IsEmpty.
                return Nazev.IsEmpty()
                    && PocetProduktuNaRadek.IsEmpty()
                    && PocetProduktuNaStranku.IsEmpty()
                    ;
            }
        }

        /// <summary>
        /// Nakopíruje obsah do daného datového objektu.
        /// </summary>
        /// <param name="a"></param>
        public override void CopyTo(TypZobrazeni a)
        {
            CopyToEx(a);

            a.ID = ID;
            a.Nazev = Nazev;
            a.PocetProduktuNaRadek = PocetProduktuNaRadek;
            a.PocetProduktuNaStranku = PocetProduktuNaStranku;
        }

        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                // Each read returns a new GridFormatter, with nothing configured on it.
                var GridFormat = new ME.DataGridEx.GridFormatter();

                return GridFormat;
            }
        }


        public override bool Equals(TypZobrazeni b)
        {
            return EqualsDataEx(b);
        }

        public override bool EqualsDataEx(TypZobrazeni b)
        {
            if (b == null) return false;

            // The base state check is followed by comparisons of ID, the name and both counts.
            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            if (PocetProduktuNaRadek != b.PocetProduktuNaRadek) return false;
            if (PocetProduktuNaStranku != b.PocetProduktuNaStranku) return false;

            return true;
        }

        #endregion object


        //---------------
        public TypZobrazeni(IDataManager dataSource) : base(dataSource) { }



        #region Create - Delete - Update

        public override void Insert()
        {
            // Insertion goes directly to DataSource.InsertRaw, and Update and Delete below
            // likewise use the raw methods.
            DataSource.InsertRaw(this);
        }

        public override void Update()
        {
            DataSource.UpdateRaw(this);
        }

        public override void Delete()
        {
            DataSource.DeleteRaw(this);
        }

        #endregion Create - Delete - Update
    }
}
