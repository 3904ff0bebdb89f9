/*
 * Holds two ID fields plus lists of DataDoplnek_Data and DataVarianta_Data items, which the
 * interface sees as array copies. NonemptyObject returns this class's name when either ID is set;
 * otherwise it returns the first non-null answer from a Doplnky item, then from a Varianty item.
 */
using System.Collections.Generic;
using System.Linq;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace Alvivel.Cms.VisitorStatus.Types;

internal class ZboziSDoplnkyAVariantami_Data : I_ZboziSDoplnkyAVariantami_Data
{
	/// <summary>
	/// ToArray copies the list, so changes to the returned array leave the list untouched. A null
	/// list yields an empty array.
	/// </summary>
	I_DataDoplnek_Data[] I_ZboziSDoplnkyAVariantami_Data.Doplnky => Doplnky?.ToArray() ?? [];
	/// <summary>
	/// Ensure_Doplnky runs only to create the list when it is null; the array it returns is not
	/// used here.
	/// </summary>
	public I_DataDoplnek_Data Add_Doplnek() { Ensure_Doplnky(); var item = new DataDoplnek_Data(); Doplnky.Add(item); return item; }
	public I_DataDoplnek_Data[] Ensure_Doplnky()
	{
		if (Doplnky == null) Doplnky = new List<DataDoplnek_Data>();
		var result = Doplnky.ToArray(); return result;
	}
	public List<DataDoplnek_Data> Doplnky { get; set; }
	I_DataVarianta_Data[] I_ZboziSDoplnkyAVariantami_Data.Varianty => Varianty?.ToArray() ?? [];
	public List<DataVarianta_Data> Varianty { get; set; }
	public int? Produkt_ID { get; set; }
	public int? Verze_ID { get; set; }

	public string? NonemptyObject()
	{
		if (Produkt_ID != null) return nameof(ZboziSDoplnkyAVariantami_Data);
		if (Verze_ID != null) return nameof(ZboziSDoplnkyAVariantami_Data);

		if (Doplnky != null) foreach (var o in Doplnky) { var r = o?.NonemptyObject(); if (r != null) return r; }
		if (Varianty != null) foreach (var o in Varianty) { var r = o?.NonemptyObject(); if (r != null) return r; }

		return null;
	}
}
