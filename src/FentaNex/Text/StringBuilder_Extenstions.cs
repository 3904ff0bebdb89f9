/*
 * Returns a StringBuilder's last character, or '\0' when it is empty.
 */
using System.Text;

namespace FentaNex.Text
{
	public static class StringBuilder_Extenstions
	{
		public static char LastChar(this StringBuilder sb)
		{
			if (sb.Length == 0)
				return '\0';

			return sb[sb.Length - 1];
		}
	}
}
