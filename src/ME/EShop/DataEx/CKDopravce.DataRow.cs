/*
 * Maps one row of the CKDopravci table onto a CKDopravce object and back. ReadFrom fills the
 * properties from a SqlDataReader, SetValue and SetImportValue assign one named column from an
 * object or from imported text, and SaveToDict writes the columns into a dictionary for saving.
 * SqlToTextBuilder writes the same four columns in the order given by SqlToTextBuilderHeader. The
 * foreign-key IDs also back navigation properties that look up the related Cena, Firma and child
 * rows through DataSource on each access.
 */
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using FentaNex;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;

using ME.EShop.Data;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
  public partial class CKDopravce : BaseDataObjectEx<CKDopravce>
  {
    public const string TABLE_NAME = "CKDopravci";
    public override string DBTableName { get { return TABLE_NAME; } }

    #region ReadFrom, SetValue, SaveToDict

    public override void ReadFrom(SqlDataReader rd)
    {
      CenaZaSvozID = rd.GetInt32("CenaZaSvozID");
      FirmaID = rd.GetInt32("FirmaID");
      ID = rd.GetInt32("ID");
      PoznamkaVoucher = rd.GetString("PoznamkaVoucher");
      ReadFromFinish();
    }

    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        // Names that match no case fall through the switch and change nothing. Integer columns
        // fall back to 0 when the value cannot be converted.
        case "CenaZaSvozID": CenaZaSvozID = objValue.ToIntOrDefault(0); break;
        case "FirmaID": FirmaID = objValue.ToIntOrDefault(0); break;
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        case "PoznamkaVoucher": PoznamkaVoucher = objValue as string; break;
      }
    }

    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      // Zero keys go through NullifyZero, so an unset reference is stored differently from a real
      // ID. ID is written only when bSaveID is true.
      dict["CenaZaSvozID"] = CenaZaSvozID.NullifyZero(true);
      dict["FirmaID"] = FirmaID.NullifyZero(true);
      dict["PoznamkaVoucher"] = PoznamkaVoucher;
      if (bSaveID) dict["ID"] = ID;
    }

    #endregion
    #region SqlToText, SetImportValue

    /// <summary>
    /// The column order must match SqlToTextBuilderHeader, because that header names the fields of
    /// each written line.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["CenaZaSvozID"], sb);
      Utils.AddInt(rd["FirmaID"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["PoznamkaVoucher"], sb);
    }
    public const string SqlToTextBuilderHeader =
    "CenaZaSvozID;FirmaID;ID;PoznamkaVoucher";

    /// <summary>
    /// This is the counterpart of SqlToTextBuilder. The text comment is passed back through
    /// Utils.ToStringFromExport.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "CenaZaSvozID": CenaZaSvozID = strValue.ToIntOrDefault(0); break;
        case "FirmaID": FirmaID = strValue.ToIntOrDefault(0); break;
        case "ID": ID = strValue.ToIntOrDefault(0); break;
        case "PoznamkaVoucher": PoznamkaVoucher = Utils.ToStringFromExport(strValue); break;
      }
    }

    #endregion

    public const int PoznamkaVoucher_MaxLength = 4000;

    public static string[] DATA_MEMBER_NAMES = new string[] { "CenaZaSvozID", "FirmaID", "ID", "PoznamkaVoucher" };
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual int CenaZaSvozID { get; set; }
    public virtual int FirmaID { get; set; }
    protected string _strPoznamkaVoucher;
    public virtual string PoznamkaVoucher
    {
      get { return _strPoznamkaVoucher; }
      set
      {
        // The length is checked before the value is stored. This happens on every assignment,
        // including from ReadFrom, SetValue and imports.
        Utils__.CheckLength(value, "PoznamkaVoucher", PoznamkaVoucher_MaxLength);
        _strPoznamkaVoucher = value;
      }
    }
    public virtual Cena CenaZaSvoz
    {
      // Nothing is cached, so each get calls SelectByID again. Setting null stores 0.
      get { return DataSource.SelectByID<Cena>(CenaZaSvozID); }
      set { CenaZaSvozID = (value == null) ? 0 : value.ID; }
    }
    public virtual Firma Firma
    {
      get { return DataSource.SelectByID<Firma>(FirmaID); }
      set { FirmaID = (value == null) ? 0 : value.ID; }
    }
    public virtual CKHotel[] Kids_CKHotely
    {
      // Children are matched on their DopravceID. An object whose ID is 0 or less gets an empty
      // array without any query.
      get { return this.ID > 0 ? DataSource.SelectWhereArray<CKHotel, int>("DopravceID", this.ID, a => a.DopravceID) : new CKHotel[0]; }
    }
    public virtual CKRezervace[] Kids_CKRezervace
    {
      get { return this.ID > 0 ? DataSource.SelectWhereArray<CKRezervace, int>("DopravceID", this.ID, a => a.DopravceID) : new CKRezervace[0]; }
    }
    protected override bool IsEmptyRaw
    {
      get
      {
        // ID is left out of the test, so an object that has only an ID set still counts as empty.
        return
          CenaZaSvozID.IsEmpty() &&
          FirmaID.IsEmpty() &&
          PoznamkaVoucher.IsEmpty();
      }
    }
    public override void CopyTo(CKDopravce a)
    {
      this.CopyToEx(a);
      // ID is copied as well, so the copy points to the same row.
      a.CenaZaSvozID = this.CenaZaSvozID;
      a.FirmaID = this.FirmaID;
      a.ID = this.ID;
      a.PoznamkaVoucher = this.PoznamkaVoucher;
    }
    public override bool Equals(CKDopravce b) { return EqualsDataEx(b); }
    public override bool EqualsDataEx(CKDopravce b)
    {
      if (b == null) return false;
      // Base-level state is compared through EqualsEx before each column. Equals gives the same
      // result as EqualsDataEx.
      if (!EqualsEx(b)) return false;
      if (!(CenaZaSvozID == b.CenaZaSvozID)) return false;
      if (!(FirmaID == b.FirmaID)) return false;
      if (!(ID == b.ID)) return false;
      if (!(PoznamkaVoucher.EqualsNotNull(b.PoznamkaVoucher))) return false;

      return true;
    }
  }
}
