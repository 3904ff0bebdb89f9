/*
 * Maps one row of the VerzeProduktu table to an object and back, through a DataReader, a
 * name/value setter, a text-import setter, a dictionary for saving and a semicolon-separated text
 * dump whose header is SqlToTextBuilderHeader. Related rows are held only as integer IDs; each
 * navigation property runs DataSource.SelectByID on every read and stores value.ID, or 0 for null,
 * on write. A version has five numbered slots, each with a normal value ID and an enum value ID,
 * and the product's TypProduktu decides which of the two a slot uses. Free-form values are kept
 * separately as VerzeProduktuParametr child rows. Many computed members fall back to the owning
 * Produkt when the version's own value is zero, empty or missing. Prices also depend on the
 * current currency and customer price group in DataSource.Status, so Produkt must be resolvable
 * before most of these members are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using FentaNex.Data.Sql;
using System.Collections;
using FentaNex.Collections.Generic;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// The debugger text comes from NazevProDebugger, which loads Produkt and the slot values
    /// through DataSource, so inspecting an instance in the debugger calls into the data layer.
    /// </summary>
    [DebuggerDisplay("{NazevProDebugger}")]
    public class VerzeProduktu : BaseDataObjectEx<VerzeProduktu>, 
        IZbozi_Sklad, ME.EShop.Common.IHasIDataManager, IZbozi_Cena, IZbozi_SellingUnit, IComboMaster<VerzeProduktu>, IComboComponent<VerzeProduktu>,
        IZbozi, IZbozi_ObjednavkovySystem
    {
        /// <summary>Produkt</summary>
        public const string TABLE_NAME = "VerzeProduktu";
        
        /// <summary>
        /// Column names joined by semicolons, in the same order that SqlToTextBuilder writes values
        /// and that DATA_MEMBER_NAMES lists them. When a column is added or moved, all three must
        /// change together or the text dump will no longer line up with its header.
        /// </summary>
        public const string SqlToTextBuilderHeader =  /*1*/
            "CenaBezDPH" + /*2*/";" +
            "CenaExID" + /*3*/";" +
            "EAN" + /*4*/";" +
            "ExternalSourceIdent" + /*5*/";" +
            "HodnotaNormalni1ID" + /*6*/";" +
            "HodnotaNormalni2ID" + /*7*/";" +
            "HodnotaNormalni3ID" + /*8*/";" +
            "HodnotaNormalni4ID" + /*9*/";" +
            "HodnotaNormalni5ID" + /*10*/";" +
            "HodnotaVyctova1ID" + /*11*/";" +
            "HodnotaVyctova2ID" + /*12*/";" +
            "HodnotaVyctova3ID" + /*13*/";" +
            "HodnotaVyctova4ID" + /*14*/";" +
            "HodnotaVyctova5ID" + /*15*/";" +
            "ID" + /*16*/";" +
            "ImageID" + /*17*/";" +
            "Kod" + /*18*/";" +
            "MaxPocetKusuDoKosiku" + /*19*/";" +
            "MinPocetKusuDoKosiku" + /*20*/";" +
            "ModuloPocetKusuDoKosiku" + /*21*/";" +
            "PocetKusuSkladem" + /*22*/";" +
            "Popis" + /*23*/";" +
            "Priorita" + /*24*/";" +
            "ProduktID" + /*25*/";" +
            "SpecHodnota1" + /*26*/";" +
            "SpecHodnota2" + /*27*/";" +
            "Vyprodano" + /*28*/
        "";

        /// <summary>
        /// Limits passed to Utils__.CheckLength by the EAN, ExternalSourceIdent and Kod setters,
        /// together with the column name, so each limit matches the width of the database column.
        /// </summary>
        public const int EAN_MaxLength = 100;
        public const int ExternalSourceIdent_MaxLength = 50;
        public const int Kod_MaxLength = 80;

        /// <summary>
        /// Backing fields for the three length-checked string properties. Writing these fields
        /// directly skips the length check that the setters run.
        /// </summary>
        protected string _strEAN;
        protected string _strExternalSourceIdent;
        protected string _strKod;
        
        public override string DBTableName { get { return TABLE_NAME; } }

        /// <summary>
        /// Each column is read by name, so column order in the query does not matter. Assignments
        /// go through the property setters, so a stored EAN, ExternalSourceIdent or Kod longer than
        /// its limit reaches CheckLength here.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            CenaBezDPH = rd.GetDecimal("CenaBezDPH"); /*2*/
            CenaExID = rd.GetInt32("CenaExID"); /*3*/
            EAN = rd.GetString("EAN"); /*4*/
            ExternalSourceIdent = rd.GetString("ExternalSourceIdent"); /*5*/
            HodnotaNormalni1ID = rd.GetInt32("HodnotaNormalni1ID"); /*6*/
            HodnotaNormalni2ID = rd.GetInt32("HodnotaNormalni2ID"); /*7*/
            HodnotaNormalni3ID = rd.GetInt32("HodnotaNormalni3ID"); /*8*/
            HodnotaNormalni4ID = rd.GetInt32("HodnotaNormalni4ID"); /*9*/
            HodnotaNormalni5ID = rd.GetInt32("HodnotaNormalni5ID"); /*10*/
            HodnotaVyctova1ID = rd.GetInt32("HodnotaVyctova1ID"); /*11*/
            HodnotaVyctova2ID = rd.GetInt32("HodnotaVyctova2ID"); /*12*/
            HodnotaVyctova3ID = rd.GetInt32("HodnotaVyctova3ID"); /*13*/
            HodnotaVyctova4ID = rd.GetInt32("HodnotaVyctova4ID"); /*14*/
            HodnotaVyctova5ID = rd.GetInt32("HodnotaVyctova5ID"); /*15*/
            ID = rd.GetInt32("ID"); /*16*/
            ImageID = rd.GetInt32("ImageID"); /*17*/
            Kod = rd.GetString("Kod"); /*18*/
            MaxPocetKusuDoKosiku = rd.GetInt32("MaxPocetKusuDoKosiku"); /*19*/
            MinPocetKusuDoKosiku = rd.GetInt32("MinPocetKusuDoKosiku"); /*20*/
            ModuloPocetKusuDoKosiku = rd.GetInt32("ModuloPocetKusuDoKosiku"); /*21*/
            PocetKusuSkladem = rd.GetInt32("PocetKusuSkladem"); /*22*/
            Popis = rd.GetString("Popis"); /*23*/
            Priorita = rd.GetInt32("Priorita"); /*24*/
            ProduktID = rd.GetInt32("ProduktID"); /*25*/
            SpecHodnota1 = rd.GetString("SpecHodnota1"); /*26*/
            SpecHodnota2 = rd.GetString("SpecHodnota2"); /*27*/
            Vyprodano = rd.GetBool("Vyprodano"); /*28*/
            // Called only after every property has been assigned, so whatever the base class does
            // at this point sees the complete row.
            ReadFromFinish();
        }
        /// <summary>
        /// Assigns one member by its column name. Names that are not listed are ignored without
        /// error, and numbers that cannot be converted become 0, or false for Vyprodano.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                // Decimals are converted with Culture.enUS here, while SetImportValue uses
                // Culture.csCZ, so the same text can give different prices on the two paths.
                case "CenaBezDPH": CenaBezDPH = ObjectExtension.ToDecimalOrDefault(objValue, Culture.enUS, 0); break;
                case "CenaExID": CenaExID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                // The as-cast gives null for any value that is not already a string, so passing a
                // number here clears EAN instead of converting it.
                case "EAN": EAN = objValue as string; break;
                case "ExternalSourceIdent": ExternalSourceIdent = objValue as string; break;
                case "HodnotaNormalni1ID": HodnotaNormalni1ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaNormalni2ID": HodnotaNormalni2ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaNormalni3ID": HodnotaNormalni3ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaNormalni4ID": HodnotaNormalni4ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaNormalni5ID": HodnotaNormalni5ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaVyctova1ID": HodnotaVyctova1ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaVyctova2ID": HodnotaVyctova2ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaVyctova3ID": HodnotaVyctova3ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaVyctova4ID": HodnotaVyctova4ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "HodnotaVyctova5ID": HodnotaVyctova5ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "ID": ID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "ImageID": ImageID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "Kod": Kod = objValue as string; break;
                case "MaxPocetKusuDoKosiku": MaxPocetKusuDoKosiku = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "MinPocetKusuDoKosiku": MinPocetKusuDoKosiku = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "ModuloPocetKusuDoKosiku": ModuloPocetKusuDoKosiku = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "PocetKusuSkladem": PocetKusuSkladem = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "Popis": Popis = objValue as string; break;
                case "Priorita": Priorita = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "ProduktID": ProduktID = ObjectExtension.ToIntOrDefault(objValue, 0); break;
                case "SpecHodnota1": SpecHodnota1 = objValue as string; break;
                case "SpecHodnota2": SpecHodnota2 = objValue as string; break;
                case "Vyprodano": Vyprodano = ObjectExtension.ToBoolOrDefault(objValue, false); break;
            }
        }
        
        /// <summary>
        /// Writes every column except ID under its column name. ID is added only when bSaveID is
        /// true.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaBezDPH"] = CenaBezDPH;
            // Foreign-key IDs go through IntExt.NullifyZero, while counts, Priorita and the price
            // are stored as they are, so a zero count still stays 0 in the dictionary.
            dict["CenaExID"] = FentaNex.Sys.IntExt.NullifyZero(CenaExID, true);
            dict["EAN"] = EAN;
            dict["ExternalSourceIdent"] = ExternalSourceIdent;
            dict["HodnotaNormalni1ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaNormalni1ID, true);
            dict["HodnotaNormalni2ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaNormalni2ID, true);
            dict["HodnotaNormalni3ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaNormalni3ID, true);
            dict["HodnotaNormalni4ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaNormalni4ID, true);
            dict["HodnotaNormalni5ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaNormalni5ID, true);
            dict["HodnotaVyctova1ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctova1ID, true);
            dict["HodnotaVyctova2ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctova2ID, true);
            dict["HodnotaVyctova3ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctova3ID, true);
            dict["HodnotaVyctova4ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctova4ID, true);
            dict["HodnotaVyctova5ID"] = FentaNex.Sys.IntExt.NullifyZero(HodnotaVyctova5ID, true);
            dict["ImageID"] = FentaNex.Sys.IntExt.NullifyZero(ImageID, true);
            dict["Kod"] = Kod;
            dict["MaxPocetKusuDoKosiku"] = MaxPocetKusuDoKosiku;
            dict["MinPocetKusuDoKosiku"] = MinPocetKusuDoKosiku;
            dict["ModuloPocetKusuDoKosiku"] = ModuloPocetKusuDoKosiku;
            dict["PocetKusuSkladem"] = PocetKusuSkladem;
            dict["Popis"] = Popis;
            dict["Priorita"] = Priorita;
            dict["ProduktID"] = FentaNex.Sys.IntExt.NullifyZero(ProduktID, true);
            dict["SpecHodnota1"] = SpecHodnota1;
            dict["SpecHodnota2"] = SpecHodnota2;
            dict["Vyprodano"] = Vyprodano;
            // With bSaveID false the dictionary has no ID key at all, rather than an ID of 0.
            if (bSaveID) dict["ID"] = ID;
        }
       
        /// <summary>
        /// Reads the raw reader values and never touches an instance. Values are appended in the
        /// exact order of SqlToTextBuilderHeader, and the Add helper for each column is picked by
        /// the column's type.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddDecimal(rd["CenaBezDPH"], sb);
            Utils.AddInt(rd["CenaExID"], sb);
            Utils.AddString(rd["EAN"], sb);
            Utils.AddString(rd["ExternalSourceIdent"], sb);
            Utils.AddInt(rd["HodnotaNormalni1ID"], sb);
            Utils.AddInt(rd["HodnotaNormalni2ID"], sb);
            Utils.AddInt(rd["HodnotaNormalni3ID"], sb);
            Utils.AddInt(rd["HodnotaNormalni4ID"], sb);
            Utils.AddInt(rd["HodnotaNormalni5ID"], sb);
            Utils.AddInt(rd["HodnotaVyctova1ID"], sb);
            Utils.AddInt(rd["HodnotaVyctova2ID"], sb);
            Utils.AddInt(rd["HodnotaVyctova3ID"], sb);
            Utils.AddInt(rd["HodnotaVyctova4ID"], sb);
            Utils.AddInt(rd["HodnotaVyctova5ID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["ImageID"], sb);
            Utils.AddString(rd["Kod"], sb);
            Utils.AddInt(rd["MaxPocetKusuDoKosiku"], sb);
            Utils.AddInt(rd["MinPocetKusuDoKosiku"], sb);
            Utils.AddInt(rd["ModuloPocetKusuDoKosiku"], sb);
            Utils.AddInt(rd["PocetKusuSkladem"], sb);
            Utils.AddString(rd["Popis"], sb);
            Utils.AddInt(rd["Priorita"], sb);
            Utils.AddInt(rd["ProduktID"], sb);
            Utils.AddString(rd["SpecHodnota1"], sb);
            Utils.AddString(rd["SpecHodnota2"], sb);
            Utils.AddBool(rd["Vyprodano"], sb);
        }
        /// <summary>
        /// The counterpart of SetValue for exported text. Strings are decoded by
        /// Utils.ToStringFromExport, numbers fall back to 0 and unknown names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                // Import text is parsed with Culture.csCZ, unlike the Culture.enUS used in
                // SetValue for decimal values.
                case "CenaBezDPH": CenaBezDPH = ObjectExtension.ToDecimalOrDefault(strValue, Culture.csCZ, 0); break;
                case "CenaExID": CenaExID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "EAN": EAN = Utils.ToStringFromExport(strValue); break;
                case "ExternalSourceIdent": ExternalSourceIdent = Utils.ToStringFromExport(strValue); break;
                case "HodnotaNormalni1ID": HodnotaNormalni1ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaNormalni2ID": HodnotaNormalni2ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaNormalni3ID": HodnotaNormalni3ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaNormalni4ID": HodnotaNormalni4ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaNormalni5ID": HodnotaNormalni5ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaVyctova1ID": HodnotaVyctova1ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaVyctova2ID": HodnotaVyctova2ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaVyctova3ID": HodnotaVyctova3ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaVyctova4ID": HodnotaVyctova4ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "HodnotaVyctova5ID": HodnotaVyctova5ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "ID": ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "ImageID": ImageID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "Kod": Kod = Utils.ToStringFromExport(strValue); break;
                case "MaxPocetKusuDoKosiku": MaxPocetKusuDoKosiku = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "MinPocetKusuDoKosiku": MinPocetKusuDoKosiku = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "ModuloPocetKusuDoKosiku": ModuloPocetKusuDoKosiku = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "PocetKusuSkladem": PocetKusuSkladem = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
                case "Priorita": Priorita = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "ProduktID": ProduktID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
                case "SpecHodnota1": SpecHodnota1 = Utils.ToStringFromExport(strValue); break;
                case "SpecHodnota2": SpecHodnota2 = Utils.ToStringFromExport(strValue); break;
                case "Vyprodano": Vyprodano = ObjectExtension.ToBoolOrDefault(strValue, false); break;
            }
        }
         public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        /// <summary>
        /// Holds the same 27 names, in the same order, as SqlToTextBuilderHeader, and includes ID.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "CenaBezDPH", "CenaExID", "EAN", "ExternalSourceIdent", "HodnotaNormalni1ID", "HodnotaNormalni2ID", "HodnotaNormalni3ID", "HodnotaNormalni4ID", "HodnotaNormalni5ID", "HodnotaVyctova1ID", "HodnotaVyctova2ID", "HodnotaVyctova3ID", "HodnotaVyctova4ID", "HodnotaVyctova5ID", "ID", "ImageID", "Kod", "MaxPocetKusuDoKosiku", "MinPocetKusuDoKosiku", "ModuloPocetKusuDoKosiku", "PocetKusuSkladem", "Popis", "Priorita", "ProduktID", "SpecHodnota1", "SpecHodnota2", "Vyprodano" };
        

        #region Properties, Fieldser

        /// <summary>Cena bez DPH</summary>
        public virtual decimal CenaBezDPH { get; set; } /*2*/

        /// <summary>Cena</summary>
        public virtual int CenaExID { get; set; } // foreign key to Cena /*3*/

        /// <summary>EAN</summary>
        public virtual string EAN { get { return _strEAN; } set { Utils__.CheckLength(value, "EAN", EAN_MaxLength); _strEAN = value; } } // 100 /*4*/

        /// <summary>External source identifier</summary>
        public virtual string ExternalSourceIdent { get { return _strExternalSourceIdent; } set { Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength); _strExternalSourceIdent = value; } } // 50 /*5*/

        /// <summary>HodnotaNormalni1</summary>
        public virtual int HodnotaNormalni1ID { get; set; } // foreign key to Hodnota /*6*/

        /// <summary>HodnotaNormalni2</summary>
        public virtual int HodnotaNormalni2ID { get; set; } // foreign key to Hodnota /*7*/

        /// <summary>HodnotaNormalni3</summary>
        public virtual int HodnotaNormalni3ID { get; set; } // foreign key to Hodnota /*8*/

        /// <summary>HodnotaNormalni4</summary>
        public virtual int HodnotaNormalni4ID { get; set; } // foreign key to Hodnota /*9*/

        /// <summary>HodnotaNormalni5</summary>
        public virtual int HodnotaNormalni5ID { get; set; } // foreign key to Hodnota /*10*/

        /// <summary>HodnotaVyctova1</summary>
        public virtual int HodnotaVyctova1ID { get; set; } // foreign key to HodnotaVyctova /*11*/

        /// <summary>HodnotaVyctova2</summary>
        public virtual int HodnotaVyctova2ID { get; set; } // foreign key to HodnotaVyctova /*12*/

        /// <summary>HodnotaVyctova3</summary>
        public virtual int HodnotaVyctova3ID { get; set; } // foreign key to HodnotaVyctova /*13*/

        /// <summary>HodnotaVyctova4</summary>
        public virtual int HodnotaVyctova4ID { get; set; } // foreign key to HodnotaVyctova /*14*/

        /// <summary>HodnotaVyctova5</summary>
        public virtual int HodnotaVyctova5ID { get; set; } // foreign key to HodnotaVyctova /*15*/

        /// <summary>Obrazek</summary>
        public virtual int ImageID { get; set; } // foreign key to Image /*17*/

        /// <summary>Kód</summary>
        public virtual string Kod { get { return _strKod; } set { Utils__.CheckLength(value, "Kod", Kod_MaxLength); _strKod = value; } } // 80 /*18*/

        /// <summary>MaxPocetKusuDoKosiku</summary>
        public virtual int MaxPocetKusuDoKosiku { get; set; } /*19*/

        /// <summary>MinPocetKusuDoKosiku</summary>
        public virtual int MinPocetKusuDoKosiku { get; set; } /*20*/

        /// <summary>ModuloPocetKusuDoKosiku</summary>
        public virtual int ModuloPocetKusuDoKosiku { get; set; } /*21*/

        /// <summary>PocetKusuSkladem</summary>
        public virtual int PocetKusuSkladem { get; set; } /*22*/

        /// <summary>Popis</summary>
        public virtual string Popis { get; set; } // rich text /*23*/

        /// <summary>Priorita</summary>
        public virtual int Priorita { get; set; } /*24*/

        /// <summary>Produkt</summary>
        public virtual int ProduktID { get; set; } // foreign key to Produkt /*25*/

        /// <summary>SpecHodnota1</summary>
        public virtual string SpecHodnota1 { get; set; } /*26*/

        /// <summary>SpecHodnota2</summary>
        public virtual string SpecHodnota2 { get; set; } /*27*/

        /// <summary>Není skladem</summary>
        public virtual bool Vyprodano { get; set; } /*28*/
        
        
        #endregion

        /// <summary>
        /// Like every navigation property below, the getter runs DataSource.SelectByID on each read
        /// and keeps no cache. The setter stores only the ID, and assigning null stores 0.
        /// </summary>
        public virtual Cena CenaEx
        {
            get { return DataSource.SelectByID<Cena>(CenaExID); }
            set { CenaExID = value != null ? value.ID : 0; }
        }

        public virtual Hodnota HodnotaNormalni1
        {
            get { return DataSource.SelectByID<Hodnota>(HodnotaNormalni1ID); }
            set { HodnotaNormalni1ID = value != null ? value.ID : 0; }
        }

        public virtual Hodnota HodnotaNormalni2
        {
            get { return DataSource.SelectByID<Hodnota>(HodnotaNormalni2ID); }
            set { HodnotaNormalni2ID = value != null ? value.ID : 0; }
        }

        public virtual Hodnota HodnotaNormalni3
        {
            get { return DataSource.SelectByID<Hodnota>(HodnotaNormalni3ID); }
            set { HodnotaNormalni3ID = value != null ? value.ID : 0; }
        }

        public virtual Hodnota HodnotaNormalni4
        {
            get { return DataSource.SelectByID<Hodnota>(HodnotaNormalni4ID); }
            set { HodnotaNormalni4ID = value != null ? value.ID : 0; }
        }

        public virtual Hodnota HodnotaNormalni5
        {
            get { return DataSource.SelectByID<Hodnota>(HodnotaNormalni5ID); }
            set { HodnotaNormalni5ID = value != null ? value.ID : 0; }
        }

        public virtual HodnotaVyctova HodnotaVyctova1
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctova1ID); }
            set { HodnotaVyctova1ID = value != null ? value.ID : 0; }
        }

        public virtual HodnotaVyctova HodnotaVyctova2
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctova2ID); }
            set { HodnotaVyctova2ID = value != null ? value.ID : 0; }
        }

        public virtual HodnotaVyctova HodnotaVyctova3
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctova3ID); }
            set { HodnotaVyctova3ID = value != null ? value.ID : 0; }
        }

        public virtual HodnotaVyctova HodnotaVyctova4
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctova4ID); }
            set { HodnotaVyctova4ID = value != null ? value.ID : 0; }
        }

        public virtual HodnotaVyctova HodnotaVyctova5
        {
            get { return DataSource.SelectByID<HodnotaVyctova>(HodnotaVyctova5ID); }
            set { HodnotaVyctova5ID = value != null ? value.ID : 0; }
        }

        public virtual ImageOriginal Image
        {
            get { return DataSource.SelectByID<ImageOriginal>(ImageID); }
            set { ImageID = value != null ? value.ID : 0; }
        }

        /// <summary>
        /// Most derived members in this class (prices, counts, selling units, TypProduktu, Dph)
        /// reach the product through this getter, so each of them triggers a fresh SelectByID on
        /// ProduktID.
        /// </summary>
        public virtual Produkt Produkt
        {
            get { return DataSource.SelectByID<Produkt>(ProduktID); }
            set { ProduktID = value != null ? value.ID : 0; }
        }
        
        #region Kids/extra association properties

        /// <summary>
        /// For an unsaved version (ID 0 or less) this returns an empty array without querying.
        /// Otherwise it selects every VerzeProduktuParametr whose VerzeProduktuID equals this ID,
        /// on every access.
        /// </summary>
        public virtual VerzeProduktuParametr[] Kids_VerzeProduktuParametr
        {
            get { return ID > 0 ? DataSource.SelectWhereArray<VerzeProduktuParametr, int>("VerzeProduktuID", ID, (a) => a.VerzeProduktuID) : new VerzeProduktuParametr[0]; }
        }

        /// <summary>
        /// Same pattern as the parameter children; Delete uses this list to detach order items
        /// before it removes the row.
        /// </summary>
        public virtual PolozkaObjednavky[] Kids_PolozkyObjednavek
        {
            get { return ID > 0 ? DataSource.SelectWhereArray<PolozkaObjednavky, int>("VerzeProduktuID", ID, (a) => a.VerzeProduktuID) : new PolozkaObjednavky[0]; }
        }

        #endregion

        /// <summary>
        /// True only when every data member except ID is empty, so an unsaved object and a loaded
        /// row with all-empty data both count as empty.
        /// </summary>
        protected override bool IsEmptyRaw {get { return  CenaBezDPH.IsEmpty() &&  CenaExID.IsEmpty() &&  EAN.IsEmpty() &&  ExternalSourceIdent.IsEmpty() &&  HodnotaNormalni1ID.IsEmpty() &&  HodnotaNormalni2ID.IsEmpty() &&  HodnotaNormalni3ID.IsEmpty() &&  HodnotaNormalni4ID.IsEmpty() &&  HodnotaNormalni5ID.IsEmpty() &&  HodnotaVyctova1ID.IsEmpty() &&  HodnotaVyctova2ID.IsEmpty() &&  HodnotaVyctova3ID.IsEmpty() &&  HodnotaVyctova4ID.IsEmpty() &&  HodnotaVyctova5ID.IsEmpty() &&  ImageID.IsEmpty() &&  Kod.IsEmpty() &&  MaxPocetKusuDoKosiku.IsEmpty() &&  MinPocetKusuDoKosiku.IsEmpty() &&  ModuloPocetKusuDoKosiku.IsEmpty() &&  PocetKusuSkladem.IsEmpty() &&  Popis.IsEmpty() &&  Priorita.IsEmpty() &&  ProduktID.IsEmpty() &&  SpecHodnota1.IsEmpty() &&  SpecHodnota2.IsEmpty() &&  Vyprodano.IsEmpty(); }}
    
        /// <summary>
        /// Copies base-class data first, then every column including ID. The copy therefore refers
        /// to the same database row, not to a new one.
        /// </summary>
        public override void CopyTo(VerzeProduktu a)
        {
            // Runs before the column assignments, so any base data it copies cannot overwrite the
            // columns set below.
            CopyToEx(a);
            a.CenaBezDPH = CenaBezDPH;
            a.CenaExID = CenaExID;
            a.EAN = EAN;
            a.ExternalSourceIdent = ExternalSourceIdent;
            a.HodnotaNormalni1ID = HodnotaNormalni1ID;
            a.HodnotaNormalni2ID = HodnotaNormalni2ID;
            a.HodnotaNormalni3ID = HodnotaNormalni3ID;
            a.HodnotaNormalni4ID = HodnotaNormalni4ID;
            a.HodnotaNormalni5ID = HodnotaNormalni5ID;
            a.HodnotaVyctova1ID = HodnotaVyctova1ID;
            a.HodnotaVyctova2ID = HodnotaVyctova2ID;
            a.HodnotaVyctova3ID = HodnotaVyctova3ID;
            a.HodnotaVyctova4ID = HodnotaVyctova4ID;
            a.HodnotaVyctova5ID = HodnotaVyctova5ID;
            a.ID = ID;
            a.ImageID = ImageID;
            a.Kod = Kod;
            a.MaxPocetKusuDoKosiku = MaxPocetKusuDoKosiku;
            a.MinPocetKusuDoKosiku = MinPocetKusuDoKosiku;
            a.ModuloPocetKusuDoKosiku = ModuloPocetKusuDoKosiku;
            a.PocetKusuSkladem = PocetKusuSkladem;
            a.Popis = Popis;
            a.Priorita = Priorita;
            a.ProduktID = ProduktID;
            a.SpecHodnota1 = SpecHodnota1;
            a.SpecHodnota2 = SpecHodnota2;
            a.Vyprodano = Vyprodano;
        }
        
        /// <summary>
        /// Equality is data equality: two instances count as equal when the base data and every
        /// column, including ID, match.
        /// </summary>
        public override bool Equals(VerzeProduktu b)
        {
            return EqualsDataEx(b);
        }
        
        public override bool EqualsDataEx(VerzeProduktu b)
        {
            // A null argument gives false before any comparison. Base-class data is checked next,
            // then each column in alphabetical order, and the first difference ends the check.
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (!CenaBezDPH.Equals(b.CenaBezDPH)) return false;
            if (!CenaExID.Equals(b.CenaExID)) return false;
            // String columns are compared with EqualsNotNull instead of Equals, so a null EAN on
            // this instance does not throw here.
            if (!EAN.EqualsNotNull(b.EAN)) return false;
            if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
            if (!HodnotaNormalni1ID.Equals(b.HodnotaNormalni1ID)) return false;
            if (!HodnotaNormalni2ID.Equals(b.HodnotaNormalni2ID)) return false;
            if (!HodnotaNormalni3ID.Equals(b.HodnotaNormalni3ID)) return false;
            if (!HodnotaNormalni4ID.Equals(b.HodnotaNormalni4ID)) return false;
            if (!HodnotaNormalni5ID.Equals(b.HodnotaNormalni5ID)) return false;
            if (!HodnotaVyctova1ID.Equals(b.HodnotaVyctova1ID)) return false;
            if (!HodnotaVyctova2ID.Equals(b.HodnotaVyctova2ID)) return false;
            if (!HodnotaVyctova3ID.Equals(b.HodnotaVyctova3ID)) return false;
            if (!HodnotaVyctova4ID.Equals(b.HodnotaVyctova4ID)) return false;
            if (!HodnotaVyctova5ID.Equals(b.HodnotaVyctova5ID)) return false;
            if (!ID.Equals(b.ID)) return false;
            if (!ImageID.Equals(b.ImageID)) return false;
            if (!Kod.EqualsNotNull(b.Kod)) return false;
            if (!MaxPocetKusuDoKosiku.Equals(b.MaxPocetKusuDoKosiku)) return false;
            if (!MinPocetKusuDoKosiku.Equals(b.MinPocetKusuDoKosiku)) return false;
            if (!ModuloPocetKusuDoKosiku.Equals(b.ModuloPocetKusuDoKosiku)) return false;
            if (!PocetKusuSkladem.Equals(b.PocetKusuSkladem)) return false;
            if (!Popis.EqualsNotNull(b.Popis)) return false;
            if (!Priorita.Equals(b.Priorita)) return false;
            if (!ProduktID.Equals(b.ProduktID)) return false;
            if (!SpecHodnota1.EqualsNotNull(b.SpecHodnota1)) return false;
            if (!SpecHodnota2.EqualsNotNull(b.SpecHodnota2)) return false;
            if (!Vyprodano.Equals(b.Vyprodano)) return false;
            return true;
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual bool DopravaZdarma
        {
            // Read straight from the owning product; the version has no value of its own for this.
            get { return OwnerProdukt.DopravaZdarma; }
        }
        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual int MaxPocetKusuDoKosikuSure { get { return GetMaxPocetKusuDoKosikuSure(); } }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual int MinPocetKusuDoKosikuSure
        {
            get { return GetMinPocetKusuDoKosikuSure(); }
        }
        
        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual int ModuloPocetKusuDoKosikuSure { get { return GetModuloPocetKusuDoKosikuSure(); } }
        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual int ModuloPocetKusuDoKosikuSureNonzero
        {
            get { return this.GetModuloPocetKusuDoKosikuSureNonzero(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual decimal HmotnostProDopravuKg_Decimal
        {
            // A missing weight (null) becomes 0 here, and GetTypyDopravy filters shipping types by
            // this number.
            get { return HmotnostProDopravuKg.GetValueOrDefault(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual decimal? HmotnostProDopravuKg
        {
            get { return GetHmotnostProDopravuKg(); }
        }

        /// <summary>
        /// Vyslovne pro web, neni bezpecny(ale je blizky).
        /// Pozor, do budouci se to muze menit, nespoleham se na tuto vlastnost z repor v administraci.
        /// </summary>
        public virtual decimal SpodniLimitKusuKeKoupi
        {
            get { return this.GetSpodniLimitKusuKeKoupi(); }
        }

        /// <summary>
        /// Vyslovne pro web, neni bezpecny(ale je blizky).
        /// Pozor, do budouci se to muze menit, nespoleham se na tuto vlastnost z repor v administraci.
        /// </summary>
        public virtual decimal? HorniLimitKusuKeKoupi
        {
            get { return this.GetHorniLimitKusuKeKoupi(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual TypDopravy[] TypyDopravy
        {
            get { return GetTypyDopravy(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual bool JeMoznoProdavat
        {
            // See GetJeMoznoProdavat for how the two purchase limits decide the result.
            get { return GetJeMoznoProdavat(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual bool MohuProdavatJenSklad
        {
            get { return GetMohuProdavatJenSklad(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual bool ProdavejJenSklad
        {
            // Read from Produkt directly; a version cannot override this setting.
            get { return this.Produkt.ProdavejJenSklad; }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual int PocetKusuSklademSure
        {
            get { return GetPocetKusuSklademSure(); }
        }

        /// <summary>
        /// Nevyslovne pro web - globalni, slouzi do administrace.
        /// </summary>
        public virtual int PocetKusuExterniSklad
        {
            get { return this.Produkt.PocetKusuExterniSklad; }
        }
        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual int PocetKusuExterniSkladSure
        {
            get { return GetPocetKusuExterniSkladSure(); }
        }

        /// <summary>
        /// Administrace i web
        /// </summary>
        public virtual int PocetKusuVsechnySklady
        {
            get { return this.GetPocetKusuVsechnySklady(); }
        }

        /// <summary>
        /// Administrace i web
        /// </summary>
        public virtual int PocetKusuVsechnySkladySure
        {
            get { return this.GetPocetKusuVsechnySkladySure(); }
        }

        /// <summary>
        /// The getter widens the stored whole-number count to decimal. The setter is handled by the
        /// SetPocetKusuSklademDec extension, not by assigning this column here.
        /// </summary>
        public virtual decimal PocetKusuSklademDec
        {
            get { return PocetKusuSkladem; }
            set { this.SetPocetKusuSklademDec(value); }
        }


        /// <summary>
        /// A positive own value wins; zero or a negative value falls back to the product. For
        /// example, with MaxPocetKusuDoKosiku 0 and the product's value 10 the result is 10, and
        /// with an own value of 4 it is 4.
        /// </summary>
        public int GetMaxPocetKusuDoKosikuSure()
        {
            int n = MaxPocetKusuDoKosiku;
            if (n > 0) return n;
            return OwnerProdukt.MaxPocetKusuDoKosiku;
        }


        public bool GetMohuProdavatJenSklad()
        {
            return OwnerProdukt.MohuProdavatJenSklad;
        }

        /// <summary>
        /// Same fallback rule as the basket limits: with PocetKusuSkladem 0 and the product's count
        /// 25, the result is 25.
        /// </summary>
        public int GetPocetKusuSklademSure()
        {
            int nm = PocetKusuSkladem;
            if (nm > 0) return nm;
            return OwnerProdukt.PocetKusuSkladem;
        }

        public int GetPocetKusuExterniSkladSure()
        {
            int nm = PocetKusuExterniSklad;
            if (nm > 0) return nm;
            return OwnerProdukt.PocetKusuExterniSklad;
        }


        /// <summary>
        /// A version with ModuloPocetKusuDoKosiku 0 takes the product's value, for example 6, so
        /// product-level rules still apply to versions that set nothing.
        /// </summary>
        public int GetModuloPocetKusuDoKosikuSure()
        {
            int n = ModuloPocetKusuDoKosiku;
            if (n > 0) return n;
            return OwnerProdukt.ModuloPocetKusuDoKosiku;
        }

        /// <summary>
        /// Same rule as GetMaxPocetKusuDoKosikuSure, written as a single conditional expression.
        /// </summary>
        public int GetMinPocetKusuDoKosikuSure()
        {
            return MinPocetKusuDoKosiku > 0 ? MinPocetKusuDoKosiku : OwnerProdukt.MinPocetKusuDoKosiku;
        }

        /// <summary>
        /// Bezpecny, ale musi byt vypocitany na webu.
        /// </summary>
        public bool GetJeMoznoProdavat()
        {
            // A null upper limit means no limit was found, so the item can be sold.
            // HorniLimitKusuKeKoupi is a computed property and is evaluated twice in this method.
            if (HorniLimitKusuKeKoupi == null) return true;
            decimal horniLimit = HorniLimitKusuKeKoupi.Value;
            // A zero or negative upper limit blocks the sale. Otherwise the sale is allowed only
            // when the lower limit does not exceed the upper one: upper 5 with lower 3 gives true,
            // upper 5 with lower 6 gives false.
            if (horniLimit <= Decimal.Zero) return false; //Nalezeny zaporne pocty na webu!!!
            if (SpodniLimitKusuKeKoupi <= horniLimit) return true;
            return false;
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public bool HasSellingUnit
        {
            get { return this.GetHasSellingUnit(); }
        }

        public int SellingUnitID
        {
            // The three selling-unit members around here pass the product's values through
            // unchanged; a version has no unit settings of its own.
            get { return OwnerProdukt.SellingUnitID; }
        }

        public int BasicUnitID
        {
            get { return OwnerProdukt.BasicUnitID; }
        }

        public decimal SellingUnitCountInBasicUnit
        {
            get { return OwnerProdukt.SellingUnitCountInBasicUnit; }
        }

        /// <summary>
        /// Bezpecny, funguje i kdyby DataSource.Nastaveni.FactorSellingUnits nebyl spravny.
        /// </summary>
        public string BasicUnitName_ForWeb
        {
            get { return this.GetBasicUnitName_ForWeb(); }
        }

        /// <summary>
        /// Bezpecny, funguje i kdyby DataSource.Nastaveni.FactorSellingUnits nebyl spravny.
        /// </summary>
        public string SellingUnitName_ForWeb
        {
            get { return this.GetSellingUnitName_ForWeb(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public string PriponaBaleni { get { return this.GetPriponaBaleni(); } }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public SellingUnit BasicUnit
        {
            get { return OwnerProdukt.BasicUnit; }
        }

        /// <summary>
        /// Returns the existing parameter for vlastnost if there is one. Otherwise it creates one
        /// bound to this version and saves it with UpdateSmart before returning it, so callers
        /// always receive a saved parameter.
        /// </summary>
        public virtual VerzeProduktuParametr RegisterParametrVerze(Vlastnost vlastnost)
        {
            VerzeProduktuParametr nalez = this.GetParametrVerze(vlastnost);
            if (nalez == null)
            {
                VerzeProduktuParametr a = new VerzeProduktuParametr(this, vlastnost);
                a.UpdateSmart();
                return a;
            }
            return nalez;
        }

        /// <summary>
        /// A missing parameter gives 0, so a stored zero and an absent parameter look the same to
        /// callers. The decimal getter behaves the same way.
        /// </summary>
        public int GetParametrVerzeInt(Vlastnost vlast)
        {
            VerzeProduktuParametr parametr = GetParametrVerze(vlast);
            if (parametr == null) return 0;
            return parametr.GetInt();
        }

        public decimal GetParametrVerzeDec(Vlastnost vlast)
        {
            VerzeProduktuParametr parametr = GetParametrVerze(vlast);
            if (parametr == null) return Decimal.Zero;
            return parametr.GetDecimal();
        }

        public string GetParametrVerzeText(Vlastnost vlast)
        {
            VerzeProduktuParametr parametr = GetParametrVerze(vlast);
            // Text and date getters return null instead of a default when no parameter exists.
            if (parametr == null) return null;
            return parametr.GetText();
        }

        public DateTime? GetParametrVerzeDateTimeX(Vlastnost vlast)
        {
            VerzeProduktuParametr parametr = GetParametrVerze(vlast);
            if (parametr == null) return null;
            return parametr.GetHodnotaDateTimeX();
        }

        /// <summary>
        /// The parameter row is created and saved first if needed. The value is then assigned to
        /// the returned object, and no further save follows in this method.
        /// </summary>
        public void SetParametrVerzeInt(Vlastnost vlast, int val)
        {
            RegisterParametrVerze(vlast).SetInt(val);
        }

        public void SetParametrVerzeDec(Vlastnost vlast, decimal val)
        {
            RegisterParametrVerze(vlast).SetDecimal(val);
        }

        public void SetParametrVerzeText(Vlastnost vlast, string val)
        {
            RegisterParametrVerze(vlast).SetText(val);
        }

        public void SetParametrVerzeDateTimeX(Vlastnost vlast, DateTime? val)
        {
            RegisterParametrVerze(vlast).SetDateTimeX(val);
        }

        public VerzeProduktuParametr[] GetParametryCenove()
        {
            // Loads the children through Parametry and then each parameter's Vlastnost to test
            // JeCenovaPolozka.
            return Parametry.Where(a => a.Vlastnost.JeCenovaPolozka).ToArray();
        }

        public object GetParametrValueByVlastnost(Vlastnost vlast)
        {
            return Get_GetParametrValue(vlast.ID);
        }

        /// <summary>
        /// The ID is resolved through DataSource.Status first. The result is null both when no
        /// Vlastnost has that ID and when this version has no parameter for it.
        /// </summary>
        public object Get_GetParametrValue(int nVlastID)
        {
            Vlastnost vlast = DataSource.Status.Get_Vlastnost_ByID(nVlastID);
            return vlast != null ? GetParametrByVlastnost(vlast)?.Value : null;
        }

        public VerzeProduktuParametr GetParametrByVlastnostName(string strVlastName)
        {
            // Looks the property up by name through Status and returns null when the name is not
            // found, instead of throwing.
            Vlastnost vlast = DataSource.Status.Find_Vlastnost_ByNazev(strVlastName);
            return vlast != null ? GetParametrByVlastnost(vlast) : null;
        }

        public VerzeProduktuParametr GetParametrByVlastnost(Vlastnost vlastnost)
        {
            return Parametry.FirstOrDefault((a) => a.VlastnostID == vlastnost.ID);
        }

        /// <summary>
        /// Returns an existing parameter at once. An unsaved version (ID 0) gets null, because a
        /// new parameter needs this version's ID to point to.
        /// </summary>
        public VerzeProduktuParametr GetParametrSure(Vlastnost vlast)
        {
            VerzeProduktuParametr parametr = GetParametrByVlastnost(vlast);
            if (parametr != null) return parametr;
            if (ID == 0) return null;

            // A parameter is created only when the product type declares this property among its
            // version parameters; otherwise the result is null and nothing is written.
            TypProduktuParametrVerze parametrTypu = TypProduktu.ParametryVerzi.FirstOrDefault((a) => a.VlastnostID == vlast.ID);
            if (parametrTypu == null) return null;

            // Unlike RegisterParametrVerze, this builds the parameter through
            // Status.New_VerzeProduktuParametr and saves it with Insert.
            VerzeProduktuParametr novy = DataSource.Status.New_VerzeProduktuParametr(this, vlast);
            novy.Insert();
            return novy;
        }

        /// <summary>
        /// Returns how many versions had their price cleared, as the sum of the 0 or 1 results from
        /// VycistiCenu.
        /// </summary>
        public static int CisteniCen(ME.EShop.Common.IDataManager dataSource)
        {
            int pocet = 0;
            // The full list is taken with ToArray before the loop, so the saves done inside
            // VycistiCenu run after the selection is complete.
            foreach (VerzeProduktu verze in dataSource.SelectAll<VerzeProduktu>().ToArray())
                pocet += verze.VycistiCenu();
            return pocet;
        }

        /// <summary>
        /// Makes normal slots 1 and 2 of every version point to Hodnota rows that no other version
        /// uses, by duplicating any shared row; slots 3 to 5 are not touched.
        /// </summary>
        public static void Cisteni(ME.EShop.Common.IDataManager dataSource)
        {
            VerzeProduktu[] arrVerze = dataSource.SelectAll<VerzeProduktu>().ToArray();
            // One set keyed by Hodnota.ID covers both slots, so a row that appears in slot 1 and
            // later in slot 2, even of the same version, counts as shared.
            Mnozina<Hodnota> pouzite = new Mnozina<Hodnota>((a) => a.ID);

            foreach (VerzeProduktu verze in arrVerze)
            {
                Hodnota hodnota1 = verze.HodnotaNormalni1;
                Hodnota hodnota2 = verze.HodnotaNormalni2;
                if (hodnota1 != null)
                {
                    // Example: versions A and B both point slot 1 at Hodnota 7. A is processed
                    // first and records 7; B gets a fresh copy that is inserted and saved, and the
                    // copy's ID is recorded as well.
                    if (pouzite.Contains(hodnota1))
                    {
                        Hodnota kopie = hodnota1.Duplicate();
                        kopie.Insert();
                        verze.HodnotaNormalni1 = kopie;
                        verze.UpdateSmart();
                        pouzite.Add(kopie);
                    }
                    else pouzite.Add(hodnota1);
                }
                if (hodnota2 != null)
                {
                    // Same duplication for slot 2. hodnota2 was read before slot 1 was changed, so
                    // a slot-1 save does not alter what is checked here.
                    if (pouzite.Contains(hodnota2))
                    {
                        Hodnota kopie = hodnota2.Duplicate();
                        kopie.Insert();
                        verze.HodnotaNormalni2 = kopie;
                        verze.UpdateSmart();
                        pouzite.Add(kopie);
                    }
                    else pouzite.Add(hodnota2);
                }
            }
        }

        /// <summary>
        /// Clears the version's own price when it is positive and equal to the product's
        /// CenaBezDPH, so that GetCenaBezDPHSure falls back to the product. For example, 100 on
        /// both gives 0, saves and returns 1; 120 against 100 returns 0 with no change.
        /// </summary>
        public int VycistiCenu()
        {
            if (CenaBezDPH > Decimal.Zero && CenaBezDPH == Produkt.CenaBezDPH)
            {
                CenaBezDPH = Decimal.Zero;
                UpdateSmart();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Handles only normal slot 1: when its Hodnota belongs to a different Vlastnost than the
        /// type's Vlastnost1ID, the slot is re-pointed to a Hodnota of the type's property.
        /// </summary>
        public void Cisteni()
        {
            TypProduktu typProduktu = TypProduktu;
            if (HodnotaNormalni1 != null && HodnotaNormalni1.VlastnostID != typProduktu.Vlastnost1ID)
            {
                Hodnota stara = HodnotaNormalni1;
                Vlastnost vlast = typProduktu.Vlastnost1;
                // When the type no longer defines Vlastnost1, the slot is just cleared; this
                // branch does not call UpdateSmart.
                if (vlast == null)
                {
                    HodnotaNormalni1 = null;
                }
                else
                {
                    // Only values of the same property type can be carried over. Otherwise this
                    // throws ExceptionMessage and nothing changes.
                    if (vlast.TypID != stara.Vlastnost.TypID) throw new ExceptionMessage("Nelze změnit vlastnost - nekompatibilní typy");
                    // The new Hodnota copies the date, integer, text and decimal values of the old
                    // one and is saved before the slot points to it, so the version is never saved
                    // with the ID 0 of an unsaved row.
                    Hodnota nova = new Hodnota(DataSource)
                    {
                        Vlastnost = vlast,
                        HodnotaDateTime = stara.HodnotaDateTime,
                        HodnotaInt = stara.HodnotaInt,
                        HodnotaText = stara.HodnotaText,
                        HodnotaDec = stara.HodnotaDec
                    };
                    nova.UpdateSmart();
                    HodnotaNormalni1 = nova;
                    UpdateSmart();
                }
            }
        }

        /// <summary>
        /// Enum values other than V1 to V5 are ignored here without error, whereas the getters and
        /// SetHodnotaVyctova(int, …) throw for an unknown slot.
        /// </summary>
        public void SetHodnotaVyctovaID(EVlastnostVerzeNo no, int nID)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: HodnotaVyctova1ID = nID; break;
                case EVlastnostVerzeNo.V2: HodnotaVyctova2ID = nID; break;
                case EVlastnostVerzeNo.V3: HodnotaVyctova3ID = nID; break;
                case EVlastnostVerzeNo.V4: HodnotaVyctova4ID = nID; break;
                case EVlastnostVerzeNo.V5: HodnotaVyctova5ID = nID; break;
            }
        }

        /// <summary>
        /// Checks every slot number in TypProduktu.EVlastnostiNoAll and saves the version at most
        /// once, and only if some slot changed.
        /// </summary>
        public void UpdateByTypProduktuAndSave()
        {
            bool zmena = false;
            foreach (EVlastnostVerzeNo no in ME.EShop.DataEx.TypProduktu.EVlastnostiNoAll)
            {
                if (UpdateHodnotaByTypProduktu(no)) zmena = true;
            }
            if (zmena) UpdateSmart();
        }

        /// <summary>
        /// Acts only when the product type defines no property for the slot; it then clears both
        /// the normal and the enum ID. A slot whose property exists is left alone even if its value
        /// belongs to another property.
        /// </summary>
        public bool UpdateHodnotaByTypProduktu(EVlastnostVerzeNo no)
        {
            Vlastnost vlast = TypProduktu.GetVlastnostVerze(no);
            bool zmena = false;
            if (vlast == null)
            {
                if (GetHodnotaNormalni(no) != null)
                {
                    SetHodnotaNormalniID(no, 0);
                    zmena = true;
                }
                if (GetHodnotaVyctova(no) != null)
                {
                    SetHodnotaVyctovaID(no, 0);
                    zmena = true;
                }
            }
            return zmena;
        }

        public void SetHodnotaNormalniID(EVlastnostVerzeNo no, int nID)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: HodnotaNormalni1ID = nID; break;
                case EVlastnostVerzeNo.V2: HodnotaNormalni2ID = nID; break;
                case EVlastnostVerzeNo.V3: HodnotaNormalni3ID = nID; break;
                case EVlastnostVerzeNo.V4: HodnotaNormalni4ID = nID; break;
                case EVlastnostVerzeNo.V5: HodnotaNormalni5ID = nID; break;
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the type has no property for the slot. It then
        /// checks that TYP suits the property and looks up the enum value equal to value. Only the
        /// ID is set; nothing is saved.
        /// </summary>
        public void SetHodnotaVyctova<TYP>(EVlastnostVerzeNo no, TYP value)
        {
            Vlastnost vlast = TypProduktu.GetVlastnostVerze(no);
            if (vlast == null) throw new ArgumentOutOfRangeException();
            vlast.CheckTypeCompatibility<TYP>();
            HodnotaVyctova hv = vlast.FindHodnotaVyctovaByValue<TYP>(value);
            // Reached when the property has no enum value equal to value; the message contains
            // both the value and the property name.
            if (hv == null) throw new Exception(string.Format("Neexistuje výčtová hodnota '{0}' pro vlastnost '{1}'", value, vlast.Nazev));
            SetHodnotaVyctovaID(no, hv.ID);
        }

        /// <summary>
        /// Takes the slot as a plain number from 1 to 5 and throws ArgumentException for any other
        /// number. A null hv throws NullReferenceException on hv.ID.
        /// </summary>
        public void SetHodnotaVyctova(int nMode, HodnotaVyctova hv)
        {
            switch (nMode)
            {
                case 1: HodnotaVyctova1ID = hv.ID; break;
                case 2: HodnotaVyctova2ID = hv.ID; break;
                case 3: HodnotaVyctova3ID = hv.ID; break;
                case 4: HodnotaVyctova4ID = hv.ID; break;
                case 5: HodnotaVyctova5ID = hv.ID; break;
                default: throw new ArgumentException("VerzeProduktu.SetHodnotaVyctovaID");
            }
        }

        public virtual IHodnotaCommon[] HodnotyAll
        {
            get { return HodnotyAllInternal.ToArray(); }
        }

        /// <summary>
        /// Lazy iterator: TypProduktu and the values are read only during enumeration, and
        /// HodnotyAll forces them with ToArray.
        /// </summary>
        public virtual IEnumerable<IHodnotaCommon> HodnotyAllInternal
        {
            get
            {
                int pocet = TypProduktu.GetPocetVlastnostiVerze();
                // Numbers 1 to GetPocetVlastnostiVerze are cast straight to EVlastnostVerzeNo, so
                // this relies on the slots having those integer values. Empty slots yield null,
                // unlike GetHodnotyAll, which skips them.
                for (int i = 1; i <= pocet; i++)
                {
                    yield return GetHodnota((EVlastnostVerzeNo)i);
                }
            }
        }

        /// <summary>
        /// Chooses the shell kind from the version's own data first. Only when the slot is neither
        /// an enum slot nor holds a normal value is the given typProduktu asked, and null comes
        /// back if that type has no property for the slot.
        /// </summary>
        public HodnotaCombiShell CreateHodnotaCombiShell(EVlastnostVerzeNo no, TypProduktu typProduktu)
        {
            bool jeVyctova = GetJeVyctova(no);
            bool jeNormalni = GetHodnotaNormalni(no) != null;
            // With typProduktu null and an empty non-enum slot, neither flag is set and the method
            // returns null.
            if (!jeVyctova && !jeNormalni && typProduktu != null)
            {
                Vlastnost vlast = typProduktu.GetVlastnostVerze(no);
                if (vlast == null) return null;
                jeVyctova = vlast.JeVyctova;
                jeNormalni = !jeVyctova;
            }

            HodnotaCombiShell shell = null;
            if (jeVyctova)
            {
                HodnotaVyctova hv = GetHodnotaVyctova(no);
                // An enum slot is wrapped even when it holds no value, so hv may be null here. In
                // the same way, a normal slot decided from the type passes a null hodnota to
                // HodnotaShell.
                HodnotaVyctovaCombo combo = new HodnotaVyctovaCombo(hv, false);
                shell = new HodnotaCombiShell(DataSource, combo);
            }
            else if (jeNormalni)
            {
                IHodnotaCommon hodnota = GetHodnotaNormalni(no);
                IHodnotaShell hodnotaShell = new HodnotaShell(DataSource, hodnota);
                shell = new HodnotaCombiShell(DataSource, hodnotaShell);
            }
            return shell;
        }

        public virtual object Value1
        {
            // Values of slots 1 and 2 in the current language. Value1Lang and Value2Lang below
            // return exactly these.
            get { return GetValueLang(EVlastnostVerzeNo.V1); }
        }

        public virtual object Value2
        {
            get { return GetValueLang(EVlastnostVerzeNo.V2); }
        }

        public virtual object Value1Lang
        {
            get { return Value1; }
        }

        public virtual object Value2Lang
        {
            get { return Value2; }
        }

        public void SetValue(Vlastnost vlast, object objValue)
        {
            SetValue(vlast, objValue, TypProduktu);
        }

        /// <summary>
        /// Maps the property to its slot number through the type and throws if the property is not
        /// one of the type's version properties.
        /// </summary>
        public void SetValue(Vlastnost vlast, object objValue, TypProduktu typProduktu)
        {
            EVlastnostVerzeNo? no = typProduktu.GetNoVlastnostiVerze(vlast);
            if (!no.HasValue) throw new Exception("Vlastnost " + vlast.Nazev + " není vlastností verze v typu produktu " + TypProduktu.Nazev);
            SetValue(no.Value, objValue, typProduktu);
        }

        public void SetValue(EVlastnostVerzeNo no, object objValue)
        {
            SetValue(no, objValue, TypProduktu);
        }

        /// <summary>
        /// Throws when the type has no property for the slot. Enum properties take an existing enum
        /// value; normal properties update the current Hodnota or create a new one.
        /// </summary>
        public void SetValue(EVlastnostVerzeNo no, object objValue, TypProduktu typProduktu)
        {
            Vlastnost vlast = typProduktu.GetVlastnostVerze(no);
            if (vlast == null) throw new Exception("Pokus o nastavení hodnoty pro vlastnost, která není definována v typu produktu");

            if (vlast.JeVyctova)
            {
                HodnotaVyctova hv = vlast.FindHodnotaVyctovaByValue(objValue);
                // objValue is not among the property's enum values; the message reports the value
                // and the property name.
                if (hv == null) throw new ExceptionMessage("Pokus o vložení hodnoty \"" + objValue.ToString() + "\", která není definována ve vlastnosti \"" + vlast.Nazev + "\"");
                SetHodnotaVyctova<HodnotaVyctova>(no, hv);
            }
            else if (GetHodnotaNormalni(no) != null)
            {
                // GetHodnotaNormalni is called again here, and the value is set on the object that
                // this second call returns. Nothing in this method saves it.
                GetHodnotaNormalni(no).Value = objValue;
            }
            else
            {
                // The new Hodnota is inserted first, so its ID exists before it is stored in the
                // slot. The version itself is not saved here, so the caller has to save it.
                Hodnota hodnota = new Hodnota(DataSource) { VlastnostID = typProduktu.GetVlastnostVerzeID(no), Value = objValue };
                hodnota.Insert();
                SetHodnotaNormalniID(no, hodnota.ID);
            }
        }

        /// <summary>
        /// Which of the two slot columns is read depends on the current product type, so the same
        /// stored IDs can give a different value after the type's property changes.
        /// </summary>
        public IHodnotaCommon GetHodnota(EVlastnostVerzeNo no)
        {
            if (!GetJeVyctova(no)) return GetHodnotaNormalni(no);
            return GetHodnotaVyctova(no);
        }

        /// <summary>
        /// Only the slots the type marks as used are read, and empty ones are skipped, so the
        /// result can be shorter than the number of used slots.
        /// </summary>
        public IEnumerable<IHodnotaCommon> GetHodnotyAll()
        {
            foreach (EVlastnostVerzeNo no in TypProduktu.EVlastnostiVerzeNoUsed)
            {
                IHodnotaCommon hodnota = GetHodnota(no);
                if (hodnota == null) continue;
                yield return hodnota;
            }
        }

        /// <summary>
        /// The slot getters and setters below all map V1 to V5 onto the numbered columns and throw
        /// ArgumentOutOfRangeException for any other value.
        /// </summary>
        public int GetHodnotaNormalniID(EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: return HodnotaNormalni1ID;
                case EVlastnostVerzeNo.V2: return HodnotaNormalni2ID;
                case EVlastnostVerzeNo.V3: return HodnotaNormalni3ID;
                case EVlastnostVerzeNo.V4: return HodnotaNormalni4ID;
                case EVlastnostVerzeNo.V5: return HodnotaNormalni5ID;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public Hodnota GetHodnotaNormalni(EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: return HodnotaNormalni1;
                case EVlastnostVerzeNo.V2: return HodnotaNormalni2;
                case EVlastnostVerzeNo.V3: return HodnotaNormalni3;
                case EVlastnostVerzeNo.V4: return HodnotaNormalni4;
                case EVlastnostVerzeNo.V5: return HodnotaNormalni5;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Goes through the navigation setters, so passing null clears the slot's ID to 0.
        /// </summary>
        public void SetHodnotaNormalni(Hodnota hodnota, EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: HodnotaNormalni1 = hodnota; break;
                case EVlastnostVerzeNo.V2: HodnotaNormalni2 = hodnota; break;
                case EVlastnostVerzeNo.V3: HodnotaNormalni3 = hodnota; break;
                case EVlastnostVerzeNo.V4: HodnotaNormalni4 = hodnota; break;
                case EVlastnostVerzeNo.V5: HodnotaNormalni5 = hodnota; break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public HodnotaVyctova GetHodnotaVyctova(EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: return HodnotaVyctova1;
                case EVlastnostVerzeNo.V2: return HodnotaVyctova2;
                case EVlastnostVerzeNo.V3: return HodnotaVyctova3;
                case EVlastnostVerzeNo.V4: return HodnotaVyctova4;
                case EVlastnostVerzeNo.V5: return HodnotaVyctova5;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public int GetHodnotaVyctovaID(EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: return HodnotaVyctova1ID;
                case EVlastnostVerzeNo.V2: return HodnotaVyctova2ID;
                case EVlastnostVerzeNo.V3: return HodnotaVyctova3ID;
                case EVlastnostVerzeNo.V4: return HodnotaVyctova4ID;
                case EVlastnostVerzeNo.V5: return HodnotaVyctova5ID;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public void SetHodnotaVyctova(HodnotaVyctova hv, EVlastnostVerzeNo no)
        {
            switch (no)
            {
                case EVlastnostVerzeNo.V1: HodnotaVyctova1 = hv; break;
                case EVlastnostVerzeNo.V2: HodnotaVyctova2 = hv; break;
                case EVlastnostVerzeNo.V3: HodnotaVyctova3 = hv; break;
                case EVlastnostVerzeNo.V4: HodnotaVyctova4 = hv; break;
                case EVlastnostVerzeNo.V5: HodnotaVyctova5 = hv; break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public bool GetJeVyctova(EVlastnostVerzeNo no)
        {
            // Returns false when the product has no type or the slot has no property. It still
            // throws if Produkt itself cannot be loaded, because TypProduktu reads
            // Produkt.TypProduktu.
            Vlastnost vlast = TypProduktu?.GetVlastnostVerze(no);
            return vlast != null && vlast.JeVyctova;
        }

        public string GetParametrHodnotaSJednotkou(Vlastnost vlastnost)
        {
            return GetParametrByVlastnost(vlastnost)?.HodnotaSJednotkou;
        }

        /// <summary>
        /// A version parameter takes priority over a slot value. When neither exists, or the slot
        /// is empty, the result is 0.
        /// </summary>
        public decimal GetParametrOrVerzeDec(Vlastnost vlastnost)
        {
            VerzeProduktuParametr parametr = GetParametrByVlastnost(vlastnost);
            // The parameter's Value is unboxed as decimal, which throws InvalidCastException if it
            // holds any other boxed type such as int.
            if (parametr != null) return ((decimal)parametr.Value).RoundOptimal();
            decimal? dec = GetVerzeDec(vlastnost);
            return dec.HasValue ? dec.Value : Decimal.Zero;
        }

        public object GetValueLang(EVlastnostVerzeNo no)
        {
            // Reads the enum or the normal slot according to the type, and gives null when that
            // slot is empty.
            return GetJeVyctova(no) ? GetHodnotaVyctova(no)?.ValueLang : GetHodnotaNormalni(no)?.ValueLang;
        }

        public object GetValueLang(Vlastnost vlast)
        {
            // Null when vlast is not one of this type's version properties; it does not search the
            // parameters.
            EVlastnostVerzeNo? no = TypProduktu.GetNoVlastnostiVerze(vlast);
            return no.HasValue ? GetValueLang(no.Value) : null;
        }

        public decimal? GetValueLang_DecimalNullable(Vlastnost vlast)
        {
            // The property must be of decimal type, or this throws ExceptionMessage. After that, a
            // missing slot or a value that is not a boxed decimal both give null.
            if (vlast.ETyp != TypVlastnosti_ETyp.typDecimal) throw new ExceptionMessage("Vlastnost " + vlast.Nazev + " je " + vlast.ETyp.GetNazevEx() + ", ale je od ní požadováno desetinné číslo");
            EVlastnostVerzeNo? no = TypProduktu.GetNoVlastnostiVerze(vlast);
            if (!no.HasValue) return null;
            object value = GetValueLang(no.Value);
            if (value is decimal) return (decimal)value;
            return null;
        }

        public decimal? GetVerzeDec(Vlastnost vlastnost)
        {
            // Null when the property is not a version slot or the slot is empty. Decimal
            // properties return HodnotaDec, integer properties return HodnotaInt, and any other
            // type throws.
            EVlastnostVerzeNo? no = TypProduktu.GetNoVlastnostiVerze(vlastnost);
            if (!no.HasValue) return null;
            IHodnotaCommon hodnota = GetHodnota(no.Value);
            if (hodnota == null) return null;
            switch (vlastnost.ETyp)
            {
                case TypVlastnosti_ETyp.typDecimal: return hodnota.HodnotaDec;
                case TypVlastnosti_ETyp.typInteger: return hodnota.HodnotaInt;
                default: throw new Exception("Vlastnost není typu desetinné nebo celé číslo: " + vlastnost.Nazev);
            }
        }

        /// <summary>
        /// Compares the slot's current-language value with objValue through EqualsSafe.
        /// </summary>
        public bool MaHodnotu(object objValue, EVlastnostVerzeNo no)
        {
            IHodnotaCommon hodnota = GetHodnota(no);
            object value = hodnota?.ValueLang;
            // An empty slot always gives false, even when objValue is null too.
            if (value == null) return false;
            return value.EqualsSafe(objValue);
        }

        public void Cisteni(VerzeProduktu a)
        {
        }

        //FORWEB CODE

        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal CenaBezDPHRaw
        {
            get { return CenaBezDPH; } //raw neni ForWeb
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal CenaBezDPHSure
        {
            get { return GetCenaBezDPHSure(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public string CodeSure
        {
            get { return GetCodeSure(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public bool ZobrazitCenuBezDPH_ForWeb { get { return GetZobrazitCenuBezDPH_ForWeb(); } }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public bool ZobrazitCenuSDPH_ForWeb { get { return GetZobrazitCenuSDPH_ForWeb(); } }


        public bool ZobrazitDoporucenouCenu { get; }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public int DphID { get { return OwnerProdukt.DphID; } set { throw new NotImplementedException(); } }
        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal DoporucenaCenaBezDPH { get { return this.GetDoporucenaCenaBezDPH(); } }
        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal DoporucenaCenaSDPH { get { return this.GetDoporucenaCenaSDPH(); } }

        public decimal DoporucenaCenaBaleniSDPH_ForWeb { get; }
        public decimal SlevaSDPH_ForWeb { get; }

        public string CenaSDPHKomplet_ForWeb { get;  }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public Cena DoporucenaCena
        {
            get { return this.GetDoporucenaCena(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public Cena NakupniCena
        {
            get { return this.GetNakupniCena(); }
        }

        public int DoporucenaCenaID { get { return 0; } }
        public int NakupniCenaID { get { return 0; } }

        /// <summary>
        /// Another name for Produkt, so each use also runs SelectByID. Members that read it several
        /// times load the product several times.
        /// </summary>
        public Produkt OwnerProdukt { get { return Produkt; } }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal GetCenaBaleni(bool bSDPH)
        {
            // Package price = PocetKusuVBaleni × unit price for the current currency and group,
            // then rounded by the currency. For example, 6 pieces at 10.00 give 60.00 before
            // RoundCena.
            return DataSource.Status.CurrentCurrency.RoundCena(PocetKusuVBaleni * GetCena_ForWeb(bSDPH), bSDPH);
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public void ZmenitSazbuDPHZachovatVyslednouCenu(CiselnikDPH dphOld, CiselnikDPH dphNew)
        {
            Currency currency = DataSource.Status.CurrentCurrency;
            CenovaSkupinaZakazniku skupina = DataSource.Status.CurrentCenovaSkupinaZakazniku;
            // The own net price is converted only in the default currency with no customer price
            // group, keeping the gross price: gross is computed with the old rate, then net with
            // the new one. If those rates are 21 % and 15 %, net 100 becomes gross 121 and then
            // net 121 / 1.15.
            if (currency.IsDefault && skupina == null)
            {
                decimal oldCenaSDPH = dphOld.ComputeCenaSDPH_Presna(CenaBezDPH);
                CenaBezDPH = dphNew.ComputeCenaBezDPH_Presna(oldCenaSDPH);
                UpdateSmart();
            }

            // CenaEx is adjusted in every case, whatever the currency and group; the getter is
            // called twice, so the row is loaded twice.
            if (CenaEx != null)
            {
                CenaEx.ZmenitSazbuDPHZachovatVyslednouCenu(dphNew);
            }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public void SetCenaBezDPH_ForWeb(decimal decCenaBezDPH)
        {
            this.SetCenaBezDPH(decCenaBezDPH);
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public void SetCenaSDPH(decimal decCenaSDPH, CiselnikDPH dph)
        {
            decimal decCenaBezDPH = dph.ComputeCenaBezDPH_Presna(decCenaSDPH);
            this.SetCenaBezDPH(decCenaBezDPH);
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public void SetCenaBezDPH(decimal decCenaBezDPH)
        {
            Currency currency = DataSource.Status.CurrentCurrency;
            CenovaSkupinaZakazniku skupina = DataSource.Status.CurrentCenovaSkupinaZakazniku;
            // Own prices are stored only for the default currency and with no customer price
            // group; any other state throws before CenaBezDPH changes.
            if (!currency.IsDefault) throw new NotImplementedException("VerzeProduktu.SetCenaBezDPH - neimplementováno pro tuto měnu");
            if (skupina != null) throw new NotImplementedException("VerzeProduktu.SetCenaBezDPH - neimplementováno pro tuto skupinu zákazníků");
            // Only the property is changed; no save is made here.
            this.CenaBezDPH = currency.RoundBezDPH(decCenaBezDPH);
        }

        /// <summary>
        /// Nastavi cenu bez DPH, ale kontroluje vysledek s cenou s DPH.
        /// </summary>
        public void SetCenaBezDPHCheck(decimal cenaBezDPHSrc, decimal cenaSDPHSrc)
        {
            // The new net price is set before the check, so if the check throws, the object keeps
            // the new price unsaved.
            this.SetCenaBezDPH(cenaBezDPHSrc);
            var tempCenaSDPH = Math.Abs(this.GetCena_ForWeb(true) - cenaSDPHSrc);
            // The gross price is derived again from the stored net price and compared with the
            // source gross price; a difference of 1 or more throws. For example, 121.00 against a
            // derived 121.40 passes, and against 122.50 it throws.
            if (tempCenaSDPH >= Decimal.One)
            {
                throw new Exception($"Kolize cen s DPH. Je {cenaSDPHSrc}, má být {this.GetCena_ForWeb(true)} při {this.Produkt?.ProcentoDPH ?? Decimal.Zero}% DPH");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// FORWEB, bezpecny
        /// </summary>
        public virtual decimal CenaBaleniBezDPH_ForWeb
        {
            get { return this.GetCenaBaleniBezDPH_ForWeb(); }
        }

        /// <summary>
        /// FORWEB, bezpecny
        /// </summary>
        public virtual decimal CenaBaleniSDPH_ForWeb
        {
            get { return this.GetCenaBaleniSDPH_ForWeb(); }
        }

        /// <summary>
        /// FORWEB
        /// </summary>
        public virtual decimal CenaBezDPH_ForWeb
        {
            // The getter returns the derived current-currency price with product fallback, while
            // the setter writes the version's own net price, so reading back after a write can
            // return a different number.
            get { return GetCena_ForWeb(false); }
            set { SetCenaBezDPH(value); }
        }

        /// <summary>
        /// DEFAULT
        /// </summary>
        public virtual decimal CenaSDPH
        {
            // Uses the default-currency net price (own or the product's) and the product's Dph,
            // and returns 0 when the product or its Dph is missing.
            get { return GetCenaSDPH_Default(); }
        }

        /// <summary>
        /// FORWEB
        /// </summary>
        public virtual decimal CenaSDPH_ForWeb
        {
            get { return GetCena_ForWeb(true); }
        }

        /// <summary>
        /// FORWEB
        /// </summary>
        public virtual decimal CenaOdBezDPH_ForWeb
        {
            get { return GetCenaOdBezDPH_ForWeb(); }
        }

        /// <summary>
        /// FORWEB
        /// </summary>
        public virtual decimal CenaOdSDPH_ForWeb
        {
            get { return GetCenaOdSDPH_ForWeb(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual decimal PocetKusuVBaleni
        {
            get { return GetPocetKusuVBaleni(); }
        }

        /// <summary>
        /// Vyslovne pro web, neni bezpecny.
        /// </summary>
        public virtual string HmotnostProDopravuKgText
        {
            get { return GetHmotnostProDopravuKgText(); }
        }

        /// <summary>
        /// Identifikator je složený z "P" + ProduktID + "-V" + ID
        /// </summary>
        public virtual string Identifikator
        {
            get { return GetIdentifikator(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual string KodProduktu
        {
            get { return GetKodZbozi(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual string NazevDoObjednavky
        {
            get { return GetNazevDoObjednavky(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual string NazevDoObjednavkyLang
        {
            get { return GetNazevDoObjednavkyLang(); }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual string NazevDoObjednavkyPlochy
        {
            get { return GetNazevDoObjednavkyPlochy(); }
        }

        /// <summary>
        /// Jednoradkovy text popisujici detailne verzi produktu
        /// </summary>
        public virtual string NazevKompaktni
        {
            get { return GetNazevKompaktni(); }

        }

        /// <summary>
        /// Debug "ToString", vraci cte NazevDoObjednavkyPlochy
        /// </summary>
        public virtual string NazevProDebugger
        {
            get { return GetNazevProDebugger(); }
        }

        public virtual CiselnikDPH Dph
        {
            // The setter writes the product's Dph, so it changes the rate for every version of
            // that product.
            get { return Produkt.Dph; }
            set { Produkt.Dph = value; }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual ImageOriginal ImageEx
        {
            get { return GetImageEx(); }
        }

        public virtual SellingUnit SellingUnit
        {
            get { return Produkt.SellingUnit; }
        }

        public virtual VerzeProduktuParametr[] ParametryCenove
        {
            get { return GetParametryCenove(); }
        }

        public virtual VerzeProduktuParametr[] Parametry
        {
            // Each access runs a new query for the children (see Kids_VerzeProduktuParametr), and
            // all parameter lookups in this class go through it.
            get { return Kids_VerzeProduktuParametr; }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public virtual TypProduktu TypProduktu
        {
            // Read through Produkt every time; callers in loops capture it in a local variable to
            // avoid repeating the lookup.
            get { return Produkt.TypProduktu; }
        }

        /// <summary>
        /// Docasne uloziste pro import produktu pri zakazkach.
        /// </summary>
        public virtual Produkt TempProdukt { get; set; }

        public virtual decimal CenaBaleniOdBezDPH_ForWeb
        {
            get { return this.GetCenaBaleniOdBezDPH_ForWeb(); }
        }

        public virtual decimal CenaBaleniOdSDPH_ForWeb
        {
            get { return this.GetCenaBaleniOdSDPH_ForWeb(); }
        }

        #region Static Conversions

        public static VerzeProduktu[] FindByCode(ME.EShop.Common.IDataManager dataSource, string strCode)
        {
            // Exact match on the Kod column; the result can hold several versions or none.
            return dataSource.SelectWhereArray<VerzeProduktu, string>("Kod", strCode, (a) => a.Kod);
        }

        #endregion

        public VerzeProduktu(Produkt produkt)
            : base(produkt.DataSource)
        {

            // The product's DataSource is passed to the base constructor, so a null produkt throws
            // NullReferenceException; the assignment then stores produkt.ID in ProduktID.
            this.Produkt = produkt;
        }

        public VerzeProduktu(ME.EShop.Common.IDataManager dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public VerzeProduktuShell CreateShell()
        {
            return new VerzeProduktuShell(DataSource, this, null);
        }




        /// <summary>
        /// Dependent rows are handled before this row is deleted: order items keep their rows with
        /// VerzeProduktuID set to 0, and parameters are deleted.
        /// </summary>
        public override void Delete()
        {
            //nelze delete do objedn. polozky
            foreach (var a in Kids_PolozkyObjednavek)
            {
                // Each order item is saved on its own; the version's own row is deleted last of
                // all.
                a.VerzeProduktuID = 0;
                a.Update();
            }
            foreach (var a in Parametry) a.DeleteSmart();
            DataSource.DeleteRaw(this);
        }

        public void UpdateStrategyForDelete(FentaNex.Data.RemoteSql.Strategy.StrategyForDelete strategy, long nDepth)
        {
            strategy.AddNullifyByID("PolozkyObjednavek", "VerzeProduktuID", ID);
            strategy.AddDeleteObjectWhereID("VerzeProduktuParametr", "VerzeProduktuID", ID, nDepth + 1);
            // Mirrors Delete as a strategy: order items are nullified, parameters are deleted one
            // level deeper (nDepth + 1), and this row is deleted at nDepth.
            strategy.AddDeleteObjectID(VerzeProduktu.TABLE_NAME, ID, nDepth);
        }

        /// <summary>
        /// Bezpecny.
        /// Vraci hodnotu pro danny pevny vlastnostID.
        /// </summary>
        public object GetParametrValue(int nVlastID)
        {
            return Get_GetParametrValue(nVlastID);
        }

        /// <summary>
        /// A version slot takes priority over a free parameter for the same property, and null
        /// comes back when neither exists.
        /// </summary>
        public IHodnotaBase GetHodnota(Vlastnost vlast)
        {
            EVlastnostVerzeNo? no = TypProduktu.GetNoVlastnostiVerze(vlast);
            if (no.HasValue) return GetHodnota(no.Value);
            return GetParametrVerze(vlast);
        }

        /// <summary>
        /// PRO CACHE
        /// Opatrne spoleham na Parametry.
        /// </summary>
        public VerzeProduktuParametr GetParametrVerze(Vlastnost vlastnost)
        {
            // Returns the first parameter with the property's ID; RegisterParametrVerze depends on
            // this to avoid making a second parameter.
            return Parametry.FirstOrDefault((a) => a.VlastnostID == vlastnost.ID);
        }


        public string GetCodeSure()
        {
            return GetKodZbozi();
        }

        public decimal GetPocetKusuVBaleni()
        {
            // One piece per package when the product cannot be loaded.
            return Produkt?.PocetKusuVBaleni ?? Decimal.One;
        }

        public decimal GetCenaSDPH_Default()
        {
            return Produkt?.Dph?.ComputeCenaSDPH_Presna(CenaBezDPHSure) ?? Decimal.Zero;
        }

        public string GetHmotnostProDopravuKgText()
        {
            return string.Format("{0}  kg", HmotnostProDopravuKg_Decimal);
        }

        public string GetIdentifikator()
        {
            // ProduktID 12 and ID 345 give "P12-V345"; an unsaved version gives "P12-V0".
            return string.Format("P{0}-V{1}", ProduktID, ID);
        }

        public string GetKodZbozi()
        {
            // The version's own code is used when it is not empty; otherwise the product's code is
            // used.
            return Kod.IsNotEmpty() ? Kod : Produkt.Code;
        }

        //v absolutnim vyjadreni
        public decimal? GetHmotnostProDopravuKg()
        {
            // Without a configured weight property, the product's weight is used as it is.
            Vlastnost vlast = DataSource.Status.HmotnostProDopravuVlastnost;
            if (vlast == null) return Produkt.HmotnostProDopravuKg;

            decimal multiplikator = DataSource.Status.MultiplikatorHmotnostiProDopravu;
            decimal val = GetParametrOrVerzeDec(vlast);
            // The version's decimal value is multiplied by the multiplier from Status and used
            // only when both the value and the product are positive. For example, 250 × 0.001
            // gives 0.25; a zero or negative result falls back to the product's weight.
            if (val > Decimal.Zero && (val * multiplikator) > Decimal.Zero)
            {
                return (val * multiplikator).RoundOptimal();
            }
            else
            {
                return Produkt.HmotnostProDopravuKg;
            }
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public TypDopravy[] GetTypyDopravy()
        {
            // The product's shipping types are filtered by VyhovujeHmotnostKg. The weight property
            // is evaluated again inside the filter for each type, and a missing weight counts as
            // 0.
            return Produkt.TypyDopravy.Where(a => a.VyhovujeHmotnostKg(HmotnostProDopravuKg_Decimal)).Cast<TypDopravy>().ToArray();
        }

        /// <summary>
        /// Returns the single image shared by the given versions, ignoring versions with no image,
        /// or null when there are no versions, no images or more than one distinct image.
        /// </summary>
        public static ImageOriginal CommonImage(IEnumerable<VerzeProduktu> enumerableVerze)
        {
            var arrVerze = enumerableVerze.ToArray();
            if (arrVerze.Length == 0) return null;

            // Image IDs {5, 5, 0} reduce to {5}, so image 5 is loaded; {5, 6} has two members and
            // gives null.
            Mnozina<int> mnozinaImages = arrVerze.Where((a) => a.ImageID > 0).Select((a) => a.ImageID).ToMnozina();

            if (mnozinaImages.Count == 1)
            {
                // The image is loaded through the first version's DataSource, which is used for
                // the whole group.
                return arrVerze[0].DataSource.Status.Get_ImageOriginal_ByID(mnozinaImages.FirstOrDefault());
            }
            return null;
        }

        /// <summary>
        /// Najde obrazek pro verzi produktu, ktery ma dusezenou dane vlastnosti, 
        /// ale nalezi k jine verzi tovou, kde ta vlastnost je jina. (vlast.Value = Is not Equal x)
        /// </summary>
        public ImageOriginal FindImageSpec(Vlastnost vlast)
        {
            // Looks among the product's other versions for ones whose value for vlast equals this
            // version's, and returns their image only when they share exactly one distinct image.
            var objVal = GetValueLang(vlast);
            VerzeProduktu[] suitableVerze = Produkt.VerzeProduktu.Where((a) => IsSuitable(vlast, a, objVal)).ToArray();
            // Versions without an image are dropped and duplicates are removed by image ID, so two
            // matching versions that both use image 9 still give image 9.
            ImageOriginal[] arr = suitableVerze.Select((a) => a.Image).Where((a) => a != null).FilterDuplicity((a) => a.ID).ToArray();
            return arr.Length == 1 ? arr[0] : null;
        }

        private bool IsSuitable(Vlastnost vlast, VerzeProduktu verzeB, object objValA)
        {
            // This version itself and an empty own value are never a match.
            if (ID == verzeB.ID || objValA == null) return false;

            var objValB = verzeB.GetValueLang(vlast);

            // Matching uses objValA.Equals, so both values must be of the same boxed type: a boxed
            // int 5 does not equal a boxed decimal 5.
            return objValA.Equals(objValB);
        }

        /// <summary>
        /// Vrati obrazek k verzi produktu. Pokud neni prirazen, hleda spec obrazky
        /// </summary>
        public ImageOriginal GetImageEx()
        {
            // The version's own image wins. Only when it is missing are the type's version
            // properties marked by GetJeImageSpec tried in order, and the first image found is
            // used.
            var img = Image;
            if (img == null)
            {
                var vlasts = TypProduktu.GetVlastnostiVerzi().Where((a) => a.GetJeImageSpec());

                foreach (Vlastnost vlast in vlasts)
                {
                    img = FindImageSpec(vlast);
                    if (img != null) break;
                }
            }
            return img;
        }

        public string GetNazevKompaktni()
        {
            // Product name followed by each used slot's value in the current language, with the
            // slot's unit abbreviation when there is one, all separated by spaces.
            string strText = Produkt.Nazev;

            foreach (EVlastnostVerzeNo no in TypProduktu.EVlastnostiVerzeNoUsed)
            {
                object value = GetValueLang(no);
                if (value != null)
                {
                    strText += " " + value.ToString();
                    string strJednotka = TypProduktu.GetJednotkaZkratka(no);
                    if (strJednotka != null) strText += " " + strJednotka;
                }
            }

            return strText;
        }


        /// <summary>
        /// Product name followed by one line per used slot in the form "\nproperty name: value";
        /// slots with no value or no property are left out.
        /// </summary>
        public string GetNazevDoObjednavky()
        {

            Produkt produkt = Produkt;
            string strText = produkt.Nazev;

            var typProdukt = produkt.TypProduktu;
            // Returns null for a product without a type. Produkt itself must still be loadable,
            // because its name is read on the line above.
            if (typProdukt == null) return null; //Je vymazany produkt

            foreach (EVlastnostVerzeNo no in TypProduktu.EVlastnostiVerzeNoUsed)
            {
                Vlastnost vlast = typProdukt.GetVlastnostVerze(no);
                object value = GetValueLang(no);
                if (value != null && vlast != null)
                    strText += string.Format("\n{0}: {1}", vlast.NazevLang, value);
            }

            return strText;
        }

        /// <summary>
        /// The package suffix is added after one space only when it is not empty or whitespace;
        /// otherwise the single name is returned unchanged.
        /// </summary>
        public string GetNazevDoObjednavkyLang()
        {

            string basicName = GetNazevDoObjednavkyLangSingle();


            string baleniText = Produkt.PriponaBaleni;
            if (baleniText.IsEmptyTrim()) return basicName;

            return basicName + " " + baleniText;
        }

        public string GetNazevDoObjednavkyPlochy()
        {
            // Same text with each line break turned into "; ", giving one line; null stays null.
            return GetNazevDoObjednavky()?.Replace("\n", "; ");
        }

        /// <summary>
        /// Unlike GetNazevDoObjednavky, this goes through every slot number, uses the product's
        /// NazevLang and the slot's Value (not ValueLang) through ToStringSmart, and ends each
        /// entry with ";".
        /// </summary>
        private string GetNazevDoObjednavkyLangSingle()
        {

            Produkt produkt = Produkt;
            TextBuilder sb = new TextBuilder(TextBuilderMode.CRLF);
            sb.Append(produkt.NazevLang);
            var typProduktu = produkt.TypProduktu;

            foreach (EVlastnostVerzeNo no in ME.EShop.DataEx.TypProduktu.EVlastnostiNoAll)
            {
                var vlast = typProduktu.GetVlastnostVerze(no);
                var value = GetHodnota(no)?.Value;
                if (vlast != null && value != null)
                    sb.Append("\n" + vlast.NazevLang + ": " + value.ToStringSmart() + ";");
            }
            return sb.ToString();
        }

        public string GetNazevProDebugger()
        {
            // Without a product, the debug texts of the five normal slots are joined after a fixed
            // prefix, so a broken version can still be told apart in the debugger.
            string s;
            if (Produkt != null)
                s = GetNazevDoObjednavkyPlochy();
            else
            {
                s = "Produkt: NULL; ";
                s += HodnotaNormalni1?.DebugText;
                s += HodnotaNormalni2?.DebugText;
                s += HodnotaNormalni3?.DebugText;
                s += HodnotaNormalni4?.DebugText;
                s += HodnotaNormalni5?.DebugText;
            }

            // Empty or whitespace text falls back to ToString.
            return s.IsNotEmptyTrim() ? s : ToString();
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal GetCenaBezDPHSure()
        {
            // A positive own net price wins; otherwise the product's price, with its own
            // fallbacks, is used. With an own price of 0 and the product's price of 100, the
            // result is 100.
            return CenaBezDPHRaw > Decimal.Zero ? CenaBezDPHRaw : OwnerProdukt.CenaBezDPHSure;
        }


        /// <summary>
        /// Bezpecny
        /// </summary>
        public bool GetZobrazitCenuBezDPH_ForWeb()
        {
            return (CenaBezDPHSure > Decimal.Zero);
        }
        /// <summary>
        /// Bezpecny
        /// </summary>
        public bool GetZobrazitCenuSDPH_ForWeb()
        {
            // The gross price is shown only when the settings mark the seller as a VAT payer and a
            // net price exists.
            return DataSource.Nastaveni.JePlatceDPH && GetZobrazitCenuBezDPH_ForWeb();
        }

        /// <summary>
        /// Nema vliv, redukce pri FORWEB
        /// </summary>
        public decimal GetCenaOdBezDPH_ForWeb()
        {
            // Both "Od" getters return the plain current-currency price of this version.
            return CenaBezDPH_ForWeb;
        }
        /// <summary>
        /// Nema vliv, redukce pri FORWEB
        /// </summary>
        public decimal GetCenaOdSDPH_ForWeb()
        {
            return CenaSDPH_ForWeb;
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal GetCena(bool bSDPH)
        {
            return GetCena_ForWeb(bSDPH);
        }

        /// <summary>
        /// Bezpecny
        /// </summary>
        public decimal GetCena_ForWeb(bool bSDPH)
        {
            Currency currency = DataSource.Status.CurrentCurrency;
            CenovaSkupinaZakazniku skupina = DataSource.Status.CurrentCenovaSkupinaZakazniku;

            // The flag chooses the net or the gross path; both read the currency and price group
            // from Status once, at this point.
            decimal dec = !bSDPH ? GetCena_ForWeb_BezDPH(currency, skupina) : GetCena_ForWeb_SDPH(currency, skupina);

            // Zero or a negative result falls back to the product's price for the same flag. For
            // example, a foreign currency with CenaExID 0 gives 0 here and so uses the product's
            // price.
            return dec > Decimal.Zero ? dec : OwnerProdukt.GetCena_ForWeb(bSDPH);
        }

        private decimal GetCena_ForWeb_BezDPH(Currency currency, CenovaSkupinaZakazniku skupina)
        {
            if (currency.IsDefault && skupina == null)
            {
                // In the default currency with no group, the price is CenaBezDPHSure rounded by
                // RoundBezDPH, which already falls back to the product's price when the version
                // has none.
                return currency.RoundBezDPH(CenaBezDPHSure);
            }
            else if (CenaExID != 0)
            {
                // Any other currency or group is answered only by the linked CenaEx row; with no
                // such row the result is 0, which GetCena_ForWeb turns into the product's price.
                return CenaEx.GetCenaBezDPH(currency, skupina);
            }
            return Decimal.Zero;
        }

        /// <summary>
        /// With DPH in the default currency and no customer price group the price is derived from
        /// CenaBezDPHSure and the product's Dph, as in the net branch. If Dph is null this throws;
        /// the net path never touches Dph.
        /// </summary>
        private decimal GetCena_ForWeb_SDPH(Currency currency, CenovaSkupinaZakazniku skupina)
        {
            if (currency.IsDefault && skupina == null)
            {
                decimal decCenaBezDPH = this.CenaBezDPHSure;
                // Gross price here comes from ComputeCenaSDPH_RoundByMena with the currency, while
                // CenaSDPH uses ComputeCenaSDPH_Presna without one, so the two properties are
                // computed by different Dph methods.
                return OwnerProdukt.Dph.ComputeCenaSDPH_RoundByMena(decCenaBezDPH, currency);
            }
            else if (CenaExID != 0)
            {
                // Same rule as the net path: another currency or a customer price group is priced
                // only from CenaEx.
                return CenaEx.GetCenaSDPH(currency, skupina);
            }
            return Decimal.Zero;
        }

    }
}
