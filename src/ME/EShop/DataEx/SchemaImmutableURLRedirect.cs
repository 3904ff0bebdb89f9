namespace ME.EShop.DataEx
{
	/// <summary>
	/// Column names of the URLRedirect table.
	/// </summary>
	public static class SchemaImmutableURLRedirect
	{
		public const string ID = "ID";
		public const string ImageOriginalID = "ImageOriginalID";
		public const string KategorieID = "KategorieID";
		public const string PageID = "PageID";
		public const string ProduktID = "ProduktID";
		public const string TargetUrlID = "TargetUrlID";
		public const string URL = "URL";
		public const string VyrobceID = "VyrobceID";
	}

	/// <summary>
	/// Column names of the EditableContentToURLRedirect table.
	/// </summary>
	public static class SchemaImmutableEditableContentToURLRedirect
	{
		public const string URLRedirectID = "URLRedirectID";
	}
}
