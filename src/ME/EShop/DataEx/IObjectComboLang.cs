/*
 * Ties a master object to its per-language slaves through a settable ComboManagerLang with the
 * same three type arguments. COMBO_MASTER must be a class implementing IComboMasterLang over
 * itself and TLangCommonData; TLangSpec must implement TLangCommonData, IHasJoinedMasterID and
 * IComboSlaveLang over the master and itself.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using ME.EShop.Common;
using System.Collections.Concurrent;

namespace ME.EShop.DataEx
{
	public interface IObjectComboLang<COMBO_MASTER, TLangSpec, TLangCommonData> : IHasStoredValue<COMBO_MASTER>, ILangObject, IHasIDataManager, IHasLanguage
		where COMBO_MASTER : class, IComboMasterLang<COMBO_MASTER>, TLangCommonData
		where TLangSpec : class, TLangCommonData, IHasJoinedMasterID, IComboSlaveLang<COMBO_MASTER, TLangSpec>
		where TLangCommonData : class, ILangCommonData
	{
		ComboManagerLang<COMBO_MASTER, TLangSpec, TLangCommonData> ComboManager { get; set; }
	}
}
