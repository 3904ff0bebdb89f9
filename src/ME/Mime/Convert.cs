using FentaNex.Web;

namespace ME.Mime
{
	/// <summary>
	/// Převody přípon souborů na typy MIME.
	/// </summary>
	public static class Convert
	{
		/// <summary>
		/// Typ MIME pro příponu (s tečkou, např. ".html" → "text/html"); neznámá přípona dá null.
		/// </summary>
		public static string ExtToMIME(string strExt)
		{
			EMimeType? mimeType = MimeTypeUtils.FileExtensionToEnum(strExt);
			return mimeType == null ? null : mimeType.Value.ToMediaType();
		}
	}
}
