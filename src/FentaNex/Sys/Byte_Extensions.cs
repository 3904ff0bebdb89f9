using System;


using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

using System.IO.Compression; //--> reference: System.IO.Compression

namespace FentaNex.Sys {
  /// <summary>
  /// Obsahuje přípony pro typ byte.
  /// </summary>
  public static class Byte_Extensions {

    /// <summary>
    /// Vrací textovou reprezentaci datového byte 0-255 
    /// hexa string.
    ///              
    /// Pokud nNumBytes se == 2 bude výsledek "FF"
    /// Pokud nNumBytes se == 4 bude výsledek "00FF"
    /// </summary>
    /// <param name="byte"></param>
    /// <param name="nNumHexChars"></param>
    /// <returns></returns>
    public static string ToHex(this byte nValue, int nNumHexChars) {

      // The output length equals nNumHexChars. An odd count leaves the last slot unwritten, and
      // zero gives an empty string.
      char[] arrOutput = new char[nNumHexChars];
      const string strLookup = "0123456789ABCDEF";

      // Only the first pair of characters holds the byte's value. The shift by 8 clears a byte, so
      // every earlier pair becomes "00". For example, 255 with 4 gives "00FF".
      for (int i = 0; i < nNumHexChars; i += 2) {
        arrOutput[nNumHexChars - i - 2] = strLookup[(nValue >> 4) & 0xF];
        arrOutput[nNumHexChars - i - 1] = strLookup[nValue & 0xF];
        nValue = (byte)(nValue >> 8);
      }

      // výsledek
      return new string(arrOutput);
    } //-------------------------------------------------------
  }
}
