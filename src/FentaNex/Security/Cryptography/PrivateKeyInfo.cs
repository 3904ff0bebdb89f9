using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;

namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Private klíč
    /// </summary>
    public class PrivateKeyInfo
    {
        /// <summary>
        /// Výchozí nastavení potřebná pro vytvoření X509Certificate2
        /// </summary>
        public const X509KeyStorageFlags DefaultKeyStorageFlags = X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet;

        /// <summary>
        /// Klíč v JSON pro data
        /// </summary>
        private const string DATA = "Data";

        /// <summary>
        /// Klíč v JSON pro heslo
        /// </summary>
        private const string PASSWORD = "Pass";

        /// <summary>
        /// Uchovává binární obsah souboru
        /// </summary>
        public Byte[] Data { get; set; }

        /// <summary>
        /// Heslo k certifikátu
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Vytvoří instanci <see cref="PrivateKeyInfo"/> z <see cref="JSDict"/>
        /// </summary>
        /// <param name="dict">JSON dictionary - <see cref="JSDict"/> - soubor nebo text je v JSON formátu</param>
        /// <param name="bUseProtection">Jestli se má/má být použito šifrování DPAPI (Data Protection API)</param>
        /// <returns>Instanci <see cref="PrivateKeyInfo"/> podle obsahu dict, nebo null</returns>
        public static PrivateKeyInfo CreateFromJSDict(JSDict dict, bool bUseProtection)
        {
            if (null == dict)
                return null;

            if (bUseProtection)
            {
                return new PrivateKeyInfo()
                {
                    Data = dict.GetStringChecked(DATA).UnprotectForLocalMachineFromBase64String(),
                    Password = dict.GetString(PASSWORD) == null ? null : dict.GetString(PASSWORD).UnprotectForLocalMachine()
                };
            }
            else
            {
                return new PrivateKeyInfo()
                {
                    Data = dict.GetStringChecked(DATA).FromBase64(),
                    Password = dict.GetString(PASSWORD)
                };
            }
        }

        /// <summary>
        /// Vytvoří X509 certifikát
        /// </summary>
        /// <param name="keyStorageFlags">Parametry pro instanci <see cref="X509Certificate2"/></param>
        /// <returns>Certifikát</returns>
        public X509Certificate2 CreateX509Certificate(X509KeyStorageFlags keyStorageFlags = DefaultKeyStorageFlags)
        {
            return new X509Certificate2(
                    Data,
                    Password,
                    keyStorageFlags
                );
        }

        /// <summary>
        /// Uloží data do <see cref="JSDict"/>
        /// </summary>
        /// <param name="bUseProtection">Jestli se má/má být použito šifrování DPAPI (Data Protection API)</param>
        /// <returns>Instanci <see cref="JSDict"/></returns>
        public JSDict SaveToJSDict(bool bUseProtection)
        {
            if (bUseProtection)
            {
                JSDict dict = new JSDict();
                dict[DATA] = this.Data.ProtectForLocalMachineToBase64String();
                dict[PASSWORD] = this.Password == null ? null : this.Password.ProtectForLocalMachine();

                return dict;
            }
            else
            {
                JSDict dict = new JSDict();
                dict[DATA] = this.Data.ToBase64String();
                dict[PASSWORD] = this.Password;

                return dict;
            }
        }
    }
}
