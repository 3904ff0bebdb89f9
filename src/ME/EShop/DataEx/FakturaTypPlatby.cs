/*
 * Maps one row of table FakturyTypyPlatby, an ID and a Nazev of at most 50 characters, to an
 * object and back. Values come in through ReadFrom from a SqlDataReader, SetValue from generic
 * objects or SetImportValue from exported text, and go out through SaveToDict or SqlToTextBuilder.
 * The Typ property reads Nazev as the name of an ETyp member, and NazevCZ turns that member into
 * display text. GetByTyp and CheckAll look up a row whose Nazev equals an enum name and create and
 * save one when none exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Alvivel.Interfaces.Cms;
using ME.DataGridEx;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;

namespace ME.EShop.DataEx
{
  [Serializable]
  public class FakturaTypPlatby : BaseDataObjectEx<FakturaTypPlatby>
  {
    public const string TABLE_NAME = "FakturyTypyPlatby";
    /// <summary>
    /// Column order matches the order in which SqlToTextBuilder writes the values.
    /// </summary>
    public const string SqlToTextBuilderHeader = "ID;Nazev";
    public const int Nazev_MaxLength = 50;


    protected string _strNazev;


    public FakturaTypPlatby(IDataManager dataSource) : base(dataSource)
    {
    }


    public override string DBTableName => TABLE_NAME;

    public override void ReadFrom(SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      Nazev = rd.GetString("Nazev");
      // Called only after every column has been assigned.
      ReadFromFinish();
    }




    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        // A value that cannot be read as an integer becomes 0.
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        // A value that is not a string gives null through "as", and null is what the setter then
        // receives.
        case "Nazev": Nazev = objValue as string; break;
      }
    }


    /// <summary>
    /// Nazev is always written; ID only when bSaveID is set.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      dict["Nazev"] = Nazev;
      if (bSaveID) dict["ID"] = ID;
    }


    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["Nazev"], sb);
    }



    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "ID": ID = ObjectExtension.ToIntOrDefault(strValue, 0); break;
        case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
      }
    }


    public static string[] DATA_MEMBER_NAMES = new string[] {
      "ID",
      "Nazev",

    };

    public override string[] DataMemberNames => DATA_MEMBER_NAMES;


    public virtual string Nazev
    {
      get { return _strNazev; }
      set
      {
        // The value and the 50 limit go to Utils.CheckLength before the field is assigned, so
        // every path that sets Nazev passes this check.
        Utils.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }





    /// <summary>
    /// An object with ID 0 or less returns an empty array without querying, because no invoice can
    /// point to it yet.
    /// </summary>
    public virtual Faktura[] Kids_Faktury => ID > 0 ? DataSource.SelectWhereArray<Faktura, int>("TypPlatbyID", ID, a => a.TypPlatbyID) : new Faktura[0];

    /// <summary>
    /// Only Nazev decides emptiness; ID is not considered.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return
        Nazev.IsEmpty()
         ;
      }
    }


    public override void CopyTo(FakturaTypPlatby a)
    {
      // Base-class data is copied first, then this class's columns.
      CopyToEx(a);
      a.ID = ID;
      a.Nazev = Nazev;
    }


    public override bool Equals(FakturaTypPlatby b) => EqualsDataEx(b);
    public override bool EqualsDataEx(FakturaTypPlatby b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;

      if (!(ID == b.ID)) return false;
      if (!Nazev.EqualsNotNull(b.Nazev)) return false;

      return true;
    }


    public static GridFormatter GridFormat
    {
      get
      {
        return new GridFormatter();
      }
    }


		#region Extensions - not serialized

		public enum ETyp { CelaCastka, Zaloha, Doplatek, Nedefinováno }
    /// <summary>
    /// Nazev must equal the member name exactly and case-sensitively: "Zaloha" gives ETyp.Zaloha,
    /// while "zaloha" or null gives Nedefinováno.
    /// </summary>
    public ETyp Typ
    {
      get
      {
        foreach (ETyp enm in Obj.GetEnumFields(typeof(ETyp)))
        {
          string str = enm.ToString();
          if (str == Nazev) return enm;
        }
        return ETyp.Nedefinováno;
      }
    }


    public string NazevCZ
    {
      get
      {
        switch (Typ)
        {
          case ETyp.CelaCastka: return "Celá částka";
          case ETyp.Zaloha: return "Záloha";
          case ETyp.Doplatek: return "Doplatek";
          case ETyp.Nedefinováno: return "-- nedefinováno --";
          default: throw new Exception("Unimplemented");
        }
      }
    }


    public override string NazevDoComba => NazevCZ;


    /// <summary>
    /// If several rows share the name, the first one returned is used; otherwise a new object with
    /// that Nazev is created and UpdateSmart is called on it before it is returned.
    /// </summary>
    public static FakturaTypPlatby GetByTyp(ETyp typ, IDataManager dataSource)
    {
      string strTyp = typ.ToString();
      var a = dataSource.SelectWhereArray<FakturaTypPlatby, string>("Nazev", strTyp, x => x.Nazev);
      if (a.Length != 0) return a[0];

      var b = new FakturaTypPlatby(dataSource);
      b.Nazev = strTyp;
      b.UpdateSmart();
      return b;
    }


    /// <summary>
    /// Calls GetByTyp for each value that Obj.GetEnumFields yields, so a row exists for each of
    /// them afterwards. That includes Nedefinováno if it is yielded.
    /// </summary>
    public static void CheckAll(IDataManager dataSource)
    {
      foreach (ETyp enm in Obj.GetEnumFields(typeof(ETyp))) GetByTyp(enm, dataSource);
    }




    #endregion //Extensions
  }
}
