/*
 * Adds a read-only MimeType to the language, Url and ILangObjectUrl data.
 */
namespace ME.EShop.DataEx
{
	public interface IPrilohaLangSpecData : ILangCommonData, IHasLanguage, IHasUrl, ILangObjectUrl
	{
		MimeType MimeType { get; }
	}
}
