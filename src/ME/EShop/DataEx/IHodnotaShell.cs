/*
 * Combines change tracking, smart update, delete and clone, with the clone typed as IHodnotaShell;
 * Vlastnost is settable, while ID and JeVyctova are read-only.
 */
using FentaNex.Sys;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IHodnotaShell : IHasChanged, IHasUpdateSmart, IHasDelete, IHasClone<IHodnotaShell>
	{
		object ValueLang { get; }
		Vlastnost Vlastnost { get; set; }
		bool JeVyctova { get; }
		int ID { get; }
	}
}
