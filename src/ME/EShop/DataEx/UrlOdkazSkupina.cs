/*
 * Maps one row of the UrlOdkazySkupiny table, an ID and a length-checked Nazev, to and from SQL
 * readers, dictionaries, import strings and export text. Groups are found or created by Nazev, and
 * the UrlOdkaz rows that point at a group are read through Kids_UrlOdkazy. GetAll seeds a group
 * named Standard when the table has no rows.
 */
using FentaNex.Data.Sql;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx;

public class UrlOdkazSkupina : BaseDataObjectEx<UrlOdkazSkupina>
{
    public override string DBTableName => TABLE_NAME;

    public const string TABLE_NAME = "UrlOdkazySkupiny";

    // @import-columns@:ID;Nazev
    // @import-assign-values@

    public override void ReadFrom(SqlDataReader rd) {
        ID = rd.GetInt32("ID");
        Nazev = rd.GetString("Nazev");

        ReadFromFinish();
    }

    public override void SetValue(string strName,object objValue) {
        switch (strName) {
            case "ID": ID = objValue.ToIntOrDefault(); break;
            // A value that is not a string becomes null through the as cast.
            case "Nazev": Nazev = objValue as string; break;
        }
    }

    public override void SaveToDict(IDictionary<string,object> dict,bool bSaveID) {
        dict["Nazev"] = Nazev;

        if (bSaveID) dict["ID"] = ID;
    }

    public const string SqlToTextBuilderHeader = "ID;Nazev";
    public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb) {
        Utils.AddInt(rd["ID"],sb);
        Utils.AddString(rd["Nazev"],sb);
    }

    public override void SetImportValue(string strName, string strValue) {
        switch (strName) {
            case "ID": ID = strValue.ToIntOrDefault(); break;
            case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
        }
    }

    public const int Nazev_MaxLength=250;
    protected string _strNazev;


    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public virtual string Nazev { 
        get => _strNazev;
        set {
            // The value is checked against Nazev_MaxLength before it is stored.
            Utils__.CheckLength(value,nameof(Nazev),Nazev_MaxLength);
            _strNazev=value;
        }
    }

    /// <summary>
    /// A group with ID 0 or less has no saved row, so an empty array is returned without a query;
    /// otherwise the result is every UrlOdkaz whose SkupinaOdkazuID equals this ID.
    /// </summary>
    public virtual UrlOdkaz[] Kids_UrlOdkazy => ID > 0 ? DataSource.SelectWhereArray<UrlOdkaz,int>(nameof(UrlOdkaz.SkupinaOdkazuID), ID, a => a.SkupinaOdkazuID) : new UrlOdkaz[0];

    protected override bool IsEmptyRaw =>
            Nazev.IsEmpty();

    public override void CopyTo(UrlOdkazSkupina a) {
        CopyToEx(a);
        a.ID = this.ID;
        a.Nazev = this.Nazev;
    }

    public override bool Equals(UrlOdkazSkupina b) => EqualsDataEx(b);
    public override bool EqualsDataEx(UrlOdkazSkupina b) {
        if (b == null) return false;
        if (!EqualsEx(b)) return false;

        if (ID != b.ID) return false;
        if (!Nazev.EqualsNotNull(b.Nazev)) return false;

        return true;
    }

    public static UrlOdkazSkupina FindByNazev(string strNazev,IDataManager dataSource) {
        // Returns the first group whose Nazev matches strNazev through SelectWhere, or null.
        return dataSource.SelectWhere<UrlOdkazSkupina,string>(nameof(Nazev),strNazev,a=>a.Nazev).FirstOrDefault();
    }
    /// <summary>
    /// Find-or-create: a missing name is saved with UpdateSmart, so repeated calls with one name
    /// reuse the stored group.
    /// </summary>
    public static UrlOdkazSkupina RegisterByNazev(string strNazev,IDataManager dataSource) {
        var a= FindByNazev(strNazev, dataSource);
        if (a == null) {
            a = new UrlOdkazSkupina(dataSource) { Nazev = strNazev };
            a.UpdateSmart();
        }
        return a;
    }

    public static UrlOdkazSkupina[] GetAll(IDataManager dataSource) {
        var arr= dataSource.SelectAll<UrlOdkazSkupina>().ToArray();

        // An empty table gets a Standard group, and then GetAll runs again so the returned array
        // comes from a fresh read after the save.
        if (arr.Length == 0) {
            var a = new UrlOdkazSkupina(dataSource) { Nazev = "Standard" };
            a.UpdateSmart();

            return GetAll(dataSource);
        }

        return arr;
    }

    public UrlOdkazSkupina(IDataManager dataSource) : base(dataSource) { }

    
}
