/*
 * Maps one row of the UrlOdkazy table: a named link from one Url (UrlMasterID) to another
 * (UrlTargetID), placed in a UrlOdkazSkupina and carrying the OtevritVNovemOkne flag. Reading,
 * value setting, import, export and saving all cover the same six columns, and every path that
 * sets Nazev goes through its length-checked setter. Static helpers find links by master and
 * target, optionally narrowed to one group, and create a link when it is missing. Display helpers
 * read through UrlTarget, and FillDataGridView lays the links out as grid rows.
 */
using FentaNex.Data.Sql;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.RemoteSql.Strategy;
using ME.EShop.Common;
using ME.DataGridEx;

namespace ME.EShop.DataEx;

public class UrlOdkaz : BaseDataObjectEx<UrlOdkaz>,IHasJoinedMaster<Url>,IHasJoinedTarget<Url>
{
    public override string DBTableName => TABLE_NAME;

    public const string TABLE_NAME = "UrlOdkazy";

    // @import-columns@:ID;Nazev;OtevritVNovemOkne;SkupinaOdkazuID;UrlMasterID;UrlTargetID
    // @import-assign-values@

    public override void ReadFrom(SqlDataReader rd) {
        ID = rd.GetInt32("ID");
        Nazev = rd.GetString("Nazev");
        OtevritVNovemOkne = rd.GetBool("OtevritVNovemOkne");
        SkupinaOdkazuID = rd.GetInt32("SkupinaOdkazuID");
        UrlMasterID = rd.GetInt32("UrlMasterID");
        UrlTargetID = rd.GetInt32("UrlTargetID");

        ReadFromFinish();
    }

    public override void SetValue(string strName,object objValue) {
        switch (strName) {
            case "ID": ID = objValue.ToIntOrDefault(); break;
            // A value that is not a string, including a boxed number, becomes null through the as
            // cast.
            case "Nazev": Nazev = objValue as string; break;
            case "OtevritVNovemOkne": OtevritVNovemOkne = objValue.ToBoolOrDefault(); break;
            case "SkupinaOdkazuID": SkupinaOdkazuID = objValue.ToIntOrDefault(); break;
            case "UrlMasterID": UrlMasterID = objValue.ToIntOrDefault(); break;
            case "UrlTargetID": UrlTargetID = objValue.ToIntOrDefault(); break;
        }
    }

    /// <summary>
    /// Nazev and the flag are written as they are, the three reference IDs pass through
    /// NullifyZero, and ID is added only when bSaveID is set.
    /// </summary>
    public override void SaveToDict(IDictionary<string,object> dict,bool bSaveID) {
        dict["Nazev"] = Nazev;
        dict["OtevritVNovemOkne"] = OtevritVNovemOkne;
        dict["SkupinaOdkazuID"] = SkupinaOdkazuID.NullifyZero();
        dict["UrlMasterID"] = UrlMasterID.NullifyZero();
        dict["UrlTargetID"] = UrlTargetID.NullifyZero();

        if (bSaveID) dict["ID"] = ID;
    }

    public const string SqlToTextBuilderHeader = "ID;Nazev;OtevritVNovemOkne;SkupinaOdkazuID;UrlMasterID;UrlTargetID";
    /// <summary>
    /// The write order must match SqlToTextBuilderHeader, with one call per header name.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb) {
        Utils.AddInt(rd["ID"],sb);
        Utils.AddString(rd["Nazev"],sb);
        Utils.AddBool(rd["OtevritVNovemOkne"],sb);
        Utils.AddInt(rd["SkupinaOdkazuID"],sb);
        Utils.AddInt(rd["UrlMasterID"],sb);
        Utils.AddInt(rd["UrlTargetID"],sb);
    }

    public override void SetImportValue(string strName, string strValue) {
        switch (strName) {
            case "ID": ID = strValue.ToIntOrDefault(); break;
            case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
            case "OtevritVNovemOkne": OtevritVNovemOkne = strValue.ToBoolOrDefault(); break;
            case "SkupinaOdkazuID": SkupinaOdkazuID = strValue.ToIntOrDefault(); break;
            case "UrlMasterID": UrlMasterID = strValue.ToIntOrDefault(); break;
            case "UrlTargetID": UrlTargetID = strValue.ToIntOrDefault(); break;
        }
    }

    public const int Nazev_MaxLength=250;
    protected string _strNazev;


    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev", "OtevritVNovemOkne", "SkupinaOdkazuID", "UrlMasterID", "UrlTargetID" };
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    /// <summary>
    /// CheckLength runs against Nazev_MaxLength before the field is assigned, and ReadFrom,
    /// SetValue, SetImportValue and CopyTo all pass through this setter.
    /// </summary>
    public virtual string Nazev { 
        get => _strNazev;
        set {
            Utils__.CheckLength(value,nameof(Nazev),Nazev_MaxLength);
            _strNazev=value;
        }
    }

    public virtual bool OtevritVNovemOkne { get; set; }
    public virtual int SkupinaOdkazuID { get; set; }
    public virtual int UrlMasterID { get; set; }
    public virtual int UrlTargetID { get; set; }

    public virtual UrlOdkazSkupina SkupinaOdkazu { 
        get => DataSource.SelectByID<UrlOdkazSkupina>(SkupinaOdkazuID);
        set => SkupinaOdkazuID= value?.ID??0; 
    }

    public virtual Url UrlMaster { 
        // Resolved through DataSource on each access, and assigning null clears the ID to 0.
        get => DataSource.SelectByID<Url>(UrlMasterID);
        set => UrlMasterID= value?.ID??0; 
    }

    public virtual Url UrlTarget { 
        get => DataSource.SelectByID<Url>(UrlTargetID);
        set => UrlTargetID= value?.ID??0; 
    }

    protected override bool IsEmptyRaw =>
            Nazev.IsEmpty() &&
            OtevritVNovemOkne.IsEmpty() &&
            SkupinaOdkazuID.IsEmpty() &&
            UrlMasterID.IsEmpty() &&
            UrlTargetID.IsEmpty();

    public override void CopyTo(UrlOdkaz a) {
        CopyToEx(a);
        a.ID = this.ID;
        a.Nazev = this.Nazev;
        a.OtevritVNovemOkne = this.OtevritVNovemOkne;
        a.SkupinaOdkazuID = this.SkupinaOdkazuID;
        a.UrlMasterID = this.UrlMasterID;
        a.UrlTargetID = this.UrlTargetID;
    }

    public override bool Equals(UrlOdkaz b) => EqualsDataEx(b);
    public override bool EqualsDataEx(UrlOdkaz b) {
        if (b == null) return false;
        if (!EqualsEx(b)) return false;

        if (ID != b.ID) return false;
        if (!Nazev.EqualsNotNull(b.Nazev)) return false;
        if (OtevritVNovemOkne != b.OtevritVNovemOkne) return false;
        if (SkupinaOdkazuID != b.SkupinaOdkazuID) return false;
        if (UrlMasterID != b.UrlMasterID) return false;
        if (UrlTargetID != b.UrlTargetID) return false;

        return true;
    }

    /// <summary>
    /// Both joined properties route through the UrlMaster and UrlTarget setters, so only the stored
    /// IDs change.
    /// </summary>
    public Url JoinedMaster { 
        get => UrlMaster; 
        set=> UrlMaster=value;
    }
    public Url JoinedTarget {
        get => UrlTarget;
        set => UrlTarget=value;
    }
    
    /// <summary>
    /// The new link takes its data source from urlMaster, and its three references are stored as
    /// IDs through their setters before UpdateSmart saves it.
    /// </summary>
    public static UrlOdkaz RegisterUrlOdkazFromTo(Url urlMaster,Url urlTarget,UrlOdkazSkupina skupina) {
        var dataSource = urlMaster.DataSource;

        var odkaz= FindUrlOdkazFromTo(urlMaster, urlTarget, skupina);

        if (odkaz == null) {
            odkaz = new UrlOdkaz(dataSource) { UrlMaster = urlMaster, UrlTarget = urlTarget, SkupinaOdkazu = skupina };
            odkaz.UpdateSmart();
        }

        return odkaz;
    }

    public static UrlOdkaz FindUrlOdkazFromTo(Url urlMaster,Url urlTarget,UrlOdkazSkupina skupina) {
        // Narrows the master-to-target links to the first one whose group ID equals skupina.ID, or
        // null if there is none.
        return FindUrlOdkazyFromTo(urlMaster, urlTarget).Where(a => a.SkupinaOdkazuID == skupina.ID).FirstOrDefault();
    }

    public static UrlOdkaz[] FindUrlOdkazyFromTo(Url urlMaster,Url urlTarget) {
        // Queries every link whose UrlMasterID is the master's ID, then filters on the target ID
        // in memory, and the array is empty when nothing matches.
        return urlMaster.DataSource.SelectWhere<UrlOdkaz, int>(nameof(UrlMasterID), urlMaster.ID, a => a.UrlMasterID).Where(a => a.UrlTargetID == urlTarget.ID).ToArray();
    }

    public string URL { 
        get {
            // Loads the target Url on each read and returns its URL.
            return UrlTarget.URL;
        }
    }
    public virtual string TextDoOdkazuSure { 
        get {
            // Nazev takes precedence when IsNotEmptyTrim accepts it, and otherwise the target Url
            // supplies the text.
            if (Nazev.IsNotEmptyTrim()) return Nazev;

            return UrlTarget.TextDoOdkazuSure;
        }
    }

    public static void FillDataGridView(UrlOdkaz[] arrOdkazy,DataGridView dataGrid) {
        // Columns are added between EnterDesignMode and FinishDesignMode, and rows are filled only
        // after that.
        dataGrid.EnterDesignMode();

        dataGrid.AddTextColumn("Název",120);
        dataGrid.AddTextColumn("Typ odkazu",120);
        dataGrid.AddTextColumn("URL",120);
        dataGrid.AddTextColumn("Skupina",120);
        // The last column holds the UrlOdkaz object itself, which matches the last value passed to
        // AddRow.
        dataGrid.AddObjectColumn(typeof(UrlOdkaz));

        dataGrid.FinishDesignMode();


        // Values follow the column order, and each row reads UrlTarget twice and SkupinaOdkazu
        // once through the data source.
        foreach (var a in arrOdkazy) dataGrid.AddRow(a.Nazev,a.UrlTarget.UrlTyp.NazevDoComba,a.UrlTarget.URL,a.SkupinaOdkazu.Nazev,a);
    }

    public UrlOdkaz(IDataManager dataSource) : base(dataSource) { }

    
    public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth) => strategy.AddDeleteObjectID(DBTableName, ID, nDepth);
}
