/*
 * Validates phone-number strings. IsTelehoneOK_9 returns a bool, while CheckTelefon9 and
 * CheckTelefon9SMS throw ExceptionMessage on rejection. The SMS variant runs the nine-digit check
 * first and then the JeToMobil prefix test.
 */
namespace ME.Ut;

public class DataCheck
{
    public static bool IsTelehoneOK_9( string strTel )
    {
        if( strTel == null )
            return false;
        // Spaces, plus signs and dots are removed, and at least nine digits are then required, so
        // "+420 123.456.789" becomes "420123456789" (12 digits) and passes.
        strTel = strTel.Replace( " ", "" );
        strTel = strTel.Replace( "+", "" );
        strTel = strTel.Replace( ".", "" );
        if( !Text.IsPureInt( strTel ) || strTel.Length < 9 )
            return false;
        return true;
    }

    public static void CheckTelefon9SMS( string strValue )
    {
        CheckTelefon9( strValue );

        // Only spaces are stripped, as in CheckTelefon9, so "601 234 567" reaches JeToMobil as
        // "601234567" and its prefix "60" is accepted.
        string strRequest = strValue.Replace( " ", "" );
        if( !JeToMobil( strRequest ) )
            throw new FentaNex.Sys.ExceptionMessage( "Telefonní číslo " + strValue + " není číslo mobilního operátora, nelze na něj zasílat SMS" );
    }

    public static void CheckTelefon9( string strValue )
    {
        if( Text.IsEmpty( strValue ) )
            throw new FentaNex.Sys.ExceptionMessage( "Hodnota tel. čísla je prázdná" );

        string strRequest = strValue.Replace( " ", "" );
        if( !Text.IsPureInt( strRequest ) || strRequest.Length != 9 )
            throw new FentaNex.Sys.ExceptionMessage( "Telefonní číslo " + strValue + " nemá správný formát, musí být devítimístné číslo" );
    }

    public static bool JeToMobil( string strTel )
    {
        // The length check keeps Substring(0, 2) from throwing on short input; strTel must not be
        // null.
        if( strTel.Length != 9 )
            return false;

        string strHeader = strTel.Substring( 0, 2 );
        switch( strHeader )
        {
            case "60":
            case "72":
            case "73":
            case "77":
            case "79":
                return true;
        }
        return false;
    }
}
