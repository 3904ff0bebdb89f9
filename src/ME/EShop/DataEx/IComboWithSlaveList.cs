namespace ME.EShop.DataEx
{
	/// <summary>
	/// A combo subclass (TCombo) of a record (TBase) that keeps the record's slave lists in a
	/// ComboManager; its clone is again a combo.
	/// </summary>
	public interface IComboWithSlaveList<TCombo, TBase> : FentaNex.Sys.IHasClone<TCombo>
		where TCombo : TBase
	{
	}

	/// <summary>
	/// Language-specific data of a gallery image.
	/// </summary>
	public interface IFotogalerieObrazekLangSpecData : ILangCommonData, IHasLanguage
	{
	}
}
