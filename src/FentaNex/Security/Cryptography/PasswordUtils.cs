using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using FentaNex.Sys;
using FentaNex.Collections.Generic;


namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Hašování hesla se solí pro uložení do databáze
    /// </summary>
    public static class PasswordUtils
    {
        /// <summary>
        /// Vypočte základní bezpečnostní hash pro data daná parametrem
        /// </summary>
        /// <param name="arrData"></param>
        /// <returns></returns>
        public static byte[] ComputeSHA512Hash(Byte[] arrData)
        {
            SHA512 sha = new SHA512Managed();

            return sha.ComputeHash(arrData);
        }

        /// <summary>
        /// Vygeneruje SALT (strings) - kryptografiky bezpečnou sůl
        /// </summary>
        /// <param name="nLength">Délka soli v Bytech</param>
        /// <returns>Vypočtenou bezpečnou sůl</returns>
        
        public static byte[] GenerateSalt(int nLength)
        {
            Byte[] arrSalt = new Byte[nLength];

            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(arrSalt);

            return arrSalt;
        }

        /// <summary>
        /// Vygeneruje m hash ale z hesla (v textu) (strPassword) a soli (arrSalt)
        /// </summary>
        /// <param name="strPassword">Text hesla</param>
        /// <param name="arrSalt">Sůl</param>
        /// <returns>Vypočtený hash</returns>
        public static byte[] ComputePasswordHash(string strPassword, byte[] arrSalt)
        {
            if (String.IsNullOrEmpty(strPassword))
                throw new ArgumentException("Hodnota strPassword nemůže být null nebo prázdná.", "strPassword");

            if (null == arrSalt)
                throw new ArgumentNullException("arrSalt");

            Byte[] arrPassword = Encoding.UTF8.GetBytes(strPassword);
            
            Byte[] arrPasswordWithSalt = arrPassword.Concat(arrSalt).ToArray();

            return PasswordUtils.ComputeSHA512Hash(arrPasswordWithSalt);
        }

        /// <summary>
        /// Jestliže heslo odpovídá kódu, tak true, jinak false, - vlastně to spočítá hash z převedeného hesla pomoci soli a hash a to s te spočítaným porovná
        /// </summary>
        /// <param name="strPassword"></param>
        /// <param name="arrHash"></param>
        /// <param name="arrSalt"></param>
        /// <returns></returns>
        public static Boolean IsPaswordOK(string strPassword, Byte[] arrHash, Byte[] arrSalt)
        {
            if (strPassword.IsEmpty() || (null == arrHash) || (null == arrSalt))
                return false;

            byte[] arrPasswordHash = PasswordUtils.ComputePasswordHash(strPassword, arrSalt);

            return arrHash.EqualsByElements(arrPasswordHash);
        }
    }
}
