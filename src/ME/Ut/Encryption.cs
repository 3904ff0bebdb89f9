/*
 * Computes MD5 digests of a UTF-8 encoded string, a byte array, a file or a stream. The
 * constructor is private, so only the static methods are usable.
 */
namespace ME.Ut;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class Encryption
{
    private Encryption()
    {
    }

    public static byte[] GenerateHash( string strPass )
    {
        byte[] hash;
        using( MD5 md5Hash = MD5.Create() )
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = Encoding.UTF8.GetBytes( strPass );

            hash = md5Hash.ComputeHash( data );
        }

        return hash;
    }

    public static string GenerateHashString( byte[] arrBinary )
    {
        using( MD5 md5Hash = MD5.Create() )
        {
            // Compute the hash and return it as a Base64 string.
            var hash = md5Hash.ComputeHash( arrBinary );
            // A 16-byte MD5 digest always encodes to a 24-character Base64 string ending in "==".
            return Convert.ToBase64String( hash );
        }
    }

    public static byte[] ComputeHashFromFile( string strFilePath )
    {
        using FileStream file = new FileStream( strFilePath, FileMode.Open, FileAccess.Read );
        return ComputeHashFromStream( file );
    }

    public static byte[] ComputeHashFromStream( Stream stream )
    {
        using( MD5 md5Hash = MD5.Create() )
        {
            // ComputeHash reads from the stream's current position to its end and leaves the
            // stream open; ComputeHashFromFile disposes its own FileStream once this returns.
            return md5Hash.ComputeHash( stream );
        }
    }
}
