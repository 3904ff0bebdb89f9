/*
 * Holds PuvodniCenaIds and ProdejniCenaIds as two plain settable strings, with no logic.
 */
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
	public class CenaSetting 
	{
		public string PuvodniCenaIds { get; set; }
		public string ProdejniCenaIds { get; set; }        
	}
}
