/*
 * Parses a string into an INPUT.EType value through the GetEnum extension.
 */
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public static class EType_Extensions
	{
		public static INPUT.EType GetInputTypeEnum(this string strVal)
		{
			return strVal.GetEnum<INPUT.EType>();
		}
	}
}
