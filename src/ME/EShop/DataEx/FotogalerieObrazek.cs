/*
 * Maps a row of the FotogalerieObrazky table, linking a Fotogalerie to an ImageOriginal with a
 * Popis, using the same read, set-by-name, save, export and import path as the other data classes.
 * The row acts as its own master language version. Its Popis is the default text, and the
 * FotogalerieObrazekLangSpec rows pointing at its ID are the other versions, which
 * CreateLanguageVersionEx creates and inserts. It also lays out data grid columns for listing
 * these rows. The name-related members it must expose hold no name of their own.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using ME.DataGridEx;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
    // Table: FotogalerieObrazky
    // ========================== FotogalerieObrazek ==========================
    public class FotogalerieObrazek : BaseDataObjectEx<FotogalerieObrazek>, IHasChanged, IHasStoredValue<FotogalerieObrazek>,
        IFotogalerieObrazekLangSpecData
    {
        public FotogalerieObrazek(IDataManager dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Upper bound for Popis, checked by the property setter through Utils__.CheckLength.
        /// </summary>
        public const int Popis_MaxLength = 2000;

        /// <summary>
        /// Backing field for Popis; writing it directly skips the length check.
        /// </summary>
        protected string _strPopis;

        public const string TABLE_NAME = "FotogalerieObrazky"; // DBTableName.FotogalerieObrazky

        public static string[] DATA_MEMBER_NAMES = new string[]
        { 
            "FotogalerieID", 
            "ID", 
            "NoDefaultLanguageVersion", 
            "ObrazekID", 
            "Popis" 
        };

        public override string DBTableName { get { return TABLE_NAME; } }

        public override void ReadFrom(SqlDataReader rd)
        {
            FotogalerieID = rd.GetInt32("FotogalerieID");
            ID = rd.GetInt32("ID");
            NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
            ObrazekID = rd.GetInt32("ObrazekID");
            Popis = rd.GetString("Popis");

            ReadFromFinish();
        }

        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "FotogalerieID": FotogalerieID = objValue.ToIntOrDefault(); break;
                case "ID": ID = objValue.ToIntOrDefault(); break;
                // NoDefaultLanguageVersion is converted with ToBoolOrDefault, while the key
                // columns use ToIntOrDefault.
                case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = objValue.ToBoolOrDefault(); break;
                case "ObrazekID": ObrazekID = objValue.ToIntOrDefault(); break;
                case "Popis": Popis = objValue as string; break;
            }
        }

        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Both key columns pass through NullifyZero, the flag and Popis are written as they
            // are, and ID is written only when bSaveID is true.
            dict["FotogalerieID"] = FotogalerieID.NullifyZero(true);
            dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
            dict["ObrazekID"] = ObrazekID.NullifyZero(true);
            dict["Popis"] = Popis;

            if (bSaveID) dict["ID"] = ID;
        }

        public const string SqlToTextBuilderHeader = "FotogalerieID;ID;NoDefaultLanguageVersion;ObrazekID;Popis";

        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Column order must match SqlToTextBuilderHeader.
            Utils.AddInt(rd["FotogalerieID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
            Utils.AddInt(rd["ObrazekID"], sb);
            Utils.AddString(rd["Popis"], sb);
        }

        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "FotogalerieID": FotogalerieID = strValue.ToIntOrDefault(); break;
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = strValue.ToBoolOrDefault(); break;
                case "ObrazekID": ObrazekID = strValue.ToIntOrDefault(); break;
                case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
            }
        }

        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        public virtual int FotogalerieID { get; set; }
        public virtual bool NoDefaultLanguageVersion { get; set; }
        public virtual int ObrazekID { get; set; }
        /// <summary>
        /// Every assignment goes through CheckLength against 2000 characters before the value is
        /// stored. This includes ReadFrom, SetValue, SetImportValue and the target side of CopyTo.
        /// </summary>
        public virtual string Popis { get { return _strPopis; } set { Utils__.CheckLength(value, "Popis", Popis_MaxLength); _strPopis = value; } }

        /// <summary>
        /// Looked up through DataSource on every read. Assigning null stores 0 in FotogalerieID.
        /// </summary>
        public virtual Fotogalerie Fotogalerie { get { return DataSource.SelectByID<Fotogalerie>(FotogalerieID); } set { FotogalerieID = value == null ? 0 : value.ID; } }

        // Property kardinality [0..1]
        public virtual ImageOriginal Obrazek { get { return DataSource.SelectByID<ImageOriginal>(ObrazekID); } set { ObrazekID = value == null ? 0 : value.ID; } }

        // Property kardinality [0..*]
        public virtual FotogalerieObrazekLangSpec[] Kids_FotogalerieObrazekLangSpec { get { return ID <= 0 ? new FotogalerieObrazekLangSpec[0] : DataSource.SelectWhereArray<FotogalerieObrazekLangSpec,int>("FotogalerieObrazekID", ID, a => a.FotogalerieObrazekID); } }

        /// <summary>
        /// ID is left out of the emptiness test, as in the other data classes here.
        /// </summary>
        protected override bool IsEmptyRaw { get { return FotogalerieID.IsEmpty() && NoDefaultLanguageVersion.IsEmpty() && ObrazekID.IsEmpty() && Popis.IsEmpty(); } }

        public override void CopyTo(FotogalerieObrazek target)
        {
            CopyToEx(target);
            target.FotogalerieID = FotogalerieID;
            target.ID = ID;
            target.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
            target.ObrazekID = ObrazekID;
            target.Popis = Popis;
        }

        /// <summary>
        /// Value equality over EqualsEx and every column, ID included.
        /// </summary>
        public override bool Equals(FotogalerieObrazek b) { return EqualsDataEx(b); }
        public override bool EqualsDataEx(FotogalerieObrazek b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (FotogalerieID != b.FotogalerieID) return false;
            if (ID != b.ID) return false;
            if (NoDefaultLanguageVersion != b.NoDefaultLanguageVersion) return false;
            if (ObrazekID != b.ObrazekID) return false;
            if (! Popis.EqualsNotNull(b.Popis)) return false;

            return true;
        }

        #region IFotogalerieObrazekLangSpecData Members

        /// <summary>
        /// Not a stored column: it returns whatever DataSource.Status.CurrentLanguage is at the
        /// moment of the call, not a saved LanguageID.
        /// </summary>
        public Language Language { get { return DataSource.Status.CurrentLanguage; } }

        /// <summary>
        /// The image row is its own master, so callers reach the master and its per-language rows
        /// from the same object.
        /// </summary>
        public ILangObject MasterLangVersion { get { return this; } }

        /// <summary>
        /// Reuses Kids_FotogalerieObrazekLangSpec. That property returns an empty array without a
        /// query while ID is 0 or negative, as for a row not yet saved.
        /// </summary>
        public ILangObject[] SlaveLangSpec { get { return Kids_FotogalerieObrazekLangSpec; } }

        /// <summary>
        /// The bool argument is ignored; the new version always starts with this row's Popis.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool a)
        {
            return CreateLanguageVersionEx(lang);
        }

        /// <summary>
        /// Builds a version linked by this row's ID and lang.ID, copies Popis, and inserts it at
        /// once. ID must already be assigned for the link to point at this row. lang must not be
        /// null, since lang.ID is read directly.
        /// </summary>
        public FotogalerieObrazekLangSpec CreateLanguageVersionEx(Language lang)
        {
            FotogalerieObrazekLangSpec result = new FotogalerieObrazekLangSpec(DataSource) { FotogalerieObrazekID = ID, LanguageID = lang.ID, Popis = Popis };
            result.Insert();
            return result;
        }

        #endregion

        #region Form Stuff

        public static void FillDataGridView(ME.DataGridEx.DataGridView dataGrid, FotogalerieObrazek[] arrData)
        {
            // Columns are added between EnterDesignMode and FinishDesignMode, and the data array
            // only afterwards, so the rows go into the finished column set.
            dataGrid.EnterDesignMode();

            dataGrid.AddUniversalBitmapColumn("Obrazek", "Obrázek", 60, false, true, 40);
            dataGrid.AddUniversalTextColumn("Popis", "Popis", 500, false, true);
            dataGrid.AddObjectColumn(typeof(FotogalerieObrazek));

            dataGrid.FinishDesignMode();

            dataGrid.AddDataArray(arrData);
        }

        /// <summary>
        /// Builds a new GridFormatter on every get, with a single 150-wide text column bound to
        /// Nazev. Changes a caller makes to the result do not carry over to later calls.
        /// </summary>
        public static GridFormatter GridFormat
        {
            get
            {
                GridFormatter result = new GridFormatter();

                result.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);

                return result;
            }
        }

        /// <summary>
        /// The getter always returns null and the setter discards its value.
        /// FotogalerieObrazekLangSpec.Nazev reads this property.
        /// </summary>
        public string Nazev
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Per-language name access is not supported: both GetNazev and SetNazevBrutal throw
        /// NotSupportedException.
        /// </summary>
        public string GetNazev(Language lang)
        {
            throw new NotSupportedException();
        }

        public void SetNazevBrutal(string strNazev, Language lang)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
