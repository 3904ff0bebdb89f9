namespace ME.EShop
{
	/// <summary>
	/// Non-generic view of an IndexPool, so the cache can hold the pools of all types together and
	/// clear them.
	/// </summary>
	public interface IIndexPoolBase
	{
		void Clear();
	}
}
