using System;

namespace FentaNex.Sys
{
	/// <summary>
	/// Names the web administration page (e.g. "Ceny.aspx") where the class's objects, or the
	/// objects a property refers to, are edited.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
	public class AdminPageAttribute : Attribute
	{
		public string PageName { get; }

		public AdminPageAttribute(string strPageName)
		{
			PageName = strPageName;
		}
	}
}
