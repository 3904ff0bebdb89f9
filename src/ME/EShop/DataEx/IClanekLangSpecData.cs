/*
 * Groups one language version's settable texts, Nazev, Title, Anotace, Podtitul and
 * MetaDescription, declared here instead of taken from IHasNazev and IHasMetaDescription as
 * IPageLangSpecData does; Url and Language come from the inherited interfaces.
 */
using FentaNex.FileFormat.JavaScript;
using System.Data.SqlClient;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IClanekLangSpecData : IHasUrl, ILangCommonData, IHasLanguage, ILangObjectUrl
	{
		string Nazev { get; set; }
		string Title { get; set; }
		string Anotace { get; set; }
		string Podtitul { get; set; }
		string MetaDescription { get; set; }

		/// <summary>
		/// EditableContentSure and EditableContent share a type and are both read-only, so content
		/// cannot be replaced through this interface.
		/// </summary>
		EditableContent EditableContentSure { get; }
		EditableContent EditableContent { get; }
	}
}
