/*
 * Maps rows of the CKKategorieHotelu table to objects holding an integer ID and a name of at most
 * 100 characters, and back again. Values come in from a SqlDataReader, by member name, or from
 * exported text, and go out to a dictionary or a TextBuilder. Name lookups, the child CKHotel list
 * and Insert, Update and Delete all go through the IDataManager passed to the constructor.
 */
using System;
using FentaNex.Net;
using System.Text;
using FentaNex.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using System.Collections;
using Alvivel.Interfaces.Cms;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using System.Collections.Generic;
using ME.EShop.Common;
using System.Data.SqlClient;

namespace ME.EShop.DataEx
{
    public class CKKategorieHotelu : BaseDataObjectEx<CKKategorieHotelu>
    {
        public const string TABLE_NAME = "CKKategorieHotelu";

        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Reads both columns by name and calls ReadFromFinish only after ID and Nazev are set.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            ID = rd.GetInt32("ID");
            Nazev = rd.GetString("Nazev");
            ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored. An ID that cannot be converted becomes 0, and a non-string
        /// Nazev becomes null.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
            }
        }

        /// <summary>
        /// Nazev is always written; ID only when bSaveID is true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["Nazev"] = Nazev;
            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// Appends ID, then Nazev, in the column order given by SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
        }

        public const string SqlToTextBuilderHeader = "ID;Nazev";

        /// <summary>
        /// Same member names as SetValue, but parsed from text; Nazev first passes through
        /// Utils.ToStringFromExport.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = ObjectExtension.ToIntOrDefault(strValue, 0);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        public static string[] DATA_MEMBER_NAMES = new string[]
        {
            "ID", "Nazev"
        };

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        public const int Nazev_MaxLength = 100;
        protected string _strNazev;
        public virtual string Nazev
        {
            get { return _strNazev; }
            // The check runs before the field is assigned, and it applies to every path that sets
            // Nazev through this property, including ReadFrom, SetValue, SetImportValue and
            // CopyTo.
            set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; }
        }

        public virtual CKHotel[] Kids_CKHotely
        {
            // An object with ID 0 or less gets an empty array without a query; otherwise CKHotel
            // rows whose KategorieHoteluID equals this ID are returned.
            get { return ID > 0 ? DataSource.SelectWhereArray("KategorieHoteluID", ID, (CKHotel a) => a.KategorieHoteluID):new CKHotel[0]; }
        }

        protected override bool IsEmptyRaw
        {
            get
            {
                // Only Nazev decides emptiness; the ID is not considered.
                return Nazev.IsEmpty();
            }
        }

        /// <summary>
        /// CopyToEx runs first, and the target's Nazev goes through its own length check.
        /// </summary>
        public override void CopyTo(CKKategorieHotelu a)
        {
            CopyToEx(a);
            a.ID = ID;
            a.Nazev = Nazev;
        }

        public override bool Equals(CKKategorieHotelu b) => EqualsDataEx(b);

        /// <summary>
        /// Returns false for null or for any difference in EqualsEx, ID or Nazev.
        /// </summary>
        public override bool EqualsDataEx(CKKategorieHotelu b)
        {
            if(b == null)
                return false;
            if(!EqualsEx(b))
                return false;
            if(ID != b.ID)
                return false;
            if(!Nazev.EqualsNotNull(b.Nazev))
                return false;
            return true;
        }

        public static DataGridEx.GridFormatter GridFormat
        {
            get
            {
                DataGridEx.GridFormatter a = new DataGridEx.GridFormatter();
                a.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                return a;
            }
        }


        public static CKKategorieHotelu[] FindByNazev(string strNazev, IDataManager dataSource)
        {
            // Exact match on the Nazev column, which can return several rows.
            return dataSource.SelectWhereArray("Nazev", strNazev, (CKKategorieHotelu a) => a.Nazev);
        }

        /// <summary>
        /// With 0 matches this returns null, with 1 that object, and with 2 or more it throws,
        /// naming the duplicated name.
        /// </summary>
        public static CKKategorieHotelu FindOneByNazev(string strNazev, IDataManager dataSource)
        {
            CKKategorieHotelu[] arr = FindByNazev(strNazev, dataSource);
            switch(arr.Length)
            {
                case 0:
                    return null;
                case 1:
                    return arr[0];
                default:
                    throw new Exception("Chyba: více kategorií hotelů má stejný název: " + strNazev);
            }
        }

        public CKKategorieHotelu(IDataManager dataSource) : base(dataSource)
        {
        }

        public override void Insert()
        {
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
    }
}
