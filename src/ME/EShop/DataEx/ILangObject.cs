/*
 * Links the language versions of one object: MasterLangVersion points to the master, SlaveLangSpec
 * lists the others, and NoDefaultLanguageVersion is a read-only flag.
 */
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface ILangObject : IHasIDataManager, IHasLanguage
	{
		bool NoDefaultLanguageVersion { get; }
		ILangObject MasterLangVersion { get; }
		ILangObject[] SlaveLangSpec { get; }

		/// <summary>
		/// Takes the target Language and a bool and returns the created version typed as
		/// ILangObject, so callers cast to reach the concrete type.
		/// </summary>
		ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty);
	}
}
