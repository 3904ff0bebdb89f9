using System;
using Alvivel.Interfaces.Cms.DataEx;

namespace ME.EShop.Data
{
	/// <summary>
	/// Order values that special delivery and payment prices depend on: the goods total with VAT
	/// and a lookup of further named values.
	/// </summary>
	public class SpecialniHodnotyObjednavky : ISpecialniHodnotyObjednavky
	{
		public decimal CenaZboziSDPH { get; }

		public Func<string, decimal> FunGetDecimalValue { get; }

		public SpecialniHodnotyObjednavky(decimal cenaZboziSDPH, Func<string, decimal> funGetDecimalValue)
		{
			CenaZboziSDPH = cenaZboziSDPH;
			FunGetDecimalValue = funGetDecimalValue;
		}
	}
}
