using System;

using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.IO;
using System.IO.Compression; //--> reference: System.IO.Compression


namespace FentaNex.Sys {

  /// <summary>
  /// Obsahuje přípony pro datový typ Byte[] (pole byte)
  /// </summary>
  public static class ByteArrayExtensions {

    /// <summary>
    /// True pokud arrMatch je v arrData umístěn na pozici 0.
    /// </summary>
    /// <param name="arrData"></param>
    /// <param name="arrMatch"></param>
    /// <returns></returns>
    public static Boolean StartsWith(this byte[] arrData, byte[] arrMatch) {
      // Null on either side gives false. An empty match gives true for any non-null data.
      if (arrData == null || arrMatch == null)
        return false;

      int nMatchLenght = arrMatch.Length;

      if (arrData.Length < nMatchLenght) return false;

      for (int i = 0; i < nMatchLenght; i++) {
        if (arrData[i] != arrMatch[i]) return false;
      }

      return true;
    } //----------------------------------------------------

    /// <summary>
    /// Vrací MD5 hash pole binárních hodnot
    /// </summary>
    /// <param name="buffer"></param>
    /// <returns></returns>
    public static byte[] ComputeMD5Hash(this byte[] arrData) {
      // A new hasher is created and disposed on each call.
      using (MD5 md5 = MD5.Create()) {
        return md5.ComputeHash(arrData);
      }
    } //------------------------------------------------------

    /// <summary>
    /// Returns a new array without any byte equal to byVal. The source is not changed.
    /// </summary>
    public static byte[] Remove(this byte[] arrSource, byte byVal) {
      int nLength = arrSource.Length;
      // The buffer is sized to the full source length, since at most every byte is kept.
      byte[] arrTemp = new byte[nLength];

      int n = 0;
      int m = 0;
      while (n < nLength) {
        byte x = arrSource[n];
        if (x != byVal)
          arrTemp[m++] = x;

        n++;
      }

      int nLenghtTemp = m;
      byte[] arrRet = new byte[nLenghtTemp];
      // Only the kept bytes are copied, so the result length is the number of bytes not equal to
      // byVal.
      Array.Copy(arrTemp, arrRet, nLenghtTemp);
      return arrRet;
    } //-------------------------------


    public static Boolean Contains(this byte[] arrData, byte byVal) {
      int nLengt = arrData.Length;
      for (int i = 0; i < nLengt; i++) {
        if (arrData[i] == byVal)
          return true;
      }
      return false;
    } //---------------------------------


    public static String ToBase64String(this byte[] arrData) {
      // Null is passed through as null instead of throwing.
      if (arrData == null)
        return null;
      return Convert.ToBase64String(arrData);
    } //-------------------------------------------

    /// <summary>
    /// Vrací property smaru
    /// Naivní algoritmický setup
    /// </summary>
    /// <param name="bytes"></param>
    public static void Deserialize(this byte[] arrData, out DateTime dtDate) {

      // Only a serialized DateTime can be read here. The binder enforces this.
      using (var ms = new MemoryStream(arrData)) { //---> using System.IO;
        BinaryFormatter bf = new BinaryFormatter(); // ---> using System.Runtime.Serialization.Formatters.Binary;
        // The binder must be set before Deserialize runs, or any serialized type could be created.
        bf.Binder = new DateTimeOnlyBinder();

        dtDate = (DateTime)bf.Deserialize(ms);
      }

    } //------------------------------------------

    /// <summary>
    /// Při deserializaci povolí pouze typ DateTime.
    /// </summary>
    sealed class DateTimeOnlyBinder : SerializationBinder {
      public override Type BindToType(string assemblyName, string typeName) {
        // The type is compared by full name only, and the assembly name is ignored.
        if (typeName == typeof(DateTime).FullName)
          return typeof(DateTime);
        throw new SerializationException("Nepovolený typ: " + typeName);
      }
    } //------------------------------------------



    /// <summary>
    /// Vrátí data jako String s kódováním znakové sady UTF8
    /// </summary>
    /// <param name="arrData"></param>
    /// <returns></returns>
    public static String ToUTF8(this byte[] arrData) {
      // Invalid UTF-8 sequences become replacement characters and do not throw.
      return Encoding.UTF8.GetString(arrData);
    }

    /// <summary>
    /// Komprimuje data s využitím GZip
    /// </summary>
    /// <param name="arrSrc"></param>
    /// <returns></returns>
    public static byte[] CompressGZip(this byte[] arrSrc) {
      using (MemoryStream arrDst = new MemoryStream()) {
        // The GZip stream must be disposed before ToArray. Disposing writes the final block, and
        // without it the output is cut off.
        using (var gzip = new GZipStream(arrDst, CompressionMode.Compress, false)) {
          gzip.Write(arrSrc, 0, arrSrc.Length);
        } // --> contains flust & final algorithm block
        // The MemoryStream is still open because leaveOpen was false only for the GZip side, and
        // ToArray works even after it is closed.
        return arrDst.ToArray();
      }
    } //-------------------------------------------

    /// <summary>
    /// Dekomprimuje GZIP obsah
    /// Algoritmus z: http://stackoverflow.com/questions/7343465/compression-decompression-string-with-c-sharp
    /// </summary>
    /// <param name="gzipstreamtodecompress"></param>
    /// <returns></returns>
    public static byte[] DecompressGZip(this byte[] arrSrc) {
      using (MemoryStream msComreesed = new MemoryStream(arrSrc)) {
        using (var gzip = new GZipStream(msComreesed, CompressionMode.Decompress)) {
          using (MemoryStream arrDst = new MemoryStream()) {
            // Decompresses the whole input into memory. Data that is not GZip makes this throw.
            gzip.CopyTo(arrDst);
            return arrDst.ToArray();
          }
        }
      }
    } //-------------------------------------------




    /// <summary>
    /// Index, kde je match řetězec
    /// nPos určuje startovní pozici v 
    /// </summary>
    /// <param name="arrData"></param>
    /// <param name="arrMatch"></param>
    /// <param name="nPos"></param>
    /// <returns></returns>
    public static int IndexOfEx(this byte[] arrData, byte[] arrMatch, int nPos) {

      // A position beyond the array end gives a negative length, which the overload then handles.
      if (nPos <0)
        throw new ArgumentOutOfRangeException();

      // Do konce celého datového pole
      int nLength = arrData.Length - nPos;
      return IndexOfEx(arrData, arrMatch, nPos, nLength);
    } //-------------------------------------------------

    /// <summary>
    /// Vyhledání indexu v rámci array, kde je umístěn match array pro zadanou pozici v data array 
    /// a délku prohledávání.
    /// 
    /// Vrací -1 pokud nic nenalezeno.
    /// </summary>
    /// <param name="arrData"></param>
    /// <param name="arrMatch"></param>
    /// <param name="nPos"></param>
    /// <param name="nLength"></param>
    /// <returns></returns>
    public static int IndexOfEx(this byte[] arrData, byte[] arrMatch, int nPos, int nLength) {

      // A null or empty pattern returns -1 rather than matching at nPos.
      if (arrMatch == null || arrMatch.Length == 0)
        return -1;

      // The search window must lie inside the data.
      if (nPos + nLength > arrData.Length)
        throw new ArgumentException();

      // první prvek hledaného řetězce
      byte byMatch0 = arrMatch[0];
      int nMatchLength = arrMatch.Length;

      // určuje poslední index, kde je tato typ možný
      int nLastPossiblePosition = nPos + nLength - nMatchLength;

      // nPos is advanced in place, so the value returned is the absolute index in arrData.
      for (; nPos <= nLastPossiblePosition; nPos++) {
        // vnější while akceptuje jen hodnoty, které odpovídají prvnímu znaku
        if (arrData[nPos] == byMatch0) {
          // vnitřní cyklus za horizontalizaci smyčky se slovy (vyšší efektivita)
          int i;
          for (i = 0; i < nMatchLength; i++) {
            if (arrData[nPos + i] != arrMatch[i]) {
              // tady nedělám nic, protože 'i < nCellLength' propadlo do false a vnější smička
              // nepokračuje ihned do 'Found' ale končí ...a ta nekončí ... jdu hledat dál
              break;
            }
          }
          // pokud ani jeden mismatch ...
          if (i == nMatchLength)
            return nPos;
        }
      }

      // break out of the for loop = not found
      return -1;
    } //---------------------------------------------------

  }
}
