/*
 * Maps one row of table FakturyZpusobyPlatby, an ID and a Nazev of at most 50 characters, to an
 * object and back. It offers the same read, set, import, save and export paths as the other lookup
 * tables. Typ matches Nazev against the names of ETyp, and TypNaFakturu turns the result into
 * invoice wording. It throws when Nazev matches neither name. GetByTyp finds the row named after
 * an enum value or creates and saves it, and CheckAll repeats that for the enum values.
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
  public class FakturaZpusobPlatby : BaseDataObjectEx<FakturaZpusobPlatby>
  {
    public const string TABLE_NAME = "FakturyZpusobyPlatby";
    /// <summary>
    /// Column order matches the order in which SqlToTextBuilder writes the values.
    /// </summary>
    public const string SqlToTextBuilderHeader = "ID;Nazev";
    public const int Nazev_MaxLength = 50;


    protected string _strNazev;


    public FakturaZpusobPlatby(IDataManager dataSource) : base(dataSource)
    {
    }


    public override string DBTableName => TABLE_NAME;

    public override void ReadFrom(SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      Nazev = rd.GetString("Nazev");
      ReadFromFinish();
    }




    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        // A value that cannot be read as an integer becomes 0.
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        // A value that is not a string gives null through "as".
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
        // Utils.CheckLength receives the value and the 50 limit before the field is assigned.
        Utils.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }





    /// <summary>
    /// Without a positive ID no query runs and an empty array is returned.
    /// </summary>
    public virtual Faktura[] Kids_Faktury => ID > 0 ? DataSource.SelectWhereArray<Faktura, int>("ZpusobPlatbyID", ID, a => a.ZpusobPlatbyID) : new Faktura[0];

    /// <summary>
    /// Only Nazev decides emptiness.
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


    public override void CopyTo(FakturaZpusobPlatby a)
    {
      CopyToEx(a);
      a.ID = ID;
      a.Nazev = Nazev;
    }


    public override bool Equals(FakturaZpusobPlatby b) => EqualsDataEx(b);
    public override bool EqualsDataEx(FakturaZpusobPlatby b)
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

		public enum ETyp { Hotovost, Prevodem }
    /// <summary>
    /// There is no fallback member, so a Nazev that is not exactly "Hotovost" or "Prevodem" yields
    /// the value -1 cast to ETyp.
    /// </summary>
    public ETyp Typ
    {
      get
      {
        foreach (ETyp enm in Obj.GetEnumFields(typeof(ETyp)))
          if (enm.ToString() == Nazev) return enm;
        return (ETyp)(-1);
      }
    }


    /// <summary>
    /// The -1 from Typ falls into the default branch. For example, Nazev "hotovost" with a
    /// lower-case h throws with that text in the message.
    /// </summary>
    public string TypNaFakturu
    {
      get
      {
        switch (Typ)
        {
          case ETyp.Hotovost: return "v hotovosti";
          case ETyp.Prevodem: return "převodem";
          default: throw new Exception("Neznámý typ platby: " + Nazev);
        }
      }
    }


    /// <summary>
    /// Unlike TypNaFakturu, this shows the raw stored name.
    /// </summary>
    public override string NazevDoComba => Nazev;


    /// <summary>
    /// The first matching row is returned; with none, a new object gets the enum name as Nazev and
    /// UpdateSmart is called on it.
    /// </summary>
    public static FakturaZpusobPlatby GetByTyp(ETyp typ, IDataManager dataSource)
    {
      string strTyp = typ.ToString();
      var a = dataSource.SelectWhereArray<FakturaZpusobPlatby, string>("Nazev", strTyp, x => x.Nazev);
      if (a.Length != 0) return a[0];

      var b = new FakturaZpusobPlatby(dataSource);
      b.Nazev = strTyp;
      b.UpdateSmart();
      return b;
    }


    /// <summary>
    /// Ensures a row exists for each value that Obj.GetEnumFields yields for ETyp.
    /// </summary>
    public static void CheckAll(IDataManager dataSource)
    {
      foreach (ETyp enm in Obj.GetEnumFields(typeof(ETyp))) GetByTyp(enm, dataSource);
    }




    #endregion //Extensions
  }
}
