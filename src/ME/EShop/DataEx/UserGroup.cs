/*
 * Stores a permission group: fourteen read and write flags, an admin flag and a name, mapped
 * one-to-one onto columns of the UserGroups table. Values enter from SQL readers through ReadFrom,
 * from loosely typed values through SetValue and from exported text through SetImportValue; they
 * leave through SaveToDict and through SqlToTextBuilder, whose field order follows its header.
 * Related users and protected-page links are loaded on demand by the group's ID, and ID 0 or less
 * means none. Static helpers find a group by name and keep exactly one admin group, with
 * EnsureAdmin calling GetAdministratorsGroup, then EnsureAdministratorsGroup, then
 * GetAdministratorsGroup again. CanWrite lets only admin-group members change groups, and Check
 * throws when a permission flag passed to it is false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx {
public class UserGroup : BaseDataObjectEx<UserGroup> {
    public const string TABLE_NAME = "UserGroups";

    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Columns are read by name, so their order in the result set does not matter; ReadFromFinish
    /// is called only after every field, including ID, has been assigned.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd) {
        AllowReadNastaveniVlastnostiProduktu = rd.GetBool("AllowReadNastaveniVlastnostiProduktu");
        AllowReadObjednavky = rd.GetBool("AllowReadObjednavky");
        AllowReadPages = rd.GetBool("AllowReadPages");
        AllowReadProducts = rd.GetBool("AllowReadProducts");
        AllowReadSecurity = rd.GetBool("AllowReadSecurity");
        AllowReadTemplates = rd.GetBool("AllowReadTemplates");
        AllowReadZakladniNastaveni = rd.GetBool("AllowReadZakladniNastaveni");
        AllowWriteNastaveniVlastnostiProduktu = rd.GetBool("AllowWriteNastaveniVlastnostiProduktu");
        AllowWriteObjednavky = rd.GetBool("AllowWriteObjednavky");
        AllowWritePages = rd.GetBool("AllowWritePages");
        AllowWriteProducts = rd.GetBool("AllowWriteProducts");
        AllowWriteSecurity = rd.GetBool("AllowWriteSecurity");
        AllowWriteTemplates = rd.GetBool("AllowWriteTemplates");
        AllowWriteZakladniNastaveni = rd.GetBool("AllowWriteZakladniNastaveni");
        ID = rd.GetInt32("ID");
        IsAdmin = rd.GetBool("IsAdmin");
        // Nazev is assigned through its property, so the length check also runs on names read from
        // the database.
        Nazev = rd.GetString("Nazev");
        ReadFromFinish();
    }

    /// <summary>
    /// Names not listed in the switch are ignored without error; a flag that cannot be converted
    /// falls back to false and an ID falls back to 0.
    /// </summary>
    public override void SetValue(string strName, object objValue) {
        switch (strName) {
        case "AllowReadNastaveniVlastnostiProduktu":
            AllowReadNastaveniVlastnostiProduktu = objValue.ToBoolOrDefault(false);
            break;
        case "AllowReadObjednavky":
            AllowReadObjednavky = objValue.ToBoolOrDefault(false);
            break;
        case "AllowReadPages":
            AllowReadPages = objValue.ToBoolOrDefault(false);
            break;
        case "AllowReadProducts":
            AllowReadProducts = objValue.ToBoolOrDefault(false);
            break;
        case "AllowReadSecurity":
            AllowReadSecurity = objValue.ToBoolOrDefault(false);
            break;
        case "AllowReadTemplates":
            AllowReadTemplates = objValue.ToBoolOrDefault(false);
            break;
        case "AllowReadZakladniNastaveni":
            AllowReadZakladniNastaveni = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteNastaveniVlastnostiProduktu":
            AllowWriteNastaveniVlastnostiProduktu = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteObjednavky":
            AllowWriteObjednavky = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWritePages":
            AllowWritePages = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteProducts":
            AllowWriteProducts = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteSecurity":
            AllowWriteSecurity = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteTemplates":
            AllowWriteTemplates = objValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteZakladniNastaveni":
            AllowWriteZakladniNastaveni = objValue.ToBoolOrDefault(false);
            break;
        case "ID":
            ID = objValue.ToIntOrDefault(0);
            break;
        case "IsAdmin":
            IsAdmin = objValue.ToBoolOrDefault(false);
            break;
        case "Nazev":
            // A value that is not a string sets Nazev to null.
            Nazev = objValue as string;
            break;
        }
    }

    /// <summary>
    /// Keys are the column names from DATA_MEMBER_NAMES; Nazev is written as it stands, so a null
    /// name is passed on as null.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
        dict["AllowReadNastaveniVlastnostiProduktu"] = AllowReadNastaveniVlastnostiProduktu;
        dict["AllowReadObjednavky"] = AllowReadObjednavky;
        dict["AllowReadPages"] = AllowReadPages;
        dict["AllowReadProducts"] = AllowReadProducts;
        dict["AllowReadSecurity"] = AllowReadSecurity;
        dict["AllowReadTemplates"] = AllowReadTemplates;
        dict["AllowReadZakladniNastaveni"] = AllowReadZakladniNastaveni;
        dict["AllowWriteNastaveniVlastnostiProduktu"] = AllowWriteNastaveniVlastnostiProduktu;
        dict["AllowWriteObjednavky"] = AllowWriteObjednavky;
        dict["AllowWritePages"] = AllowWritePages;
        dict["AllowWriteProducts"] = AllowWriteProducts;
        dict["AllowWriteSecurity"] = AllowWriteSecurity;
        dict["AllowWriteTemplates"] = AllowWriteTemplates;
        dict["AllowWriteZakladniNastaveni"] = AllowWriteZakladniNastaveni;
        dict["IsAdmin"] = IsAdmin;
        dict["Nazev"] = Nazev;
        // When bSaveID is false the dictionary gets no ID key at all, rather than an ID of 0.
        if(bSaveID) dict["ID"] = ID;
    }

    /// <summary>
    /// Field order must match SqlToTextBuilder and DATA_MEMBER_NAMES, or exported columns shift
    /// against this header.
    /// </summary>
    public const string SqlToTextBuilderHeader = "AllowReadNastaveniVlastnostiProduktu;AllowReadObjednavky;AllowReadPages;AllowReadProducts;AllowReadSecurity;AllowReadTemplates;AllowReadZakladniNastaveni;AllowWriteNastaveniVlastnostiProduktu;AllowWriteObjednavky;AllowWritePages;AllowWriteProducts;AllowWriteSecurity;AllowWriteTemplates;AllowWriteZakladniNastaveni;ID;IsAdmin;Nazev";

    /// <summary>
    /// Appends one field per column in exactly the order of SqlToTextBuilderHeader: ID goes through
    /// AddInt, Nazev through AddString and every other column through AddBool.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
        Utils.AddBool(rd["AllowReadNastaveniVlastnostiProduktu"], sb);
        Utils.AddBool(rd["AllowReadObjednavky"], sb);
        Utils.AddBool(rd["AllowReadPages"], sb);
        Utils.AddBool(rd["AllowReadProducts"], sb);
        Utils.AddBool(rd["AllowReadSecurity"], sb);
        Utils.AddBool(rd["AllowReadTemplates"], sb);
        Utils.AddBool(rd["AllowReadZakladniNastaveni"], sb);
        Utils.AddBool(rd["AllowWriteNastaveniVlastnostiProduktu"], sb);
        Utils.AddBool(rd["AllowWriteObjednavky"], sb);
        Utils.AddBool(rd["AllowWritePages"], sb);
        Utils.AddBool(rd["AllowWriteProducts"], sb);
        Utils.AddBool(rd["AllowWriteSecurity"], sb);
        Utils.AddBool(rd["AllowWriteTemplates"], sb);
        Utils.AddBool(rd["AllowWriteZakladniNastaveni"], sb);
        Utils.AddInt(rd["ID"], sb);
        Utils.AddBool(rd["IsAdmin"], sb);
        Utils.AddString(rd["Nazev"], sb);
    }

    /// <summary>
    /// Does the same job as SetValue, but for text: values that cannot be parsed become false for
    /// flags and 0 for ID, and unknown names are ignored.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
        switch (strName) {
        case "AllowReadNastaveniVlastnostiProduktu":
            AllowReadNastaveniVlastnostiProduktu = strValue.ToBoolOrDefault(false);
            break;
        case "AllowReadObjednavky":
            AllowReadObjednavky = strValue.ToBoolOrDefault(false);
            break;
        case "AllowReadPages":
            AllowReadPages = strValue.ToBoolOrDefault(false);
            break;
        case "AllowReadProducts":
            AllowReadProducts = strValue.ToBoolOrDefault(false);
            break;
        case "AllowReadSecurity":
            AllowReadSecurity = strValue.ToBoolOrDefault(false);
            break;
        case "AllowReadTemplates":
            AllowReadTemplates = strValue.ToBoolOrDefault(false);
            break;
        case "AllowReadZakladniNastaveni":
            AllowReadZakladniNastaveni = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteNastaveniVlastnostiProduktu":
            AllowWriteNastaveniVlastnostiProduktu = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteObjednavky":
            AllowWriteObjednavky = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWritePages":
            AllowWritePages = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteProducts":
            AllowWriteProducts = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteSecurity":
            AllowWriteSecurity = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteTemplates":
            AllowWriteTemplates = strValue.ToBoolOrDefault(false);
            break;
        case "AllowWriteZakladniNastaveni":
            AllowWriteZakladniNastaveni = strValue.ToBoolOrDefault(false);
            break;
        case "ID":
            ID = strValue.ToIntOrDefault(0);
            break;
        case "IsAdmin":
            IsAdmin = strValue.ToBoolOrDefault(false);
            break;
        case "Nazev":
            // Imported names go through ToStringFromExport, the counterpart of how
            // SqlToTextBuilder writes them.
            Nazev = Utils.ToStringFromExport(strValue);
            break;
        }
    }

    /// <summary>
    /// Lists the same seventeen columns in the same order as the export header; DataMemberNames
    /// returns this shared array rather than a copy.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[] { "AllowReadNastaveniVlastnostiProduktu", "AllowReadObjednavky", "AllowReadPages", "AllowReadProducts", "AllowReadSecurity", "AllowReadTemplates", "AllowReadZakladniNastaveni", "AllowWriteNastaveniVlastnostiProduktu", "AllowWriteObjednavky", "AllowWritePages", "AllowWriteProducts", "AllowWriteSecurity", "AllowWriteTemplates", "AllowWriteZakladniNastaveni", "ID", "IsAdmin", "Nazev" };
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public virtual bool AllowReadNastaveniVlastnostiProduktu { get; set; }
    public virtual bool AllowReadObjednavky { get; set; }
    public virtual bool AllowReadPages { get; set; }
    public virtual bool AllowReadProducts { get; set; }
    public virtual bool AllowReadSecurity { get; set; }
    public virtual bool AllowReadTemplates { get; set; }
    public virtual bool AllowReadZakladniNastaveni { get; set; }
    public virtual bool AllowWriteNastaveniVlastnostiProduktu { get; set; }
    public virtual bool AllowWriteObjednavky { get; set; }
    public virtual bool AllowWritePages { get; set; }
    public virtual bool AllowWriteProducts { get; set; }
    public virtual bool AllowWriteSecurity { get; set; }
    public virtual bool AllowWriteTemplates { get; set; }
    public virtual bool AllowWriteZakladniNastaveni { get; set; }
    public virtual bool IsAdmin { get; set; }
    /// <summary>
    /// The 150-character limit for Nazev that the setter passes to CheckLength.
    /// </summary>
    public const int Nazev_MaxLength = 150;
    protected string _strNazev;
    public virtual string Nazev {
        get => _strNazev;
        set {
            // The length check runs before the field is set, so a name over 150 characters leaves
            // the old name in place.
            Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
            _strNazev = value;
        }
    }

    /// <summary>
    /// Loads the group whose ID equals this group's own ID, so for a saved group it returns a fresh
    /// copy of itself from the data source; assigning a group copies its ID, and assigning null
    /// sets ID to 0.
    /// </summary>
    public virtual UserGroup ID_Ref {
        get => DataSource.SelectByID<UserGroup>(ID);
        set => ID = value?.ID ?? 0;
    }

    public virtual ChranenaSekcePageUserGroup[] Kids_ChranenaSekcePageUserGroup {
        // A group not yet saved (ID 0 or less) has no children, so an empty array is returned
        // without querying.
        get => ID > 0 ? DataSource.SelectWhereArray("UserGroupID", ID, (ChranenaSekcePageUserGroup a) => a.UserGroupID) : new ChranenaSekcePageUserGroup[] { };
    }

    /// <summary>
    /// Users whose UserGroupID equals this group's ID; like the other child lists, an unsaved group
    /// gets an empty array and no query is made.
    /// </summary>
    public virtual User[] Kids_Users {
        get => ID > 0 ? DataSource.SelectWhereArray("UserGroupID", ID, (User a) => a.UserGroupID) : new User[] { };
    }

    /// <summary>
    /// Selects groups by their own ID, so for a saved group this yields at most the group itself.
    /// </summary>
    public virtual UserGroup[] Kids_UserGroups {
        get => ID > 0 ? DataSource.SelectWhereArray("ID", ID, (UserGroup a) => a.ID) : new UserGroup[] { };
    }

    /// <summary>
    /// ID is not part of this test, so a saved group whose flags and name are all empty still
    /// counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw {
        get {
            return
                AllowReadNastaveniVlastnostiProduktu.IsEmpty() &&
                AllowReadObjednavky.IsEmpty() &&
                AllowReadPages.IsEmpty() &&
                AllowReadProducts.IsEmpty() &&
                AllowReadSecurity.IsEmpty() &&
                AllowReadTemplates.IsEmpty() &&
                AllowReadZakladniNastaveni.IsEmpty() &&
                AllowWriteNastaveniVlastnostiProduktu.IsEmpty() &&
                AllowWriteObjednavky.IsEmpty() &&
                AllowWritePages.IsEmpty() &&
                AllowWriteProducts.IsEmpty() &&
                AllowWriteSecurity.IsEmpty() &&
                AllowWriteTemplates.IsEmpty() &&
                AllowWriteZakladniNastaveni.IsEmpty() &&
                IsAdmin.IsEmpty() &&
                Nazev.IsEmpty();
        }
    }

    /// <summary>
    /// CopyToEx runs before the fields are copied; Nazev goes through the target's setter, so the
    /// length check runs on the copy as well.
    /// </summary>
    public override void CopyTo(UserGroup a) {
        CopyToEx(a);
        a.AllowReadNastaveniVlastnostiProduktu = AllowReadNastaveniVlastnostiProduktu;
        a.AllowReadObjednavky = AllowReadObjednavky;
        a.AllowReadPages = AllowReadPages;
        a.AllowReadProducts = AllowReadProducts;
        a.AllowReadSecurity = AllowReadSecurity;
        a.AllowReadTemplates = AllowReadTemplates;
        a.AllowReadZakladniNastaveni = AllowReadZakladniNastaveni;
        a.AllowWriteNastaveniVlastnostiProduktu = AllowWriteNastaveniVlastnostiProduktu;
        a.AllowWriteObjednavky = AllowWriteObjednavky;
        a.AllowWritePages = AllowWritePages;
        a.AllowWriteProducts = AllowWriteProducts;
        a.AllowWriteSecurity = AllowWriteSecurity;
        a.AllowWriteTemplates = AllowWriteTemplates;
        a.AllowWriteZakladniNastaveni = AllowWriteZakladniNastaveni;
        a.ID = ID;
        a.IsAdmin = IsAdmin;
        a.Nazev = Nazev;
    }

    /// <summary>
    /// Equality is the full data comparison, so two groups that differ only in ID are not equal.
    /// </summary>
    public override bool Equals(UserGroup b) => EqualsDataEx(b);

    /// <summary>
    /// Checks null first, then the shared EqualsEx comparison, then every field in column order,
    /// and returns false at the first difference.
    /// </summary>
    public override bool EqualsDataEx(UserGroup b) {
        if(b == null) return false;
        else if(!EqualsEx(b)) return false;
        if(AllowReadNastaveniVlastnostiProduktu != b.AllowReadNastaveniVlastnostiProduktu) return false;
        if(AllowReadObjednavky != b.AllowReadObjednavky) return false;
        if(AllowReadPages != b.AllowReadPages) return false;
        if(AllowReadProducts != b.AllowReadProducts) return false;
        if(AllowReadSecurity != b.AllowReadSecurity) return false;
        if(AllowReadTemplates != b.AllowReadTemplates) return false;
        if(AllowReadZakladniNastaveni != b.AllowReadZakladniNastaveni) return false;
        if(AllowWriteNastaveniVlastnostiProduktu != b.AllowWriteNastaveniVlastnostiProduktu) return false;
        if(AllowWriteObjednavky != b.AllowWriteObjednavky) return false;
        if(AllowWritePages != b.AllowWritePages) return false;
        if(AllowWriteProducts != b.AllowWriteProducts) return false;
        if(AllowWriteSecurity != b.AllowWriteSecurity) return false;
        if(AllowWriteTemplates != b.AllowWriteTemplates) return false;
        if(AllowWriteZakladniNastaveni != b.AllowWriteZakladniNastaveni) return false;
        if(ID != b.ID) return false;
        if(IsAdmin != b.IsAdmin) return false;
        // Names are compared with EqualsNotNull, unlike the plain comparisons used for the flags
        // above.
        if(!Nazev.EqualsNotNull(b.Nazev)) return false;
        return true;
    }

    /// <summary>
    /// Resolves the default group by its fixed name, so renaming that group makes this return null.
    /// </summary>
    public static UserGroup DefaultGroup(IDataManager dataSource) {
        return FindByName("uživatelé", dataSource);
    }

    /// <summary>
    /// Returns a group only when exactly one has this name; no match and duplicate names both give
    /// null.
    /// </summary>
    public static UserGroup FindByName(string strUserGroup, IDataManager dataSource) {
        // Queries on the Nazev column and returns the whole result set, so the caller can tell no
        // match from several matches.
        UserGroup[] arrUsers = dataSource.SelectWhereArray("Nazev", strUserGroup, (UserGroup a) => a.Nazev);
        if(arrUsers.Length == 1) return arrUsers[0];
        else return null;
    }

    /// <summary>
    /// Another name for Kids_Users; each read runs the query again, and an unsaved group gives an
    /// empty array.
    /// </summary>
    public User[] Users {
        get {
            return Kids_Users;
        }
    }

    /// <summary>
    /// The data source passed in is the one used for every lookup here, including the child lists,
    /// CanWrite and ID_Ref.
    /// </summary>
    public UserGroup(IDataManager dataSource) : base(dataSource) { }

    /// <summary>
    /// Only members of an admin group may change groups; with no current group this is false.
    /// </summary>
    public override bool CanWrite() => DataSource.Status.CurrentUserGroup?.IsAdmin ?? false;

    /// <summary>
    /// Throws when the right passed in is false; the message reports a missing read right whichever
    /// flag was checked.
    /// </summary>
    public void Check(bool bAllows, Type type) {
        // Concatenating a null Nazev gives an empty name inside the quotes, so the message is
        // still built.
        if(!bAllows ) {
            throw new System.UnauthorizedAccessException("Uživatel ze skupiny \"" + Nazev + "\" nemá právo číst objekt typu " + type.Name);
        }
    }

    /// <summary>
    /// After creating the group the lookup is repeated, so a failed insert is reported here instead
    /// of returning silently.
    /// </summary>
    public static void EnsureAdmin(IDataManager dataSource) {
        // This first lookup already throws when two or more admin groups exist, so nothing is
        // created in that case.
        UserGroup group = GetAdministratorsGroup(dataSource);
        if(group == null) {
            EnsureAdministratorsGroup(dataSource);
            group = GetAdministratorsGroup(dataSource);
            // Reached only if the insert left no single admin group behind; the exception is
            // thrown and no fallback is tried.
            if(group == null) throw new System.Exception("Vnitřní chyba: EnsureAdmin");
        }
    }

    /// <summary>
    /// Exactly one admin group is expected: none returns null, and two or more throw rather than
    /// picking one.
    /// </summary>
    private static UserGroup GetAdministratorsGroup(IDataManager dataSource) {
        // Every group with IsAdmin set counts, whatever its name or other flags.
        var arrAdminGroup = dataSource.SelectWhereArray("IsAdmin", true, (UserGroup a) => a.IsAdmin);
        switch (arrAdminGroup.Length) {
        case 0: return null;
        case 1: return arrAdminGroup[0];
        // Two or more admin groups are treated as an error rather than resolved by picking one.
        default: throw User.CreateException("Too wide admin group");
        }
    }

    /// <summary>
    /// Does nothing when an admin group already exists, so calling it repeatedly never adds a
    /// second admin group.
    /// </summary>
    public static void EnsureAdministratorsGroup(IDataManager dataSource) {
        // Because this lookup throws on duplicates, this method can fail before inserting when the
        // table already holds several admin groups.
        UserGroup group = GetAdministratorsGroup(dataSource);
        if(group != null) return;

        // The seeded group gets every read and write right plus IsAdmin, so its members pass every
        // CanWrite check in this file.
        group = new UserGroup(dataSource) {
            AllowReadZakladniNastaveni = true,
            AllowReadNastaveniVlastnostiProduktu = true,
            AllowReadObjednavky = true,
            AllowReadPages = true,
            AllowReadProducts = true,
            AllowReadSecurity = true,
            AllowReadTemplates = true,
            AllowWriteZakladniNastaveni = true,
            AllowWriteNastaveniVlastnostiProduktu = true,
            AllowWriteObjednavky = true,
            AllowWritePages = true,
            AllowWriteProducts = true,
            AllowWriteSecurity = true,
            AllowWriteTemplates = true,
            IsAdmin = true,
            Nazev = "administrátoři"
        };
        // Insert is the only write made; the new group is not returned, so callers look it up
        // again, as EnsureAdmin does.
        group.Insert();
    }
}
}
