namespace ME.COM
{
	/// <summary>
	/// Failure codes have the high bit set, so they are negative as int; E_FAIL, 0x80004005, is
	/// -2147467259.
	/// </summary>
	public struct HRESULT
	{
		public const int S_OK = 0;// Success
		public const int S_FALSE = 1;// Success: Function returned FALSE

		// OLE Error Codes
		// Used by OLE2 methods and functions.
		public const int E_NOTIMPL = -2147467263;
		public const int E_INVALIDARG = -2147024809;
		public const int E_NOINTERFACE = -2147467262;
		public const int E_FAIL = -2147467259;
		public const int E_UNEXPECTED = -2147418113;
	}
}
