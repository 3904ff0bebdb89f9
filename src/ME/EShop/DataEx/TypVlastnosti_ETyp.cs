/*
 * Five value types with implicit values 0 to 4; typEnum is 0 and the default.
 */
namespace ME.EShop.DataEx
{
	public enum TypVlastnosti_ETyp
	{
		typEnum,
		typText,
		typInteger,
		typDecimal,
		typDateTime,
	}
}
