/*
 * Maps rows of the Users table to User objects and back. ReadFrom fills the properties from a
 * SqlDataReader. SetValue sets one named column from an object, and SetImportValue sets one from
 * exported text. SaveToDict writes the columns into a dictionary, and SqlToTextBuilder writes a
 * reader row as text in the order of SqlToTextBuilderHeader. String setters enforce the length
 * limits, the account named "admin" cannot be deleted or renamed, and related rows are loaded on
 * demand through DataSource by foreign key.
 */
using ME.EShop.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
  public partial class User : BaseDataObjectEx<User>
  {
    #region static
    public const string TABLE_NAME = "Users";
    /// <summary>
    /// Column order here, in DATA_MEMBER_NAMES and in the Utils.Add calls of SqlToTextBuilder is
    /// the same alphabetical order. A column added to one must be added to the others in the same
    /// position.
    /// </summary>
    public const string SqlToTextBuilderHeader = "AccountName;DatumVytvoreni;Email;ID;Popis;PwdHash;UserGroupID";
    public const int AccountName_MaxLength = 100;
    public const int Email_MaxLength = 250;
    public const int Popis_MaxLength = 250;
    public static string[] DATA_MEMBER_NAMES = new string[] { "AccountName", "DatumVytvoreni", "Email", "ID", "Popis", "PwdHash", "UserGroupID" };
    #endregion

    protected string _strAccountName;
    protected string _strEmail;
    protected string _strPopis;

    public User(IDataManager dataSource) : base(dataSource)
    {
    } // User

    public override string DBTableName => TABLE_NAME;

    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public override void CheckCanDelete()
    {
      if(AccountName == "admin")
        throw new ExceptionMessage("Uživatele \"admin\" nelze smazat.");
    }

    public override void Update()
    {
      // An object with ID 0 has no stored row to compare with, so the rename guard runs only for
      // IDs other than 0.
      if(ID != 0)
      {
        var si = StoredValue();
        // The guard fires only when the stored name was "admin" and the current name differs. For
        // example, "admin" to "root" throws, while "root" to "admin" passes this check.
        if(si.AccountName == "admin" && AccountName != "admin")
          throw new ExceptionMessage("Uživatele \"admin\" nelze přejmenovat.");
      }
      base.Update();
    }
    public static User FindUser(string strAccountName, IDataManager dataSource)
    {
      // Returns null when no row has that AccountName. KlientCheckCredentials turns that null into
      // an exception.
      return dataSource.SelectWhereArray<User, string>("AccountName", strAccountName, a => a.AccountName).FirstOrDefault();
    }

    public override void ReadFrom(SqlDataReader rd)
    {
      AccountName = rd.GetString("AccountName");
      DatumVytvoreni = rd.GetDateTime("DatumVytvoreni");
      Email = rd.GetString("Email");
      ID = rd.GetInt32("ID");
      Popis = rd.GetString("Popis");
      PwdHash = rd.GetBytes("PwdHash");
      UserGroupID = rd.GetInt32("UserGroupID");

      // Runs only after every column has been assigned.
      ReadFromFinish();
    }
    public override void SetValue(string strName, Object objValue)
    {
      // There is no default case, so an unknown column name is silently ignored. The "as string"
      // and "as byte[]" casts turn a value of any other type into null.
      switch(strName)
      {
        case "AccountName":
          AccountName = objValue as string;
          break;
        case "DatumVytvoreni":
          // Object values are converted with en-US culture here, while SetImportValue parses dates
          // from text with cs-CZ.
          DatumVytvoreni = objValue.ToDateTimeOrDefault(Culture.enUS);
          break;
        case "Email":
          Email = objValue as string;
          break;
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "Popis":
          Popis = objValue as string;
          break;
        case "PwdHash":
          PwdHash = objValue as byte[];
          break;
        case "UserGroupID":
          UserGroupID = objValue.ToIntOrDefault();
          break;
      }
    }

    public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
    {
      dict["AccountName"] = AccountName;
      dict["DatumVytvoreni"] = DatumVytvoreni;
      dict["Email"] = Email;
      dict["Popis"] = Popis;
      dict["PwdHash"] = PwdHash;
      // Only the foreign key goes through NullifyZero. ID is added only when bSaveID is true, so
      // the caller decides whether the key is part of the dictionary.
      dict["UserGroupID"] = UserGroupID.NullifyZero(true);
      if(bSaveID) dict["ID"] = ID;
    }

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddString(rd["AccountName"], sb);
      Utils.AddDateTime(rd["DatumVytvoreni"], sb);
      Utils.AddString(rd["Email"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["Popis"], sb);
      Utils.AddByteArray(rd["PwdHash"], sb);
      Utils.AddInt(rd["UserGroupID"], sb);
    }

    public override void SetImportValue(string strName, string strValue)
    {
      switch(strName)
      {
        case "AccountName":
          AccountName = Utils.ToStringFromExport(strValue);
          break;
        case "DatumVytvoreni":
          DatumVytvoreni = strValue.ToDateTimeOrDefault(Culture.csCZ);
          break;
        case "Email":
          Email = Utils.ToStringFromExport(strValue);
          break;
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "Popis":
          Popis = Utils.ToStringFromExport(strValue);
          break;
        case "PwdHash":
          // Exported text carries the hash as Base64, which is converted back to bytes here.
          PwdHash = Utils.ToByteArrayFromBase64(strValue);
          break;
        case "UserGroupID":
          UserGroupID = strValue.ToIntOrDefault();
          break;
      }
    }

    public virtual string AccountName
    {
      get => _strAccountName;
      set
      {
        // The length is checked against AccountName_MaxLength (100) before the field is assigned.
        // Email and Popis follow the same pattern with 250.
        Utils__.CheckLength(value, "AccountName", AccountName_MaxLength);
        _strAccountName = value;
      }
    }
    public virtual DateTime DatumVytvoreni { get; set; }
    public virtual string Email
    {
      get => _strEmail;
      set
      {
        Utils__.CheckLength(value, "Email", Email_MaxLength);
        _strEmail = value;
      }
    }
    public virtual string Popis
    {
      get => _strPopis;
      set
      {
        Utils__.CheckLength(value, "Popis", Popis_MaxLength);
        _strPopis = value;
      }
    }
    public virtual byte[] PwdHash { get; set; }
    public virtual int UserGroupID { get; set; }

    public virtual UserGroup UserGroup
    {
      // Each read queries DataSource afresh. Nothing is cached in this class.
      get => DataSource.SelectByID<UserGroup>(UserGroupID);
      // Assigning null stores 0.
      set => UserGroupID = value?.ID ?? 0;
    }

    /// <summary>
    /// For an unsaved object (ID 0 or negative), each Kids_ property returns an empty array without
    /// querying. Otherwise each access runs a new select on the named foreign-key column.
    /// </summary>
    public virtual CKRezervaceOznameni[] Kids_CKRezervaceOznameni =>
      ID > 0 ? DataSource.SelectWhereArray<CKRezervaceOznameni, int>("VystavilUserID", ID, a => a.VystavilUserID) : new CKRezervaceOznameni[0];
    public virtual Rezervace[] Kids_Rezervace =>
      ID > 0 ? DataSource.SelectWhereArray<Rezervace, int>("SchvalilUserID", ID, a => a.SchvalilUserID) : new Rezervace[0];
    public virtual Activity[] Kids_Activity =>
      ID > 0 ? DataSource.SelectWhereArray<Activity, int>("UserID", ID, a => a.UserID) : new Activity[0];
    public virtual DarkovyPoukaz[] Kids_DarkovyPoukaz =>
      ID > 0 ? DataSource.SelectWhereArray<DarkovyPoukaz, int>("VycerpalPracovnikID", ID, a => a.VycerpalPracovnikID) : new DarkovyPoukaz[0];
    public virtual FakturaOdeslana[] Kids_FakturyOdeslany =>
      ID > 0 ? DataSource.SelectWhereArray<FakturaOdeslana, int>("OdeslalUserID", ID, a => a.OdeslalUserID) : new FakturaOdeslana[0];
    public virtual PlatbaOdeslana[] Kids_PlatbyOdeslany =>
      ID > 0 ? DataSource.SelectWhereArray<PlatbaOdeslana, int>("OdeslaUserID", ID, a => a.OdeslaUserID) : new PlatbaOdeslana[0];
    public virtual CKRezervaceDokument[] Kids_CKRezervaceDokumenty =>
      ID > 0 ? DataSource.SelectWhereArray<CKRezervaceDokument, int>("VystavilUserID", ID, a => a.VystavilUserID) : new CKRezervaceDokument[0];

    /// <summary>
    /// ID is not considered, so an object with only an ID set still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw =>
      AccountName.IsEmpty() && DatumVytvoreni.IsEmpty() && Email.IsEmpty() && Popis.IsEmpty() && PwdHash == null && UserGroupID.IsEmpty();

    public override void CopyTo(User a)
    {
      CopyToEx(a);
      a.AccountName = AccountName;
      a.DatumVytvoreni = DatumVytvoreni;
      a.Email = Email;
      a.ID = ID;
      a.Popis = Popis;
      // The array reference is assigned, so both objects share the same hash array.
      a.PwdHash = PwdHash;
      a.UserGroupID = UserGroupID;
    }
    public override bool Equals(User b) => EqualsDataEx(b);
    /// <summary>
    /// Compares field by field and returns false at the first difference. PwdHash is compared
    /// element by element, not by reference.
    /// </summary>
    public override bool EqualsDataEx(User b)
    {
      if(b == null) return false;
      if(!EqualsEx(b)) return false;
      if(!AccountName.EqualsNotNull(b.AccountName)) return false;
      if(DatumVytvoreni != b.DatumVytvoreni) return false;
      if(!Email.EqualsNotNull(b.Email)) return false;
      if(ID != b.ID) return false;
      if(!Popis.EqualsNotNull(b.Popis)) return false;
      if(!PwdHash.EqualsByElements(b.PwdHash)) return false;
      if(UserGroupID != b.UserGroupID) return false;
      return true;
    }
    /// <summary>
    /// A write-only property. Only the hash of the password is kept, made with the same
    /// GenerateHash that IsPasswordOK uses, so a password set here matches at login.
    /// </summary>
    public string Password
    {
      set
      {
        PwdHash = ME.Ut.Encryption.GenerateHash(value);
      }
    }

    public string UserGroupNazev
    {
      get
      {
        // Returns null for group 0. Otherwise it loads the group through the UserGroup getter on
        // every read.
        return UserGroupID == 0 ? null : UserGroup.Nazev;
      }
      set
      {
        // The result of FindByName goes through the UserGroup setter, so a null result sets
        // UserGroupID to 0.
        UserGroup = UserGroup.FindByName(value, DataSource);
      }
    }
    /// <summary>
    /// Superadmin status depends only on the account name.
    /// </summary>
    public bool IsSuperadmin => AccountName == "admin";

    public bool IsAdministrator => UserGroup.IsAdmin || IsSuperadmin;

    /// <summary>
    /// Write permission depends on the group of DataSource.Status.CurrentUserGroup, not on this
    /// user's own group. It is false when no current group is set.
    /// </summary>
    public override bool CanWrite() => DataSource.Status.CurrentUserGroup?.IsAdmin ?? false;

  } // User
} // namespace ME.EShop.DataEx
