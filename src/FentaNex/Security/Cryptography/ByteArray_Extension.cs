using System;
using System.Text;
using System.Security.Cryptography;
using FentaNex.Sys;

namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Funkce týkající se bati <i>ByteArrayExtensions</i>
    /// </summary>
    public static class ByteArray_Extension
    {
        /// <summary>
        /// Zašifruje pole bajtů pro přihlášeného uživatele na daném počítači na aktuální počítač v base64 - viz Protect
        /// </summary>
        /// <param name="clearBytes">Bajty k zašifrování</param>
        /// <returns>Vrátí bajty zašifrované stringu v base64</returns>
        public static string ProtectForLocalMachineToBase64String(this Byte[] clearBytes)
        {
            // A null input is passed through as null instead of throwing, so callers can chain
            // this on optional values.
            if (null == clearBytes)
                return null;

            //returns the byte array encrypted as a string
            return ProtectForLocalMachine(clearBytes).ToBase64String();
        }

        /// <summary>
        /// Odšifruje pole bajtů pro přihlášeného uživatele na daném počítači na aktuální počítač ze stringu v base64 - viz Unprotect
        /// </summary>
        /// <param name="strEncrypted">Vstup v base64</param>
        /// <returns>Dešifrované pole bajtů nebo null</returns>
        public static byte[] UnprotectForLocalMachineFromBase64String(this string strEncrypted)
        {
            // A null string is passed through as null, in the same way as the encrypt direction.
            if (null == strEncrypted)
                return null;

            return UnprotectForLocalMachine(strEncrypted.FromBase64());
        }

        /// <summary>
        /// Chráník dat pomocí DPAPI - salt SALT_SERVER, DataProtectionScope.LocalMachine
        /// </summary>
        /// <param name="clearBytes">Data k ochraně</param>
        /// <returns></returns>
        public static byte[] ProtectForLocalMachine(this Byte[] clearBytes)
        {
            //use DPAPI to encrypt data
            return Protect(clearBytes, String_Extensions.SALT_SERVER, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Expanze pro odšifrování z DPAPI - salt SALT_SERVER, DataProtectionScope.LocalMachine
        /// </summary>
        /// <param name="encryptedBytes">Bajty k odšifrování</param>
        /// <returns></returns>
        public static byte[] UnprotectForLocalMachine(this Byte[] encryptedBytes)
        {
            //use DPAPI to decrypt data
            return Unprotect(encryptedBytes, String_Extensions.SALT_SERVER, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Chráník dat pomocí DPAPI
        /// </summary>
        /// <param name="clearBytes">Data k ochraně</param>
        /// <param name="optionalEntropy">Řetězec pro zvýšení bezpečnosti - salt, heslo</param>
        /// <param name="scope">Určuje jaký je okruh zpřístupněných uživale - Specifies the scope of the encryption. Can be LocalMachine (any user on the machine can decrypt), CurrentUser (only the same user that encrypted can decrypt using this API)</param>
        /// <returns></returns>
        public static byte[] Protect(this byte[] clearBytes, string optionalEntropy, DataProtectionScope scope)
        {
            if (clearBytes == null)
                return null;

            // Null and empty entropy both become no entropy, so they are interchangeable.
            // Unprotect must map it the same way and receive the same text, because DPAPI needs
            // the identical UTF-8 bytes to decrypt.
            var entropy = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);

            // With LocalMachine scope, any account on the same machine can decrypt, but another
            // machine cannot. With CurrentUser scope, only the same user can decrypt.
            byte[] retval = ProtectedData.Protect(
                clearBytes,
                entropy,
                scope
            );

            return retval;
        }

        /// <summary>
        /// Odšifrování dat pomocí DPAPI
        /// </summary>
        /// <param name="encryptedBytes">Bajty určené pro dešifrování</param>
        /// <param name="optionalEntropy">Doplňkový salt</param>
        /// <param name="scope">Specifies the scope of the encryption. Can be LocalMachine (any user on the machine can decrypt), CurrentUser (only the same user that encrypted can decrypt using this API)</param>
        /// <returns>Dešifrovaná data, nebo null</returns>
        public static byte[] Unprotect(this byte[] encryptedBytes, string optionalEntropy, DataProtectionScope scope)
        {
            if (encryptedBytes == null)
                return null;

            // This must mirror the mapping in Protect exactly. Otherwise data protected with a
            // given entropy string will not decrypt.
            var entropy = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);

            // A wrong entropy, a different scope or a different machine makes DPAPI throw
            // CryptographicException. Null is returned only for null input.
            byte[] retval = ProtectedData.Unprotect(
                encryptedBytes,
                entropy,
                scope
            );

            return retval;
        }
    }
}
