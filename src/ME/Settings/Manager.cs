/*
 * Reads and writes application settings as registry values under the parent of the per-user
 * application-data key, which GetUserAppDataRegistryKey reopens writable from its hive root. Each
 * property maps to one value name and goes through the public GetRegistryKey/SetRegistryKey pair
 * or its variants. Plain getters report a missing value through Ut.Message.Error, while "_NE"
 * getters return null silently. Account, password and proxy credential values pass through Encrypt
 * in both directions. The static UsePaths switch gates only reads: while it is false, every
 * registry read yields null and setters still write. Typed helpers store ints, bools and dates as
 * text and fall back to defaults when a value is absent.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace ME.Settings
{
    /// <summary>Zpřístupňuje nastavení uložená v registry</summary>
    public class Manager
    {
        /// <summary>
        /// Cesta k logovacímu souboru
        /// </summary>
        public static string LogFilePath
        {
            // Silent read that gives null when the value is unset, and WriteToLog then skips
            // logging.
            get { return GetRegistryKeyNoException( "LogFilePath" ); }
            set { SetRegistryKey( "LogFilePath", value ); }
        }

        /// <summary>
        /// Má se logovat ?
        /// </summary>
        public static bool LogFileWrite
        {
            get
            {
                string s = GetRegistryKeyNoException( "LogFileWrite" );
                // bool.ToString() gives "True" or "False", and the setter writes that same text.
                // Only the exact text "True" reads as true, so a missing value, a lower-case
                // "true" or "1" all read as false.
                return s == true.ToString();
            }
            set { SetRegistryKey( "LogFileWrite", value.ToString() ); }
        }

        public static string DomenaCZUcet
        {
            get
            {
                // The raw read already reports a missing value. This getter also throws when
                // Ut.Text.IsEmpty judges the decoded text empty, so a caller never receives an
                // empty account from it.
                string s = DomenaCZUcetRaw;
                if ( Ut.Text.IsEmpty( s ) )
                    throw new Exception( "Nastavení \"DomenaCZUcet\" není definováno" );
                return s;
            }
            set { DomenaCZUcetRaw = value; }
        }

        public static string DomenaCZUcetRaw
        { 
            // Value "DCZU" is stored in its Encrypt form, and the same Encrypt call on read
            // restores the plain text.
            get { return GetRegistryKeyEncrypt( "DCZU" ); }
            set { SetRegistryKeyEncrypt( "DCZU", value ); }
        }
        
        public static string DomenaCZUcetRaw_NE
        {
            // Same value read without the error report; the result is null when the value is
            // absent or when UsePaths is false.
            get { return GetRegistryKeyEncryptNoException( "DCZU" ); }
        }

        public static string DomenaCZHeslo
        {
            get
            {
                string s = DomenaCZHesloRaw;
                if ( Ut.Text.IsEmpty( s ) )
                    throw new Exception( "Nastavení \"DomenaCZHeslo\" není definováno" );
                return s;
            }
            set { DomenaCZHesloRaw = value; }
        }

        public static string DomenaCZHesloRaw
        { 
            // Stored under "DCZH" in Encrypt form, exactly as the account is.
            get { return GetRegistryKeyEncrypt( "DCZH" ); }
            set { SetRegistryKeyEncrypt( "DCZH", value ); }
        }

        public static string DomenaCZHesloRaw_NE
        {
            get { return GetRegistryKeyEncryptNoException( "DCZH" ); }
        }
        
        public static string ServerUcet
        {
            // Unlike DomenaCZUcet, this getter does not throw on a missing value; it reports the
            // gap and returns null. SecurityHolder.MarketServer builds its credentials from this
            // value and ServerHeslo.
            get { return GetRegistryKeyEncrypt( "SVU" ); }
            set { SetRegistryKeyEncrypt( "SVU", value ); }
        }

        public static string ServerUcet_NE
        {
            get { return GetRegistryKeyEncryptNoException( "SVU" ); }
        }

        public static string ServerHeslo
        {
            get { return GetRegistryKeyEncrypt( "SVH" ); }
            set { SetRegistryKeyEncrypt( "SVH", value ); }
        }

        public static string ServerHeslo_NE
        {
            get { return GetRegistryKeyEncryptNoException( "SVH" ); }
        }

        /// <summary>
        /// Pokud je true, databáze, cache, export se ukládá do podsdresářů
        /// pod aktuálním adresářem. Jinak se použije registry
        /// </summary>
        public static bool UsePaths
        {
            // Only reads check this flag. SetRegistryKey writes regardless, and Tracer.WriteLn
            // checks it before writing its log.
            get { return bUsePaths; }
            set { bUsePaths = value; }
        }

        public static string PathInternetCache
        { 
            // The text is appended directly to PathDatabase, so that value is expected to end with
            // a backslash: "C:\data\" gives "C:\data\internet-cache\". A null PathDatabase
            // concatenates as empty and yields the relative "internet-cache\".
            get{ return PathDatabase + "internet-cache\\"; }
        }

        public static string PathInternetCacheRaw
        { 
            get{ return GetRegistryKey( "PathInternetCache" ); }
            set{ SetRegistryKey( "PathInternetCache", value ); }
        }
        
        public static string PathInternetCacheRaw_NE
        {
            get{ return GetRegistryKeyNoException( "PathInternetCache" ); }
        }

        public static string PathExport
        { 
            // Tracer.WriteLn appends "tracer.log" straight onto this value, so it too is expected
            // to end with a separator.
            get{ return GetRegistryKey( "PathExport" ); }
            set{ SetRegistryKey( "PathExport", value ); }
        }
        
        public static string PathExport_NE
        {
            get{ return GetRegistryKeyNoException( "PathExport" ); }
        }

        public static string PathDatabase
        { 
            get{ return GetRegistryKey( "PathDatabase" ); }
            set{ SetRegistryKey( "PathDatabase", value ); }
        }

        public static DateTime LastSEOReportSent
        { 
            // A missing value gives DateTime.MinValue, which lets callers treat "never sent" as
            // the earliest possible time.
            get{ return GetRegistryKeyDateTime( "LastSEOReportSent" ); }
            set{ SetRegistryKeyDateTime( "LastSEOReportSent", value ); }
        }

        public static string PathDatabase_NE
        {
            get{ return GetRegistryKeyNoException( "PathDatabase" ); }
        }

        public static string PathWebLoad
        {
            get 
            {
                string s = PathWebLoadRaw;
                // Throws when the path is empty, so callers of PathWebLoad never get an empty
                // path.
                if ( Ut.Text.IsEmpty( s ) )
                    throw new Exception( "Nastavení \"PathWebLoad\" není definováno" );
                return s;
            }
            set{ PathWebLoadRaw = value; }
        }

        public static string PathWebLoadRaw
        { 
            get{ return GetRegistryKey( "PathWebLoad" ); }
            set{ SetRegistryKey( "PathWebLoad", value ); }
        }

        public static string PathWebLoadRaw_NE
        {
            get{ return GetRegistryKeyNoException( "PathWebLoad" ); }
        }

        #region Prozy server
        public static bool ProxyUse
        {
            get
            {
                // Follows the same "True" text rule as LogFileWrite, under the value name
                // "UseProxy" rather than the property name.
                string s = GetRegistryKeyNoException("UseProxy");
                return s == true.ToString();
            }
            set { SetRegistryKey("UseProxy", value.ToString()); }
        }

        public static string ProxyURI
        { 
            get{ return GetRegistryKeyNoException( "ProxyURI" ); }
            set{ SetRegistryKey( "ProxyURI", value ); }
        }

        public static int ProxyPort
        {
            get
            {
                // A missing or empty value gives 0. Non-numeric text makes Convert.ToInt32 throw a
                // FormatException, and text beyond int range makes it throw an OverflowException.
                string s = GetRegistryKeyNoException("ProxyPort");
                if (s == null || s == "")
                    return 0;
                return Convert.ToInt32(s);
            }
            set { SetRegistryKey("ProxyPort", value.ToString()); }
        }

        /// <summary>Jméno pro přístup pres Proxy server</summary>
        public static string ProxyUserName
        {
            // Encrypted under "PXA" and read silently, so an unset user name is simply null.
            get { return GetRegistryKeyEncryptNoException("PXA"); }
            set { SetRegistryKeyEncrypt("PXA", value); }
        }

        /// <summary>heslo pro přístup pres Proxy server</summary>
        public static string ProxyPassword
        {
            get { return GetRegistryKeyEncryptNoException("PXB"); }
            set { SetRegistryKeyEncrypt("PXB", value); }
        }
        #endregion

        /// <summary>
        /// The constructor is private because every member is static.
        /// </summary>
        private Manager(){}

        public static string GetRegistryKey( string strName )
        {
            // Returns early when UsePaths is false, before the registry is opened, so no error is
            // reported in that mode.
            if ( !bUsePaths )
                return null;
            RegistryKey rki = GetUserAppDataRegistryKey();
            if ( rki == null )
                return null;
            // The `as string` cast makes non-string values, such as a DWORD, read as null, and
            // they are reported as missing just like absent ones. The message names the full key
            // path.
            string s = rki.GetValue( strName ) as string;
            if ( s == null )
                Ut.Message.Error( "Klíč \"" + strName + "\" nenalezen v registry " + rki.Name );

            return s;
        }

        /// <summary>
        /// Vrati null pokud takovy klic neexistuje.
        /// </summary>
        public static string GetRegistryKeyNoException( string strName )
        {
            if ( !bUsePaths )
                return null;
            RegistryKey rki = GetUserAppDataRegistryKey();
            if ( rki == null )
                return null;
            return rki.GetValue( strName ) as string;
        }

        public static string GetRegistryKeyEncrypt( string strName )
        {
            // Encrypt passes null through, so a missing value stays null after decoding.
            return Encrypt( GetRegistryKey( strName ) );
        }

        public static string GetRegistryKeyEncryptNoException( string strName )
        {
            return Encrypt( GetRegistryKeyNoException( strName ) );
        }

        public static void SetRegistryKey( string strName, string strValue )
        {
            RegistryKey rki = GetUserAppDataRegistryKey();
            if ( rki == null )
                return;
            // A null value deletes the registry value, so setting any property to null clears it.
            // With throwOnMissingValue set to false, deleting an absent value does nothing.
            if ( strValue == null )
                rki.DeleteValue( strName, false );
            else
                rki.SetValue( strName, strValue );
        }

        /// <summary>
        /// Nastavi hodnotu do registry ( zakodovanou )
        /// </summary>
        public static void SetRegistryKeyEncrypt( string strName, string strValue )
        {
            SetRegistryKey( strName, Encrypt( strValue ) );
        }

        public static void SetRegistryKeyBool( string strName, bool bValue )
        {
            // Stored as the text "1" or "0". Values written as "True"/"False" by LogFileWrite or
            // ProxyUse cannot be read through GetRegistryKeyBool, because Convert.ToInt32 throws
            // on them.
            SetRegistryKeyInt( strName, bValue ? 1 : 0 );
        }

        public static void SetRegistryKeyInt( string strName, int nValue )
        {
            SetRegistryKey( strName, nValue.ToString() );
        }

        public static void SetRegistryKeyDateTime( string strName, DateTime dtValue )
        {
            // Convert.ToString formats the date in the current culture, and GetRegistryKeyDateTime
            // parses with the current culture too. A stored date therefore reads back only while
            // the culture stays the same.
            SetRegistryKey( strName, Convert.ToString( dtValue ) );
        }

        // Extra metody:

        public static bool GetRegistryKeyBool( string strName, bool bDefault )
        {
            // The bool default maps to 1 or 0. Any nonzero stored integer, such as "5", reads as
            // true.
            int i = GetRegistryKeyInt( strName, bDefault ? 1 : 0 );
            return i != 0;
        }

        public static int GetRegistryKeyInt( string strName, int nDefault )
        {
            string s = GetRegistryKeyNoException( strName );
            // An absent value, or UsePaths set to false, gives the caller's default. Present but
            // non-numeric text throws instead.
            if ( s == null )
                return nDefault;
            return Convert.ToInt32( s );
        }

        public static DateTime GetRegistryKeyDateTime( string strName )
        {
            string s = GetRegistryKeyNoException( strName );
            if ( s == null )
                return DateTime.MinValue;
            return Convert.ToDateTime( s );
        }

        public static void WriteToLog( string strText )
        {
            if ( LogFilePath != null &&
                LogFileWrite )
            {
                string strTime = DateTime.Now.ToString() + "\t";
                // Each entry starts on a new line, as "\r\n" + time + tab + text. The 20 is passed
                // through to AppendToFileCond unchanged.
                strText = "\r\n" + strTime + strText;
                FentaNex.IO.File.AppendToFileCond( LogFilePath, strText, 20 );
            }
        }

        public static void SetWebExtrasPath( string strWeb, string strExtrasPath )
        {
            // A null path deletes the per-site value through SetRegistryKey.
            SetRegistryKey( GetExtrasKeyName( strWeb ), strExtrasPath );
        }
        #region P R I V A T E

        /// <summary>
        /// Defaults to true, so reads work without any setup call.
        /// </summary>
        private static bool bUsePaths = true;

        private static string GetExtrasKeyName( string strWeb )
        {
            // Null or empty site names are rejected. For example, "example.cz" maps to the value
            // name "PathForWeb example.cz".
            if ( Ut.Text.IsEmpty( strWeb ) )
                throw new ArgumentException( "SetWebExtras" );
            return "PathForWeb " + strWeb;
        }

        /// <summary>Zakoduje a dekoduje vstup</summary>
        private static string Encrypt( string strVal )
        {
            if ( strVal == null )
                return null;
            Char[] ch = new Char[strVal.Length];
            for ( int i = 0; i < strVal.Length; ++i )
            {
                // Each UTF-16 unit is XORed with a fixed constant, so applying the method twice
                // restores the input. For example, 'A' (65) becomes 228 and then 65 again, which
                // is why one method both encodes and decodes.
                ch[i] = (Char)( strVal[i] ^ 165 );
            }
            return new String( ch );
        }
        private static RegistryKey GetRegistryKey( string strPath, bool bWritable )
        {
            // The first path section selects the hive. Any other root, such as HKEY_USERS, leaves
            // rk null, and the method returns null.
            string strKey = GetFirstPathSection( strPath );
            RegistryKey rk = null;
            switch ( strKey.ToUpper() )
            {
                case "HKEY_CURRENT_USER":
                    rk = Registry.CurrentUser;
                    break;
                case "HKEY_CLASSES_ROOT":
                    rk = Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_CONFIG":
                    rk = Registry.CurrentConfig;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    rk = Registry.LocalMachine;
                    break;
            }

            // Walks one section at a time. For "HKEY_CURRENT_USER\Software\A", the method strips
            // the hive and opens "Software", then strips that and opens "A". It stops when the
            // remaining text is just the current section.
            while ( rk != null && strKey.Length + 1 < strPath.Length )
            {
                strPath = strPath.Substring( strKey.Length + 1 );
                strKey = GetFirstPathSection( strPath );
                // OpenSubKey returns null for a missing subkey, which ends the loop, so the method
                // returns null.
                rk = rk.OpenSubKey( strKey, bWritable );
            }

            return rk;
        }

        /// <summary>
        /// Zde mame jen cestu jako je v RegistryKey.Name . Potrebujeme 
        /// cestu v SystemRegistry.Root . ( ptze napr. HKEY_CURRENT_USER ).
        /// Usetrime si muze stavat na chybu.
        /// </summary>
        private static RegistryKey GetUserAppDataRegistryKey()
        {
            RegistryKey rki = Application.UserAppDataRegistry;
            // A key name such as "HKEY_CURRENT_USER\Software\X\Y\1" becomes
            // "HKEY_CURRENT_USER\Software\X\Y", one level up, reopened writable.
            string strDirName = GetDirName( rki.Name );
            return GetRegistryKey( strDirName, true );
        }

        private static string GetDirName( string strPath )
        {
            // Accepts either separator; the result is null when the path contains neither.
            int i = strPath.LastIndexOfAny( new char[] { '\\', '/' } );
            if ( i < 0 )
                return null;
            return strPath.Substring( 0, i );
        }

        private static string GetFirstPathSection( string strPath )
        {
            char[] chSeps = new char[] { '/', '\\' };
            int i = strPath.IndexOfAny( chSeps );
            // With no separator the whole string is returned, which ends the walk in
            // GetRegistryKey.
            if ( i < 0 )
                return strPath;
            return strPath.Substring( 0, i );
        }

        #endregion
    }
}
