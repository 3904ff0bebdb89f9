/*
 * Stores hotel payment methods as rows whose Nazev holds the name of an ETyp member, which ties
 * database rows to enum values. GetZpusobPlatby finds the row for a type by that name. If the row
 * is missing, it creates rows for every enum member that has none and then looks again. Typ maps
 * in the other direction, from Nazev back to ETyp. Kids_HotelRezervace lists the reservations that
 * reference this method.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;

using ME.Ut;
using FentaNex.Data.Sql;
using ME.DataGridEx;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using ME.WinForm;

namespace ME.EShop.DataEx
{
  public class HotelZpusobPlatby : BaseDataObjectEx<HotelZpusobPlatby>, IShell
  {
    public const string TABLE_NAME = "HotelZpusobPlatby";
    public const string SqlToTextBuilderHeader = "ID;Nazev";
    public const int Nazev_MaxLength = 250;
    /// <summary>
    /// Backing field for Nazev. Assign through the property so the length check runs.
    /// </summary>
    protected string _strNazev;
    public override string DBTableName { get { return TABLE_NAME; } }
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
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        case "Nazev": Nazev = objValue as string; break;
      }
    }
    /// <summary>
    /// Only Nazev is always written. ID is added only when bSaveID is true.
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
        case "ID": ID = strValue.ToIntOrDefault(); break;
        // Import text is converted with ToStringFromExport, the counterpart of AddString in
        // SqlToTextBuilder.
        case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual string Nazev
    {
      get { return _strNazev; }
      set
      {
        Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }
    /// <summary>
    /// For an unsaved row (ID 0 or less) it returns an empty array without querying. Otherwise it
    /// loads every HotelRezervace whose ZpusobPlatbyID equals ID, on each get.
    /// </summary>
    public virtual HotelRezervace[] Kids_HotelRezervace
    {
      get { return ID > 0 ? DataSource.SelectWhereArray<HotelRezervace, int>(
            "ZpusobPlatbyID", ID, delegate(HotelRezervace a) { return a.ZpusobPlatbyID; }) : new HotelRezervace[]{}; }
    }

    /// <summary>
    /// Rows are matched by member name, not by number. Renaming a member separates existing rows
    /// from their type. The numbers run NN -1, Blokace 0, KartouGPWebpay 1, Proforma 2.
    /// </summary>
    public enum ETyp { NN = -1, Blokace, KartouGPWebpay, Proforma }
    /// <summary>
    /// Matches Nazev to a member name with exact, case-sensitive comparison. With no match it
    /// returns NN (-1), so callers must handle that value.
    /// </summary>
    public ETyp Typ
    {
      get
      {
        foreach (ETyp eTyp in Obj.GetEnumFields(typeof(ETyp)))
          if (eTyp.ToString() == Nazev)
            return eTyp;
        return ETyp.NN;
      }
    }
    /// <summary>
    /// Example: if Proforma has no row, the first lookup returns null and GenerateAll creates the
    /// missing rows. The second lookup then returns the new Proforma row.
    /// </summary>
    public static HotelZpusobPlatby GetZpusobPlatby(ETyp eTyp, IDataManager dataSource)
    {
      HotelZpusobPlatby platba = GetZpusobPlatbyInternal(eTyp, dataSource);
      if (platba != null) return platba;
      GenerateAll(dataSource);
      return GetZpusobPlatbyInternal(eTyp, dataSource);
    }
    /// <summary>
    /// Creates a row only for members with no existing row of that name, so repeated calls add no
    /// duplicates. Each new row is saved through UpdateSmart.
    /// </summary>
    private static void GenerateAll(IDataManager dataSource)
    {
      foreach (ETyp eTyp in Obj.GetEnumFields(typeof(ETyp)))
      {
        HotelZpusobPlatby platba = GetZpusobPlatbyInternal(eTyp, dataSource);
        if (platba == null)
        {
          platba = new HotelZpusobPlatby(dataSource);
          platba.Nazev = eTyp.ToString();
          platba.UpdateSmart();
        }
      }
    }
    /// <summary>
    /// Returns the first row whose Nazev equals the member name, or null when there is none.
    /// </summary>
    private static HotelZpusobPlatby GetZpusobPlatbyInternal(ETyp eTyp, IDataManager dataSource)
    {
      return dataSource.SelectWhereFirst<HotelZpusobPlatby, string>(
        "Nazev", eTyp.ToString(), delegate (HotelZpusobPlatby a) { return a.Nazev; });
    }

    public static ME.DataGridEx.GridFormatter GridFormat
    {
      get
      {
        ME.DataGridEx.GridFormatter f = new ME.DataGridEx.GridFormatter();
        // A single Nazev text column, 150 wide, headed "Název".
        f.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);

        return f;
      }
    }

    protected override bool IsEmptyRaw
    {
      get
      {
        // Emptiness depends only on Nazev. A row that has an ID but no Nazev counts as empty.
        return Nazev.IsEmpty();
      }
    }
    public override void CopyTo(HotelZpusobPlatby a)
    {
      CopyToEx(a);
      a.ID = ID;
      a.Nazev = Nazev;
    }
    public override bool Equals(HotelZpusobPlatby b) => EqualsDataEx(b);
    /// <summary>
    /// Nulls fail, then the base check runs, then ID and Nazev are compared. Nazev is compared with
    /// EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(HotelZpusobPlatby b)
    {
      if (b == null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!(ID == b.ID)) return false;
      else if (!Nazev.EqualsNotNull(b.Nazev)) return false;
      else return true;
    }
    public HotelZpusobPlatby(IDataManager dataSource) : base(dataSource) { }
  }
}
