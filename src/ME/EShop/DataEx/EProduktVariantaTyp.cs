/*
 * Numbers its members implicitly: Undefined 0, Radio 1, CheckBox 2.
 */
using System.Web;
using FentaNex.Data.Sql;
using ME.EShop.Common;


namespace ME.EShop.DataEx
{
	public enum EProduktVariantaTyp
	{
		Undefined,
		Radio,
		CheckBox,

		/// <summary>
		/// END is 3, one past CheckBox, so a loop from Undefined while below END visits every
		/// member before it.
		/// </summary>
		END,
	}
}
