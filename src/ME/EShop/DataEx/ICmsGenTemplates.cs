/*
 * Supplies an outer and an inner Template and the main object, and PrefetchData receives an
 * IStatusCache to draw data from.
 */
using FentaNex.FileFormat.JavaScript;
using System.Data.SqlClient;

namespace ME.EShop.DataEx
{
	public interface ICmsGenTemplates
	{
		Template OuterTemplate { get; }
		Template InnerTemplate { get; }

		/// <summary>
		/// MainObject is typed object, so callers must cast it before using any specific member.
		/// </summary>
		object MainObject { get; }

		void PrefetchData(IStatusCache statusCache);
	}
}
