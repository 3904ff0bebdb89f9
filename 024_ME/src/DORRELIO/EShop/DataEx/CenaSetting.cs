using FentaNex.Sys;
using DORRELIO.EShop.Common;
using DORRELIO.EShop.DataEx;

namespace DORRELIO.EShop.DataEx
{
	/// <summary>
	/// Holds two price ID lists as plain strings.
	/// </summary>
	public class CenaSetting 
	{
		public string PuvodniCenaIds { get; set; }
		public string ProdejniCenaIds { get; set; }        
	}
}
