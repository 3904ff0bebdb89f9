/*
 * Holds a four-part weight compared position by position, where earlier positions dominate and
 * ties are not greater.
 */
namespace FentaNex.FileFormat.Html
{
	public class CssRuleWeight
	{
		public int[]? ArrWeight { get; set; }

		public CssRuleWeight()
		{
			ArrWeight = new int[ 4 ];
		}

		public bool IsGreaterThan( CssRuleWeight? b )
		{
			for( int i = 0; i < 4; i++ ) if( ArrWeight[ i ] != b.ArrWeight[ i ] ) return ArrWeight[ i ] > b.ArrWeight[ i ];
			return false;
		}
	}
}
