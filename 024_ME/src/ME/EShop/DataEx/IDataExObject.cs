namespace ME.EShop.DataEx
{
	/// <summary>
	/// Any record of the data layer (BaseDataObjectEx).
	/// </summary>
	public interface IDataExObject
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
