using System;

namespace ME.EShop
{
	/// <summary>
	/// A key value could not be stored to (or read back the same from) the master file; Persistence.SetKey
	/// catches it and reports it by email when asked to.
	/// </summary>
	public class PersistenceException : Exception
	{
		public PersistenceException(string strMessage)
			: base(strMessage)
		{
		}

		public PersistenceException(string strMessage, Exception innerException)
			: base(strMessage, innerException)
		{
		}
	}
}
