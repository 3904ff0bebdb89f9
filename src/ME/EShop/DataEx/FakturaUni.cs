/*
 * Maps one invoice row of the FakturaUni table to an object and back. ReadFrom fills the
 * properties from a SqlDataReader, SetValue and SetImportValue set one field by name from a loose
 * value or from exported text, and SaveToDict turns the fields into a column-to-value dictionary.
 * SqlToTextBuilder writes a reader row straight to text in the column order of
 * SqlToTextBuilderHeader, and SetImportValue reads that text back. Linked rows are fetched through
 * DataSource on each property read: child rows by this invoice's ID, and the series and document
 * type by their keys. GeneratePrvniVolneCisloFa finds the next unused sequence in the current
 * two-digit-year series and assigns it through SekvencniCisloSafe, which derives the complete
 * number, variable symbol and series together, while Delete clears dependants before removing the
 * invoice row.
 */
namespace ME.EShop.DataEx
{
    using System;
    using FentaNex.Data.Sql;
    using FentaNex.Sys;
    using FentaNex.Sys.Globalization;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using ME.EShop.Common;
    using FentaNex.Text;
    using FentaNex.Net;
    using FentaNex.IO;
    using ME.Ut;
    using System.Linq;
    
    ///<summary>FakturaUni</summary>
    public class FakturaUni: BaseDataObjectEx<FakturaUni>
    {
        /// <summary>
        /// The table name that DBTableName returns. As a constant it can be used in static code and
        /// queries without an instance.
        /// </summary>
        public const string TABLE_NAME = "FakturaUni";

        /// <summary>
        /// Overrides the base-class table name with TABLE_NAME, so this object is tied to the
        /// FakturaUni table.
        /// </summary>
        public override string DBTableName {
            get {
                return TABLE_NAME;
            }
        }

        #region IDataMap Members
        
        /// <summary>
        /// Copies the reader's current row into the properties, so the caller must already have
        /// moved the reader onto a row. The reader is neither advanced nor closed here, which lets
        /// one reader fill many objects in a loop.
        /// </summary>
        public override void ReadFrom(SqlDataReader rd)
        {
            // Every column is read by name and must be present in the query that fed the reader.
            CenaBezDPH=rd.GetDecimal("CenaBezDPH");
            CenaSDPH=rd.GetDecimal("CenaSDPH");
            // The sequence and the two symbols are read as 64-bit values, while ID, CisloRady and
            // the two foreign keys are read as 32-bit, so the column types in the query must match
            // these getters.
            CisloFakturyInt=rd.GetInt64("CisloFakturyInt");
            // This assignment goes through the CisloFakturyKomplet setter, so the 50-character
            // CheckLength also applies to values coming from the database.
            CisloFakturyKomplet=rd.GetString("CisloFakturyKomplet");
            CisloRady=rd.GetInt32("CisloRady");
            DatumSplatnosti=rd.GetDateTime("DatumSplatnosti");
            DatumUskutecneniPlneni=rd.GetDateTime("DatumUskutecneniPlneni");
            DatumVystaveni=rd.GetDateTime("DatumVystaveni");
            Dodavatel_CisloPopisne=rd.GetString("Dodavatel_CisloPopisne");
            Dodavatel_CisloUctu=rd.GetString("Dodavatel_CisloUctu");
            Dodavatel_DIC=rd.GetString("Dodavatel_DIC");
            Dodavatel_Email=rd.GetString("Dodavatel_Email");
            Dodavatel_IC=rd.GetString("Dodavatel_IC");
            Dodavatel_KodBanky=rd.GetString("Dodavatel_KodBanky");
            Dodavatel_Mesto=rd.GetString("Dodavatel_Mesto");
            Dodavatel_Mobil=rd.GetString("Dodavatel_Mobil");
            Dodavatel_Nazev1=rd.GetString("Dodavatel_Nazev1");
            Dodavatel_Nazev2=rd.GetString("Dodavatel_Nazev2");
            Dodavatel_PSC=rd.GetString("Dodavatel_PSC");
            Dodavatel_Ulice=rd.GetString("Dodavatel_Ulice");
            // DPH is read as a decimal like the two prices. Nothing here checks that the three
            // amounts agree with each other.
            DPH=rd.GetDecimal("DPH");
            FakturacniRadaID=rd.GetInt32("FakturacniRadaID");
            FormaUhrady=rd.GetString("FormaUhrady");
            // Once ID holds a positive value, the Kids_ properties start querying child rows
            // instead of returning empty arrays.
            ID=rd.GetInt32("ID");
            KonstantniSymbol=rd.GetInt64("KonstantniSymbol");
            ObjednavkaCislo=rd.GetString("ObjednavkaCislo");
            ObjednavkaDatum=rd.GetDateTime("ObjednavkaDatum");
            Odberatel_CisloPopisne=rd.GetString("Odberatel_CisloPopisne");
            Odberatel_DIC=rd.GetString("Odberatel_DIC");
            Odberatel_Dodaci_CisloPopisne=rd.GetString("Odberatel_Dodaci_CisloPopisne");
            Odberatel_Dodaci_Mesto=rd.GetString("Odberatel_Dodaci_Mesto");
            Odberatel_Dodaci_Nazev1=rd.GetString("Odberatel_Dodaci_Nazev1");
            Odberatel_Dodaci_Nazev2=rd.GetString("Odberatel_Dodaci_Nazev2");
            Odberatel_Dodaci_PSC=rd.GetString("Odberatel_Dodaci_PSC");
            Odberatel_Dodaci_Ulice=rd.GetString("Odberatel_Dodaci_Ulice");
            Odberatel_IC=rd.GetString("Odberatel_IC");
            Odberatel_Mesto=rd.GetString("Odberatel_Mesto");
            Odberatel_Nazev1=rd.GetString("Odberatel_Nazev1");
            Odberatel_Nazev2=rd.GetString("Odberatel_Nazev2");
            Odberatel_PSC=rd.GetString("Odberatel_PSC");
            Odberatel_Ulice=rd.GetString("Odberatel_Ulice");
            TypDokladuID=rd.GetInt32("TypDokladuID");
            VariabilniSymbol=rd.GetInt64("VariabilniSymbol");
            Zahlavi=rd.GetString("Zahlavi");
            // Runs after all fields are filled, so base-class finishing sees the complete row.
            ReadFromFinish();
        }
        
        /// <summary>
        /// Sets one field from a column name and an untyped value. A name that matches no case
        /// falls through the switch and changes nothing, and a number that cannot be converted
        /// becomes 0 instead of throwing.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            // String switch matching is exact and case-sensitive, so the name "cenabezdph" would
            // be ignored rather than set CenaBezDPH.
            switch(strName) {
            // SetValue parses numbers and dates with en-US culture. SetImportValue uses cs-CZ for
            // the same fields, so each path expects text in its own format.
            case "CenaBezDPH": CenaBezDPH=objValue.ToDecimalOrDefault(Culture.enUS, 0); break;
            case "CenaSDPH": CenaSDPH=objValue.ToDecimalOrDefault(Culture.enUS, 0); break;
            // Whole-number fields are converted without a culture argument, unlike the decimals
            // and dates around them.
            case "CisloFakturyInt": CisloFakturyInt=objValue.ToLongOrDefault(0); break;
            // A non-string value turns into null through the "as" cast and raises no error.
            case "CisloFakturyKomplet": CisloFakturyKomplet=objValue as string; break;
            case "CisloRady": CisloRady=objValue.ToIntOrDefault(0); break;
            // Dates use the en-US convention, where the month comes before the day, so text such
            // as 03/04/2024 means March 4 rather than 3 April.
            case "DatumSplatnosti": DatumSplatnosti=objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "DatumUskutecneniPlneni": DatumUskutecneniPlneni=objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "DatumVystaveni": DatumVystaveni=objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "Dodavatel_CisloPopisne": Dodavatel_CisloPopisne=objValue as string; break;
            case "Dodavatel_CisloUctu": Dodavatel_CisloUctu=objValue as string; break;
            case "Dodavatel_DIC": Dodavatel_DIC=objValue as string; break;
            case "Dodavatel_Email": Dodavatel_Email=objValue as string; break;
            case "Dodavatel_IC": Dodavatel_IC=objValue as string; break;
            case "Dodavatel_KodBanky": Dodavatel_KodBanky=objValue as string; break;
            case "Dodavatel_Mesto": Dodavatel_Mesto=objValue as string; break;
            case "Dodavatel_Mobil": Dodavatel_Mobil=objValue as string; break;
            case "Dodavatel_Nazev1": Dodavatel_Nazev1=objValue as string; break;
            case "Dodavatel_Nazev2": Dodavatel_Nazev2=objValue as string; break;
            case "Dodavatel_PSC": Dodavatel_PSC=objValue as string; break;
            case "Dodavatel_Ulice": Dodavatel_Ulice=objValue as string; break;
            // DPH is converted like the two prices, so all three money fields share the en-US
            // culture on this path.
            case "DPH": DPH=objValue.ToDecimalOrDefault(Culture.enUS, 0); break;
            case "FakturacniRadaID": FakturacniRadaID=objValue.ToIntOrDefault(0); break;
            case "FormaUhrady": FormaUhrady=objValue as string; break;
            // ID is settable here like any data field, so passing "ID" points the object at a
            // different row before it is saved.
            case "ID": ID=objValue.ToIntOrDefault(0); break;
            case "KonstantniSymbol": KonstantniSymbol=objValue.ToLongOrDefault(0); break;
            case "ObjednavkaCislo": ObjednavkaCislo=objValue as string; break;
            case "ObjednavkaDatum": ObjednavkaDatum=objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "Odberatel_CisloPopisne": Odberatel_CisloPopisne=objValue as string; break;
            case "Odberatel_DIC": Odberatel_DIC=objValue as string; break;
            case "Odberatel_Dodaci_CisloPopisne": Odberatel_Dodaci_CisloPopisne=objValue as string; break;
            case "Odberatel_Dodaci_Mesto": Odberatel_Dodaci_Mesto=objValue as string; break;
            case "Odberatel_Dodaci_Nazev1": Odberatel_Dodaci_Nazev1=objValue as string; break;
            case "Odberatel_Dodaci_Nazev2": Odberatel_Dodaci_Nazev2=objValue as string; break;
            case "Odberatel_Dodaci_PSC": Odberatel_Dodaci_PSC=objValue as string; break;
            case "Odberatel_Dodaci_Ulice": Odberatel_Dodaci_Ulice=objValue as string; break;
            case "Odberatel_IC": Odberatel_IC=objValue as string; break;
            case "Odberatel_Mesto": Odberatel_Mesto=objValue as string; break;
            case "Odberatel_Nazev1": Odberatel_Nazev1=objValue as string; break;
            case "Odberatel_Nazev2": Odberatel_Nazev2=objValue as string; break;
            case "Odberatel_PSC": Odberatel_PSC=objValue as string; break;
            case "Odberatel_Ulice": Odberatel_Ulice=objValue as string; break;
            case "TypDokladuID": TypDokladuID=objValue.ToIntOrDefault(0); break;
            case "VariabilniSymbol": VariabilniSymbol=objValue.ToLongOrDefault(0); break;
            case "Zahlavi": Zahlavi=objValue as string; break;
            }
        }
        
        /// <summary>
        /// Writes the fields into the given dictionary under their column names. Existing keys are
        /// overwritten through the indexer and other keys are left alone. Strings, including null
        /// ones, and DateTime values go in unconverted.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            dict["CenaBezDPH"]=CenaBezDPH;
            dict["CenaSDPH"]=CenaSDPH;
            dict["CisloFakturyInt"]=CisloFakturyInt;
            dict["CisloFakturyKomplet"]=CisloFakturyKomplet;
            dict["CisloRady"]=CisloRady;
            // A date that was never set is default(DateTime), 1 January 0001, and is written as
            // that value rather than as null.
            dict["DatumSplatnosti"]=DatumSplatnosti;
            dict["DatumUskutecneniPlneni"]=DatumUskutecneniPlneni;
            dict["DatumVystaveni"]=DatumVystaveni;
            dict["Dodavatel_CisloPopisne"]=Dodavatel_CisloPopisne;
            dict["Dodavatel_CisloUctu"]=Dodavatel_CisloUctu;
            dict["Dodavatel_DIC"]=Dodavatel_DIC;
            dict["Dodavatel_Email"]=Dodavatel_Email;
            dict["Dodavatel_IC"]=Dodavatel_IC;
            dict["Dodavatel_KodBanky"]=Dodavatel_KodBanky;
            dict["Dodavatel_Mesto"]=Dodavatel_Mesto;
            dict["Dodavatel_Mobil"]=Dodavatel_Mobil;
            dict["Dodavatel_Nazev1"]=Dodavatel_Nazev1;
            dict["Dodavatel_Nazev2"]=Dodavatel_Nazev2;
            dict["Dodavatel_PSC"]=Dodavatel_PSC;
            dict["Dodavatel_Ulice"]=Dodavatel_Ulice;
            // DPH and the two prices go in as decimal values, with no rounding or culture step on
            // this path.
            dict["DPH"]=DPH;
            // The zero key goes through NullifyZero, the same as TypDokladuID. All other values
            // are stored as they are.
            dict["FakturacniRadaID"]=FakturacniRadaID.NullifyZero(true);
            dict["FormaUhrady"]=FormaUhrady;
            dict["KonstantniSymbol"]=KonstantniSymbol;
            dict["ObjednavkaCislo"]=ObjednavkaCislo;
            dict["ObjednavkaDatum"]=ObjednavkaDatum;
            dict["Odberatel_CisloPopisne"]=Odberatel_CisloPopisne;
            dict["Odberatel_DIC"]=Odberatel_DIC;
            dict["Odberatel_Dodaci_CisloPopisne"]=Odberatel_Dodaci_CisloPopisne;
            dict["Odberatel_Dodaci_Mesto"]=Odberatel_Dodaci_Mesto;
            dict["Odberatel_Dodaci_Nazev1"]=Odberatel_Dodaci_Nazev1;
            dict["Odberatel_Dodaci_Nazev2"]=Odberatel_Dodaci_Nazev2;
            dict["Odberatel_Dodaci_PSC"]=Odberatel_Dodaci_PSC;
            dict["Odberatel_Dodaci_Ulice"]=Odberatel_Dodaci_Ulice;
            dict["Odberatel_IC"]=Odberatel_IC;
            dict["Odberatel_Mesto"]=Odberatel_Mesto;
            dict["Odberatel_Nazev1"]=Odberatel_Nazev1;
            dict["Odberatel_Nazev2"]=Odberatel_Nazev2;
            dict["Odberatel_PSC"]=Odberatel_PSC;
            dict["Odberatel_Ulice"]=Odberatel_Ulice;
            dict["TypDokladuID"]=TypDokladuID.NullifyZero(true);
            dict["VariabilniSymbol"]=VariabilniSymbol;
            dict["Zahlavi"]=Zahlavi;
            // ID is written only on request, so an insert can leave it to the database.
            if(bSaveID) dict["ID"]=ID;
        }

        /// <summary>
        /// The column order here must match the Add calls in SqlToTextBuilder exactly, or exported
        /// values will sit under the wrong headers.
        /// </summary>
        public const string SqlToTextBuilderHeader = "CenaBezDPH;CenaSDPH;CisloFakturyInt;CisloFakturyKomplet;CisloRady;DatumSplatnosti;DatumUskutecneniPlneni;DatumVystaveni;Dodavatel_CisloPopisne;Dodavatel_CisloUctu;Dodavatel_DIC;Dodavatel_Email;Dodavatel_IC;Dodavatel_KodBanky;Dodavatel_Mesto;Dodavatel_Mobil;Dodavatel_Nazev1;Dodavatel_Nazev2;Dodavatel_PSC;Dodavatel_Ulice;DPH;FakturacniRadaID;FormaUhrady;ID;KonstantniSymbol;ObjednavkaCislo;ObjednavkaDatum;Odberatel_CisloPopisne;Odberatel_DIC;Odberatel_Dodaci_CisloPopisne;Odberatel_Dodaci_Mesto;Odberatel_Dodaci_Nazev1;Odberatel_Dodaci_Nazev2;Odberatel_Dodaci_PSC;Odberatel_Dodaci_Ulice;Odberatel_IC;Odberatel_Mesto;Odberatel_Nazev1;Odberatel_Nazev2;Odberatel_PSC;Odberatel_Ulice;TypDokladuID;VariabilniSymbol;Zahlavi";
        
        /// <summary>
        /// Works directly on the reader row without building a FakturaUni, so exporting many rows
        /// creates no per-row objects. Values come from the reader indexer, so a database NULL
        /// reaches the Add helper as DBNull.Value.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Each field is written in the same order as SqlToTextBuilderHeader, with the
            // type-specific formatter for its column type.
            Utils.AddDecimal(rd["CenaBezDPH"], sb);
            Utils.AddDecimal(rd["CenaSDPH"], sb);
            // Each helper matches the column type: AddLong for the 64-bit sequence and symbols,
            // AddInt for 32-bit keys, AddDecimal for money and AddDateTime for dates.
            Utils.AddLong(rd["CisloFakturyInt"], sb);
            Utils.AddString(rd["CisloFakturyKomplet"], sb);
            Utils.AddInt(rd["CisloRady"], sb);
            Utils.AddDateTime(rd["DatumSplatnosti"], sb);
            Utils.AddDateTime(rd["DatumUskutecneniPlneni"], sb);
            Utils.AddDateTime(rd["DatumVystaveni"], sb);
            Utils.AddString(rd["Dodavatel_CisloPopisne"], sb);
            Utils.AddString(rd["Dodavatel_CisloUctu"], sb);
            Utils.AddString(rd["Dodavatel_DIC"], sb);
            Utils.AddString(rd["Dodavatel_Email"], sb);
            Utils.AddString(rd["Dodavatel_IC"], sb);
            Utils.AddString(rd["Dodavatel_KodBanky"], sb);
            Utils.AddString(rd["Dodavatel_Mesto"], sb);
            Utils.AddString(rd["Dodavatel_Mobil"], sb);
            Utils.AddString(rd["Dodavatel_Nazev1"], sb);
            Utils.AddString(rd["Dodavatel_Nazev2"], sb);
            Utils.AddString(rd["Dodavatel_PSC"], sb);
            Utils.AddString(rd["Dodavatel_Ulice"], sb);
            Utils.AddDecimal(rd["DPH"], sb);
            Utils.AddInt(rd["FakturacniRadaID"], sb);
            Utils.AddString(rd["FormaUhrady"], sb);
            // ID is part of the export, so re-importing through SetImportValue carries the
            // original row's ID.
            Utils.AddInt(rd["ID"], sb);
            Utils.AddLong(rd["KonstantniSymbol"], sb);
            Utils.AddString(rd["ObjednavkaCislo"], sb);
            Utils.AddDateTime(rd["ObjednavkaDatum"], sb);
            Utils.AddString(rd["Odberatel_CisloPopisne"], sb);
            Utils.AddString(rd["Odberatel_DIC"], sb);
            Utils.AddString(rd["Odberatel_Dodaci_CisloPopisne"], sb);
            Utils.AddString(rd["Odberatel_Dodaci_Mesto"], sb);
            Utils.AddString(rd["Odberatel_Dodaci_Nazev1"], sb);
            Utils.AddString(rd["Odberatel_Dodaci_Nazev2"], sb);
            Utils.AddString(rd["Odberatel_Dodaci_PSC"], sb);
            Utils.AddString(rd["Odberatel_Dodaci_Ulice"], sb);
            Utils.AddString(rd["Odberatel_IC"], sb);
            Utils.AddString(rd["Odberatel_Mesto"], sb);
            Utils.AddString(rd["Odberatel_Nazev1"], sb);
            Utils.AddString(rd["Odberatel_Nazev2"], sb);
            Utils.AddString(rd["Odberatel_PSC"], sb);
            Utils.AddString(rd["Odberatel_Ulice"], sb);
            Utils.AddInt(rd["TypDokladuID"], sb);
            Utils.AddLong(rd["VariabilniSymbol"], sb);
            Utils.AddString(rd["Zahlavi"], sb);
        }

        /// <summary>
        /// Does the reverse of SqlToTextBuilder and sets one field from exported text by column
        /// name. As in SetValue, unknown names are ignored and matching is case-sensitive.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch(strName) {
            // Imported text is parsed as cs-CZ, so decimals use a comma. A value that fails to
            // parse becomes 0 rather than an error.
            case "CenaBezDPH": CenaBezDPH=strValue.ToDecimalOrDefault(Culture.csCZ, 0); break;
            // Under cs-CZ the comma is the decimal separator, so "1234,50" reads as 1234.50.
            case "CenaSDPH": CenaSDPH=strValue.ToDecimalOrDefault(Culture.csCZ, 0); break;
            // Whole numbers need no culture. "42" reads as 42, and text that is not a number
            // becomes 0.
            case "CisloFakturyInt": CisloFakturyInt=strValue.ToLongOrDefault(0); break;
            // Strings from an export go through ToStringFromExport, the counterpart of the
            // exporter's encoding.
            case "CisloFakturyKomplet": CisloFakturyKomplet=Utils.ToStringFromExport(strValue); break;
            case "CisloRady": CisloRady=strValue.ToIntOrDefault(0); break;
            // cs-CZ writes dates day first, as in 4.3.2024 for 4 March 2024, unlike the en-US
            // order that SetValue expects.
            case "DatumSplatnosti": DatumSplatnosti=strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "DatumUskutecneniPlneni": DatumUskutecneniPlneni=strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "DatumVystaveni": DatumVystaveni=strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "Dodavatel_CisloPopisne": Dodavatel_CisloPopisne=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_CisloUctu": Dodavatel_CisloUctu=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_DIC": Dodavatel_DIC=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_Email": Dodavatel_Email=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_IC": Dodavatel_IC=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_KodBanky": Dodavatel_KodBanky=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_Mesto": Dodavatel_Mesto=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_Mobil": Dodavatel_Mobil=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_Nazev1": Dodavatel_Nazev1=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_Nazev2": Dodavatel_Nazev2=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_PSC": Dodavatel_PSC=Utils.ToStringFromExport(strValue); break;
            case "Dodavatel_Ulice": Dodavatel_Ulice=Utils.ToStringFromExport(strValue); break;
            case "DPH": DPH=strValue.ToDecimalOrDefault(Culture.csCZ, 0); break;
            // A key read from empty or non-numeric text stays 0, which SaveToDict then passes
            // through NullifyZero like any unlinked series.
            case "FakturacniRadaID": FakturacniRadaID=strValue.ToIntOrDefault(0); break;
            case "FormaUhrady": FormaUhrady=Utils.ToStringFromExport(strValue); break;
            // The imported ID replaces whatever ID the object had, so an import targets the
            // exported row's ID unless the caller changes it afterwards.
            case "ID": ID=strValue.ToIntOrDefault(0); break;
            case "KonstantniSymbol": KonstantniSymbol=strValue.ToLongOrDefault(0); break;
            case "ObjednavkaCislo": ObjednavkaCislo=Utils.ToStringFromExport(strValue); break;
            case "ObjednavkaDatum": ObjednavkaDatum=strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "Odberatel_CisloPopisne": Odberatel_CisloPopisne=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_DIC": Odberatel_DIC=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Dodaci_CisloPopisne": Odberatel_Dodaci_CisloPopisne=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Dodaci_Mesto": Odberatel_Dodaci_Mesto=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Dodaci_Nazev1": Odberatel_Dodaci_Nazev1=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Dodaci_Nazev2": Odberatel_Dodaci_Nazev2=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Dodaci_PSC": Odberatel_Dodaci_PSC=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Dodaci_Ulice": Odberatel_Dodaci_Ulice=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_IC": Odberatel_IC=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Mesto": Odberatel_Mesto=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Nazev1": Odberatel_Nazev1=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Nazev2": Odberatel_Nazev2=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_PSC": Odberatel_PSC=Utils.ToStringFromExport(strValue); break;
            case "Odberatel_Ulice": Odberatel_Ulice=Utils.ToStringFromExport(strValue); break;
            case "TypDokladuID": TypDokladuID=strValue.ToIntOrDefault(0); break;
            case "VariabilniSymbol": VariabilniSymbol=strValue.ToLongOrDefault(0); break;
            case "Zahlavi": Zahlavi=Utils.ToStringFromExport(strValue); break;
            }
        }

        #endregion
        
        /// <summary>
        /// Returns the static DATA_MEMBER_NAMES array, so every instance hands out the same array
        /// object.
        /// </summary>
        public override string[] DataMemberNames { 
            get { 
                return DATA_MEMBER_NAMES; 
            } 
        }

        /// <summary>
        /// Holds the same field set as the header and the SetValue cases. A new column must be
        /// added in all of these places.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[] { "CenaBezDPH", "CenaSDPH", "CisloFakturyInt", "CisloFakturyKomplet", "CisloRady", "DatumSplatnosti", "DatumUskutecneniPlneni", "DatumVystaveni", "Dodavatel_CisloPopisne", "Dodavatel_CisloUctu", "Dodavatel_DIC", "Dodavatel_Email", "Dodavatel_IC", "Dodavatel_KodBanky", "Dodavatel_Mesto", "Dodavatel_Mobil", "Dodavatel_Nazev1", "Dodavatel_Nazev2", "Dodavatel_PSC", "Dodavatel_Ulice", "DPH", "FakturacniRadaID", "FormaUhrady", "ID", "KonstantniSymbol", "ObjednavkaCislo", "ObjednavkaDatum", "Odberatel_CisloPopisne", "Odberatel_DIC", "Odberatel_Dodaci_CisloPopisne", "Odberatel_Dodaci_Mesto", "Odberatel_Dodaci_Nazev1", "Odberatel_Dodaci_Nazev2", "Odberatel_Dodaci_PSC", "Odberatel_Dodaci_Ulice", "Odberatel_IC", "Odberatel_Mesto", "Odberatel_Nazev1", "Odberatel_Nazev2", "Odberatel_PSC", "Odberatel_Ulice", "TypDokladuID", "VariabilniSymbol", "Zahlavi" };

        #region public virtual props

        /// <summary>
        /// CenaBezDPH, CenaSDPH and DPH are independent auto-properties. Nothing in this class
        /// computes one from the others, so a caller that changes one must update the rest itself.
        /// </summary>
        public virtual decimal CenaBezDPH { get; set; }

        public virtual decimal CenaSDPH { get; set; }

        /// <summary>
        /// The sequence number within the year's series. Assign it through SekvencniCisloSafe when
        /// the complete number, variable symbol and series must follow it.
        /// </summary>
        public virtual long CisloFakturyInt { get; set; }

        /// <summary>
        /// Backing field for CisloFakturyKomplet, starting at null. It is the only property in this
        /// class with a checked setter.
        /// </summary>
        protected string _strCisloFakturyKomplet = null;
        /// <summary>
        /// The limit used by the CisloFakturyKomplet setter. Any text built by
        /// ComputeKompletniCislo has to stay within it.
        /// </summary>
        public const int CisloFakturyKomplet_MaxLength = 50;

        /// <summary>Lze přiřadit null. Standardně velikost 50.</summary>
        public virtual string CisloFakturyKomplet {
            get { return _strCisloFakturyKomplet; }
            set {
                // Values longer than 50 characters are rejected by CheckLength. Null is allowed.
                Utils__.CheckLength(value, nameof(CisloFakturyKomplet), CisloFakturyKomplet_MaxLength);
                _strCisloFakturyKomplet = value;
            }
        }

        /// <summary>
        /// The two-digit-year series this invoice belongs to. PrvniVolneSekvencniCislo counts only
        /// invoices whose CisloRady equals the current series.
        /// </summary>
        public virtual int CisloRady { get; set; }

        public virtual DateTime DatumSplatnosti { get; set; }

        public virtual DateTime DatumUskutecneniPlneni { get; set; }

        /// <summary>
        /// DatumVystaveni plays no part in numbering here, because the series comes from today's
        /// date instead.
        /// </summary>
        public virtual DateTime DatumVystaveni { get; set; }

        /// <summary>
        /// This and the other address and contact strings have no length check in this class,
        /// unlike CisloFakturyKomplet.
        /// </summary>
        public virtual string Dodavatel_CisloPopisne { get; set; }

        public virtual string Dodavatel_CisloUctu { get; set; }

        public virtual string Dodavatel_DIC { get; set; }

        public virtual string Dodavatel_Email { get; set; }

        public virtual string Dodavatel_IC { get; set; }

        public virtual string Dodavatel_KodBanky { get; set; }

        public virtual string Dodavatel_Mesto { get; set; }

        public virtual string Dodavatel_Mobil { get; set; }

        public virtual string Dodavatel_Nazev1 { get; set; }

        public virtual string Dodavatel_Nazev2 { get; set; }

        public virtual string Dodavatel_PSC { get; set; }

        public virtual string Dodavatel_Ulice { get; set; }

        public virtual decimal DPH { get; set; }

        /// <summary>
        /// The raw key behind FakturacniRada. The value 0 stands for no series and is what the
        /// FakturacniRada setter stores for null.
        /// </summary>
        public virtual int FakturacniRadaID { get; set; }

        public virtual string FormaUhrady { get; set; }

        public virtual long KonstantniSymbol { get; set; }

        public virtual string ObjednavkaCislo { get; set; }

        public virtual DateTime ObjednavkaDatum { get; set; }

        public virtual string Odberatel_CisloPopisne { get; set; }

        public virtual string Odberatel_DIC { get; set; }

        public virtual string Odberatel_Dodaci_CisloPopisne { get; set; }

        public virtual string Odberatel_Dodaci_Mesto { get; set; }

        public virtual string Odberatel_Dodaci_Nazev1 { get; set; }

        public virtual string Odberatel_Dodaci_Nazev2 { get; set; }

        public virtual string Odberatel_Dodaci_PSC { get; set; }

        public virtual string Odberatel_Dodaci_Ulice { get; set; }

        public virtual string Odberatel_IC { get; set; }

        public virtual string Odberatel_Mesto { get; set; }

        public virtual string Odberatel_Nazev1 { get; set; }

        public virtual string Odberatel_Nazev2 { get; set; }

        public virtual string Odberatel_PSC { get; set; }

        public virtual string Odberatel_Ulice { get; set; }

        /// <summary>
        /// The raw key behind TypDokladu, handled the same way as FakturacniRadaID in SaveToDict
        /// and the setter.
        /// </summary>
        public virtual int TypDokladuID { get; set; }

        /// <summary>
        /// Filled by SekvencniCisloSafe from ComputeVariabil, so series 24 with sequence 7 leaves
        /// 24007 here.
        /// </summary>
        public virtual long VariabilniSymbol { get; set; }

        public virtual string Zahlavi { get; set; }

        /// <summary>
        /// Shorthand for Kids_FakturaUniPolozka. Each read runs a new query, so keep the result in
        /// a local when it is used more than once.
        /// </summary>
        public FakturaUniPolozka[] Polozky {
            get {
                return Kids_FakturaUniPolozka;
            }
        }

        /// <summary>
        /// Shorthand for Kids_FakturaUniDanovaPolozka, with the same fresh query on every read.
        /// </summary>
        public FakturaUniDanovaPolozka[] DanovePolozky {
            get {
                return Kids_FakturaUniDanovaPolozka;
            }
        }

        /// <summary>
        /// The setter copies value.ID, so assigning a series that has not been saved yet (ID 0)
        /// gives the same result as assigning null.
        /// </summary>
        public virtual FakturaUniFakturacniRada FakturacniRada {
            get {
                // Looked up on every read. FakturacniRadaID 0 means no series is linked.
                return DataSource.SelectByID<FakturaUniFakturacniRada>(FakturacniRadaID);
            }
            set {
                // Assigning null stores 0, which SaveToDict then passes through NullifyZero.
                FakturacniRadaID = value == null ? 0 : value.ID;
            }
        }

        /// <summary>
        /// The setter copies value.ID, so an unsaved document type with ID 0 has the same effect as
        /// null.
        /// </summary>
        public virtual FakturaUniTypDokladu TypDokladu {
            get {
                return DataSource.SelectByID<FakturaUniTypDokladu>(TypDokladuID);
            }
            set {
                // Assigning null stores 0, the same way as FakturacniRada.
                TypDokladuID = value == null ? 0 : value.ID;
            }
        }

        /// <summary>
        /// Tax rows are matched on the FakturaUniID column, and the lambda names the same property
        /// on the child type.
        /// </summary>
        public virtual FakturaUniDanovaPolozka[] Kids_FakturaUniDanovaPolozka {
            get {
                // An unsaved invoice (ID 0 or less) gets an empty array without querying.
                // Otherwise every access runs a fresh select by FakturaUniID.
                return ID <= 0 ? new FakturaUniDanovaPolozka[0] : DataSource.SelectWhereArray("FakturaUniID", ID, (FakturaUniDanovaPolozka a) => a.FakturaUniID);
            }
        }
        
        /// <summary>
        /// Shipments linked to this invoice. Expedice expects at most one of them, and Delete
        /// detaches all of them.
        /// </summary>
        public virtual ObjednavkaExpedice[] Kids_ObjednavkaExpedice {
            get {
                return ID <= 0 ? new ObjednavkaExpedice[0] : DataSource.SelectWhereArray("FakturaUniID", ID, (ObjednavkaExpedice a) => a.FakturaUniID);
            }
        }
        
        /// <summary>
        /// Invoice items matched on FakturaUniID. Delete removes each of them before the invoice
        /// itself.
        /// </summary>
        public virtual FakturaUniPolozka[] Kids_FakturaUniPolozka {
            get {
                return ID <= 0 ? new FakturaUniPolozka[0] : DataSource.SelectWhereArray("FakturaUniID", ID, (FakturaUniPolozka a) => a.FakturaUniID);
            }
        }
        
        public virtual DarkovyPoukaz[] Kids_DarkovyPoukaz {
            get {
                // Gift vouchers link through a column named FakturaID, not FakturaUniID.
                return ID <= 0 ? new DarkovyPoukaz[0] : DataSource.SelectWhereArray("FakturaID", ID, (DarkovyPoukaz a) => a.FakturaID);
            }
        }
        
        #endregion

        #region IsEmpty

        /// <summary>
        /// ID is left out, so a saved record with all data fields at their defaults still counts as
        /// empty.
        /// </summary>
        protected override bool IsEmptyRaw {
            get {
                // Child rows are not checked, so an invoice whose own fields are all at defaults
                // counts as empty even when items exist for its ID. The chain stops at the first
                // non-empty field.
                return 
                    CenaBezDPH.IsEmpty() &&
                    CenaSDPH.IsEmpty() &&
                    CisloFakturyInt.IsEmpty() &&
                    CisloFakturyKomplet.IsEmpty() &&
                    CisloRady.IsEmpty() &&
                    DatumSplatnosti.IsEmpty() &&
                    DatumUskutecneniPlneni.IsEmpty() &&
                    DatumVystaveni.IsEmpty() &&
                    Dodavatel_CisloPopisne.IsEmpty() &&
                    Dodavatel_CisloUctu.IsEmpty() &&
                    Dodavatel_DIC.IsEmpty() &&
                    Dodavatel_Email.IsEmpty() &&
                    Dodavatel_IC.IsEmpty() &&
                    Dodavatel_KodBanky.IsEmpty() &&
                    Dodavatel_Mesto.IsEmpty() &&
                    Dodavatel_Mobil.IsEmpty() &&
                    Dodavatel_Nazev1.IsEmpty() &&
                    Dodavatel_Nazev2.IsEmpty() &&
                    Dodavatel_PSC.IsEmpty() &&
                    Dodavatel_Ulice.IsEmpty() &&
                    DPH.IsEmpty() &&
                    FakturacniRadaID.IsEmpty() &&
                    FormaUhrady.IsEmpty() &&
                    KonstantniSymbol.IsEmpty() &&
                    ObjednavkaCislo.IsEmpty() &&
                    ObjednavkaDatum.IsEmpty() &&
                    Odberatel_CisloPopisne.IsEmpty() &&
                    Odberatel_DIC.IsEmpty() &&
                    Odberatel_Dodaci_CisloPopisne.IsEmpty() &&
                    Odberatel_Dodaci_Mesto.IsEmpty() &&
                    Odberatel_Dodaci_Nazev1.IsEmpty() &&
                    Odberatel_Dodaci_Nazev2.IsEmpty() &&
                    Odberatel_Dodaci_PSC.IsEmpty() &&
                    Odberatel_Dodaci_Ulice.IsEmpty() &&
                    Odberatel_IC.IsEmpty() &&
                    Odberatel_Mesto.IsEmpty() &&
                    Odberatel_Nazev1.IsEmpty() &&
                    Odberatel_Nazev2.IsEmpty() &&
                    Odberatel_PSC.IsEmpty() &&
                    Odberatel_Ulice.IsEmpty() &&
                    TypDokladuID.IsEmpty() &&
                    VariabilniSymbol.IsEmpty() &&
                    Zahlavi.IsEmpty();
            }
        }

        #endregion

        public override void CopyTo(FakturaUni a)
        {
            // Base-class state is copied first, then every data field including ID. The copy
            // therefore refers to the same database row.
            CopyToEx(a);
            a.CenaBezDPH = CenaBezDPH;
            a.CenaSDPH = CenaSDPH;
            a.CisloFakturyInt = CisloFakturyInt;
            // The target's CisloFakturyKomplet setter runs CheckLength again, and a value this
            // object's own setter already accepted passes it.
            a.CisloFakturyKomplet = CisloFakturyKomplet;
            a.CisloRady = CisloRady;
            a.DatumSplatnosti = DatumSplatnosti;
            a.DatumUskutecneniPlneni = DatumUskutecneniPlneni;
            a.DatumVystaveni = DatumVystaveni;
            a.Dodavatel_CisloPopisne = Dodavatel_CisloPopisne;
            a.Dodavatel_CisloUctu = Dodavatel_CisloUctu;
            a.Dodavatel_DIC = Dodavatel_DIC;
            a.Dodavatel_Email = Dodavatel_Email;
            a.Dodavatel_IC = Dodavatel_IC;
            a.Dodavatel_KodBanky = Dodavatel_KodBanky;
            a.Dodavatel_Mesto = Dodavatel_Mesto;
            a.Dodavatel_Mobil = Dodavatel_Mobil;
            a.Dodavatel_Nazev1 = Dodavatel_Nazev1;
            a.Dodavatel_Nazev2 = Dodavatel_Nazev2;
            a.Dodavatel_PSC = Dodavatel_PSC;
            a.Dodavatel_Ulice = Dodavatel_Ulice;
            a.DPH = DPH;
            a.FakturacniRadaID = FakturacniRadaID;
            a.FormaUhrady = FormaUhrady;
            a.ID = ID;
            a.KonstantniSymbol = KonstantniSymbol;
            a.ObjednavkaCislo = ObjednavkaCislo;
            a.ObjednavkaDatum = ObjednavkaDatum;
            a.Odberatel_CisloPopisne = Odberatel_CisloPopisne;
            a.Odberatel_DIC = Odberatel_DIC;
            a.Odberatel_Dodaci_CisloPopisne = Odberatel_Dodaci_CisloPopisne;
            a.Odberatel_Dodaci_Mesto = Odberatel_Dodaci_Mesto;
            a.Odberatel_Dodaci_Nazev1 = Odberatel_Dodaci_Nazev1;
            a.Odberatel_Dodaci_Nazev2 = Odberatel_Dodaci_Nazev2;
            a.Odberatel_Dodaci_PSC = Odberatel_Dodaci_PSC;
            a.Odberatel_Dodaci_Ulice = Odberatel_Dodaci_Ulice;
            a.Odberatel_IC = Odberatel_IC;
            a.Odberatel_Mesto = Odberatel_Mesto;
            a.Odberatel_Nazev1 = Odberatel_Nazev1;
            a.Odberatel_Nazev2 = Odberatel_Nazev2;
            a.Odberatel_PSC = Odberatel_PSC;
            a.Odberatel_Ulice = Odberatel_Ulice;
            a.TypDokladuID = TypDokladuID;
            a.VariabilniSymbol = VariabilniSymbol;
            // Child rows are not copied. The target reaches them through the copied ID, because
            // its Kids_ properties query by that ID.
            a.Zahlavi = Zahlavi;
        }

        public override bool Equals(FakturaUni b)
        {
            // Equality here means full data equality, the same as EqualsDataEx.
            return EqualsDataEx(b);
        }

        #region EqualsDataEx

        public override bool EqualsDataEx(FakturaUni b)
        {
            // A null argument gives false before any other check, so EqualsEx never sees null.
            if(b == null) { 
                return false;
            }
            // Base-class equality is checked before any field.
            if(!EqualsEx(b)) {
                return false;
            }
            // Decimal equality is numeric, so 1.5m and 1.50m count as equal even though they print
            // differently.
            if(CenaBezDPH != b.CenaBezDPH) {
                return false;
            }
            if(CenaSDPH != b.CenaSDPH) {
                return false;
            }
            if(CisloFakturyInt != b.CisloFakturyInt) {
                return false;
            }
            // Strings are compared with EqualsNotNull, while numbers and dates use plain equality.
            if(!CisloFakturyKomplet.EqualsNotNull(b.CisloFakturyKomplet)) {
                return false;
            }
            if(CisloRady != b.CisloRady) {
                return false;
            }
            // DateTime equality compares ticks only, so two dates with the same clock value but a
            // different Kind count as equal.
            if(DatumSplatnosti != b.DatumSplatnosti) {
                return false;
            }
            if(DatumUskutecneniPlneni != b.DatumUskutecneniPlneni) {
                return false;
            }
            if(DatumVystaveni != b.DatumVystaveni) {
                return false;
            }
            if(!Dodavatel_CisloPopisne.EqualsNotNull(b.Dodavatel_CisloPopisne)) {
                return false;
            }
            if(!Dodavatel_CisloUctu.EqualsNotNull(b.Dodavatel_CisloUctu)) {
                return false;
            }
            if(!Dodavatel_DIC.EqualsNotNull(b.Dodavatel_DIC)) {
                return false;
            }
            if(!Dodavatel_Email.EqualsNotNull(b.Dodavatel_Email)) {
                return false;
            }
            if(!Dodavatel_IC.EqualsNotNull(b.Dodavatel_IC)) {
                return false;
            }
            if(!Dodavatel_KodBanky.EqualsNotNull(b.Dodavatel_KodBanky)) {
                return false;
            }
            if(!Dodavatel_Mesto.EqualsNotNull(b.Dodavatel_Mesto)) {
                return false;
            }
            if(!Dodavatel_Mobil.EqualsNotNull(b.Dodavatel_Mobil)) {
                return false;
            }
            if(!Dodavatel_Nazev1.EqualsNotNull(b.Dodavatel_Nazev1)) {
                return false;
            }
            if(!Dodavatel_Nazev2.EqualsNotNull(b.Dodavatel_Nazev2)) {
                return false;
            }
            if(!Dodavatel_PSC.EqualsNotNull(b.Dodavatel_PSC)) {
                return false;
            }
            if(!Dodavatel_Ulice.EqualsNotNull(b.Dodavatel_Ulice)) {
                return false;
            }
            if(DPH != b.DPH) {
                return false;
            }
            // Foreign keys are compared as raw IDs, so the linked series and document type are
            // never loaded here.
            if(FakturacniRadaID != b.FakturacniRadaID) {
                return false;
            }
            if(!FormaUhrady.EqualsNotNull(b.FormaUhrady)) {
                return false;
            }
            // ID takes part in equality, so two records with identical data but different rows are
            // not equal.
            if(ID != b.ID) {
                return false;
            }
            if(KonstantniSymbol != b.KonstantniSymbol) {
                return false;
            }
            if(!ObjednavkaCislo.EqualsNotNull(b.ObjednavkaCislo)) {
                return false;
            }
            if(ObjednavkaDatum != b.ObjednavkaDatum) {
                return false;
            }
            if(!Odberatel_CisloPopisne.EqualsNotNull(b.Odberatel_CisloPopisne)) {
                return false;
            }
            if(!Odberatel_DIC.EqualsNotNull(b.Odberatel_DIC)) {
                return false;
            }
            if(!Odberatel_Dodaci_CisloPopisne.EqualsNotNull(b.Odberatel_Dodaci_CisloPopisne)) {
                return false;
            }
            if(!Odberatel_Dodaci_Mesto.EqualsNotNull(b.Odberatel_Dodaci_Mesto)) {
                return false;
            }
            if(!Odberatel_Dodaci_Nazev1.EqualsNotNull(b.Odberatel_Dodaci_Nazev1)) {
                return false;
            }
            if(!Odberatel_Dodaci_Nazev2.EqualsNotNull(b.Odberatel_Dodaci_Nazev2)) {
                return false;
            }
            if(!Odberatel_Dodaci_PSC.EqualsNotNull(b.Odberatel_Dodaci_PSC)) {
                return false;
            }
            if(!Odberatel_Dodaci_Ulice.EqualsNotNull(b.Odberatel_Dodaci_Ulice)) {
                return false;
            }
            if(!Odberatel_IC.EqualsNotNull(b.Odberatel_IC)) {
                return false;
            }
            if(!Odberatel_Mesto.EqualsNotNull(b.Odberatel_Mesto)) {
                return false;
            }
            if(!Odberatel_Nazev1.EqualsNotNull(b.Odberatel_Nazev1)) {
                return false;
            }
            if(!Odberatel_Nazev2.EqualsNotNull(b.Odberatel_Nazev2)) {
                return false;
            }
            if(!Odberatel_PSC.EqualsNotNull(b.Odberatel_PSC)) {
                return false;
            }
            if(!Odberatel_Ulice.EqualsNotNull(b.Odberatel_Ulice)) {
                return false;
            }
            if(TypDokladuID != b.TypDokladuID) {
                return false;
            }
            if(VariabilniSymbol != b.VariabilniSymbol) {
                return false;
            }
            if(!Zahlavi.EqualsNotNull(b.Zahlavi)) {
                return false;
            }
            // Reached only when the base-class state and every field match.
            return true;
        }

        #endregion

        /// <summary>
        /// Both permissions are required, and CanWrite is not asked when CanRead already fails.
        /// </summary>
        public static bool CanReadWrite(IDataManager dataSource)
        {
            return 
                BaseDataObjectEx<FakturaUni>.CanRead(dataSource) &&
                BaseDataObjectEx<FakturaUni>.CanWrite(dataSource);
        }

        /// <summary>
        /// Reads return CisloFakturyInt unchanged. Only the setter fills the derived fields.
        /// </summary>
        public long SekvencniCisloSafe {
            get {
                return CisloFakturyInt;
            }
            // Setting the sequence also rewrites CisloFakturyKomplet, VariabilniSymbol and
            // CisloRady from the current year. Setting CisloFakturyInt on its own leaves those
            // three fields unchanged.
            set {
                CisloFakturyInt = value;
                // ComputeKompletniCislo output passes through the 50-character check in the
                // CisloFakturyKomplet setter.
                CisloFakturyKomplet = ComputeKompletniCislo(value);
                VariabilniSymbol = ComputeVariabil(value);
                // CisloRady gets the same current series that was just written into
                // CisloFakturyKomplet and VariabilniSymbol. After saving, PrvniVolneSekvencniCislo
                // therefore counts this invoice in that series.
                CisloRady = AktualniRadaFaktury();
            }
        }

        public ObjednavkaExpedice Expedice {
            get {
                // More than one linked shipment counts as a data error and throws, naming the
                // invoice's complete number. No shipment returns null.
                if(Kids_ObjednavkaExpedice.Length > 1) {
                    throw new Exception("Faktuře je přiřazena více než jedna expedice: "+CisloFakturyKomplet);
                }
                // Each read of Kids_ObjednavkaExpedice runs its own query.
                return Kids_ObjednavkaExpedice.FirstOrDefault();
            }
        }

        public Objednavka Objednavka {
            get {
                // Null when the invoice has no shipment. The order is reached only through the
                // shipment.
                return Expedice?.Objednavka;
            }
        }

        /// <summary>
        /// Static, so a number can be checked before any invoice object exists. The match on
        /// CisloFakturyKomplet is left to the data source's SelectWhere.
        /// </summary>
        public static FakturaUni FindByCisloFakturyKomplet(string strCisloFakturyKomplet, IDataManager dataSource)
        {
            // Returns the first match, or null when the number is unused. A null result is what
            // GeneratePrvniVolneCisloFa relies on to accept a number.
            return dataSource.SelectWhere("CisloFakturyKomplet", strCisloFakturyKomplet, (FakturaUni a)=>a.CisloFakturyKomplet).FirstOrDefault();
        }
        
        /// <summary>
        /// A new instance starts with every number at 0, strings null and dates at
        /// default(DateTime). With ID 0 the Kids_ properties return empty arrays, and
        /// GetPdfURL_WithProtocol throws until the invoice is saved.
        /// </summary>
        public FakturaUni(IDataManager dataSource) : 
                base(dataSource)
        {
        }

        public override void Delete()
        {
            // Items and tax rows are deleted before the invoice so that no child rows are left
            // pointing at it.
            foreach(var a in Polozky) {
                // Each item is removed through its own DeleteSmart, one row at a time.
                a.DeleteSmart();
            }
            // DanovePolozky is queried once for this loop, after the items are already gone.
            foreach(var a in DanovePolozky) {
                a.DeleteSmart();
            }
            // Shipments are not deleted. They are detached and saved, so they outlive the invoice
            // without a reference to it.
            foreach(var a in Kids_ObjednavkaExpedice) {
                a.FakturaUni = null;
                // Each detached shipment is written back right away, before the invoice row is
                // deleted.
                a.UpdateSmart();
            }
            // The invoice row itself goes last, after all dependants have been removed or
            // unlinked.
            base.Delete();
        }

        /// <summary>
        /// Opens the invoice PDF through Misc.ShowByExtension. An unsaved invoice throws from
        /// GetPdfURL_WithProtocol before anything is opened.
        /// </summary>
        public void ShowFakturaPDF()
        {
            string strURL = GetPdfURL_WithProtocol();
            Misc.ShowByExtension(strURL);
        }

        /// <summary>
        /// Builds the absolute PDF address for this invoice. For ID 15 it is the site address
        /// joined with /faktuni.pdf plus the query parameter id=15.
        /// </summary>
        public string GetPdfURL_WithProtocol()
        {
            // The PDF address is keyed by ID, and an unsaved invoice has ID 0. It must be saved
            // before a link can exist.
            if(ID == 0) {
                throw new Exception("Fakturu je potřeba napřed uložit");
            }
            // The base address comes from the data source status. The invoice ID is added as the
            // "id" query parameter.
            string strURL = Path.JoinPaths(DataSource.Status.WebURL_WithProtocol, "/faktuni.pdf");
            // UrlBuilder takes the joined address, and the parameter added next appears in its URL
            // result.
            UrlBuilder aBuilder = new UrlBuilder(strURL);
            aBuilder.AddParam("id", ID.ToStr());
            return aBuilder.URL;
        }

        /// <summary>
        /// Assigns the first free invoice number to this object without saving it. If series 24
        /// already has sequences up to 41, it tries 42 and "24CH042E". If that text is taken it
        /// tries 43, and so on.
        /// </summary>
        public void GeneratePrvniVolneCisloFa()
        {
            // Starts from the next number after the series maximum, then steps up one at a time
            // until the complete number is unused. This also skips numbers taken by invoices whose
            // CisloRady does not match their text.
            var nCislo = PrvniVolneSekvencniCislo();
            // The loop ends only when FindByCisloFakturyKomplet finds no invoice for the candidate
            // text, and each candidate costs one lookup.
            while(true) {
                // The complete number is rebuilt on each pass, so the series part is read from
                // today's date every time.
                string strKomplet = ComputeKompletniCislo(nCislo);
                if(FindByCisloFakturyKomplet(strKomplet, DataSource) == null) {
                    // Assigns through SekvencniCisloSafe so the sequence, complete number,
                    // variable symbol and series are all set in one step. Nothing is reserved in
                    // the database, so two callers can get the same number until one of them
                    // saves.
                    SekvencniCisloSafe = nCislo;
                    break;
                }
                nCislo++;
            }
        }

        private string ComputeKompletniCislo(long nCislo)
        {
            int nRada = AktualniRadaFaktury();
            string strCislo = nCislo.ToString();
            // Short sequences are padded with zeros to three digits, so 7 becomes "007" and 42
            // becomes "042". Longer ones stay as they are.
            if(strCislo.Length<3) {
                strCislo = strCislo.FillLeft('0', 3);
            }
            // Builds the complete invoice number as series + "CH" + sequence padded to at least
            // three digits + "E". In 2024 with sequence 7 this gives "24CH007E". Sequence 1234 is
            // not cut and gives "24CH1234E".
            return (nRada)+"CH"+strCislo+"E"; 
        }

        /// <summary>
        /// Public, so other code can preview the variable symbol for a sequence without assigning
        /// it.
        /// </summary>
        public long ComputeVariabil(long nCislo)
        {
            int nRada = AktualniRadaFaktury();
            string strCislo = nCislo.ToString();
            if(strCislo.Length<3) {
                strCislo = strCislo.FillLeft('0', 3);
            }
            // The variable symbol joins the same two parts as digits, so 2024 and sequence 7 give
            // "24" + "007" = 24007. It has to agree with ComputeKompletniCislo, so change both
            // together.
            string strCelkove = nRada+strCislo;
            // The series is not padded. In a year ending in 05 it is the single digit 5, so
            // sequence 7 gives 5007 here and "5CH007E" from ComputeKompletniCislo.
            return long.Parse(strCelkove);
        }

        /// <summary>
        /// Called separately by ComputeKompletniCislo, ComputeVariabil, the SekvencniCisloSafe
        /// setter and PrvniVolneSekvencniCislo, and each call reads today's date again.
        /// </summary>
        public int AktualniRadaFaktury()
        {
            // The series is the last two digits of today's year, not of DatumVystaveni, so 2024
            // gives 24 and 2005 gives 5. The series therefore depends on the day the number is
            // assigned.
            return (DateTime.Today.Year % 100);
        }

        /// <summary>
        /// If series 24 holds sequences 1, 2 and 5, the result is 6, and the gaps at 3 and 4 are
        /// not reused. Invoices from other series, such as 23, do not affect the result.
        /// </summary>
        private long PrvniVolneSekvencniCislo()
        {
            // The filter uses CisloRady, the stored series, and not the text of
            // CisloFakturyKomplet.
            int nRada = AktualniRadaFaktury();
            // Loads every invoice and filters in memory, so the cost grows with the size of the
            // whole table.
            FakturaUni[] aFaktury = DataSource.SelectAll<FakturaUni>().ToArray();
            // Takes the highest sequence within the current year's series and adds one, so
            // numbering starts again in each new year. When the series has no invoices yet, the
            // start value comes from MaxOrDefault's default plus one.
            return aFaktury.Where(a=>a.CisloRady == nRada).MaxOrDefault(a=>a.CisloFakturyInt) + 1;
        }
    }
}
