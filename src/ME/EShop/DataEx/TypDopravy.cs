/*
 * Maps one row of the TypyDopravy table onto an object and holds the rules for the price and
 * availability of that delivery type. ReadFrom, SetValue and SetImportValue fill the properties by
 * column name, and SaveToDict writes them back. SqlToTextBuilder writes a raw reader row as text
 * in the column order given by SqlToTextBuilderHeader. Linked records are not cached: they are
 * fetched from DataSource on each access, parents by their stored ID and children by TypDopravyID.
 * The price is taken from TypDopravyCountry outside the Czech Republic. Otherwise it comes from
 * CenaBezDPH, with the free-shipping threshold, currency conversion, VAT and rounding applied. A
 * special type whose condition evaluates to nonzero replaces the name and the price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;

using ME.Calc;
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.DataEx;
using System.Diagnostics;
using System.Collections;

namespace ME.EShop.DataEx
{
  /// <summary>
  /// The debugger shows DebugText: the name when it has visible characters, otherwise the full type
  /// name.
  /// </summary>
  [DebuggerDisplay("{DebugText}")]
  public class TypDopravy : BaseDataObjectEx<TypDopravy>,
    Alvivel.Interfaces.Cms.DataEx.ITypDopravy,
    IHasChanged, IHasStoredValue<TypDopravy>, IComboMaster<TypDopravy>, IComboComponent<TypDopravy>, IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasInsert, IHasUpdate, IHasDelete, IHasCopyTo<TypDopravy>, IHasDuplicatingCleanup<TypDopravy>, IHasPoradi
  {
    /// <summary>
    /// The data columns in alphabetical order. Adding a column means extending this array,
    /// SetValue, SetImportValue, SaveToDict, SqlToTextBuilder with its header, IsEmptyRaw, CopyTo
    /// and EqualsDataEx together. DataMemberNames hands out this same static array to every
    /// instance.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[] {
      "BalitZboziSamostatne", "CasoveInfo", "CenaBezDPH", "CenaCurrencyID", "DphID", "HmotnostniLimitKg", "ID", "MoznoViceBaleni", "Nazev", "NazevProZobrazeniInternal", "Nestandartni", "Poradi", "Pozastavit", "SlevaID", "TypDopravceID", "ZdarmaOdCenyObjednavky", "ZdarmaOdCenyObjednavkyAnoNe"
    };

    public const string TABLE_NAME = "TypyDopravy";

    /// <summary>
    /// The column order here must match the order of the Utils.Add calls in SqlToTextBuilder
    /// exactly, or the text columns come out shifted against their headings.
    /// </summary>
    public const string SqlToTextBuilderHeader = "BalitZboziSamostatne;CasoveInfo;CenaBezDPH;CenaCurrencyID;DphID;HmotnostniLimitKg;ID;MoznoViceBaleni;Nazev;NazevProZobrazeniInternal;Nestandartni;Poradi;Pozastavit;SlevaID;TypDopravceID;ZdarmaOdCenyObjednavky;ZdarmaOdCenyObjednavkyAnoNe";
    
    /// <summary>
    /// Vrací nebo nastavuje název datové tabulky.
    /// </summary>
    public override string DBTableName { get { return TABLE_NAME; } }
        /// <summary>
        /// Načte data z výsledku SQL dotazu.
        /// </summary>
        /// <param name="rd">Zdroj dat načtený provedením SQL příkazu.</param>
        public override void ReadFrom(SqlDataReader rd) {
            // Columns are read by name, so the order of these assignments does not matter.
            // ReadFromFinish is called only after every property has been assigned.
            BalitZboziSamostatne = rd.GetBool("BalitZboziSamostatne");
            CasoveInfo = rd.GetString("CasoveInfo");
            CenaBezDPH = rd.GetDecimal("CenaBezDPH");
            CenaCurrencyID = rd.GetInt32("CenaCurrencyID");
            DphID = rd.GetInt32("DphID");
            HmotnostniLimitKg = rd.GetDecimal("HmotnostniLimitKg");
            ID = rd.GetInt32("ID");
            MoznoViceBaleni = rd.GetBool("MoznoViceBaleni");
            Nazev = rd.GetString("Nazev");
            NazevProZobrazeniInternal = rd.GetString("NazevProZobrazeniInternal");
            Nestandartni = rd.GetBool("Nestandartni");
            Poradi = rd.GetInt32("Poradi");
            Pozastavit = rd.GetBool("Pozastavit");
            SlevaID = rd.GetInt32("SlevaID");
            TypDopravceID = rd.GetInt32("TypDopravceID");
            ZdarmaOdCenyObjednavky = rd.GetDecimal("ZdarmaOdCenyObjednavky");
            ZdarmaOdCenyObjednavkyAnoNe = rd.GetBool("ZdarmaOdCenyObjednavkyAnoNe");
            ReadFromFinish();
        }
        /// <summary>
        /// Names that match no case are ignored and leave the object unchanged. Decimals are parsed
        /// with Culture.enUS, so "12.5" means twelve and a half, while SetImportValue uses csCZ. A
        /// non-string value for a text column becomes null through the as cast. Values that cannot
        /// be converted take the passed default, 0 or false.
        /// </summary>
        public override void SetValue(string strName, object objValue) {
            switch (strName) {
                case "BalitZboziSamostatne":
                    BalitZboziSamostatne = objValue.ToBoolOrDefault( false);
                    break;
                case "CasoveInfo":
                    CasoveInfo = objValue as string;
                    break;
                case "CenaBezDPH":
                    CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS, 0M);
                    break;
                case "CenaCurrencyID":
                    CenaCurrencyID = objValue.ToIntOrDefault( 0);
                    break;
                case "DphID":
                    DphID = objValue.ToIntOrDefault( 0);
                    break;
                case "HmotnostniLimitKg":
                    HmotnostniLimitKg = objValue.ToDecimalOrDefault(Culture.enUS, 0M);
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault( 0);
                    break;
                case "MoznoViceBaleni":
                    MoznoViceBaleni = objValue.ToBoolOrDefault( false);
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
                case "NazevProZobrazeniInternal":
                    NazevProZobrazeniInternal = objValue as string;
                    break;
                case "Nestandartni":
                    Nestandartni = objValue.ToBoolOrDefault( false);
                    break;
                case "Poradi":
                    Poradi = objValue.ToIntOrDefault( 0);
                    break;
                case "Pozastavit":
                    Pozastavit = objValue.ToBoolOrDefault( false);
                    break;
                case "SlevaID":
                    SlevaID = objValue.ToIntOrDefault( 0);
                    break;
                case "TypDopravceID":
                    TypDopravceID = objValue.ToIntOrDefault( 0);
                    break;
                case "ZdarmaOdCenyObjednavky":
                    ZdarmaOdCenyObjednavky = objValue.ToDecimalOrDefault(Culture.enUS, 0M);
                    break;
                case "ZdarmaOdCenyObjednavkyAnoNe":
                    ZdarmaOdCenyObjednavkyAnoNe = objValue.ToBoolOrDefault( false);
                    break;
            }
        }
        /// <summary>
        /// The foreign-key IDs pass through NullifyZero, while plain numbers such as Poradi and the
        /// decimals are stored as they are. The ID key is written only when bSaveID is true;
        /// otherwise the dictionary has no ID entry at all.
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
            dict["BalitZboziSamostatne"] = BalitZboziSamostatne;
            dict["CasoveInfo"] = CasoveInfo;
            dict["CenaBezDPH"] = CenaBezDPH;
            dict["CenaCurrencyID"] = CenaCurrencyID.NullifyZero( true);
            dict["DphID"] = DphID.NullifyZero( true);
            dict["HmotnostniLimitKg"] = HmotnostniLimitKg;
            dict["MoznoViceBaleni"] = MoznoViceBaleni;
            dict["Nazev"] = Nazev;
            dict["NazevProZobrazeniInternal"] = NazevProZobrazeniInternal;
            dict["Nestandartni"] = Nestandartni;
            dict["Poradi"] = Poradi;
            dict["Pozastavit"] = Pozastavit;
            dict["SlevaID"] = SlevaID.NullifyZero( true);
            dict["TypDopravceID"] = TypDopravceID.NullifyZero( true);
            dict["ZdarmaOdCenyObjednavky"] = ZdarmaOdCenyObjednavky;
            dict["ZdarmaOdCenyObjednavkyAnoNe"] = ZdarmaOdCenyObjednavkyAnoNe;
            if (bSaveID)
                dict["ID"] = ID;
        }
        /// <summary>
        /// Works straight on the reader without creating an object, so it can stream rows to text.
        /// Each value is appended by type in the order of SqlToTextBuilderHeader.
        /// </summary>
        public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
            Utils.AddBool(rd["BalitZboziSamostatne"], sb);
            Utils.AddString(rd["CasoveInfo"], sb);
            Utils.AddDecimal(rd["CenaBezDPH"], sb);
            Utils.AddInt(rd["CenaCurrencyID"], sb);
            Utils.AddInt(rd["DphID"], sb);
            Utils.AddDecimal(rd["HmotnostniLimitKg"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["MoznoViceBaleni"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddString(rd["NazevProZobrazeniInternal"], sb);
            Utils.AddBool(rd["Nestandartni"], sb);
            Utils.AddInt(rd["Poradi"], sb);
            Utils.AddBool(rd["Pozastavit"], sb);
            Utils.AddInt(rd["SlevaID"], sb);
            Utils.AddInt(rd["TypDopravceID"], sb);
            Utils.AddDecimal(rd["ZdarmaOdCenyObjednavky"], sb);
            Utils.AddBool(rd["ZdarmaOdCenyObjednavkyAnoNe"], sb);
        }
        /// <summary>
        /// Import values are text from an export. Decimals are parsed with Culture.csCZ, so "12,5"
        /// means twelve and a half. Text columns pass through Utils.ToStringFromExport, and unknown
        /// names are ignored.
        /// </summary>
        public override void SetImportValue(string strName, string strValue) {
            switch (strName) {
                case "BalitZboziSamostatne":
                    BalitZboziSamostatne = strValue.ToBoolOrDefault( false);
                    break;
                case "CasoveInfo":
                    CasoveInfo = Utils.ToStringFromExport(strValue);
                    break;
                case "CenaBezDPH":
                    CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ, 0M);
                    break;
                case "CenaCurrencyID":
                    CenaCurrencyID = strValue.ToIntOrDefault( 0);
                    break;
                case "DphID":
                    DphID = strValue.ToIntOrDefault( 0);
                    break;
                case "HmotnostniLimitKg":
                    HmotnostniLimitKg = strValue.ToDecimalOrDefault(Culture.csCZ, 0M);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault( 0);
                    break;
                case "MoznoViceBaleni":
                    MoznoViceBaleni = strValue.ToBoolOrDefault( false);
                    break;
                case "Nazev":
                    Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "NazevProZobrazeniInternal":
                    NazevProZobrazeniInternal = Utils.ToStringFromExport(strValue);
                    break;
                case "Nestandartni":
                    Nestandartni = strValue.ToBoolOrDefault( false);
                    break;
                case "Poradi":
                    Poradi = strValue.ToIntOrDefault( 0);
                    break;
                case "Pozastavit":
                    Pozastavit = strValue.ToBoolOrDefault( false);
                    break;
                case "SlevaID":
                    SlevaID = strValue.ToIntOrDefault( 0);
                    break;
                case "TypDopravceID":
                    TypDopravceID = strValue.ToIntOrDefault( 0);
                    break;
                case "ZdarmaOdCenyObjednavky":
                    ZdarmaOdCenyObjednavky = strValue.ToDecimalOrDefault(Culture.csCZ, 0M);
                    break;
                case "ZdarmaOdCenyObjednavkyAnoNe":
                    ZdarmaOdCenyObjednavkyAnoNe = strValue.ToBoolOrDefault( false);
                    break;
            }
        }
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    /// <summary>
    /// 'BalitZboziSamostatne'.
    /// </summary>
    public virtual bool BalitZboziSamostatne { get; set; }
    
    /// <summary>
    /// 'CasoveInfo'.
    /// </summary>
    public virtual string CasoveInfo { get; set; }
    
    /// <summary>
    /// 'CenaBezDPH'.
    /// </summary>
    public virtual decimal CenaBezDPH { get; set; }
    
    /// <summary>
    /// 'CenaCurrencyID'.
    /// </summary>
    public virtual int CenaCurrencyID { get; set; }
    
    /// <summary>
    /// 'DphID'.
    /// </summary>
    public virtual int DphID { get; set; }
    
    /// <summary>
    /// 'HmotnostniLimitKg'.
    /// </summary>
    public virtual decimal HmotnostniLimitKg { get; set; }
    
    /// <summary>
    /// 'MoznoViceBaleni'.
    /// </summary>
    public virtual bool MoznoViceBaleni { get; set; }
    
    /// <summary>
    /// 'Nazev'.
    /// </summary>
    public virtual string Nazev { get; set; }
    
    /// <summary>
    /// 'NazevProZobrazeniInternal'.
    /// </summary>
    public virtual string NazevProZobrazeniInternal { get; set; }
    
    /// <summary>
    /// 'Nestandartni'.
    /// </summary>
    public virtual bool Nestandartni { get; set; }
    
    /// <summary>
    /// 'Poradi'.
    /// </summary>
    public virtual int Poradi { get; set; }
    
    /// <summary>
    /// 'Pozastavit'.
    /// </summary>
    public virtual bool Pozastavit { get; set; }
    
    /// <summary>
    /// 'SlevaID'.
    /// </summary>
    public virtual int SlevaID { get; set; }
    
    /// <summary>
    /// 'TypDopravceID'.
    /// </summary>
    public virtual int TypDopravceID { get; set; }
    
    /// <summary>
    /// 'ZdarmaOdCenyObjednavky'.
    /// </summary>
    public virtual decimal ZdarmaOdCenyObjednavky { get; set; }
    
    /// <summary>
    /// 'ZdarmaOdCenyObjednavkyAnoNe'.
    /// </summary>
    public virtual bool ZdarmaOdCenyObjednavkyAnoNe { get; set; }

    /// <summary>
    /// This pattern holds for each reference property below. The getter runs a fresh SelectByID on
    /// the stored ID every time it is read. The setter stores value.ID, or 0 when given null, so 0
    /// stands for no link.
    /// </summary>
    public virtual Currency CenaCurrency { 
      get { return DataSource.SelectByID<Currency>( CenaCurrencyID); }  
      set { CenaCurrencyID = value == null ? 0 : value.ID; }
    }

    public virtual CiselnikDPH Dph { 
      get { return DataSource.SelectByID<CiselnikDPH>( DphID); }  
      set { DphID = value == null ? 0 : value.ID; }
    }

    /// <summary>
    /// Looks up a record of this same type by this object's own ID. Assigning it overwrites this
    /// object's ID.
    /// </summary>
    public virtual TypDopravy ID_Ref { 
      get { return DataSource.SelectByID<TypDopravy>( ID); }  
      set { ID = value == null ? 0 : value.ID; }
    }

    public virtual Sleva Sleva { 
      get { return DataSource.SelectByID<Sleva>( SlevaID); }  
      set { SlevaID = value == null ? 0 : value.ID; }
    }

    public virtual TypDopravce TypDopravce { 
      get { return DataSource.SelectByID<TypDopravce>( TypDopravceID); }  
      set { TypDopravceID = value == null ? 0 : value.ID; }
    }

    /// <summary>
    /// This pattern holds for each child list below. When ID is 0 or less, as for an unsaved
    /// object, an empty array is returned without a query. Otherwise the records whose TypDopravyID
    /// equals this ID are selected anew on each access.
    /// </summary>
    public virtual DarkovyPoukazKampanTypDopravy[] Kids_DarkovyPoukazKampanTypDopravy { get { return this.ID > 0 ? DataSource.SelectWhereArray<DarkovyPoukazKampanTypDopravy, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new DarkovyPoukazKampanTypDopravy[0]; } }

    public virtual TypDopravySpecialni[] Kids_TypyDopravySpecialni { get { return this.ID > 0 ? DataSource.SelectWhereArray<TypDopravySpecialni, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new TypDopravySpecialni[0]; } }

    public virtual TypDopravyCountry[] Kids_TypDopravyCountry { get { return this.ID > 0 ? DataSource.SelectWhereArray<TypDopravyCountry, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new TypDopravyCountry[0]; } }

    public virtual TypDopravyCenovaSkupinaZakazniku[] Kids_TypDopravyCenovaSkupinaZakazniku { get { return this.ID > 0 ? DataSource.SelectWhereArray<TypDopravyCenovaSkupinaZakazniku, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new TypDopravyCenovaSkupinaZakazniku[0]; } }

    public virtual ObjednavkaEx[] Kids_ObjednavkyEx { get { return this.ID > 0 ? DataSource.SelectWhereArray<ObjednavkaEx, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new ObjednavkaEx[0]; } }

    public virtual SlevaDopravy[] Kids_SlevyDopravy { get { return this.ID > 0 ? DataSource.SelectWhereArray<SlevaDopravy, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new SlevaDopravy[0]; } }

    public virtual ProduktTypDopravy[] Kids_ProduktTypDopravy { get { return this.ID > 0 ? DataSource.SelectWhereArray<ProduktTypDopravy, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new ProduktTypDopravy[0]; } }

    public virtual TypDopravyTypPlatby[] Kids_TypDopravyTypPlatby { get { return this.ID > 0 ? DataSource.SelectWhereArray<TypDopravyTypPlatby, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new TypDopravyTypPlatby[0]; } }

    /// <summary>
    /// Unlike the other child lists, this one filters on the ID column itself, so it returns the
    /// records that carry this object's own ID.
    /// </summary>
    public virtual TypDopravy[] Kids_TypyDopravy { get { return this.ID > 0 ? DataSource.SelectWhereArray<TypDopravy, int>( "ID", this.ID, p => p.ID) : new TypDopravy[0]; } }

    public virtual Objednavka[] Kids_Objednavky { get { return this.ID > 0 ? DataSource.SelectWhereArray<Objednavka, int>( "TypDopravyID", this.ID, p => p.TypDopravyID) : new Objednavka[0]; } }

    /// <summary>
    /// The object counts as empty only when every data column is empty by IsEmpty. ID is not
    /// checked, so an object with only its ID set still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw { get { return
              this.BalitZboziSamostatne.IsEmpty() &&
              this.CasoveInfo.IsEmpty() &&
              this.CenaBezDPH.IsEmpty() &&
              this.CenaCurrencyID.IsEmpty() &&
              this.DphID.IsEmpty() &&
              this.HmotnostniLimitKg.IsEmpty() &&
              this.MoznoViceBaleni.IsEmpty() &&
              this.Nazev.IsEmpty() &&
              this.NazevProZobrazeniInternal.IsEmpty() &&
              this.Nestandartni.IsEmpty() &&
              this.Poradi.IsEmpty() &&
              this.Pozastavit.IsEmpty() &&
              this.SlevaID.IsEmpty() &&
              this.TypDopravceID.IsEmpty() &&
              this.ZdarmaOdCenyObjednavky.IsEmpty() &&
              this.ZdarmaOdCenyObjednavkyAnoNe.IsEmpty()
      ;
    } }
    /// <summary>
    /// CopyToEx runs first, then every column is copied, including ID. The target therefore ends up
    /// pointing to the same database record as the source.
    /// </summary>
    public override void CopyTo(TypDopravy a) {
      CopyToEx(a);
      a.BalitZboziSamostatne = this.BalitZboziSamostatne; // Bool
      a.CasoveInfo = this.CasoveInfo;
      a.CenaBezDPH = this.CenaBezDPH;
      a.CenaCurrencyID = this.CenaCurrencyID; // Int32
      a.DphID = this.DphID; // Int32
      a.HmotnostniLimitKg = this.HmotnostniLimitKg;
      a.ID = this.ID; // ID
      a.MoznoViceBaleni = this.MoznoViceBaleni; // Bool
      a.Nazev = this.Nazev;
      a.NazevProZobrazeniInternal = this.NazevProZobrazeniInternal;
      a.Nestandartni = this.Nestandartni; // Bool
      a.Poradi = this.Poradi;
      a.Pozastavit = this.Pozastavit; // Bool
      a.SlevaID = this.SlevaID; // Int32
      a.TypDopravceID = this.TypDopravceID; // Int32
      a.ZdarmaOdCenyObjednavky = this.ZdarmaOdCenyObjednavky;
      a.ZdarmaOdCenyObjednavkyAnoNe = this.ZdarmaOdCenyObjednavkyAnoNe; // Bool
  }
    /// <summary>
    /// Equality is data equality: two objects with the same column values are equal even when they
    /// are different instances.
    /// </summary>
    public override bool Equals(TypDopravy b) { return EqualsDataEx(b); }
    /// <summary>
    /// Returns false for null, then for a mismatch in EqualsEx, then at the first differing column.
    /// Decimals compare by value, so a limit of 1.0 equals 1.00. Text columns go through
    /// EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(TypDopravy b) {
      if(b == null) return false;
      if(!EqualsEx(b)) return false;
      if(!(this.BalitZboziSamostatne == b.BalitZboziSamostatne)) return false;
      if(!this.CasoveInfo.EqualsNotNull(b.CasoveInfo)) return false;
      if(this.CenaBezDPH != b.CenaBezDPH) return false;
      if(!(this.CenaCurrencyID == b.CenaCurrencyID)) return false;
      if(!(this.DphID == b.DphID)) return false;
      if(this.HmotnostniLimitKg != b.HmotnostniLimitKg) return false;
      if(!(this.ID == b.ID)) return false;
      if(!(this.MoznoViceBaleni == b.MoznoViceBaleni)) return false;
      if(!this.Nazev.EqualsNotNull(b.Nazev)) return false;
      if(!this.NazevProZobrazeniInternal.EqualsNotNull(b.NazevProZobrazeniInternal)) return false;
      if(!(this.Nestandartni == b.Nestandartni)) return false;
      if(!(this.Poradi == b.Poradi)) return false;
      if(!(this.Pozastavit == b.Pozastavit)) return false;
      if(!(this.SlevaID == b.SlevaID)) return false;
      if(!(this.TypDopravceID == b.TypDopravceID)) return false;
      if(this.ZdarmaOdCenyObjednavky != b.ZdarmaOdCenyObjednavky) return false;
      if(!(this.ZdarmaOdCenyObjednavkyAnoNe == b.ZdarmaOdCenyObjednavkyAnoNe)) return false;
      return true;
  }

    #region ITypDopravy Members

    /// <summary>
    /// Exposes the carrier through the interface type. It reads the same DataSource lookup as the
    /// TypDopravce property.
    /// </summary>
    ITypDopravce ITypDopravy.TypDopravce
    {
        get
        {
            return TypDopravce;
        }
    }


    #endregion
    #region RelativeClass

    /// <summary>
    /// Sorts all records by Poradi and renumbers them 1 to n, saving only the records whose number
    /// changes. For example, Poradi 10, 20, 30 become 1, 2, 3 with three updates, while 1, 2, 7
    /// become 1, 2, 3 with only the last one updated.
    /// </summary>
    public static void SrovnejPoradi(ME.EShop.Common.IDataManager dataSource)
    {
        var lstAll = dataSource.SelectAll<TypDopravy>().GetSortAsc(a => a.Poradi).ToList();

        for (var i = 0; i < lstAll.Count; i++)
        {
            var u = lstAll[i];

            var j = i + 1;

            if (u.Poradi != j)
            {
                u.Poradi = j;

                u.UpdateSmart();
            }
        }
    }

    #endregion

    #region API

    /// <summary>
    /// Leaves out suspended types and sorts by Poradi, with ID as the tie-breaker. Two types with
    /// the same Poradi therefore come out in ascending ID order.
    /// </summary>
    public static TypDopravy[] TypyDopravyDlePoradi_Nepozastavene(ME.EShop.Common.IDataManager dataSource)
    {
      return
        dataSource.SelectAll<TypDopravy>()
        .Where(a => !a.Pozastavit)
        .GetSortAsc(a=>a.Poradi, a=>a.ID).ToArray()
        ;
    }

    /// <summary>
    /// Vrati standartni typy dopravy
    /// </summary>
    public static TypDopravy[] GetStandartniTypy(ME.EShop.Common.IDataManager dataSource)
    {
      // Leaves out the types marked Nestandartni. There is no sorting, so the order is whatever
      // SelectAll returns.
      return
        dataSource.SelectAll<TypDopravy>()
        .Where(a=> !a.Nestandartni)
        .ToArray()
        ;
    }

    #endregion

    #region NewMethods


    /// <summary>
    /// With no carrier linked, the type counts as allowed.
    /// </summary>
    public bool IsAllowed
    {
      get
      {
        return TypDopravce?.GetIsAllowed() ?? true;
      }
    }

    public decimal CenaSDPH
    {
      get
      {
        // The rate comes from ProcentoDPH, so with no VAT record it reads as 0.
        // For example, 100 at 21 % gives 121. The result is not rounded.
        return CenaBezDPH * (1m + ProcentoDPH / 100m);
      }
    }
    /// <summary>
    /// Reading returns 0 when DphID is 0, without a lookup. Writing looks up the VAT record by its
    /// percentage and assigns it through Dph. If the lookup yields null, the Dph setter stores 0.
    /// </summary>
    public decimal ProcentoDPH { get { return DphID != 0 ? Dph.ProcentoDPH : 0m; }
      set { Dph = CiselnikDPH.FindByDPHProc(value, DataSource); }
    }


    /// <summary>
    /// Null when no carrier is linked.
    /// </summary>
    public string TypDopravceNazev { get { return TypDopravce?.Nazev; } }
    /// <summary>
    /// Sorted by Poradi for display. GetSpecialniTyp sorts again by PoradiVyhodnoceni to decide
    /// which one wins.
    /// </summary>
    public virtual TypDopravySpecialni[] SpecialniTypy { get {

        return Kids_TypyDopravySpecialni.GetSortAsc(a => a.Poradi).ToArray();
      }
    }
    
    /// <summary>
    /// Falls back to NeznaNepouzivat when no carrier is linked.
    /// </summary>
    public Alvivel.Interfaces.Cms.ETypDopravce ETyp
    {
      get
      {
        return TypDopravce?.Typ ?? Alvivel.Interfaces.Cms.ETypDopravce.NeznaNepouzivat;
      }
    }



    /// <summary>
    /// Recomputed on every read through GetTypyPlatby, which queries DataSource each time.
    /// </summary>
    public virtual TypPlatby[] TypyPlatby
    {
      get
      {
        return GetTypyPlatby();
      }
    }

    #endregion
    #region OverrideMethods
    /// <summary>
    /// The special types and payment links that point to this record are deleted before the record
    /// itself. Other child records, such as orders or country prices, are not touched here.
    /// </summary>
    public override void Delete()
    {
      Kids_TypyDopravySpecialni.ForEach(a => a.Delete());
      Kids_TypDopravyTypPlatby.ForEach(a => a.Delete());
      base.Delete();
    }

    /// <summary>
    /// The data manager passed to base is the DataSource that every lookup in this class goes
    /// through.
    /// </summary>
    public TypDopravy(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
    {
    }

    /// <summary>
    /// Both conditions must hold. The carrier type must count as foreign under the Carriers
    /// configuration, and a country selector must be needed. With no carrier linked, the result is
    /// false.
    /// </summary>
    public bool IsForAbroad()
    {
      if (!(TypDopravce?.Typ.IsForAbroad(DataSource.CF.Cms.Carriers) ?? false))
        return false;
      if (!UsedCountry.NeedCountrySelector(DataSource))
        return false;
      return true;
    }

    /// <summary>
    /// With no carrier linked, every country is accepted.
    /// </summary>
    public bool IsForCountry(Country country)
    {
      return TypDopravce?.Typ.IsForCountry(country, DataSource.CF.Cms.Carriers) ?? true;
    }
    /// <summary>
    /// With no carrier linked, no delivery detail is required.
    /// </summary>
    public bool GetPotrebujeDetailDopravy()
    {
      return TypDopravce?.Typ.GetPotrebujeDetailDopravy(DataSource.CF.Cms.Carriers) ?? false;
    }

    /// <summary>
    /// Returns only the payment types linked to this delivery type through TypDopravyTypPlatby
    /// records.
    /// </summary>
    public TypPlatby[] GetPlatbyExplicitneProTypDopravy()
    {
      return DataSource.Status.Find_TypDopravyTypPlatby_ByTypDopravy(this).Select(a => a.TypPlatby).ToArray();
    }

    /// <summary>
    /// Vrati, zda nastena hmotnost je manja nez limit definovany na typu dopravy, tj. zda je dopravny zpusob pripustny.
    /// </summary>
    public bool VyhovujeHmotnostKg(decimal? decxHmotnost)
    {
      // With no weight given, the type passes.
      if (!decxHmotnost.HasValue)
        return true;
      // The limit applies only when the RozsireneTypyDopravy module is on and the limit is not 0.
      // With a limit of 30, a weight of 30 passes and 30.5 fails. With a limit of 0, any weight
      // passes.
      return !(DataSource.Status.Modules.RozsireneTypyDopravy && (this.HmotnostniLimitKg != 0)) || decxHmotnost.Value <= HmotnostniLimitKg;
    }


    /// <summary>
    /// An explicit list wins as soon as it has at least one entry. Only an empty list falls back to
    /// all payment types.
    /// </summary>
    public TypPlatby[] GetTypyPlatby()
    {
      var arrExplicitPlatby = GetPlatbyExplicitneProTypDopravy();

      if (arrExplicitPlatby.Length > 0)
        return arrExplicitPlatby;

      return DataSource.Status.All_TypPlatby();
    }

    /// <summary>
    /// The special type's name is used unless it is null. An empty name is kept as it is, because
    /// ?? replaces only null.
    /// </summary>
    public string GetNazevSpecialni(ISpecialniHodnotyObjednavky specHodnota, ICountry country)
    {
      var Spec = GetSpecialniTyp(specHodnota, country);

      if (Spec == null)
        return Nazev;
      else
        return Spec.Nazev ?? Nazev;
    }



    /// <summary>
    /// When a special type applies, its own price is used. The free-shipping threshold and the
    /// currency handling in GetCena are then skipped.
    /// </summary>
    public decimal GetCenaSpecialni(ISpecialniHodnotyObjednavky specHodnota, bool bSDPH, ICountry country)
    {
      var Spec = GetSpecialniTyp(specHodnota, country);
      
      if (Spec == null)
        return GetCena(specHodnota, bSDPH, country);
      else
        return Spec.GetCena( bSDPH);
    }

    /// <summary>
    /// Throws ArgumentNullException for a null country. GetCena does no such check and uses the
    /// country directly.
    /// </summary>
    public TypDopravyCountry GetTypDopravyCountry(Country country)
    {
      if (country == null)
        throw new ArgumentNullException("country");
      return TypDopravyCountry.Find(this, country);
      }

    /// <summary>
    /// There are two paths. Outside the Czech Republic, the current currency must be CZK and a
    /// TypDopravyCountry record must exist, or ExceptionMessage is thrown. Its stored gross or net
    /// price is then returned without further rounding or free-shipping checks. Inside, the price
    /// starts from CenaBezDPH and may be zeroed by the threshold, converted, raised by VAT and
    /// rounded.
    /// </summary>
    public decimal GetCena(ISpecialniHodnotyObjednavky spec, bool bSDPH, ICountry country)
    {
      var Currency = DataSource.Status.CurrentCurrency;

      decimal decCena;

      if (!country.IsCzechRepublic())
      {
        if (!Currency.IsCZK)
          throw new ExceptionMessage("Cena dovozu do zahraničí v měně " + Currency.Code + " není stanovena");

        var TDC = TypDopravyCountry.Find(this, country);

        if (TDC == null)
          throw new ExceptionMessage("Typ dopravy \"" + this.Nazev + "\" nelze použít pro dopravu do země " + country.CeskyNazev);

        if (bSDPH)
          return TDC.CenaSDPH;
        else
          return TDC.CenaBezDPH;
      }
      else
      {
        // The threshold is inclusive and is checked against the gross value of the goods. With a
        // threshold of 2000, goods worth 2000 ship free, while 1999.99 pays the normal price.
        if (ZdarmaOdCenyObjednavkyAnoNe && spec.CenaZboziSDPH >= ZdarmaOdCenyObjednavky)
          return 0m;

        // The default currency uses the stored price directly. Any other currency needs
        // ComputeForeignPriceWhenMissing to convert it; otherwise an exception is thrown.
        if (Currency.IsDefault)
          decCena = this.CenaBezDPH;
        else if (DataSource.Status.ComputeForeignPriceWhenMissing)
          decCena = Currency.ConvertDefaultCurrencyToThis(this.CenaBezDPH);
        else
          throw new Exception("Nelze získat cenu pro měnu " + Currency.Code);

        // VAT is added before rounding, so rounding happens once on the final gross or net amount.
        // The rate comes from ProcentoDPH, so with no VAT record it reads as 0.
        if (bSDPH)
          decCena = CiselnikDPH.ComputeCenaSDPH_Presna(decCena, ProcentoDPH);

        // RoundCena receives bSDPH, so gross and net prices can be rounded by different rules.
        return Currency.RoundCena(decCena, bSDPH);
      }
    }


    /// <summary>
    /// Special types apply only to the Czech Republic; for any other country the result is null.
    /// They are tried in PoradiVyhodnoceni order, and the first one whose Podminka evaluates to
    /// nonzero wins. Variables in the condition are filled through specHodnota.FunGetDecimalValue.
    /// A result of 1 or -1 selects the type, while 0 moves on to the next one.
    /// </summary>
    public TypDopravySpecialni GetSpecialniTyp(ISpecialniHodnotyObjednavky specHodnota, ICountry country)
    {
      if (!country.IsCzechRepublic())
        return null;

      var lst = SpecialniTypy.GetSortAsc(a => a.PoradiVyhodnoceni);

      foreach (var Spec in lst)
      {
        var evalued = Calculator.Compute(Spec.Podminka, specHodnota.FunGetDecimalValue);

        if (evalued != 0m)
          return Spec;
      }

      return null;
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class.
    /// </summary>
    private string DebugText
    {
      get
      {
        if(Nazev.IsNotEmptyTrim())
          return Nazev;
        return GetType().FullName;
      }
    }

    #endregion
  }
}
