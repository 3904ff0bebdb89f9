/*
 * Holds lowercase HTML tag, attribute and value names as string constants, so code compares
 * against one spelling. Input must already be lowercase to match, as with TagNameLower.
 */
namespace ME.Html
{
	/// <summary>
	/// Jména značek, atributů a hodnot HTML (malými písmeny), jak je používá ME.Html.
	/// </summary>
	public static class k
	{
		/// <summary>
		/// The @ lets the C# keyword serve as an identifier; the value is plain "base".
		/// </summary>
		public const string @base = "base";
		public const string background = "background";
		public const string body = "body";
		public const string content = "content";
		public const string form = "form";
		public const string frame = "frame";
		public const string head = "head";
		public const string href = "href";
		public const string html = "html";
		public const string iframe = "iframe";
		public const string img = "img";
		public const string input = "input";
		public const string link = "link";
		public const string meta = "meta";
		public const string rel = "rel";
		public const string script = "script";
		public const string style = "style";
		public const string stylesheet = "stylesheet";
		public const string submit = "submit";
		public const string textarea = "textarea";
		public const string title = "title";
		public const string type = "type";
		public const string value = "value";
	}
}
