/*
 * Cena is the parent record of a price in the "Ceny" table and stores only an ID and a Junk flag.
 * The amounts themselves live in CenaJedneMeny child rows linked by CenaID, one per currency and
 * customer price group, where a null group is stored as group 0. Readers look up a child by
 * currency and group, fall back to that currency's group-0 child, and may convert from the default
 * currency when nothing is found. Setters find or create a child first, and creation seeds the new
 * row from the default-currency child. The Kids_ properties list the rows that reference a Cena;
 * IsUsed and DeleteUnusedItems use them to remove prices nothing points to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using FentaNex.Text;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
  /// <summary>
  /// The debugger display evaluates DumpDebug, which loads the CenaJedneMeny children through
  /// DataSource each time it is shown.
  /// </summary>
  [DebuggerDisplay("{DumpDebug}")]
  public class Cena : BaseDataObjectEx<Cena>, ISerializeJSDict, IComboMaster<Cena>
  {
    #region Constants

    /// <summary>
    /// DBTableName and UpdateStrategyForDelete both use this name, so renaming the table means
    /// changing only this constant.
    /// </summary>
    public const string TABLE_NAME = "Ceny";

    #endregion

    #region Database

    public override string DBTableName
    {
      get
      {
        return TABLE_NAME;
      }
    }

    /// <summary>
    /// Only the ID and Junk columns are read, and ReadFromFinish runs after both fields are set.
    /// </summary>
    public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      Junk = rd.GetBool("Junk");

      ReadFromFinish();
    }

    /// <summary>
    /// Names other than ID and Junk are ignored without error, and values that do not convert fall
    /// back to the type default.
    /// </summary>
    public override void SetValue(string strName, Object objValue)
    {
      switch (strName)
      {
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "Junk":
          Junk = objValue.ToBoolOrDefault();
          break;

        default:
          break;
      }
    }

    #endregion

    #region Export

    /// <summary>
    /// ID is written only when bSaveID is true, so a dictionary built without it carries Junk
    /// alone.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      dict["Junk"] = Junk;
      if (bSaveID)
        dict["ID"] = ID;
    }

    /// <summary>
    /// Values are appended in the same order as SqlToTextBuilderHeader ("ID;Junk"), so the header
    /// and the column order must change together.
    /// </summary>
    public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddBool(rd["Junk"], sb);
    }

    public const string SqlToTextBuilderHeader = "ID;Junk";


    /// <summary>
    /// This is the string-input counterpart of SetValue; unknown names are ignored the same way.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "Junk":
          Junk = strValue.ToBoolOrDefault();
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// DataMemberNames returns this same array instance to every caller.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Junk" };

    public override string[] DataMemberNames
    {
      get
      {
        return DATA_MEMBER_NAMES;
      }
    }

    #endregion

    #region Props

    public virtual bool Junk { get; set; }

    #endregion

    #region Childs

    /// <summary>
    /// Each Kids_ property follows one pattern: an ID of zero or less means the row was never
    /// stored, so an empty array is returned without querying. Otherwise SelectWhereArray filters
    /// on the named column, and the lambda reads the same foreign key from each item. Nothing is
    /// cached here.
    /// </summary>
    public virtual ObjednavkaExPolozka[] Kids_ObjednavkyExPolozky_JednotkovaCenaNakup
    {
      get
      {
        return ID <= 0 ? new ObjednavkaExPolozka[0] : DataSource.SelectWhereArray<ObjednavkaExPolozka, Int32>("JednotkovaCenaProdejID", ID, a => a.JednotkovaCenaProdejID);
      }
    }
    public virtual DoplnkovaSluzba[] Kids_DoplnkovaSluzba
    {
      get
      {
        return ID <= 0 ? new DoplnkovaSluzba[0] : DataSource.SelectWhereArray<DoplnkovaSluzba, Int32>("CenaID", ID, a => a.CenaID);
      }
    }
    public virtual ObjednavkaExPolozka[] Kids_ObjednavkyExPolozky_JednotkovaCenaProdej
    {
      get
      {
        return ID <= 0 ? new ObjednavkaExPolozka[0] : DataSource.SelectWhereArray<ObjednavkaExPolozka, Int32>("JednotkovaCenaNakupID", ID, a => a.JednotkovaCenaNakupID);
      }
    }
    public virtual HotelRezervace[] Kids_HotelRezervace
    {
      get
      {
        return ID <= 0 ? new HotelRezervace[0] : DataSource.SelectWhereArray<HotelRezervace, Int32>("CelkovaCenaID", ID, a => a.CelkovaCenaID);
      }
    }
    /// <summary>
    /// All amount lookups and the creation of children in this class go through this collection.
    /// </summary>
    public virtual CenaJedneMeny[] Kids_CenyJedneMeny
    {
      get
      {
        return ID <= 0 ? new CenaJedneMeny[0] : DataSource.SelectWhereArray<CenaJedneMeny, Int32>("CenaID", ID, a => a.CenaID);
      }
    }
    public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje_Luzko1Cena
    {
      get
      {
        return ID <= 0 ? new HotelCenaPokoje[0] : DataSource.SelectWhereArray<HotelCenaPokoje, Int32>("Luzko1CenaID", ID, a => a.Luzko1CenaID);
      }
    }
    public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje_Luzko2Cena
    {
      get
      {
        return ID <= 0 ? new HotelCenaPokoje[0] : DataSource.SelectWhereArray<HotelCenaPokoje, Int32>("Luzko2CenaID", ID, a => a.Luzko2CenaID);
      }
    }
    public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje_Luzko3Cena
    {
      get
      {
        return ID <= 0 ? new HotelCenaPokoje[0] : DataSource.SelectWhereArray<HotelCenaPokoje, Int32>("Luzko3CenaID", ID, a => a.Luzko3CenaID);
      }
    }
    public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje_Luzko4Cena
    {
      get
      {
        return ID <= 0 ? new HotelCenaPokoje[0] : DataSource.SelectWhereArray<HotelCenaPokoje, Int32>("Luzko4CenaID", ID, a => a.Luzko4CenaID);
      }
    }
    public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje_Pristylka1Cena
    {
      get
      {
        return ID <= 0 ? new HotelCenaPokoje[0] : DataSource.SelectWhereArray<HotelCenaPokoje, Int32>("Pristylka1CenaID", ID, a => a.Pristylka1CenaID);
      }
    }
    public virtual HotelTypPokoje[] Kids_HotelTypPokoje_CenaZaNocSeSnidani
    {
      get
      {
        return ID <= 0 ? new HotelTypPokoje[0] : DataSource.SelectWhereArray<HotelTypPokoje, Int32>("CenaZaNocBezSnidaneID", ID, a => a.CenaZaNocBezSnidaneID);
      }
    }
    public virtual HotelTypPokoje[] Kids_HotelTypPokoje_CenaZaNocBezSnidane
    {
      get
      {
        return ID <= 0 ? new HotelTypPokoje[0] : DataSource.SelectWhereArray<HotelTypPokoje, Int32>("CenaZaNocSeSnidaniID", ID, a => a.CenaZaNocSeSnidaniID);
      }
    }
    public virtual HotelCenaPokoje[] Kids_HotelCenaPokoje_Pristylka2Cena
    {
      get
      {
        return ID <= 0 ? new HotelCenaPokoje[0] : DataSource.SelectWhereArray<HotelCenaPokoje, Int32>("Pristylka2CenaID", ID, a => a.Pristylka2CenaID);
      }
    }
    public virtual CKDopravce[] Kids_CKDopravci
    {
      get
      {
        return ID <= 0 ? new CKDopravce[0] : DataSource.SelectWhereArray<CKDopravce, Int32>("CenaZaSvozID", ID, a => a.CenaZaSvozID);
      }
    }
    public virtual CenovaPolozka[] Kids_CenovePolozky_CenaProdej
    {
      get
      {
        return ID <= 0 ? new CenovaPolozka[0] : DataSource.SelectWhereArray<CenovaPolozka, Int32>("CenaNakupID", ID, a => a.CenaNakupID);
      }
    }
    public virtual CenovaPolozka[] Kids_CenovePolozky_CenaNakup
    {
      get
      {
        return ID <= 0 ? new CenovaPolozka[0] : DataSource.SelectWhereArray<CenovaPolozka, Int32>("CenaProdejID", ID, a => a.CenaProdejID);
      }
    }
    public virtual Produkt[] Kids_Produkty_NakupniCena
    {
      get
      {
        return ID <= 0 ? new Produkt[0] : DataSource.SelectWhereArray<Produkt, Int32>("NakupniCenaID", ID, a => a.NakupniCenaID);
      }
    }
    public virtual ProduktVariace[] Kids_ProduktyVariace
    {
      get
      {
        return ID <= 0 ? new ProduktVariace[0] : DataSource.SelectWhereArray<ProduktVariace, Int32>("CenaID", ID, a => a.CenaID);
      }
    }
    public virtual Produkt[] Kids_Produkty_CenaEx
    {
      get
      {
        return ID <= 0 ? new Produkt[0] : DataSource.SelectWhereArray<Produkt, Int32>("CenaExID", ID, a => a.CenaExID);
      }
    }
    public virtual Produkt[] Kids_Produkty_DoporucenaCena
    {
      get
      {
        return ID <= 0 ? new Produkt[0] : DataSource.SelectWhereArray<Produkt, Int32>("DoporucenaCenaID", ID, a => a.DoporucenaCenaID);
      }
    }
    public virtual Produkt[] Kids_Produkty_MarzeCena
    {
      get
      {
        return ID <= 0 ? new Produkt[0] : DataSource.SelectWhereArray<Produkt, Int32>("MarzeCenaID", ID, a => a.MarzeCenaID);
      }
    }
    public virtual RestauraceJidlo[] Kids_RestauraceJidla
    {
      get
      {
        return ID <= 0 ? new RestauraceJidlo[0] : DataSource.SelectWhereArray<RestauraceJidlo, Int32>("CenaID", ID, a => a.CenaID);
      }
    }
    public virtual RestauraceMenu[] Kids_RestauraceMenu
    {
      get
      {
        return ID <= 0 ? new RestauraceMenu[0] : DataSource.SelectWhereArray<RestauraceMenu, Int32>("CenaID", ID, a => a.CenaID);
      }
    }


    public virtual VerzeProduktu[] Kids_VerzeProduktu
    {
      get
      {
        return ID <= 0 ? new VerzeProduktu[0] : DataSource.SelectWhereArray<VerzeProduktu, Int32>("CenaExID", ID, a => a.CenaExID);
      }
    }

    /// <summary>
    /// Emptiness depends only on Junk, because the amounts are held in the child rows.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get { return Junk.IsEmpty(); }
    }

    #endregion

    #region CopyTo, Equals Members

    /// <summary>
    /// CopyToEx runs first, then ID and Junk are copied. The CenaJedneMeny rows are not copied
    /// here.
    /// </summary>
    public override void CopyTo(Cena a)
    {
      CopyToEx(a);

      a.ID = ID;
      a.Junk = Junk;
    }

    public override bool Equals(Cena b)
    {
      return EqualsDataEx(b);
    }

    /// <summary>
    /// A null argument gives false and the base EqualsEx check comes before the fields. Child
    /// amounts take no part in the comparison.
    /// </summary>
    public override bool EqualsDataEx(Cena b)
    {
      if (b == null)
        return false;
      if (!EqualsEx(b))
        return false;

      if (ID != b.ID)
        return false;
      if (Junk != b.Junk)
        return false;

      return true;
    }

    #endregion

    #region Statics

    /// <summary>
    /// ToArray takes the full list before deleting, so Delete calls do not change the sequence
    /// being enumerated. Each item runs IsUsed, which can query about two dozen referencing
    /// collections.
    /// </summary>
    public static void DeleteUnusedItems(IDataManager dataSource)
    {
      foreach (Cena a in dataSource.SelectAll<Cena>().ToArray())
      {
        if (!a.IsUsed)
          a.Delete();
      }
    }

    #endregion

    #region Debug Members

    /// <summary>
    /// Joins each child's DumpDebug with "; ", which gives an empty string when there are no
    /// children.
    /// </summary>
    public string DumpDebug
    {
      get
      {
        return Kids_CenyJedneMeny.Select(a => a.DumpDebug).JoinStrings("; ");
      }
    }

    #endregion

    #region Temp

    /// <summary>
    /// GetCenaMeny_ForSet reads the children through this alias.
    /// </summary>
    public virtual CenaJedneMeny[] CenyJedneMeny
    {
      get { return Kids_CenyJedneMeny; }
    }

    /// <summary>
    /// Uses the default currency with no customer group.
    /// </summary>
    public decimal CenaSDPH_Default
    {
      get { return GetCenaSDPH_Default(); }
    }
    /// <summary>
    /// Vlozena_CenaSDPH_Ex
    /// </summary>
    public decimal CenaSDPH_CZK
    {
      // Returns the same value as CenaSDPH_Default, that is, the default currency with no group.
      get { return CenaSDPH_Default; }
    }
    public decimal CenaBezDPH_Default
    {
      get { return GetCenaBezDPH_Default(); }
    }
    /// <summary>
    /// Temp,  Vlozena_CenaBezDPH_Ex
    /// </summary>
    public virtual decimal CenaBezDPH_ForWeb
    {
      // These ForWeb properties use the current currency and group from DataSource.Status.
      get { return GetCenaBezDPH_Current(); }
    }
    /// <summary>
    /// Temp
    /// </summary>
    public virtual decimal CenaSDPH_ForWeb
    {
      get { return GetCenaSDPH_Current(); }
    }
    /// <summary>
    /// Temp
    /// </summary>
    public virtual decimal DPHProc_ForWeb
    {
      get { return GetDPHProc_Current(); }
    }

    #endregion

    #region Construction

    public Cena(IDataManager dataSource)
      : base(dataSource)
    {
    }

    /// <summary>
    /// True only when an exact child exists for the default currency and group 0. There is no
    /// fallback to other groups.
    /// </summary>
    public virtual bool JeInicializovana
    {
      get { return GetCenaMeny_ForSet(DataSource.Status.DefaultCurrency, null) != null; }
    }

    #endregion

    #region ISerializeJSDict Members

    /// <summary>
    /// Because SerializationNeeded returns false, this returns null.
    /// </summary>
    public string SerializationNeededReason
    {
      get
      {
        if (SerializationNeeded)
          return "Is not empty";
        else
          return null;
      }
    }

    public bool SerializationNeeded
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// The || operator short-circuits, so once a referencing row is found, the remaining
    /// collections are not queried.
    /// </summary>
    public bool IsUsed
    {
      get
      {
        bool b = Kids_ProduktyVariace.Any();
        b = b || Kids_CenovePolozky_CenaNakup.Any();
        b = b || Kids_CenovePolozky_CenaProdej.Any();
        b = b || Kids_CKDopravci.Any();
        b = b || Kids_DoplnkovaSluzba.Any();
        b = b || Kids_HotelCenaPokoje_Luzko1Cena.Any();
        b = b || Kids_HotelCenaPokoje_Luzko2Cena.Any();
        b = b || Kids_HotelCenaPokoje_Luzko3Cena.Any();
        b = b || Kids_HotelCenaPokoje_Luzko4Cena.Any();
        b = b || Kids_HotelCenaPokoje_Pristylka1Cena.Any();
        b = b || Kids_HotelCenaPokoje_Pristylka2Cena.Any();
        b = b || Kids_HotelRezervace.Any();
        b = b || Kids_HotelTypPokoje_CenaZaNocBezSnidane.Any();
        b = b || Kids_HotelTypPokoje_CenaZaNocSeSnidani.Any();
        b = b || Kids_ObjednavkyExPolozky_JednotkovaCenaNakup.Any();
        b = b || Kids_ObjednavkyExPolozky_JednotkovaCenaProdej.Any();
        b = b || Kids_ProduktyVariace.Any();
        b = b || Kids_Produkty_CenaEx.Any();
        b = b || Kids_Produkty_DoporucenaCena.Any();
        b = b || Kids_Produkty_MarzeCena.Any();
        b = b || Kids_Produkty_NakupniCena.Any();
        b = b || Kids_RestauraceJidla.Any();
        b = b || Kids_RestauraceMenu.Any();
        b = b || Kids_VerzeProduktu.Any();
        return b;
      }
    }

    #endregion

    #region Cena_BaseEx Members

    /// <summary>
    /// Only CZK children whose rate differs are changed. Each is saved on its own with UpdateSmart,
    /// and the Cena row itself is not updated.
    /// </summary>
    public void CheckAndUpdateDphCZK(decimal decDphProc)
    {
      foreach (var a in Kids_CenyJedneMeny.Where(a => a.Currency.Iso4217 == FentaNex.Sys.Globalization.Currency.Iso4217.CZK))
      {
        if (a.DPHProc != decDphProc)
        {
          a.DPHProc = decDphProc;
          a.UpdateSmart();
        }
      }
    }

    #endregion
    #region Cena_BaseEx Members

    /// <summary>
    /// The value is rounded by the currency's net-price rule before it is stored. If a child has to
    /// be created, CreateCenaJedneMeny already saves it. The child then saves the amount and the
    /// Cena is updated last.
    /// </summary>
    public void SetCenaBezDPHAndSave(Currency currency, CenovaSkupinaZakazniku skupina, decimal decValue)
    {
      decValue = currency.RoundBezDPH(decValue);

      var a = RegisterCenaJedneMeny(currency, skupina);
      a.SetCenaBezDPHAndSave(decValue);

      UpdateSmart();
    }

    /// <summary>
    /// The amount is not saved, but a child created along the way is still stored by
    /// CreateCenaJedneMeny through UpdateSmart.
    /// </summary>
    public void SetCenaBezDPHWithoutSave(Currency currency, CenovaSkupinaZakazniku skupina, decimal decValue)
    {
      decValue = currency.RoundBezDPH(decValue);
      var a = RegisterCenaJedneMeny(currency, skupina);
      a.SetCenaBezDPHWithoutSave(decValue);
    }

    /// <summary>
    /// The VAT record is looked up before the child is registered, so if the lookup throws, no
    /// child is created.
    /// </summary>
    public void SetDPHProcWithoutSave(Currency currency, CenovaSkupinaZakazniku skupina, decimal decDPHProc)
    {
      var dph = CiselnikDPH.FindByDPHProcWithException(decDPHProc, DataSource);
      var a = RegisterCenaJedneMeny(currency, skupina);
      a.Dph = dph;
    }

    /// <summary>
    /// Exact match only, unlike the readers, which fall back to the group-0 child.
    /// </summary>
    public bool HasCenaJedneMeny(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      return FindCenaJedneMeny(currency, skupina) != null;
    }

    /// <summary>
    /// Uses the current currency and group with an exact match. When no child exists, nothing is
    /// changed.
    /// </summary>
    public void ZmenitSazbuDPHZachovatVyslednouCenu(CiselnikDPH dph)
    {
      var curr = DataSource.Status.CurrentCurrency;
      var grp = DataSource.Status.CurrentCenovaSkupinaZakazniku;
      var a = GetCenaMeny_ForSet(curr, grp);
      a?.ZmenitSazbuDPHZachovatVyslednouCenu(dph);
    }

    /// <summary>
    /// Children are deleted before the Cena row so that none is left pointing at a removed CenaID.
    /// </summary>
    public override void Delete()
    {
      foreach (var a in Kids_CenyJedneMeny)
        a.Delete();

      DataSource.DeleteRaw(this);
    }

    /// <summary>
    /// Like Delete, this registers the CenyJedneMeny rows matched by CenaID before the Cena row
    /// itself.
    /// </summary>
    public void UpdateStrategyForDelete(StrategyForDelete strategy)
    {
      strategy.AddDeleteObjectWhereID("CenyJedneMeny", "CenaID", ID, 100);
      strategy.AddDeleteObjectID(TABLE_NAME, nID, -1);
    }

    /// <summary>
    /// A null group maps to ID 0. For example, currency ID 3 with group null matches the child with
    /// CurrencyID 3 and CenovaSkupinaZakaznikuID 0. If there are duplicates, the first one wins.
    /// </summary>
    public CenaJedneMeny FindCenaJedneMeny(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      var nSkupinaID = skupina?.ID ?? 0;
      return Kids_CenyJedneMeny.FirstOrDefault(a => a.CurrencyID == currency.ID && a.CenovaSkupinaZakaznikuID == nSkupinaID);
    }

    /// <summary>
    /// Returns the existing child when there is one, so repeated calls for the same currency and
    /// group never add a second row.
    /// </summary>
    CenaJedneMeny RegisterCenaJedneMeny(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      var a = FindCenaJedneMeny(currency, skupina);
      if (a == null)
        a = CreateCenaJedneMeny(currency, skupina);
      return a;
    }

    /// <summary>
    /// Creation fails early if the currency is not allowed. The new child is seeded from the
    /// default-currency child of the same group, found by exact match. If there is none, it takes
    /// the high VAT rate and no amount. Otherwise it copies the VAT and the rounding, converts the
    /// net amount, and derives the gross amount. When curr is itself the default currency, called
    /// through RegisterCenaJedneMeny, that lookup repeats the key just found missing, so the
    /// high-rate branch is taken.
    /// </summary>
    CenaJedneMeny CreateCenaJedneMeny(Currency curr, CenovaSkupinaZakazniku skupina)
    {
      curr.IsAllowedWithException();

      var a = new CenaJedneMeny(DataSource)
      {
        CurrencyID = curr.ID,
        CenovaSkupinaZakaznikuID = skupina?.ID ?? 0
      };

      var b = GetCenaMeny_ForSet(DataSource.Status.DefaultCurrency, skupina);

      if (b == null)
      {
        a.Dph = CiselnikDPH.GetHigh(DataSource);
      }
      else
      {
        a.Dph = b.Dph;
        a.CenaBezDPH = curr.ConvertDefaultCurrencyToThis(b.CenaBezDPH);
        a.DopocitejCenuSDPHaDPH();

        a.ZaokrouhleniID = b.ZaokrouhleniID;
      }

      // CenaID is set before UpdateSmart so that the stored child references this Cena.
      a.CenaID = ID;
      a.UpdateSmart();

      return a;
    }

    #endregion

    #region ISerializeJSDict Members

    public JSDict SerializeToJSDict()
    {
      return null;
    }

    public void DeserializeFromJSDict(JSDict dict)
    {
    }

    #endregion

    // abychom mohli centralizovat operace s kurzy a udernymi sazbami DPH ve tride IDataStatus
    #region Cena_BaseEx2 Members

    public decimal GetDPHProc(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      // Returns 0 when neither the group child nor the group-0 child exists.
      return FindCenaJedneMenyEx(currency, skupina)?.DPHProc ?? 0;
    }

    public CiselnikDPH GetDph(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      // Returns null when neither the group child nor the group-0 child exists.
      return FindCenaJedneMenyEx(currency, skupina)?.Dph;
    }

    /// <summary>
    /// Uses the current currency and group from DataSource.Status, not the default currency.
    /// </summary>
    public CiselnikDPH GetDph_Default()
    {
      var currency = DataSource.Status.CurrentCurrency;
      var grp = DataSource.Status.CurrentCenovaSkupinaZakazniku;
      return GetDph(currency, grp);
    }

    /// <summary>
    /// Default currency and no group; GetCenaSDPH_Default below does the same for the gross amount.
    /// </summary>
    public decimal GetCenaBezDPH_Default()
    {
      return GetCenaBezDPH(DataSource.Status.DefaultCurrency, null);
    }

    public decimal GetCenaSDPH_Default()
    {
      return GetCenaSDPH(DataSource.Status.DefaultCurrency, null);
    }

    /// <summary>
    /// Temp
    /// </summary>
    public decimal GetCenaBezDPH_Current()
    {
      return GetCenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
    }
    /// <summary>
    /// Temp
    /// </summary>
    public void SetCenaBezDPH_Current(decimal decCenaBezDPH, Func<Cena, Currency, CenovaSkupinaZakazniku, CenaJedneMeny> actionCreateNewCJM)
    {
      // A missing child is created by the caller's factory, not by CreateCenaJedneMeny, so no
      // seeding or saving happens here.
      SetCenaBezDPH(decCenaBezDPH, DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, actionCreateNewCJM);
    }
    /// <summary>
    /// Temp
    /// </summary>
    public void SetDPHProc_Current(decimal decDPHProc, Func<Cena, Currency, CenovaSkupinaZakazniku, CenaJedneMeny> actionCreateNewCJM)
    {
      SetDPHProc(decDPHProc, DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, actionCreateNewCJM);
    }
    /// <summary>
    /// Temp
    /// </summary>
    public decimal GetCenaSDPH_Current()
    {
      return GetCenaSDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
    }

    /// <summary>
    /// Cena s DPH v aktivní měně a cenové skupině (sloupec "Cena s DPH" seznamu jídel).
    /// </summary>
    public decimal CenaSDPHActive => GetCenaSDPH_Current();
    /// <summary>
    /// Temp
    /// </summary>
    public decimal GetDPHProc_Current()
    {
      return GetDPHProc(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
    }

    /// <summary>
    /// Find or create.
    /// </summary>
    public CenaJedneMeny FindOrCreateCenaJedneMeny(Currency currency, CenovaSkupinaZakazniku skupina, Func<Cena, Currency, CenovaSkupinaZakazniku, CenaJedneMeny> actionCreateNewCJM)
    {
      var a = FindCenaJedneMeny(currency, skupina);
      if (a == null)
        a = actionCreateNewCJM(this, currency, skupina);
      return a;
    }

    /// <summary>
    /// Picks the net or gross amount for the current currency and group.
    /// </summary>
    public decimal GetCena(bool bSDPH)
    {
      var currency = DataSource.Status.CurrentCurrency;
      var grp = DataSource.Status.CurrentCenovaSkupinaZakazniku;
      return GetCena(currency, grp, bSDPH);
    }

    public decimal GetCena(Currency currency, CenovaSkupinaZakazniku skupina, bool bSDPH)
    {
      return bSDPH ? GetCenaSDPH(currency, skupina) : GetCenaBezDPH(currency, skupina);
    }

    public decimal GetCenaBezDPH()
    {
      var currency = DataSource.Status.CurrentCurrency;
      var grp = DataSource.Status.CurrentCenovaSkupinaZakazniku;
      return GetCenaBezDPH(currency, grp);
    }

    /// <summary>
    /// The lookup order is the exact child, then the currency's group-0 child, then conversion. For
    /// example, if EUR has no child for the group or for group 0, EUR is not default and
    /// ComputeForeignPriceWhenMissing is on, the default-currency amount for the same group is
    /// fetched recursively. That amount is converted at the EUR rate, and a rate of zero or less
    /// throws. In every other case the result is zero.
    /// </summary>
    public decimal GetCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      var cm = FindCenaJedneMenyEx(currency, skupina);

      if (cm != null)
        return cm.CenaBezDPHEx;

      // Ked nemame cenu prepocitame ju z default(CZK)
      if (!currency.IsDefault && DataSource.Status.ComputeForeignPriceWhenMissing)
      {
        var ccBase = GetCenaBezDPH(DataSource.Status.DefaultCurrency, skupina);
        if (currency.KurzKHlavniMene <= 0) throw new Exception(String.Format("Je nastaven nesmyslný kurs {0} k CZK: {1}", currency.Code, currency.KurzKHlavniMene));
        return currency.ConvertDefaultCurrencyToThis(ccBase);
      }

      return decimal.Zero;
    }

    /// <summary>
    /// Neither rounds nor saves; the caller decides when to persist.
    /// </summary>
    public void SetCenaBezDPH(decimal decValue, Currency currency, CenovaSkupinaZakazniku skupina, Func<Cena, Currency, CenovaSkupinaZakazniku, CenaJedneMeny> actionCreateNewCJM)
    {
      var cm = FindOrCreateCenaJedneMeny(currency, skupina, actionCreateNewCJM);
      cm.CenaBezDPH = decValue;
    }

    public void SetDPHProc(decimal decDPHProc, Currency currency, CenovaSkupinaZakazniku skupina, Func<Cena, Currency, CenovaSkupinaZakazniku, CenaJedneMeny> actionCreateNewCJM)
    {
      var cm = FindOrCreateCenaJedneMeny(currency, skupina, actionCreateNewCJM);
      // The VAT record comes from DataSource.Status by percentage and is assigned without saving.
      cm.Dph = DataSource.Status.Find_CiselnikDPH_ByDPHProc(decDPHProc);
    }

    /// <summary>
    /// When skupina is already null, the second lookup repeats the same key and returns null again.
    /// </summary>
    CenaJedneMeny FindCenaJedneMenyEx(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      var cm = FindCenaJedneMeny(currency, skupina);

      if (cm == null)
        cm = FindCenaJedneMeny(currency, null);

      return cm;
    }

    public decimal GetCenaSDPH()
    {
      var currency = DataSource.Status.CurrentCurrency;
      var grp = DataSource.Status.CurrentCenovaSkupinaZakazniku;
      return GetCenaSDPH(currency, grp);
    }

    /// <summary>
    /// Follows the same lookup and conversion path as GetCenaBezDPH, but for the gross amount. The
    /// rate check happens after the recursive call for the default currency.
    /// </summary>
    public decimal GetCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
    {
      var cm = FindCenaJedneMenyEx(currency, skupina);

      if (cm != null)
        return cm.CenaSDPHEx;

      // Ked nemame cenu prepocitame ju z default
      if (!currency.IsDefault && DataSource.Status.ComputeForeignPriceWhenMissing)
      {
        var ccSDPH = GetCenaSDPH(DataSource.Status.DefaultCurrency, skupina);
        if (currency.KurzKHlavniMene <= 0) throw new Exception(String.Format("Je nastaven nesmyslný kurs {0} k CZK: {1}", currency.Code, currency.KurzKHlavniMene));
        return currency.ConvertDefaultCurrencyToThis(ccSDPH, true);
      }

      return decimal.Zero;
    }

    /// <summary>
    /// Exact match on currency and group with no group-0 fallback. The setters, CreateCenaJedneMeny
    /// and JeInicializovana use it to target one specific row.
    /// </summary>
    public CenaJedneMeny GetCenaMeny_ForSet(Currency currency, CenovaSkupinaZakazniku cenovaSkupinaZakazniku)
    {
      var cenyJedneMeny = CenyJedneMeny;
      var nCurrencyID = currency.ID;
      var nSkupinaID = cenovaSkupinaZakazniku?.ID ?? 0;
      return cenyJedneMeny.FirstOrDefault(a => a.CurrencyID == nCurrencyID && a.CenovaSkupinaZakaznikuID == nSkupinaID);
    }

    #endregion

    #region Cena Inner Members
    public I_Cena_Data SaveToData()
    {
      return DataSource.CF.Cms.VisitorStatusServices.NewCena();
    }

    /// <summary>
    /// Returns null for null input.
    /// </summary>
    public static Cena CreateFromData(I_Cena_Data cena, IDataManager dataSource)
    {
      if (cena == null)
        return null;
      return new Cena(dataSource);
    }

    #endregion
  }
}
