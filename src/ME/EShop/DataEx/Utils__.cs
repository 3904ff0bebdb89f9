/*
 * Length check for text fields: when the text exceeds the limit, it throws ExceptionMessage naming
 * the field, its limit and the full text; null passes.
 */
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public class Utils__
    {
        public static void CheckLength( string strValue, string strNazev, int nMaxLength )
        {
            if ( strValue != null && strValue.Length > nMaxLength )
                throw new ExceptionMessage( "Délka textu v položce " + strNazev + " přesahuje maximální povolenou velikost " + nMaxLength.ToString() + " znaků:\n\n" + strValue );
        }
    }
}
