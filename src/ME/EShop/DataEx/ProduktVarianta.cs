/*
 * Maps one ProduktVarianta database row onto an object and back. ReadFrom fills the properties
 * from a SqlDataReader, and SaveToDict writes them into a column dictionary. SetValue and
 * SetImportValue set one named column at a time, from objects or from exported text.
 * SqlToTextBuilder writes a raw reader row straight to a TextBuilder, in the column order of
 * SqlToTextBuilderHeader and DATA_MEMBER_NAMES. Related rows are not cached: Produkt,
 * Kids_ProduktVariantaPolozka and Polozky query DataSource on each read, keyed by ProduktID or ID.
 */
using System;
using FentaNex;
using FentaNex.Sys;
using FentaNex.Web;
using FentaNex.Text;
using FentaNex.Collections;
using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ME.EShop.DataEx
    {
    /// <summary>
    /// Each instance is bound to the IDataManager passed to its constructor, and the lookup
    /// properties below query that DataSource.
    /// </summary>
    public class ProduktVarianta:BaseDataObjectEx<ProduktVarianta>, IComboMaster<ProduktVarianta>, IComboComponent<ProduktVarianta>, IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasStoredValue<ProduktVarianta>, IHasInsert, IHasUpdate, IHasDelete, IHasChanged, IHasCopyTo<ProduktVarianta>, IHasDuplicatingCleanup<ProduktVarianta>, IHasPoradi
        {
        // Member(s)
        public const string TABLE_NAME="ProduktVarianta";
        public const string SqlToTextBuilderHeader="ID;Nazev;Poradi;ProduktID;Typ";

        // DBTableName
        public override string DBTableName
            {
            get
                {
                return TABLE_NAME;
                }
            }

        // METHOD: ReadFrom
        public override void ReadFrom(SqlDataReader rd)
            {
            // Nazev is assigned through its property, so the length check also runs on values read
            // from the database; ReadFromFinish is called only after all five columns are set.
            ID=rd.GetInt32("ID");
            Nazev=rd.GetString("Nazev");
            Poradi=rd.GetInt32("Poradi");
            ProduktID=rd.GetInt32("ProduktID");
            Typ=rd.GetInt32("Typ");
			this.ReadFromFinish();
            }

        // METHOD: SetValue
        public override void SetValue(string strName, object objValue)
            {
            // Names outside the five columns fall through the switch and are ignored; numeric
            // columns use ToIntOrDefault with 0 as the default, and Nazev becomes null when the
            // object is not a string, since that is what the as operator yields.
            switch(strName)
                {
                case "ID":
                    ID=objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev=objValue as string;
                    break;
                case "Poradi":
                    Poradi=objValue.ToIntOrDefault(0);
                    break;
                case "ProduktID":
                    ProduktID=objValue.ToIntOrDefault(0);
                    break;
                case "Typ":
                    Typ=objValue.ToIntOrDefault(0);
                    break;
                }
            }

        // METHOD: SaveToDict
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
            {
            dict["Nazev"]=Nazev;
            dict["Poradi"]=Poradi;
            // Only the foreign key passes through NullifyZero; the Produkt setter stores 0 for a
            // null product, and that 0 reaches the dictionary here, while Poradi and Typ are
            // written as they are.
            dict["ProduktID"]=ProduktID.NullifyZero();
            dict["Typ"]=Typ;
            // ID is written only on request, so a caller can build the dictionary without the key
            // column.
            if(bSaveID)
                dict["ID"]=ID;
            }

        // METHOD: SqlToTextBuilder
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
            {
            // The order of these calls must match SqlToTextBuilderHeader, since that header names
            // the columns of the text written here.
            Utils.AddInt(rd["ID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["Poradi"], sb);
            Utils.AddInt(rd["ProduktID"], sb);
            Utils.AddInt(rd["Typ"], sb);
            }

        // METHOD: SetImportValue
        public override void SetImportValue(string strName, string strValue)
            {
            // Covers the same columns as SetValue, but from exported text: Nazev goes through
            // Utils.ToStringFromExport, numbers through ToIntOrDefault(0), and unknown names are
            // ignored.
            switch(strName)
                {
                case "ID":
                    ID=strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    Nazev=Utils.ToStringFromExport(strValue);
                    break;
                case "Poradi":
                    Poradi=strValue.ToIntOrDefault(0);
                    break;
                case "ProduktID":
                    ProduktID=strValue.ToIntOrDefault(0);
                    break;
                case "Typ":
                    Typ=strValue.ToIntOrDefault(0);
                    break;
                }
            }

        // DataMemberNames
        public static string[] DATA_MEMBER_NAMES=new string[]{"ID","Nazev","Poradi","ProduktID","Typ"};
        public override string[] DataMemberNames
            {
            get
                {
                return DATA_MEMBER_NAMES;
                }
            }

        // MEMBER: nvarchar
        public const int Nazev_MaxLength=150;
        protected string _strNazev;

        // Property: nvarchar
        public virtual string Nazev
            {
            get
                {
                return _strNazev;
                }
            set
                {
                // Checked against Nazev_MaxLength (150) before the field is written, which also
                // applies when ReadFrom, SetValue, SetImportValue or CopyTo assign the name.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev=value;
                }
            }

        // Property: int
        public virtual int Poradi { get; set; }

        // Property: int1
        public virtual int ProduktID { get; set; }

        // Property: int2
        public virtual int Typ { get; set; }

        // Property: INDEXES
        public virtual Produkt Produkt
            {
            get
                {
                // Queries the data source on every read; nothing is cached on the object.
                return DataSource.SelectByID<Produkt>(ProduktID);
                }
            set
                {
                // Assigning null stores 0; for example, Produkt=null makes ProduktID 0, which
                // SaveToDict then sends through NullifyZero.
                ProduktID=value==null ? 0 : value.ID;
                }
            }

        // Property: KIDS
        public virtual ProduktVariantaPolozka[] Kids_ProduktVariantaPolozka
            {
            get
                {
                // A record with ID 0 or less has no saved rows to match, so it gets an empty array
                // without a query.
                if(ID>0)
                    return DataSource.SelectWhereArray<ProduktVariantaPolozka, int>("ProduktVariantaID", ID, (a)=>a.ProduktVariantaID);
                else
                    return new ProduktVariantaPolozka[0];
                }
            }

        // IsEmptyRaw
        protected override bool IsEmptyRaw
            {
            get
                {
                // ID is left out, so a record counts as empty on its four data fields alone.
                return Nazev.IsEmpty()
                         && Poradi.IsEmpty()
                         && ProduktID.IsEmpty()
                         && Typ.IsEmpty();
                }
            }

        // Method: CopyTo
        public override void CopyTo(ProduktVarianta a)
            {
            // Base-class state is copied first, then every column including ID.
            CopyToEx(a);
            a.ID=ID;
            a.Nazev=Nazev;
            a.Poradi=Poradi;
            a.ProduktID=ProduktID;
            a.Typ=Typ;
            }

        // Method: Equals
        public override bool Equals(ProduktVarianta b)
            {
            // Delegates to EqualsDataEx, which checks null, then the base-class EqualsEx, then ID
            // and each column in turn, stopping at the first difference.
            return EqualsDataEx(b);
            }

        // Method: EqualsDataEx
        public override bool EqualsDataEx(ProduktVarianta b)
            {
            // Check for null
            if(b==null)
                return false;

            // Comparators: Calling EqualsEx
            else if(!EqualsEx(b))
                return false;

            // Properties: Comparators
            else if(ID!=b.ID)
                return false;
            else if(!Nazev.EqualsNotNull(b.Nazev))
                return false;
            else if(Poradi!=b.Poradi)
                return false;
            else if(ProduktID!=b.ProduktID)
                return false;
            else if(Typ!=b.Typ)
                return false;

            // OK
            return true;
            }

        // Enum: EProduktVariantaTyp
        public EProduktVariantaTyp ETyp
            {
            get
                {
                // ETyp is a typed view of the stored int Typ; setting it writes the enum's int
                // back into Typ.
                return Typ.IntToEnum();
                }
            set
                {
                Typ=value.EnumToInt();
                }
            }

        // Property: ProduktVariantaPolozky
        public ProduktVariantaPolozka[] Polozky
            {
            get
                {
                // Re-queries the children on each read and sorts them ascending by Poradi; for
                // example, items with Poradi 3, 1, 2 come back as 1, 2, 3.
                return Kids_ProduktVariantaPolozka.GetSortAsc((a)=>a.Poradi).ToArray();
                }
            }

        // CONSTRUCTOR 
        public ProduktVarianta(ME.EShop.Common.IDataManager dataSource):base(dataSource)
            {
            }
        }
    }
