using System.Collections.Generic;

namespace FentaNex.Collections.Generic
{
	/// <summary>
	/// Decimal sums per key (as MultiCounter counts per key); an absent key reads as 0.
	/// </summary>
	public class MultiCounterDecimal<T>
	{
		private readonly Dictionary<T, decimal> DictSums = new Dictionary<T, decimal>();

		public void Add(T key, decimal decValue)
		{
			DictSums.TryGetValue(key, out decimal d);
			DictSums[key] = d + decValue;
		}

		public decimal this[T key] => DictSums.TryGetValue(key, out decimal d) ? d : 0m;

		public bool Remove(T key) => DictSums.Remove(key);

		public IEnumerable<T> Keys => DictSums.Keys;
	}
}
