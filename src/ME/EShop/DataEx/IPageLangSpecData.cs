/*
 * Combines language, name, meta description and Url with a settable Title and two read-only
 * EditableContent accessors.
 */
using FentaNex.FileFormat.JavaScript;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IPageLangSpecData : ILangCommonData, IHasLanguage, IHasNazev, IHasMetaDescription, IHasUrl
	{
		string Title { get; set; }
		EditableContent EditableContent { get; }
		EditableContent EditableContentSure { get; }
	}
}
