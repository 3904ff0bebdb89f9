/*
 * Signs data with the RSA private key of a certificate and checks SHA-1 PKCS#1 v1.5 signatures
 * with its public key.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Rozšíření třídy X509Certificate2 o další funkce
    /// </summary>
    public static class X509Certificate2_Extensions
    {
        public static byte[] RSASignData_SHA1_Pkcs1(this X509Certificate2 privateCertificate, byte[] arrSourceData)
        {
            return privateCertificate.RSASignData(arrSourceData, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
        }

        public static byte[] RSASignData(this X509Certificate2 privateCertificate, byte[] arrUnsignedData, HashAlgorithmName hashName, RSASignaturePadding rsaPadding)
        {
            // GetRSAPrivateKey returns null when the certificate has no RSA private key, which
            // becomes an exception here; the using disposes the key object after signing.
            using (var priKey = privateCertificate.GetRSAPrivateKey())
            {
                if (null == priKey)
                    throw new Exception("No private key found");

                return priKey.SignData(arrUnsignedData, hashName, rsaPadding); 
            }
        }

        public static bool RSAVerifyHash_SHA1_Pkcs1(this X509Certificate2 publicCertificate, byte[] arrData, byte[] arrByteDigest)
        {
            var sha1 = SHA1.Create();

            // The data is hashed here and VerifyHash receives the digest, so arrByteDigest must be
            // a signature over the SHA-1 of arrData, as RSASignData_SHA1_Pkcs1 produces.
            var hash = sha1.ComputeHash(arrData);

            using (var pubKey = publicCertificate.GetRSAPublicKey())
            {
                if (null == pubKey)
                    throw new Exception("No pulic key found");

                return pubKey.VerifyHash(hash, arrByteDigest, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
            }
        }
    }
}
