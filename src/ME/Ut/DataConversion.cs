namespace ME.Ut;
using FentaNex.IO;
using FentaNex.Windows.Forms;
using FentaNex;
using FentaNex.Net;
using System.Windows.Forms;

public class DataConversion
{
    private DataConversion()
    {
    }

    public static decimal ConvertToPoints( string strValAndUnit, decimal defaultVal )
    {
        (decimal val, string strUnit) = Units.ReadNumberAndUnitDecimal( strValAndUnit );

        switch( strUnit.ToLower() )
        {
            case "pt":
                return val;

            case "px":
                return val * 0.75M;

            case "%":
                return val * defaultVal / 100;

            case "em":
                return val * defaultVal;

            default:
#if DEBUG
                System.Diagnostics.Debug.Assert( false, "Neznámá jednotka" );
#endif
                return 0;
        }
    }

    public static decimal ToDecimal(string strValue)
    {
        return System.Convert.ToDecimal(strValue, FentaNex.Sys.Globalization.Culture.enUS);
    }

    /// <summary>
    /// Konvertuje řetězec unikódu do formátu ASCII, nepřevoditelné znaky nahradí '?'
    /// </summary>
    public static string ConvertToAscii( string strUnicodeData )
    {
        System.Text.Encoding ascii = System.Text.Encoding.ASCII;
        System.Text.Encoding unicode = System.Text.Encoding.Unicode;

        byte[] UnicodeBytes = unicode.GetBytes( strUnicodeData );
        byte[] AsciiBytes = System.Text.Encoding.Convert( unicode, ascii, UnicodeBytes );
        char[] AsciiChars = new char[ascii.GetCharCount( AsciiBytes, 0, AsciiBytes.Length )];
        ascii.GetChars( AsciiBytes, 0, AsciiBytes.Length, AsciiChars, 0 );
        return new string( AsciiChars );
    }

    /// <summary>
    /// Konvertuje hexadecimální řetězec na číslo
    /// </summary>
    public static int HexToInt( string strSrc )
    {
        strSrc = strSrc.Trim();

        int n = 0;
        int m = strSrc.Length;
        for( int i = 0; i < m; i++ )
        {
            n <<= 4;
            n += GetValueFromHexChar( strSrc[i] );
        }

        return n;
    }

    /// <summary>
    /// Konvertuje hexadecimální znak na číslo
    /// </summary>
    public static int GetValueFromHexChar( char c )
    {
        if( '0' <= c && c <= '9' )
            return c - '0';
        else
        {
            if( 'A' <= c && c <= 'F' )
                return c - 'A' + 10;
            else
                if( 'a' <= c && c <= 'f' )
                return c - 'a' + 10;
        }

        throw new System.ArgumentException();
    }

    /// <summary>
    /// Konvertuje hexadecimální řetězec do pole bajtů
    /// </summary>
    /// <param name="strHex">Řetězec s hexadecimálními hodnotami</param>
    /// <returns>Pole bajtů</returns>
    public static byte[] HexToBytes( string strHex )
    {
        if( ( strHex.Length & 1 ) == 1 )
        {
            throw new System.ArgumentException();
        }
        int len = strHex.Length / 2;
        byte[] bytes = new byte[len];
        for( int i = 0; i < len; i++ )
        {
            bytes[i] = (byte)( GetValueFromHexChar( strHex[2 * i] ) * 16 + GetValueFromHexChar( strHex[2 * i + 1] ) );
        }
        return bytes;
    }

    /// <summary>
    /// Konvertuje číslo do hexadecimální podoby
    /// </summary>
    /// <param name="nValue">Číslo, které se bude konvertovat</param>
    /// <returns>Hexadecimální řetězec</returns>
    public static string ToHexByte( int nValue )
    {
        char[] arrChars = new char[2];
        arrChars[0] = "0123456789ABCDEF"[( nValue & 0xF0 ) >> 4];
        arrChars[1] = "0123456789ABCDEF"[( nValue & 0x0F )];

        return new string( arrChars );
    }
}
