/*
 * Maps the single row of the Modules table onto an object of on/off feature flags and a few
 * integer limits, and gives the rest of the shop one way to reach that row. Each stored column is
 * listed by hand in several parallel name-keyed paths: ReadFrom and SetValue fill the properties,
 * SaveToDict and CopyTo write them out, SqlToTextBuilder with its header and SetImportValue carry
 * them as text, and EqualsDataEx and IsEmptyRaw compare them. GetModule loads the row under a
 * process-wide lock, inserting a default row when the table is empty and throwing when it holds
 * more than one. A few computed properties derive extra switches from stored flags or the site URL
 * without being stored. Update writes the row before asking the status object to reload its module
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
namespace ME.EShop.DataEx
{
    /// <summary>
    /// Holds the shop's module configuration. A new column needs matching entries in every one of
    /// the following: ReadFrom, SetValue, SaveToDict, SqlToTextBuilder and its header,
    /// SetImportValue, the properties, DATA_MEMBER_NAMES, IsEmptyRaw, CopyTo and EqualsDataEx. None
    /// of these derives its list from another.
    /// </summary>
    public class Modules : BaseDataObjectEx<Modules>
    {
        /// <summary>
        /// Declared as a const so it can be used without an instance; the DBTableName override
        /// below returns the same value.
        /// </summary>
        public const string TABLE_NAME = "Modules";
        public override string DBTableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Reads one record from a reader already positioned on a row. The string literals must
        /// match the table's column names exactly. ID, MaxPocetVlastnostiVerzeProduktu and
        /// ProductCountLimit are read as Int32; every other column is read as a boolean.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            BoolBlock = rd.GetBool("BoolBlock");
            // ID is assigned here too, so an object reused for another record takes that record's
            // key.
            ID = rd.GetInt32("ID");
            MaAutomaticPages = rd.GetBool("MaAutomaticPages");
            MaCenoveKategorieZakazniku = rd.GetBool("MaCenoveKategorieZakazniku");
            MaCenu = rd.GetBool("MaCenu");
            MaCizojazycneVerze = rd.GetBool("MaCizojazycneVerze");
            MaClanky = rd.GetBool("MaClanky");
            MaDiskuse = rd.GetBool("MaDiskuse");
            MaDostupnost = rd.GetBool("MaDostupnost");
            MaGoogleMerchantFeed = rd.GetBool("MaGoogleMerchantFeed");
            MaHeurekaFeed = rd.GetBool("MaHeurekaFeed");
            MaChraneneSekce = rd.GetBool("MaChraneneSekce");
            MaKosik = rd.GetBool("MaKosik");
            MaMarzeProduktu = rd.GetBool("MaMarzeProduktu");
            MaModulAkce = rd.GetBool("MaModulAkce");
            MaModulBusiness = rd.GetBool("MaModulBusiness");
            MaModulCestovniKancelar = rd.GetBool("MaModulCestovniKancelar");
            MaModulCookies = rd.GetBool("MaModulCookies");
            MaModulCookies2022 = rd.GetBool("MaModulCookies2022");
            MaModulCookies2023 = rd.GetBool("MaModulCookies2023");
            MaModulCopyCentrum = rd.GetBool("MaModulCopyCentrum");
            MaModulDarkovyPoukaz = rd.GetBool("MaModulDarkovyPoukaz");
            MaModulDopravaDoZahranici = rd.GetBool("MaModulDopravaDoZahranici");
            MaModulEmailing = rd.GetBool("MaModulEmailing");
            MaModulEshopExpedice = rd.GetBool("MaModulEshopExpedice");
            MaModulEshopFakturace = rd.GetBool("MaModulEshopFakturace");
            MaModulGdprSouhlas = rd.GetBool("MaModulGdprSouhlas");
            MaModulGPWebpay = rd.GetBool("MaModulGPWebpay");
            MaModulHotel = rd.GetBool("MaModulHotel");
            MaModulObjednavky = rd.GetBool("MaModulObjednavky");
            MaModulPohodaImportExport = rd.GetBool("MaModulPohodaImportExport");
            MaModulReality = rd.GetBool("MaModulReality");
            MaModulRecenze = rd.GetBool("MaModulRecenze");
            MaModulRestaurace = rd.GetBool("MaModulRestaurace");
            MaModulSms = rd.GetBool("MaModulSms");
            MaModulStandardExport = rd.GetBool("MaModulStandardExport");
            MaModulZasilkovna = rd.GetBool("MaModulZasilkovna");
            MaMultistateEshop = rd.GetBool("MaMultistateEshop");
            MaNovyLogin = rd.GetBool("MaNovyLogin");
            MaObjednavky = rd.GetBool("MaObjednavky");
            MaProdukty = rd.GetBool("MaProdukty");
            MaTlacitkoKoupit = rd.GetBool("MaTlacitkoKoupit");
            MaTrideniDleCeny = rd.GetBool("MaTrideniDleCeny");
            MaVyhledavani = rd.GetBool("MaVyhledavani");
            MaWebAdmin = rd.GetBool("MaWebAdmin");
            // A 0 read into this column does not survive ReadFrom, because ReadFromFinish below
            // replaces it. ProductCountLimit gets no such treatment.
            MaxPocetVlastnostiVerzeProduktu = rd.GetInt32("MaxPocetVlastnostiVerzeProduktu");
            ModerniObjednavkovySystem = rd.GetBool("ModerniObjednavkovySystem");
            NemaModulEshop = rd.GetBool("NemaModulEshop");
            PageSpeedMode = rd.GetBool("PageSpeedMode");
            ProductCountLimit = rd.GetInt32("ProductCountLimit");
            RozsireneTypyDopravy = rd.GetBool("RozsireneTypyDopravy");
            SEOBoost = rd.GetBool("SEOBoost");
            StopEShop = rd.GetBool("StopEShop");
            
            // Runs after every column is assigned, so it sees the stored value. A stored 0 for
            // MaxPocetVlastnostiVerzeProduktu is replaced here by the default 2. SqlToTextBuilder
            // reads the reader directly and still writes the raw 0.
            ReadFromFinish();
        }

        /// <summary>
        /// Sets one property by column name from an untyped value, using the library conversion
        /// helpers. The switch has no default branch and string cases are case-sensitive, so a
        /// misspelt or differently cased name is ignored without error.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch(strName)
            {
                case "BoolBlock": BoolBlock = objValue.ToBoolOrDefault(); break;
                // ID and the two integer limits use the int conversion; every other column uses
                // the boolean conversion.
                case "ID": ID = objValue.ToIntOrDefault(); break;
                case "MaAutomaticPages": MaAutomaticPages = objValue.ToBoolOrDefault(); break;
                case "MaCenoveKategorieZakazniku": MaCenoveKategorieZakazniku = objValue.ToBoolOrDefault(); break;
                case "MaCenu": MaCenu = objValue.ToBoolOrDefault(); break;
                case "MaCizojazycneVerze": MaCizojazycneVerze = objValue.ToBoolOrDefault(); break;
                case "MaClanky": MaClanky = objValue.ToBoolOrDefault(); break;
                case "MaDiskuse": MaDiskuse = objValue.ToBoolOrDefault(); break;
                case "MaDostupnost": MaDostupnost = objValue.ToBoolOrDefault(); break;
                case "MaGoogleMerchantFeed": MaGoogleMerchantFeed = objValue.ToBoolOrDefault(); break;
                case "MaHeurekaFeed": MaHeurekaFeed = objValue.ToBoolOrDefault(); break;
                case "MaChraneneSekce": MaChraneneSekce = objValue.ToBoolOrDefault(); break;
                case "MaKosik": MaKosik = objValue.ToBoolOrDefault(); break;
                case "MaMarzeProduktu": MaMarzeProduktu = objValue.ToBoolOrDefault(); break;
                case "MaModulAkce": MaModulAkce = objValue.ToBoolOrDefault(); break;
                case "MaModulBusiness": MaModulBusiness = objValue.ToBoolOrDefault(); break;
                case "MaModulCestovniKancelar": MaModulCestovniKancelar = objValue.ToBoolOrDefault(); break;
                case "MaModulCookies": MaModulCookies = objValue.ToBoolOrDefault(); break;
                case "MaModulCookies2022": MaModulCookies2022 = objValue.ToBoolOrDefault(); break;
                case "MaModulCookies2023": MaModulCookies2023 = objValue.ToBoolOrDefault(); break;
                case "MaModulCopyCentrum": MaModulCopyCentrum = objValue.ToBoolOrDefault(); break;
                case "MaModulDarkovyPoukaz": MaModulDarkovyPoukaz = objValue.ToBoolOrDefault(); break;
                case "MaModulDopravaDoZahranici": MaModulDopravaDoZahranici = objValue.ToBoolOrDefault(); break;
                case "MaModulEmailing": MaModulEmailing = objValue.ToBoolOrDefault(); break;
                case "MaModulEshopExpedice": MaModulEshopExpedice = objValue.ToBoolOrDefault(); break;
                case "MaModulEshopFakturace": MaModulEshopFakturace = objValue.ToBoolOrDefault(); break;
                case "MaModulGdprSouhlas": MaModulGdprSouhlas = objValue.ToBoolOrDefault(); break;
                case "MaModulGPWebpay": MaModulGPWebpay = objValue.ToBoolOrDefault(); break;
                case "MaModulHotel": MaModulHotel = objValue.ToBoolOrDefault(); break;
                case "MaModulObjednavky": MaModulObjednavky = objValue.ToBoolOrDefault(); break;
                case "MaModulPohodaImportExport": MaModulPohodaImportExport = objValue.ToBoolOrDefault(); break;
                case "MaModulReality": MaModulReality = objValue.ToBoolOrDefault(); break;
                case "MaModulRecenze": MaModulRecenze = objValue.ToBoolOrDefault(); break;
                case "MaModulRestaurace": MaModulRestaurace = objValue.ToBoolOrDefault(); break;
                case "MaModulSms": MaModulSms = objValue.ToBoolOrDefault(); break;
                case "MaModulStandardExport": MaModulStandardExport = objValue.ToBoolOrDefault(); break;
                case "MaModulZasilkovna": MaModulZasilkovna = objValue.ToBoolOrDefault(); break;
                case "MaMultistateEshop": MaMultistateEshop = objValue.ToBoolOrDefault(); break;
                case "MaNovyLogin": MaNovyLogin = objValue.ToBoolOrDefault(); break;
                case "MaObjednavky": MaObjednavky = objValue.ToBoolOrDefault(); break;
                case "MaProdukty": MaProdukty = objValue.ToBoolOrDefault(); break;
                case "MaTlacitkoKoupit": MaTlacitkoKoupit = objValue.ToBoolOrDefault(); break;
                case "MaTrideniDleCeny": MaTrideniDleCeny = objValue.ToBoolOrDefault(); break;
                case "MaVyhledavani": MaVyhledavani = objValue.ToBoolOrDefault(); break;
                case "MaWebAdmin": MaWebAdmin = objValue.ToBoolOrDefault(); break;
                // A value set here skips the defaulting in ReadFromFinish, so assigning 0 by name
                // leaves 0 in the property.
                case "MaxPocetVlastnostiVerzeProduktu": MaxPocetVlastnostiVerzeProduktu = objValue.ToIntOrDefault(); break;
                case "ModerniObjednavkovySystem": ModerniObjednavkovySystem = objValue.ToBoolOrDefault(); break;
                case "NemaModulEshop": NemaModulEshop = objValue.ToBoolOrDefault(); break;
                case "PageSpeedMode": PageSpeedMode = objValue.ToBoolOrDefault(); break;
                case "ProductCountLimit": ProductCountLimit = objValue.ToIntOrDefault(); break;
                case "RozsireneTypyDopravy": RozsireneTypyDopravy = objValue.ToBoolOrDefault(); break;
                case "SEOBoost": SEOBoost = objValue.ToBoolOrDefault(); break;
                case "StopEShop": StopEShop = objValue.ToBoolOrDefault(); break;
            }
        }

        /// <summary>
        /// Copies the column values into a dictionary keyed by column name, overwriting entries
        /// with the same keys and leaving any other keys untouched. ID is added only when bSaveID
        /// is true, so with false the dictionary carries just the data columns.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Keys are the same literals used in ReadFrom, not derived from the property names.
            dict["BoolBlock"] = BoolBlock;
            dict["MaAutomaticPages"] = MaAutomaticPages;
            dict["MaCenoveKategorieZakazniku"] = MaCenoveKategorieZakazniku;
            dict["MaCenu"] = MaCenu;
            dict["MaCizojazycneVerze"] = MaCizojazycneVerze;
            dict["MaClanky"] = MaClanky;
            dict["MaDiskuse"] = MaDiskuse;
            dict["MaDostupnost"] = MaDostupnost;
            dict["MaGoogleMerchantFeed"] = MaGoogleMerchantFeed;
            dict["MaHeurekaFeed"] = MaHeurekaFeed;
            dict["MaChraneneSekce"] = MaChraneneSekce;
            dict["MaKosik"] = MaKosik;
            dict["MaMarzeProduktu"] = MaMarzeProduktu;
            dict["MaModulAkce"] = MaModulAkce;
            dict["MaModulBusiness"] = MaModulBusiness;
            dict["MaModulCestovniKancelar"] = MaModulCestovniKancelar;
            dict["MaModulCookies"] = MaModulCookies;
            dict["MaModulCookies2022"] = MaModulCookies2022;
            dict["MaModulCookies2023"] = MaModulCookies2023;
            dict["MaModulCopyCentrum"] = MaModulCopyCentrum;
            dict["MaModulDarkovyPoukaz"] = MaModulDarkovyPoukaz;
            dict["MaModulDopravaDoZahranici"] = MaModulDopravaDoZahranici;
            dict["MaModulEmailing"] = MaModulEmailing;
            dict["MaModulEshopExpedice"] = MaModulEshopExpedice;
            dict["MaModulEshopFakturace"] = MaModulEshopFakturace;
            dict["MaModulGdprSouhlas"] = MaModulGdprSouhlas;
            dict["MaModulGPWebpay"] = MaModulGPWebpay;
            dict["MaModulHotel"] = MaModulHotel;
            dict["MaModulObjednavky"] = MaModulObjednavky;
            dict["MaModulPohodaImportExport"] = MaModulPohodaImportExport;
            dict["MaModulReality"] = MaModulReality;
            dict["MaModulRecenze"] = MaModulRecenze;
            dict["MaModulRestaurace"] = MaModulRestaurace;
            dict["MaModulSms"] = MaModulSms;
            dict["MaModulStandardExport"] = MaModulStandardExport;
            dict["MaModulZasilkovna"] = MaModulZasilkovna;
            dict["MaMultistateEshop"] = MaMultistateEshop;
            dict["MaNovyLogin"] = MaNovyLogin;
            dict["MaObjednavky"] = MaObjednavky;
            dict["MaProdukty"] = MaProdukty;
            dict["MaTlacitkoKoupit"] = MaTlacitkoKoupit;
            dict["MaTrideniDleCeny"] = MaTrideniDleCeny;
            dict["MaVyhledavani"] = MaVyhledavani;
            dict["MaWebAdmin"] = MaWebAdmin;
            dict["MaxPocetVlastnostiVerzeProduktu"] = MaxPocetVlastnostiVerzeProduktu;
            dict["ModerniObjednavkovySystem"] = ModerniObjednavkovySystem;
            dict["NemaModulEshop"] = NemaModulEshop;
            dict["PageSpeedMode"] = PageSpeedMode;
            dict["ProductCountLimit"] = ProductCountLimit;
            dict["RozsireneTypyDopravy"] = RozsireneTypyDopravy;
            dict["SEOBoost"] = SEOBoost;
            dict["StopEShop"] = StopEShop;
            // ID is written last and only on request. Computed properties such as MaModulDrateza,
            // MaFaktury and UseOldCookiesModule are never written.
            if(bSaveID) dict["ID"] = ID;
        }


        /// <summary>
        /// Turns one reader row into text values through the Utils helpers without creating a
        /// Modules object. The calls keep the column order of SqlToTextBuilderHeader, so a new
        /// column must be added at the same position in both. ReadFromFinish is not applied, so a
        /// stored 0 for MaxPocetVlastnostiVerzeProduktu stays 0 in the text.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // ID comes second here, matching the header, whereas SaveToDict writes it last.
            Utils.AddBool(rd["BoolBlock"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["MaAutomaticPages"], sb);
            Utils.AddBool(rd["MaCenoveKategorieZakazniku"], sb);
            Utils.AddBool(rd["MaCenu"], sb);
            Utils.AddBool(rd["MaCizojazycneVerze"], sb);
            Utils.AddBool(rd["MaClanky"], sb);
            Utils.AddBool(rd["MaDiskuse"], sb);
            Utils.AddBool(rd["MaDostupnost"], sb);
            Utils.AddBool(rd["MaGoogleMerchantFeed"], sb);
            Utils.AddBool(rd["MaHeurekaFeed"], sb);
            Utils.AddBool(rd["MaChraneneSekce"], sb);
            Utils.AddBool(rd["MaKosik"], sb);
            Utils.AddBool(rd["MaMarzeProduktu"], sb);
            Utils.AddBool(rd["MaModulAkce"], sb);
            Utils.AddBool(rd["MaModulBusiness"], sb);
            Utils.AddBool(rd["MaModulCestovniKancelar"], sb);
            Utils.AddBool(rd["MaModulCookies"], sb);
            Utils.AddBool(rd["MaModulCookies2022"], sb);
            Utils.AddBool(rd["MaModulCookies2023"], sb);
            Utils.AddBool(rd["MaModulCopyCentrum"], sb);
            Utils.AddBool(rd["MaModulDarkovyPoukaz"], sb);
            Utils.AddBool(rd["MaModulDopravaDoZahranici"], sb);
            Utils.AddBool(rd["MaModulEmailing"], sb);
            Utils.AddBool(rd["MaModulEshopExpedice"], sb);
            Utils.AddBool(rd["MaModulEshopFakturace"], sb);
            Utils.AddBool(rd["MaModulGdprSouhlas"], sb);
            Utils.AddBool(rd["MaModulGPWebpay"], sb);
            Utils.AddBool(rd["MaModulHotel"], sb);
            Utils.AddBool(rd["MaModulObjednavky"], sb);
            Utils.AddBool(rd["MaModulPohodaImportExport"], sb);
            Utils.AddBool(rd["MaModulReality"], sb);
            Utils.AddBool(rd["MaModulRecenze"], sb);
            Utils.AddBool(rd["MaModulRestaurace"], sb);
            Utils.AddBool(rd["MaModulSms"], sb);
            Utils.AddBool(rd["MaModulStandardExport"], sb);
            Utils.AddBool(rd["MaModulZasilkovna"], sb);
            Utils.AddBool(rd["MaMultistateEshop"], sb);
            Utils.AddBool(rd["MaNovyLogin"], sb);
            Utils.AddBool(rd["MaObjednavky"], sb);
            Utils.AddBool(rd["MaProdukty"], sb);
            Utils.AddBool(rd["MaTlacitkoKoupit"], sb);
            Utils.AddBool(rd["MaTrideniDleCeny"], sb);
            Utils.AddBool(rd["MaVyhledavani"], sb);
            Utils.AddBool(rd["MaWebAdmin"], sb);
            // The two integer columns use AddInt; a boolean column switched to AddInt or the
            // reverse would change the text without any compile error.
            Utils.AddInt(rd["MaxPocetVlastnostiVerzeProduktu"], sb);
            Utils.AddBool(rd["ModerniObjednavkovySystem"], sb);
            Utils.AddBool(rd["NemaModulEshop"], sb);
            Utils.AddBool(rd["PageSpeedMode"], sb);
            Utils.AddInt(rd["ProductCountLimit"], sb);
            Utils.AddBool(rd["RozsireneTypyDopravy"], sb);
            Utils.AddBool(rd["SEOBoost"], sb);
            Utils.AddBool(rd["StopEShop"], sb);
        }
        /// <summary>
        /// Semicolon-separated column list for the text written by SqlToTextBuilder, in the same
        /// order. It holds the same names in the same order as DATA_MEMBER_NAMES. Each name matches
        /// a case in SetImportValue, so a row headed this way can be mapped back column by column.
        /// </summary>
        public const string SqlToTextBuilderHeader = "BoolBlock;ID;MaAutomaticPages;MaCenoveKategorieZakazniku;MaCenu;MaCizojazycneVerze;MaClanky;MaDiskuse;MaDostupnost;MaGoogleMerchantFeed;MaHeurekaFeed;MaChraneneSekce;MaKosik;MaMarzeProduktu;MaModulAkce;MaModulBusiness;MaModulCestovniKancelar;MaModulCookies;MaModulCookies2022;MaModulCookies2023;MaModulCopyCentrum;MaModulDarkovyPoukaz;MaModulDopravaDoZahranici;MaModulEmailing;MaModulEshopExpedice;MaModulEshopFakturace;MaModulGdprSouhlas;MaModulGPWebpay;MaModulHotel;MaModulObjednavky;MaModulPohodaImportExport;MaModulReality;MaModulRecenze;MaModulRestaurace;MaModulSms;MaModulStandardExport;MaModulZasilkovna;MaMultistateEshop;MaNovyLogin;MaObjednavky;MaProdukty;MaTlacitkoKoupit;MaTrideniDleCeny;MaVyhledavani;MaWebAdmin;MaxPocetVlastnostiVerzeProduktu;ModerniObjednavkovySystem;NemaModulEshop;PageSpeedMode;ProductCountLimit;RozsireneTypyDopravy;SEOBoost;StopEShop";

        /// <summary>
        /// Text counterpart of SetValue: each named column is parsed from a string with the library
        /// conversion helpers. Unknown or differently cased names match no case and leave every
        /// property unchanged.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch(strName)
            {
                case "BoolBlock": BoolBlock = strValue.ToBoolOrDefault(); break;
                // ID can be set from imported text as well, so an import that includes the ID
                // column overwrites the object's key.
                case "ID": ID = strValue.ToIntOrDefault(); break;
                case "MaAutomaticPages": MaAutomaticPages = strValue.ToBoolOrDefault(); break;
                case "MaCenoveKategorieZakazniku": MaCenoveKategorieZakazniku = strValue.ToBoolOrDefault(); break;
                case "MaCenu": MaCenu = strValue.ToBoolOrDefault(); break;
                case "MaCizojazycneVerze": MaCizojazycneVerze = strValue.ToBoolOrDefault(); break;
                case "MaClanky": MaClanky = strValue.ToBoolOrDefault(); break;
                case "MaDiskuse": MaDiskuse = strValue.ToBoolOrDefault(); break;
                case "MaDostupnost": MaDostupnost = strValue.ToBoolOrDefault(); break;
                case "MaGoogleMerchantFeed": MaGoogleMerchantFeed = strValue.ToBoolOrDefault(); break;
                case "MaHeurekaFeed": MaHeurekaFeed = strValue.ToBoolOrDefault(); break;
                case "MaChraneneSekce": MaChraneneSekce = strValue.ToBoolOrDefault(); break;
                case "MaKosik": MaKosik = strValue.ToBoolOrDefault(); break;
                case "MaMarzeProduktu": MaMarzeProduktu = strValue.ToBoolOrDefault(); break;
                case "MaModulAkce": MaModulAkce = strValue.ToBoolOrDefault(); break;
                case "MaModulBusiness": MaModulBusiness = strValue.ToBoolOrDefault(); break;
                case "MaModulCestovniKancelar": MaModulCestovniKancelar = strValue.ToBoolOrDefault(); break;
                case "MaModulCookies": MaModulCookies = strValue.ToBoolOrDefault(); break;
                case "MaModulCookies2022": MaModulCookies2022 = strValue.ToBoolOrDefault(); break;
                case "MaModulCookies2023": MaModulCookies2023 = strValue.ToBoolOrDefault(); break;
                case "MaModulCopyCentrum": MaModulCopyCentrum = strValue.ToBoolOrDefault(); break;
                case "MaModulDarkovyPoukaz": MaModulDarkovyPoukaz = strValue.ToBoolOrDefault(); break;
                case "MaModulDopravaDoZahranici": MaModulDopravaDoZahranici = strValue.ToBoolOrDefault(); break;
                case "MaModulEmailing": MaModulEmailing = strValue.ToBoolOrDefault(); break;
                case "MaModulEshopExpedice": MaModulEshopExpedice = strValue.ToBoolOrDefault(); break;
                case "MaModulEshopFakturace": MaModulEshopFakturace = strValue.ToBoolOrDefault(); break;
                case "MaModulGdprSouhlas": MaModulGdprSouhlas = strValue.ToBoolOrDefault(); break;
                case "MaModulGPWebpay": MaModulGPWebpay = strValue.ToBoolOrDefault(); break;
                case "MaModulHotel": MaModulHotel = strValue.ToBoolOrDefault(); break;
                case "MaModulObjednavky": MaModulObjednavky = strValue.ToBoolOrDefault(); break;
                case "MaModulPohodaImportExport": MaModulPohodaImportExport = strValue.ToBoolOrDefault(); break;
                case "MaModulReality": MaModulReality = strValue.ToBoolOrDefault(); break;
                case "MaModulRecenze": MaModulRecenze = strValue.ToBoolOrDefault(); break;
                case "MaModulRestaurace": MaModulRestaurace = strValue.ToBoolOrDefault(); break;
                case "MaModulSms": MaModulSms = strValue.ToBoolOrDefault(); break;
                case "MaModulStandardExport": MaModulStandardExport = strValue.ToBoolOrDefault(); break;
                case "MaModulZasilkovna": MaModulZasilkovna = strValue.ToBoolOrDefault(); break;
                case "MaMultistateEshop": MaMultistateEshop = strValue.ToBoolOrDefault(); break;
                case "MaNovyLogin": MaNovyLogin = strValue.ToBoolOrDefault(); break;
                case "MaObjednavky": MaObjednavky = strValue.ToBoolOrDefault(); break;
                case "MaProdukty": MaProdukty = strValue.ToBoolOrDefault(); break;
                case "MaTlacitkoKoupit": MaTlacitkoKoupit = strValue.ToBoolOrDefault(); break;
                case "MaTrideniDleCeny": MaTrideniDleCeny = strValue.ToBoolOrDefault(); break;
                case "MaVyhledavani": MaVyhledavani = strValue.ToBoolOrDefault(); break;
                case "MaWebAdmin": MaWebAdmin = strValue.ToBoolOrDefault(); break;
                // Like SetValue, an imported 0 stays 0 here; only a later ReadFrom would turn it
                // into the default.
                case "MaxPocetVlastnostiVerzeProduktu": MaxPocetVlastnostiVerzeProduktu = strValue.ToIntOrDefault(); break;
                case "ModerniObjednavkovySystem": ModerniObjednavkovySystem = strValue.ToBoolOrDefault(); break;
                case "NemaModulEshop": NemaModulEshop = strValue.ToBoolOrDefault(); break;
                case "PageSpeedMode": PageSpeedMode = strValue.ToBoolOrDefault(); break;
                case "ProductCountLimit": ProductCountLimit = strValue.ToIntOrDefault(); break;
                case "RozsireneTypyDopravy": RozsireneTypyDopravy = strValue.ToBoolOrDefault(); break;
                case "SEOBoost": SEOBoost = strValue.ToBoolOrDefault(); break;
                case "StopEShop": StopEShop = strValue.ToBoolOrDefault(); break;
            }
        }

        #region Class Data
        /// <summary>
        /// Each property name equals its column name. The methods above use string literals rather
        /// than the property names, so renaming a property does not rename its column in any of
        /// them.
        /// </summary>
        public virtual bool BoolBlock { get; set; }
        public virtual bool MaAutomaticPages { get; set; }
        public virtual bool MaCenoveKategorieZakazniku { get; set; }
        public virtual bool MaCenu { get; set; }
        public virtual bool MaCizojazycneVerze { get; set; }
        public virtual bool MaClanky { get; set; }
        public virtual bool MaDiskuse { get; set; }
        public virtual bool MaDostupnost { get; set; }
        public virtual bool MaGoogleMerchantFeed { get; set; }
        public virtual bool MaHeurekaFeed { get; set; }
        public virtual bool MaChraneneSekce { get; set; }
        public virtual bool MaKosik { get; set; }
        public virtual bool MaMarzeProduktu { get; set; }
        public virtual bool MaModulAkce { get; set; }
        public virtual bool MaModulBusiness { get; set; }
        public virtual bool MaModulCestovniKancelar { get; set; }
        public virtual bool MaModulCookies { get; set; }
        public virtual bool MaModulCookies2022 { get; set; }
        public virtual bool MaModulCookies2023 { get; set; }
        public virtual bool MaModulCopyCentrum { get; set; }
        public virtual bool MaModulDarkovyPoukaz { get; set; }
        public virtual bool MaModulDopravaDoZahranici { get; set; }
        public virtual bool MaModulEmailing { get; set; }
        public virtual bool MaModulEshopExpedice { get; set; }
        public virtual bool MaModulEshopFakturace { get; set; }
        public virtual bool MaModulGdprSouhlas { get; set; }
        public virtual bool MaModulGPWebpay { get; set; }
        public virtual bool MaModulHotel { get; set; }
        public virtual bool MaModulObjednavky { get; set; }
        public virtual bool MaModulPohodaImportExport { get; set; }
        public virtual bool MaModulReality { get; set; }
        public virtual bool MaModulRecenze { get; set; }
        public virtual bool MaModulRestaurace { get; set; }
        public virtual bool MaModulSms { get; set; }
        public virtual bool MaModulStandardExport { get; set; }
        public virtual bool MaModulZasilkovna { get; set; }
        public virtual bool MaMultistateEshop { get; set; }
        public virtual bool MaNovyLogin { get; set; }
        public virtual bool MaObjednavky { get; set; }
        public virtual bool MaProdukty { get; set; }
        public virtual bool MaTlacitkoKoupit { get; set; }
        public virtual bool MaTrideniDleCeny { get; set; }
        public virtual bool MaVyhledavani { get; set; }
        public virtual bool MaWebAdmin { get; set; }
        /// <summary>
        /// Its default of 2 is applied in two places: CreateNewModule for new rows and
        /// ReadFromFinish for rows read with 0.
        /// </summary>
        public virtual int MaxPocetVlastnostiVerzeProduktu { get; set; }
        public virtual bool ModerniObjednavkovySystem { get; set; }
        public virtual bool NemaModulEshop { get; set; }
        public virtual bool PageSpeedMode { get; set; }
        /// <summary>
        /// This class applies no default or range check to this limit, so a stored 0 stays 0 in the
        /// object.
        /// </summary>
        public virtual int ProductCountLimit { get; set; }
        public virtual bool RozsireneTypyDopravy { get; set; }
        public virtual bool SEOBoost { get; set; }
        public virtual bool StopEShop { get; set; }
        #endregion

        
        /// <summary>
        /// Computed and never stored: it is derived from the site's web URL through the library's
        /// ContainsNoCase match against ".ixsalor.". It is absent from DATA_MEMBER_NAMES and from
        /// every read, write, copy and compare method, so no database value can switch it on or
        /// off.
        /// </summary>
        public bool MaModulDrateza
        {
            // Reads DataSource.Status on every access, so the result follows the current URL
            // rather than anything on this row.
            get { return DataSource.Status.WebURL_WithProtocol.ContainsNoCase(".ixsalor."); }
        }
        /// <summary>
        /// Hands the static list to the base class, which receives the columns by name from here.
        /// </summary>
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
        /// <summary>
        /// Column names, ID included, in the same order as SqlToTextBuilderHeader. It is a static
        /// field, so all instances share one array.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]
        {
            "BoolBlock",
            "ID",
            "MaAutomaticPages",
            "MaCenoveKategorieZakazniku",
            "MaCenu",
            "MaCizojazycneVerze",
            "MaClanky",
            "MaDiskuse",
            "MaDostupnost",
            "MaGoogleMerchantFeed",
            "MaHeurekaFeed",
            "MaChraneneSekce",
            "MaKosik",
            "MaMarzeProduktu",
            "MaModulAkce",
            "MaModulBusiness",
            "MaModulCestovniKancelar",
            "MaModulCookies",
            "MaModulCookies2022",
            "MaModulCookies2023",
            "MaModulCopyCentrum",
            "MaModulDarkovyPoukaz",
            "MaModulDopravaDoZahranici",
            "MaModulEmailing",
            "MaModulEshopExpedice",
            "MaModulEshopFakturace",
            "MaModulGdprSouhlas",
            "MaModulGPWebpay",
            "MaModulHotel",
            "MaModulObjednavky",
            "MaModulPohodaImportExport",
            "MaModulReality",
            "MaModulRecenze",
            "MaModulRestaurace",
            "MaModulSms",
            "MaModulStandardExport",
            "MaModulZasilkovna",
            "MaMultistateEshop",
            "MaNovyLogin",
            "MaObjednavky",
            "MaProdukty",
            "MaTlacitkoKoupit",
            "MaTrideniDleCeny",
            "MaVyhledavani",
            "MaWebAdmin",
            "MaxPocetVlastnostiVerzeProduktu",
            "ModerniObjednavkovySystem",
            "NemaModulEshop",
            "PageSpeedMode",
            "ProductCountLimit",
            "RozsireneTypyDopravy",
            "SEOBoost",
            "StopEShop"
        };
        /// <summary>
        /// True only when every data column passes its IsEmpty check. ID is left out, so the result
        /// depends only on the data columns. What counts as empty for a bool or an int is decided
        /// by the IsEmpty extension.
        /// </summary>
        protected override bool IsEmptyRaw
        {
            get
            {
                // The && chain stops at the first column that is not empty.
                return BoolBlock.IsEmpty()
                    && MaAutomaticPages.IsEmpty()
                    && MaCenoveKategorieZakazniku.IsEmpty()
                    && MaCenu.IsEmpty()
                    && MaCizojazycneVerze.IsEmpty()
                    && MaClanky.IsEmpty()
                    && MaDiskuse.IsEmpty()
                    && MaDostupnost.IsEmpty()
                    && MaGoogleMerchantFeed.IsEmpty()
                    && MaHeurekaFeed.IsEmpty()
                    && MaChraneneSekce.IsEmpty()
                    && MaKosik.IsEmpty()
                    && MaMarzeProduktu.IsEmpty()
                    && MaModulAkce.IsEmpty()
                    && MaModulBusiness.IsEmpty()
                    && MaModulCestovniKancelar.IsEmpty()
                    && MaModulCookies.IsEmpty()
                    && MaModulCookies2022.IsEmpty()
                    && MaModulCookies2023.IsEmpty()
                    && MaModulCopyCentrum.IsEmpty()
                    && MaModulDarkovyPoukaz.IsEmpty()
                    && MaModulDopravaDoZahranici.IsEmpty()
                    && MaModulEmailing.IsEmpty()
                    && MaModulEshopExpedice.IsEmpty()
                    && MaModulEshopFakturace.IsEmpty()
                    && MaModulGdprSouhlas.IsEmpty()
                    && MaModulGPWebpay.IsEmpty()
                    && MaModulHotel.IsEmpty()
                    && MaModulObjednavky.IsEmpty()
                    && MaModulPohodaImportExport.IsEmpty()
                    && MaModulReality.IsEmpty()
                    && MaModulRecenze.IsEmpty()
                    && MaModulRestaurace.IsEmpty()
                    && MaModulSms.IsEmpty()
                    && MaModulStandardExport.IsEmpty()
                    && MaModulZasilkovna.IsEmpty()
                    && MaMultistateEshop.IsEmpty()
                    && MaNovyLogin.IsEmpty()
                    && MaObjednavky.IsEmpty()
                    && MaProdukty.IsEmpty()
                    && MaTlacitkoKoupit.IsEmpty()
                    && MaTrideniDleCeny.IsEmpty()
                    && MaVyhledavani.IsEmpty()
                    && MaWebAdmin.IsEmpty()
                    && MaxPocetVlastnostiVerzeProduktu.IsEmpty()
                    && ModerniObjednavkovySystem.IsEmpty()
                    && NemaModulEshop.IsEmpty()
                    && PageSpeedMode.IsEmpty()
                    && ProductCountLimit.IsEmpty()
                    && RozsireneTypyDopravy.IsEmpty()
                    && SEOBoost.IsEmpty()
                    && StopEShop.IsEmpty();
            }
        }
        /// <summary>
        /// Copies this row into another instance. CopyToEx runs first for the base data, then every
        /// column, including ID, overwrites the target, so the target ends up with this row's key
        /// as well as its flags.
        /// </summary>
        public override void CopyTo(Modules a)
        {
            // Runs before the column assignments, so if it also sets ID, the assignment below
            // replaces it.
            CopyToEx(a);
            a.BoolBlock= BoolBlock;
            a.ID= ID;
            a.MaAutomaticPages= MaAutomaticPages;
            a.MaCenoveKategorieZakazniku= MaCenoveKategorieZakazniku;
            a.MaCenu= MaCenu;
            a.MaCizojazycneVerze= MaCizojazycneVerze;
            a.MaClanky= MaClanky;
            a.MaDiskuse= MaDiskuse;
            a.MaDostupnost= MaDostupnost;
            a.MaGoogleMerchantFeed= MaGoogleMerchantFeed;
            a.MaHeurekaFeed= MaHeurekaFeed;
            a.MaChraneneSekce= MaChraneneSekce;
            a.MaKosik= MaKosik;
            a.MaMarzeProduktu= MaMarzeProduktu;
            a.MaModulAkce= MaModulAkce;
            a.MaModulBusiness= MaModulBusiness;
            a.MaModulCestovniKancelar= MaModulCestovniKancelar;
            a.MaModulCookies= MaModulCookies;
            a.MaModulCookies2022= MaModulCookies2022;
            a.MaModulCookies2023= MaModulCookies2023;
            a.MaModulCopyCentrum= MaModulCopyCentrum;
            a.MaModulDarkovyPoukaz= MaModulDarkovyPoukaz;
            a.MaModulDopravaDoZahranici= MaModulDopravaDoZahranici;
            a.MaModulEmailing= MaModulEmailing;
            a.MaModulEshopExpedice= MaModulEshopExpedice;
            a.MaModulEshopFakturace= MaModulEshopFakturace;
            a.MaModulGdprSouhlas= MaModulGdprSouhlas;
            a.MaModulGPWebpay= MaModulGPWebpay;
            a.MaModulHotel= MaModulHotel;
            a.MaModulObjednavky= MaModulObjednavky;
            a.MaModulPohodaImportExport= MaModulPohodaImportExport;
            a.MaModulReality= MaModulReality;
            a.MaModulRecenze= MaModulRecenze;
            a.MaModulRestaurace= MaModulRestaurace;
            a.MaModulSms= MaModulSms;
            a.MaModulStandardExport= MaModulStandardExport;
            a.MaModulZasilkovna= MaModulZasilkovna;
            a.MaMultistateEshop= MaMultistateEshop;
            a.MaNovyLogin= MaNovyLogin;
            a.MaObjednavky= MaObjednavky;
            a.MaProdukty= MaProdukty;
            a.MaTlacitkoKoupit= MaTlacitkoKoupit;
            a.MaTrideniDleCeny= MaTrideniDleCeny;
            a.MaVyhledavani= MaVyhledavani;
            a.MaWebAdmin= MaWebAdmin;
            a.MaxPocetVlastnostiVerzeProduktu= MaxPocetVlastnostiVerzeProduktu;
            a.ModerniObjednavkovySystem= ModerniObjednavkovySystem;
            a.NemaModulEshop= NemaModulEshop;
            a.PageSpeedMode= PageSpeedMode;
            a.ProductCountLimit= ProductCountLimit;
            a.RozsireneTypyDopravy= RozsireneTypyDopravy;
            a.SEOBoost= SEOBoost;
            a.StopEShop= StopEShop;
		        }
        /// <summary>
        /// Delegates to EqualsDataEx, so typed equality covers the base comparison and every
        /// column, ID among them.
        /// </summary>
        public override bool Equals( Modules b ) { return EqualsDataEx( b ); }
        
        /// <summary>
        /// Returns false on null or at the first differing field. The order of the checks only
        /// changes how early it stops, not the result.
        /// </summary>
        public override bool EqualsDataEx( Modules b )
        {
            if( b == null ) return false;
            // The base-level comparison runs before any column, so a mismatch there returns
            // without checking the columns.
            if( !EqualsEx( b ) ) return false;
            if(!( BoolBlock == b.BoolBlock)) return false;
            // ID takes part, so two rows with identical flags but different keys are not equal.
            if( !( ID == b.ID )) return false;
            if( !( MaAutomaticPages == b.MaAutomaticPages )) return false;
            if( !( MaCenoveKategorieZakazniku == b.MaCenoveKategorieZakazniku )) return false;
            if( !( MaCenu == b.MaCenu )) return false;
            if( !( MaCizojazycneVerze == b.MaCizojazycneVerze )) return false;
            if( !( MaClanky == b.MaClanky )) return false;
            if( !( MaDiskuse == b.MaDiskuse )) return false;
            if( !( MaDostupnost == b.MaDostupnost )) return false;
            if( !( MaGoogleMerchantFeed == b.MaGoogleMerchantFeed )) return false;
            if( !( MaHeurekaFeed == b.MaHeurekaFeed )) return false;
            if( !( MaChraneneSekce == b.MaChraneneSekce )) return false;
            if( !( MaKosik == b.MaKosik )) return false;
            if( !( MaMarzeProduktu == b.MaMarzeProduktu )) return false;
            if( !( MaModulAkce == b.MaModulAkce )) return false;
            if( !( MaModulBusiness == b.MaModulBusiness )) return false;
            if( !( MaModulCestovniKancelar == b.MaModulCestovniKancelar )) return false;
            if( !( MaModulCookies == b.MaModulCookies )) return false;
            if( !( MaModulCookies2022 == b.MaModulCookies2022 )) return false;
            if( !( MaModulCookies2023 == b.MaModulCookies2023 )) return false;
            if( !( MaModulCopyCentrum == b.MaModulCopyCentrum )) return false;
            if( !( MaModulDarkovyPoukaz == b.MaModulDarkovyPoukaz )) return false;
            if( !( MaModulDopravaDoZahranici == b.MaModulDopravaDoZahranici )) return false;
            if( !( MaModulEmailing == b.MaModulEmailing )) return false;
            if( !( MaModulEshopExpedice == b.MaModulEshopExpedice )) return false;
            if( !( MaModulEshopFakturace == b.MaModulEshopFakturace )) return false;
            if( !( MaModulGdprSouhlas == b.MaModulGdprSouhlas )) return false;
            if( !( MaModulGPWebpay == b.MaModulGPWebpay )) return false;
            if( !( MaModulHotel == b.MaModulHotel )) return false;
            if( !( MaModulObjednavky == b.MaModulObjednavky )) return false;
            if( !( MaModulPohodaImportExport == b.MaModulPohodaImportExport )) return false;
            if( !( MaModulReality == b.MaModulReality )) return false;
            if( !( MaModulRecenze == b.MaModulRecenze )) return false;
            if( !( MaModulRestaurace == b.MaModulRestaurace )) return false;
            if( !( MaModulSms == b.MaModulSms )) return false;
            if( !( MaModulStandardExport == b.MaModulStandardExport )) return false;
            if( !( MaModulZasilkovna == b.MaModulZasilkovna )) return false;
            if( !( MaMultistateEshop == b.MaMultistateEshop )) return false;
            if( !( MaNovyLogin == b.MaNovyLogin )) return false;
            if( !( MaObjednavky == b.MaObjednavky )) return false;
            if( !( MaProdukty == b.MaProdukty )) return false;
            if( !( MaTlacitkoKoupit == b.MaTlacitkoKoupit )) return false;
            if( !( MaTrideniDleCeny == b.MaTrideniDleCeny )) return false;
            if( !( MaVyhledavani == b.MaVyhledavani )) return false;
            if( !( MaWebAdmin == b.MaWebAdmin )) return false;
            if( !( MaxPocetVlastnostiVerzeProduktu == b.MaxPocetVlastnostiVerzeProduktu )) return false;
            if( !( ModerniObjednavkovySystem == b.ModerniObjednavkovySystem )) return false;
            if( !( NemaModulEshop == b.NemaModulEshop )) return false;
            if( !( PageSpeedMode == b.PageSpeedMode )) return false;
            if( !( ProductCountLimit == b.ProductCountLimit )) return false;
            if( !( RozsireneTypyDopravy == b.RozsireneTypyDopravy )) return false;
            if( !( SEOBoost == b.SEOBoost )) return false;
            if( !( StopEShop == b.StopEShop )) return false;
            // Reached only when every column matched. The computed properties are not compared,
            // since each is derived from compared columns or from DataSource.
            return true;
        }


        


        /// <summary>
        /// Computed from one flag: true exactly when MaModulDarkovyPoukaz is set, false otherwise.
        /// It is neither stored nor compared.
        /// </summary>
        public bool MaFaktury { get {
                if (MaModulDarkovyPoukaz)
                {
                    return true;

                }
                
                return false; 
                

            } }
        /// <summary>
        /// Example: with MaModulCookies true and both 2022 and 2023 false, the result is true.
        /// Switching on either 2022 or 2023 makes it false even while MaModulCookies stays true.
        /// With MaModulCookies false, the result is false whatever the other two hold.
        /// </summary>
        public bool UseOldCookiesModule { get { return MaModulCookies && !MaModulCookies2022 && !MaModulCookies2023; } }
        /// <summary>
        /// Has no logic of its own: it returns MaFaktury, so it also follows MaModulDarkovyPoukaz.
        /// </summary>
        public bool MaFakturacniRady { get { return MaFaktury; } }
        /// <summary>
        /// Alias of GetModule, with the same locking and the same behaviour on zero or several
        /// rows.
        /// </summary>
        public static Modules GetMe(IDataManager dataSource)
        {
            return GetModule(dataSource);
        }
        /// <summary>
        /// Returns the one configuration row. An empty table gets a default row inserted and
        /// returned, one row is returned as is, and two or more throw. Every call reads the table
        /// again; this class caches nothing.
        /// </summary>
        public static Modules GetModule(IDataManager dataSource) 
        {
            // lock serialises callers within this process only, so for threads sharing
            // GetModuleLock the empty-table check and the insert in CreateNewModule happen as one
            // step. Separate processes against the same database are not covered by it.
            lock (GetModuleLock)
            {
                // ToArray materialises the query once, so Length and the indexer below work on the
                // same snapshot.
                var modules = dataSource.SelectAll<Modules>().ToArray();
                switch (modules.Length)
                {
                    case 0:
                        // The row is created and inserted while the lock is still held.
                        return CreateNewModule(dataSource);
                    case 1:
                        return modules[0];
                    default:
                        // Several rows are treated as an error rather than picking one; callers
                        // receive the exception instead of a configuration.
                        throw new Exception("Multiplikovaný singleton Modules");
                }
            }
        }
        /// <summary>
        /// Static and readonly so every call in the process locks on the same object. It is
        /// initialised with the class, before GetModule can run.
        /// </summary>
        private static readonly object GetModuleLock = new object();
        /// <summary>
        /// Binds the instance to a data source; Update, CanWrite and MaModulDrateza reach it later
        /// through DataSource.
        /// </summary>
        public Modules(IDataManager dataSource) : base(dataSource) { }

        /// <summary>
        /// Saves the row, then asks the status object to reload its module settings. The reload is
        /// requested only after UpdateRaw returns, so an exception from UpdateRaw skips it.
        /// </summary>
        public override void Update() 
        {
            DataSource.UpdateRaw(this);
            DataSource.Status.ReloadModule();
        }
        public override bool CanWrite()
        {
            // The current user comes from the data source's status, not from a parameter.
            var usr = DataSource.Status.CurrentUser;
            // The null check comes first, so IsAdministrator is never read on a missing user.
            if (usr == null) return false;
            // Only administrators may write. Every other logged-in user falls through to false, as
            // does a missing user.
            if (usr.IsAdministrator) return true;
            return false;
        }
        private static Modules CreateNewModule(IDataManager dataSource)
        {
            // A fresh row starts with eight flags switched on and MaxPocetVlastnostiVerzeProduktu
            // at its default of 2. The initializer sets no other column.
            var result = new Modules(dataSource)
            {
                MaChraneneSekce = true
                , MaDiskuse = true
                , MaKosik = true
                , MaObjednavky = true
                , MaProdukty = true
                , MaTlacitkoKoupit = true
                , MaTrideniDleCeny = true
                , MaVyhledavani = true
                , MaxPocetVlastnostiVerzeProduktu = MaxPocetVlastnostiVerzeProduktu_Default
            };
            // The insert happens inside the getter path of GetModule, which holds a lock so that
            // only one request at a time can see an empty table and insert the row.
            result.Insert();
            // Returns the object just inserted, so the caller gets it without a second read of the
            // table.
            return result;

        }
        /// <summary>
        /// Shared by CreateNewModule and ReadFromFinish, so both places agree on the same default.
        /// </summary>
        private const int MaxPocetVlastnostiVerzeProduktu_Default = 2;
        /// <summary>
        /// Called at the end of ReadFrom to turn a stored 0 into the default. For example, a row
        /// holding 0 reads back as 2, while a stored 5 stays 5.
        /// </summary>
        protected override void ReadFromFinish()
        {
            // Only exactly 0 is replaced; a negative value is left as it is. The change exists
            // only in memory until Update or another save writes it back.
            if (MaxPocetVlastnostiVerzeProduktu == 0)
                MaxPocetVlastnostiVerzeProduktu = MaxPocetVlastnostiVerzeProduktu_Default;
        }
    }      
}
