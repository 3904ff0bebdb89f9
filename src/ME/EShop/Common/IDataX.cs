using FentaNex.Sys;
using ME.EShop.DataEx;

namespace ME.EShop.Common
{
	/// <summary>
	/// A record the cache and its indexes can hold: it has an ID, clones itself and writes itself
	/// to the XML export.
	/// </summary>
	public interface IDataX<T> : IDataExObject, IHasID, IHasClone<T>
	{
		void Serialize(XmlSerializer xs);
	}
}
