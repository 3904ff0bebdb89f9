using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// An object held with its referenced objects and slave lists by a ComboManager, so the whole
	/// group is compared, duplicated, saved and deleted as one unit.
	/// </summary>
	public interface ICombo<T> : IHasUpdateSmart, IHasDeleteSmart
	{
	}

	/// <summary>
	/// The master record of a ComboManager.
	/// </summary>
	public interface IComboMaster<T> : IHasID, IHasCopyTo<T>, IHasDuplicatingCleanup<T>, IHasInsert, IHasUpdate, IHasChanged, IHasDelete, IHasUpdateSmart, IHasDeleteSmart
	{
	}

	/// <summary>
	/// A record in one of the master's slave lists, joined to the master.
	/// </summary>
	public interface IComboSlave<TMaster, TSlave> : IHasClone<TSlave>, IHasJoinedMaster<TMaster>, IHasID, IHasDeleteSmart
	{
	}

	/// <summary>
	/// A master record that has language versions.
	/// </summary>
	public interface IComboMasterLang<T> : IComboMaster<T>, ILangObject
	{
	}

	/// <summary>
	/// A language version held in the master's slave list.
	/// </summary>
	public interface IComboSlaveLang<TMaster, TSlave> : IComboSlave<TMaster, TSlave>, ILangObject, IHasJoinedMasterID, IHasLanguageID
	{
	}

	/// <summary>
	/// A record the master points to (1:1 or N:1); it is saved before the master so its ID can be
	/// written into the master.
	/// </summary>
	public interface IComboReferenced : IHasID
	{
	}

	/// <summary>
	/// A record that can be a part of a combo.
	/// </summary>
	public interface IComboComponent<T>
	{
	}
}
