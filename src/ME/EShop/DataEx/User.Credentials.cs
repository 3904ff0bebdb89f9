/*
 * Checks login credentials against a user's stored password hash. KlientCheckCredentials looks the
 * account up by name with FindUser, then CheckPassword hashes the given password with the same
 * GenerateHash used by the Password setter and compares the bytes with PwdHash. On an unknown
 * account or a mismatch it throws an UnauthorizedAccessException.
 */
using ME.EShop.Common;
  using System;

namespace ME.EShop.DataEx
{
  public partial class User
  {
    // Exceptions
    public static UnauthorizedAccessException CreateException(string strInfo) => 
      new UnauthorizedAccessException("Chybné přihlašovací jméno nebo heslo. Detaily:\n" + strInfo);
    //
    public void CheckPassword(string strPassword)
    {
      if(!IsPasswordOK(strPassword))
        throw CreateException("User account name: \"" + AccountName + "\" ");
    }
    public bool IsPasswordOK(string strPassword)
    {
      Byte[] bPwdHash = ME.Ut.Encryption.GenerateHash(strPassword);
      return ME.Ut.Arrays.Equal(PwdHash, bPwdHash);
    }
    // Rights
    public bool GetCanAdminDarkovyPoukaz() => true;
    // Login
    public static (UserGroup UserGroup, User CurrentUser) KlientCheckCredentials(
      string strAccountName, string strPassword, IDataManager dataSource)
    {
      User user = FindUser(strAccountName, dataSource);
      // An unknown account and a wrong password raise the same exception type with the same fixed
      // message prefix. Only the detail text differs.
      if(user == null) throw CreateException(
        "KCC - no user. AccountName: \"" + strAccountName + "\"");
      user.CheckPassword(strPassword);
      return (user.UserGroup, user);
    } //  KlientCheckCredentials

  } // User
} // namespace ME.EShop.DataEx
