/*
 * Maps one row of the InfoVlastnostiTypuProduktu table to and from readers, dictionaries, import
 * text and export text. Each row links a TypProduktu and a Vlastnost and carries an ordering value
 * Poradi. ReadFrom fills fields from a SqlDataReader and SaveToDict writes them back for storage.
 * SetValue and SetImportValue each set one field by column name, and SqlToTextBuilder exports a
 * raw row. The static helpers find the link for a type and property pair: they load every link of
 * the type, filter by property ID in memory, and can create or delete the result.
 */
namespace ME.EShop.DataEx
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;

    using FentaNex.Data.Sql;
    using FentaNex.Sys;
    using FentaNex.Sys.Globalization;
    using FentaNex.Text;
    using ME.EShop.Common;

    [DebuggerDisplay("{DebugText}")]
    public class InfoVlastnostTypuProduktu : BaseDataObjectEx<InfoVlastnostTypuProduktu>, IHasPoradi
    {
        public const string TABLE_NAME = "InfoVlastnostiTypuProduktu";

        /// <summary>
        /// Column order of the export; SqlToTextBuilder must append fields in exactly this order,
        /// and DATA_MEMBER_NAMES lists the same four columns.
        /// </summary>
        public const string SqlToTextBuilderHeader = "ID;Poradi;TypProduktuID;VlastnostID";

        public override string DBTableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            this.ID = rd.GetInt32("ID");
            this.Poradi = rd.GetInt32("Poradi");
            this.TypProduktuID = rd.GetInt32("TypProduktuID");
            this.VlastnostID = rd.GetInt32("VlastnostID");
            // Runs only after every column is assigned, so whatever the base does when finishing
            // sees the loaded values.
            base.ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            // Unknown column names fall through the switch and change nothing; each value goes
            // through ToIntOrDefault with 0 as the default.
            switch (strName)
            {
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;

                case "Poradi":
                    this.Poradi = objValue.ToIntOrDefault(0);
                    break;

                case "TypProduktuID":
                    this.TypProduktuID = objValue.ToIntOrDefault(0);
                    break;

                case "VlastnostID":
                    this.VlastnostID = objValue.ToIntOrDefault(0);
                    break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Poradi is written as is; only the two foreign keys pass through NullifyZero.
            dict["Poradi"] = Poradi;
            dict["TypProduktuID"] = TypProduktuID.NullifyZero(true);
            dict["VlastnostID"] = VlastnostID.NullifyZero(true);

            // ID goes into the dictionary only when bSaveID is true; otherwise the dictionary
            // receives just the three data columns.
            if (bSaveID)
            {
                dict["ID"] = ID;
            }
        }

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["Poradi"], sb);
            Utils.AddInt(rd["TypProduktuID"], sb);
            Utils.AddInt(rd["VlastnostID"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;

                case "Poradi":
                    this.Poradi = strValue.ToIntOrDefault(0);
                    break;

                case "TypProduktuID":
                    this.TypProduktuID = strValue.ToIntOrDefault(0);
                    break;

                case "VlastnostID":
                    this.VlastnostID = strValue.ToIntOrDefault(0);
                    break;
            }
        }


        public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Poradi", "TypProduktuID", "VlastnostID"};

        public override string[] DataMemberNames
        {
            get { return DATA_MEMBER_NAMES; }
        }

        public virtual int Poradi { get; set; }

        public virtual int TypProduktuID { get; set; }

        public virtual int VlastnostID { get; set; }


        /// <summary>
        /// Each get asks DataSource.SelectByID rather than keeping the object, and set stores only
        /// the ID, with null becoming 0.
        /// </summary>
        public virtual TypProduktu TypProduktu
        {
            get
            {
                return this.DataSource.SelectByID<TypProduktu>(this.TypProduktuID);
            }
            set
            {
                this.TypProduktuID = value != null ? value.ID : 0;
            }
        }

        public virtual Vlastnost Vlastnost
        {
            get
            {
                return this.DataSource.SelectByID<Vlastnost>(this.VlastnostID);
            }
            set
            {
                this.VlastnostID = value != null ? value.ID : 0;
            }
        }

        /// <summary>
        /// ID is left out, so a record that has an ID but all three data fields at their empty
        /// values still counts as empty.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get { return Poradi.IsEmpty() && TypProduktuID.IsEmpty() && VlastnostID.IsEmpty(); }
        }

        /// <summary>
        /// CopyToEx runs first, then all four fields including ID are copied, so the target ends
        /// with the same identity.
        /// </summary>
        public override void CopyTo(InfoVlastnostTypuProduktu a)
        {
            CopyToEx(a);

            a.ID = this.ID;
            a.Poradi = this.Poradi;
            a.TypProduktuID = this.TypProduktuID;
            a.VlastnostID = this.VlastnostID;
        }

        public override bool Equals(InfoVlastnostTypuProduktu b) => EqualsDataEx(b);

        /// <summary>
        /// Returns false on null or when the base EqualsEx differs, then compares ID and the three
        /// fields in turn; Equals delegates here.
        /// </summary>
        public override bool EqualsDataEx(InfoVlastnostTypuProduktu b)
        {
            if (b == null)
            {
                return false;
            }

            if (!EqualsEx(b))
            {
                return false;
            }

            if (!(this.ID == b.ID))
            {
                return false;
            }

            if (!(this.Poradi == b.Poradi))
            {
                return false;
            }

            if (!(this.TypProduktuID == b.TypProduktuID))
            {
                return false;
            }

            if (!(this.VlastnostID == b.VlastnostID))
            {
                return false;
            }

            return true;
        }

        private string DebugText
        {
            get
            {
                // Shows the property's Nazev when it has non-blank text, otherwise the full type
                // name; reading it in the debugger triggers a SelectByID for Vlastnost.
                return this.Vlastnost?.Nazev.IsNotEmptyTrim() == true ? this.Vlastnost.Nazev : this.GetType().FullName;
            }
        }

        /// <summary>
        /// Loads every link whose TypProduktuID equals typ.ID from typ's own DataSource, then
        /// returns the first whose VlastnostID matches, or null; unlike FindOneBy, duplicates are
        /// not reported.
        /// </summary>
        public static InfoVlastnostTypuProduktu Find(TypProduktu typ, Vlastnost vlast) => typ.DataSource.SelectWhere<InfoVlastnostTypuProduktu, int>("TypProduktuID", typ.ID, a => a.TypProduktuID).FirstOrDefault(a => a.VlastnostID == vlast.ID);

        /// <summary>
        /// A new link gets its IDs through the TypProduktu and Vlastnost setters and is inserted at
        /// once, with Poradi left at 0; an existing link is returned unchanged.
        /// </summary>
        public static InfoVlastnostTypuProduktu FindOrCreateAndInsert(TypProduktu typ, Vlastnost vlast)
        {
            var a = Find(typ, vlast);
            if (a == null)
            {
                a = new InfoVlastnostTypuProduktu(typ.DataSource)
                    {
                        TypProduktu = typ,
                        Vlastnost = vlast
                    };

                a.Insert();
            }

            return a;
        }

        public static void Remove(TypProduktu typ, Vlastnost vlast)
        {
            // Does nothing when no link exists; when several exist, only the first one found is
            // deleted.
            Find(typ, vlast)?.DeleteSmart();
        }

        /// <summary>
        /// Same query and filter as Find, but against the given dataSource, and it keeps every
        /// match.
        /// </summary>
        public static InfoVlastnostTypuProduktu[] FindBy(TypProduktu typ, Vlastnost vlast, IDataManager dataSource) => dataSource.SelectWhere<InfoVlastnostTypuProduktu, int>("TypProduktuID", typ.ID, a => a.TypProduktuID).Where(a => a.VlastnostID == vlast.ID).ToArray();

        public static InfoVlastnostTypuProduktu FindOneBy(TypProduktu typ, Vlastnost vlast, IDataManager dataSource)
        {
            var arr = FindBy(typ, vlast, dataSource);
            // Example: two links for the same pair give a length of 2, and the exception names
            // both the type and the property by Nazev.
            switch (arr.Length)
            {
                case 0:
                    return null;

                case 1:
                    return arr[0];

                default:
                    throw new System.Exception("Chyba: typ produktu " + typ.Nazev + " má vícekrát definovánu vlastnost: " + vlast.Nazev);
            }
        }

        public InfoVlastnostTypuProduktu(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Sets only the two IDs via the navigation setters; nothing is inserted.
        /// </summary>
        public InfoVlastnostTypuProduktu(TypProduktu typProduktu, Vlastnost vlastnost, IDataManager dataSource) : base(dataSource)
        {
            this.TypProduktu = typProduktu;
            this.Vlastnost = vlastnost;
        }
    }
}
