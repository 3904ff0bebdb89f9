namespace ME.EShop.DataEx
{
	/// <summary>
	/// Any record of the data layer (BaseDataObjectEx): a grid data object that knows whether it
	/// differs from its stored row.
	/// </summary>
	public interface IDataExObject : ME.WinForm.IDataObjectBase, FentaNex.Sys.IHasChanged
	{
	}

	/// <summary>
	/// Names of the record's stored columns.
	/// </summary>
	public interface IDataMemberNames
	{
		string[] DataMemberNames { get; }
	}
}
