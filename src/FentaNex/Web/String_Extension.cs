using System.Text.RegularExpressions;

namespace FentaNex.Web
{
	public static class String_Extension
	{
		/// <summary>
		/// Zjistí zda řetezec je email adresa. Vyžaduje minimálně jeden bod za zavináčem.
		/// www.regular-expressions.info/email.html
		/// </summary>
		/// <param name="strValue">Testovaná hodnota</param>
		/// <returns>Zda vstupní retezec odpovída vzoru regulárního výrazu</returns>
		public static bool IsEmailAddress(this string strValue)
		{
			// Case-insensitive match. The domain is either a bracketed dotted IPv4 literal or at
			// least one dotted label followed by a final label of 2 to 24 characters. A null
			// argument throws.
			return Regex.IsMatch(strValue, @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-0-9a-z]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase);
		}
	}
}
