/*
 * Loads every T record from the data manager once into an ID-keyed table and hands out clones of
 * the cached entries. Load runs at the start of each select and fills the table only while it is
 * null. ResetCache clears the table and the pool, so the next select reloads.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using System.Collections.Generic;

namespace ME.EShop
{
	using ME.EShop.DataEx;
	using ME.EShop.Common;

	public class DataCache<T> where T : BaseDataObjectEx<T>, new()
	{
		#region public members
		public IDataManager DataSource;
		public SafeDictionary<int, T> DataByID = null;
		public IndexPool<T> Pool = new IndexPool<T>();
		#endregion

		#region public methods
		public DataCache(IDataManager dataSource)
		{
			DataSource = dataSource;
		}

		public void ResetCache()
		{
			DataByID = null;
			Pool.Clear();
		}

		public void Load()
		{
			if (DataByID == null)
			{
				ResetCache();
				// The table is built locally and published only when complete, so a failed load
				// leaves DataByID null and the next call retries.
				var table = new SafeDictionary<int, T>();
				T[] arrData = DataSource.SelectAllArray<T>();
				foreach (T item in arrData)
				{
					T itemClone = item.Clone();
					// For duplicate IDs, the later item replaces the earlier one.
					table[item.ID] = itemClone;
				}
				DataByID = table;
			}
		}

		public T[] SelectAll()
		{
			Load();
			return CloneAll(this.DataByID.Values);
		}

		public T[] CloneAll(IEnumerable<T> arrObj)
		{
			return arrObj.Select(a => a.Clone()).ToArray();
		}

		public T SelectByID(int nID)
		{
			// ID 0 returns null without triggering a load.
			if (nID == 0)
			{
				return null;
			}

			Load();

			T item = DataByID[nID];
			if (item != null)
				return item.Clone();
			return null;
		}

		public T[] SelectWhere<VAL>(string strColName, VAL objValue, Func<T, VAL> funcGetValue)
		{
			Load();

			// The pool filters the cached values by comparing funcGetValue's result with objValue.
			var items = Pool.SelectWhere<VAL>(strColName, objValue, DataByID.Values, funcGetValue);

			return items.ToArray();
		}


		#endregion
	}
}
