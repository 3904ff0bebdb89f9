/*
 * Combines ID, language, name, meta description and Url with settable Nadpis and Title and a
 * read-only EditableContentSure; unlike IPageLangSpecData and IClanekLangSpecData, it offers no
 * plain EditableContent.
 */
using FentaNex.Sys;
using System.Data.SqlClient;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IKategorieLangSpecData : IHasID, ILangCommonData, IHasLanguage, IHasNazev, IHasMetaDescription, IHasUrl
	{
		string Nadpis { get; set; }
		string Title { get; set; }
		EditableContent EditableContentSure { get; }
	}
}
