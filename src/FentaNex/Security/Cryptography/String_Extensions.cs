using System;
using System.Text;
using System.Security.Cryptography;
using FentaNex.Sys;

namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Funkce týkající se bati <i>String_Extensions</i>
    /// </summary>
    public static class String_Extensions
    {
        /// <summary>
        /// Řetězec pro zvýšení bezpečnosti - salt - tento se používá pro server
        /// </summary>
        internal const string SALT_SERVER = @"SALT_SERVER_PLACEHOLDER";
        
        /// <summary>
        /// Řetězec pro zvýšení bezpečnosti - salt - tento se používá pro web
        /// </summary>
        internal const string SALT_WEB = @"SALT_WEB_PLACEHOLDER";


        /// <summary>
        /// Zašifruje text pro přihlášeného uživatele na daném počítači na aktuální počítač
        /// </summary>
        /// <param name="clearText">Čitelný text k zašifrování</param>
        /// <returns>Text zašifrovaný stringu</returns>
        public static string ProtectForLocalMachineToWeb(this string clearText)
        {
            //returns the byte array encrypted as a string
            return Protect(clearText, SALT_WEB, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Odšifruje text pro přihlášeného uživatele na daném počítači na aktuální počítač
        /// </summary>
        /// <param name="encryptedText">Text k odšifrování</param>
        /// <returns>Čitelný text</returns>
        public static string UnprotectForLocalMachineToWeb(this string encryptedText)
        {
            return Unprotect(encryptedText, SALT_WEB, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Zašifruje text pro přihlášeného uživatele na daném počítači na aktuální počítač, SALT_SERVER, DataProtectionScope.LocalMachine
        /// </summary>
        /// <param name="clearText">Čitelný text k zašifrování</param>
        /// <returns>Text zašifrovaný stringu</returns>
        public static string ProtectForLocalMachine(this string clearText)
        {
            //returns the byte array encrypted as a string
            return Protect(clearText, SALT_SERVER, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Odšifruje text pro přihlášeného uživatele na daném počítači na aktuální počítač, SALT_SERVER, DataProtectionScope.LocalMachine
        /// </summary>
        /// <param name="encryptedText">Text k odšifrování</param>
        /// <returns>Čitelný text</returns>
        public static string UnprotectForLocalMachine(this string encryptedText)
        {
            return Unprotect(encryptedText, SALT_SERVER, DataProtectionScope.LocalMachine);
        }

		/// <summary>
		/// Zašifruje text pro aktuálního uživatele, SALT_SERVER, DataProtectionScope.CurrentUser
		/// </summary>
		/// <param name="clearText"></param>
		/// <returns></returns>
		public static string ProtectForCurrentUser(this string clearText)
		{
            //returns the byte array encrypted as a string
            return Protect(clearText, SALT_SERVER, DataProtectionScope.CurrentUser);
        }

		/// <summary>
		/// Odšifruje text pro aktuálního uživatele, SALT_SERVER, DataProtectionScope.CurrentUser
		/// </summary>
		/// <param name="encryptedText"></param>
		/// <returns></returns>
		public static string UnprotectFroCurrentUser(this string encryptedText)
		{
            return Unprotect(encryptedText, SALT_SERVER, DataProtectionScope.CurrentUser);
        }

		/// <summary>
		/// Zašifruje text pro aktuálního uživatele bez salt, DataProtectionScope.CurrentUser
		/// </summary>
		/// <param name="clearText"></param>
		/// <returns></returns>
		public static string ProtectSimpleForCurrentUser(this string clearText)
		{
            //returns the byte array encrypted as a string
            return Protect(clearText, null, DataProtectionScope.CurrentUser);
        }

		/// <summary>
		/// Odšifruje text pro aktuálního uživatele bez salt, DataProtectionScope.CurrentUser
		/// </summary>
		public static string UnprotectSimpleForCurrentUser(this string encryptedText)
		{
            return Unprotect(encryptedText, null, DataProtectionScope.CurrentUser);
		}

		/// <summary>
		/// Chráník dat pomocí DPAPI
		/// </summary>
		/// <param name="clearText">Čitelný text k zašifrování</param>
		/// <param name="optionalEntropy">Řetězec pro zvýšení bezpečnosti - salt, heslo</param>
		/// <param name="scope">Určuje jaký je okruh zpřístupněných uživale - Specifies the scope of the encryption. Can be LocalMachine (any user on the machine can decrypt), CurrentUser (only the same user that encrypted can decrypt using this API)</param>
		/// <returns></returns>
		/// <remarks>
		/// Výsledný text je v base64
		/// </remarks>
		public static string Protect(this string clearText, string optionalEntropy, DataProtectionScope scope)
        {
            if (null == clearText)
                throw new ArgumentNullException("clearText");

            byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);
            byte[] entropy = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);

            byte[] encryptedBytes = ProtectedData.Protect(
                clearBytes,
                entropy,
                scope
            );

            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// Odšifrování dat pomocí DPAPI
        /// </summary>
        /// <param name="encryptedText">Šifrování v base64</param>
        /// <param name="optionalEntropy">Doplňkový salt</param>
        /// <param name="scope">Specifies the scope of the encryption. Can be LocalMachine (any user on the machine can decrypt), CurrentUser (only the same user that encrypted can decrypt using this API)</param>
        /// <returns>Dešifrovaný text</returns>
        /// <remarks>
        /// Z tohoto se dekóduje text u base64
        /// </remarks>
        public static string Unprotect(this string encryptedText, string optionalEntropy, DataProtectionScope scope)
        {
            if (null == encryptedText)
                throw new ArgumentNullException("encryptedText");

            byte[] encryptedBytes = Convert.FromBase64String(encryptedText);
            byte[] entropy = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);

            byte[] clearBytes = ProtectedData.Unprotect(
                encryptedBytes,
                entropy,
                scope
            );

            return Encoding.UTF8.GetString(clearBytes);
        }
    }
}
