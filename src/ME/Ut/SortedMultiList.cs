using System;
using System.Collections;

namespace ME.Ut
{
	/// <summary>
	/// Seznam seřazený podle klíče, kde jeden klíč může nést více hodnot; hodnoty se stejným
	/// klíčem zůstávají v pořadí přidání.
	/// </summary>
	public class SortedMultiList
	{
		private readonly SortedList list = new SortedList();

		public void Add(object key, object value)
		{
			ArrayList values = list[key] as ArrayList;
			if (values == null)
			{
				values = new ArrayList();
				list[key] = values;
			}
			values.Add(value);
		}

		/// <summary>
		/// Všechny hodnoty podle klíčů za sebou, jako pole daného typu.
		/// </summary>
		public Array ToArray(Type type)
		{
			ArrayList all = new ArrayList();
			foreach (ArrayList values in list.Values)
				all.AddRange(values);
			return all.ToArray(type);
		}

		/// <summary>
		/// Seznam klíč → pole jeho hodnot daného typu.
		/// </summary>
		public SortedList ChangeValuesToArrays(Type type)
		{
			SortedList ret = new SortedList();
			foreach (DictionaryEntry entry in list)
				ret[entry.Key] = ((ArrayList)entry.Value).ToArray(type);
			return ret;
		}
	}
}
