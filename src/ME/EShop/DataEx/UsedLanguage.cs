/*
 * Maps rows of the UsedLanguages table to objects that pair a language with a display order, and
 * supplies the per-field read, set, import, export, copy and compare hooks that its base class
 * calls. The static helpers keep only rows whose language may be used, give rows with order 0 a
 * value past the end, and sort by order. Language lists, IsAllowed and LanguagesCurrentFirst all
 * build on that sorted list. CheckMe adds one row for the "cz" language when the table has no
 * rows. CanWrite allows writes only for an admin user group.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx {
public class UsedLanguage : BaseDataObjectEx<UsedLanguage>, IHasPoradi {
    public const string TABLE_NAME = "UsedLanguages";

    public override string DBTableName => TABLE_NAME;

    public override void ReadFrom(SqlDataReader rd) {
        ID = rd.GetInt32("ID");
        LanguageID = rd.GetInt32("LanguageID");
        Poradi = rd.GetInt32("Poradi");
        ReadFromFinish();
    }

    public override void SetValue(string strName, object objValue) {
        switch (strName) {
        case "ID":
            ID = objValue.ToIntOrDefault(0);
            break;
        case "LanguageID":
            LanguageID = objValue.ToIntOrDefault(0);
            break;
        case "Poradi":
            Poradi = objValue.ToIntOrDefault(0);
            break;
        }
    }

    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
        // ID is written only when the caller asks for it, so callers can pass false when the key
        // comes from elsewhere.
        dict["LanguageID"] = LanguageID.NullifyZero();
        dict["Poradi"] = Poradi;
        if(bSaveID) dict["ID"] = ID;
    }

    public const string SqlToTextBuilderHeader = "ID;LanguageID;Poradi";

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
        Utils.AddInt(rd["ID"], sb);
        Utils.AddInt(rd["LanguageID"], sb);
        Utils.AddInt(rd["Poradi"], sb);
    }

    public override void SetImportValue(string strName, string strValue) {
        switch (strName) {
        case "ID":
            ID = strValue.ToIntOrDefault(0);
            break;
        case "LanguageID":
            LanguageID = strValue.ToIntOrDefault(0);
            break;
        case "Poradi":
            Poradi = strValue.ToIntOrDefault(0);
            break;
        }
    }

    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "LanguageID", "Poradi" };
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public virtual int LanguageID { get; set; }
    public virtual int Poradi { get; set; }

    public virtual Language Language {
        // The getter runs a fresh SelectByID on every read. The setter stores 0 when given null.
        get => DataSource.SelectByID<Language>(LanguageID);
        set => LanguageID = value?.ID ?? 0;
    }

    /// <summary>
    /// ID is left out, so a row with an ID but no language and no order still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw {
        get {
            return
                LanguageID.IsEmpty() &&
                Poradi.IsEmpty();
        }
    }

    public override void CopyTo(UsedLanguage a) {
        CopyToEx(a);
        a.ID = ID;
        a.LanguageID = LanguageID;
        a.Poradi = Poradi;
    }

    public override bool Equals(UsedLanguage b) => EqualsDataEx(b);

    /// <summary>
    /// The ID is compared along with the base fields, so two rows with the same content but
    /// different IDs are not equal.
    /// </summary>
    public override bool EqualsDataEx(UsedLanguage b) {
        if(b == null) return false;
        else if(!EqualsEx(b)) return false;
        if(ID != b.ID) return false;
        if(LanguageID != b.LanguageID) return false;
        if(Poradi != b.Poradi) return false;
        return true;
    }

    public static UsedLanguage[] UsedLanguages(IDataManager dataSource) =>
        dataSource.SelectAll<UsedLanguage>().Where(a => a.CanBeUsed).ToArray();

    /// <summary>
    /// Without the module flag, only the default language's row passes the filter.
    /// </summary>
    public bool CanBeUsed => DataSource.Status.Modules.MaCizojazycneVerze || Language.IsDefaultLanguage;

    public static bool IsAllowed(Language lang) {
        // Throws when either the language or its DataSource is null.
        if(lang?.DataSource == null) throw new ArgumentNullException();
        return Languages(lang.DataSource).Any(a => a.ID == lang.ID);
    }

    public static IEnumerable<Language> Languages(IDataManager dataSource) =>
        UsedLanguagesSorted(dataSource).Select(a => a.Language);

    public static UsedLanguage[] UsedLanguagesSorted(IDataManager dataSource) {
        // patch starych jazyku
        var arrUsedLang = UsedLanguages(dataSource);
        // Rows with order 0 get the array length plus their LanguageID. For example, with 3 rows
        // and LanguageID 5, the order becomes 8, which places it after small explicit orders. Only
        // these in-memory objects change; nothing here saves them.
        arrUsedLang.Where(a => a.Poradi == 0).ForEach(a => a.Poradi = arrUsedLang.Length + a.LanguageID);

        arrUsedLang = arrUsedLang.GetSortAsc(lang => lang.Poradi).ToArray();
        return arrUsedLang;
    }

    public static IEnumerable<Language> LanguagesCurrentFirst(IDataManager dataSource) {
        var langCurr = dataSource.Status.CurrentLanguage;
        // The current language always comes first, even if it is not in the used list. The rest
        // are filtered by ID so it does not appear twice.
        yield return langCurr;

        foreach(var lang in Languages(dataSource).Where(a => a.ID != langCurr.ID)) yield return lang;
    }

    public static void CheckMe(IDataManager dataSource) {
        UsedLanguage[] used = dataSource.SelectAll<UsedLanguage>().ToArray();
        // Checks all rows, not only usable ones, so a table whose rows are all filtered out by
        // CanBeUsed is left as is.
        if(used.Length == 0) {
            Language cz = Language.FindByCode("cz", dataSource);
            UsedLanguage lang = new UsedLanguage(dataSource) { LanguageID = cz.ID, Poradi = 1 };
            lang.Insert();
        }
    }

    public static GridFormatter GridFormat {
        get {
            GridFormatter format = new GridFormatter();
            format.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);

            return format;
        }
    }

    // migratory
    public string CeskyNazev {
        get => Language?.CeskyNazev;
        // Sets the language by looking it up by name, which changes LanguageID, or sets it to 0 if
        // no language is found.
        set => Language = Language.FindByCeskyNazev(value, DataSource);
    }

    public UsedLanguage(IDataManager dataSource) : base(dataSource) { }

    public override bool CanWrite() => DataSource.Status.CurrentUserGroup?.IsAdmin ?? false;
}
}
