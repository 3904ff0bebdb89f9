/*
 * Keeps in-memory secondary indexes over data objects. IndexPool holds one Index per column name
 * and creates it on the first SelectWhere for that name, loading it from the data passed in. From
 * then on, the index stays current only through OnInsert, OnUpdate and OnDelete. Each Index maps a
 * key taken by a delegate to the objects that have it, lowercasing string keys so lookups ignore
 * case, and returns clones rather than stored objects. With UseDebug set, indexes are checked
 * after changes and results are checked again, with an exception thrown on any mismatch.
 */
using System;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using Alvivel.Interfaces.Net.Email.Enums;
using System.Collections.Generic;

namespace ME.EShop
{
	using ME.EShop.Common;

	#region non-generic ancestors
	public abstract class IndexBase<T> : IDisposable
	{
		/// <summary>
		/// Static in a generic class, so there is a separate flag for each element type T; while it
		/// is false every consistency check returns at once.
		/// </summary>
		public static bool UseDebug = false;

		public abstract void Dispose();
		public abstract void LoadAll(IEnumerable<T> arrDataObjects);
		public abstract IEnumerable<T> SelectWhere(object objValue);
		public abstract void UpdateValue(T objNew, T objOld);
		public abstract void CheckConsistencyDebug();
	}
	#endregion

	#region IndexTable
	public class Index<TABLE, VAL> : IndexBase<TABLE> where TABLE : class, IDataX<TABLE>
	{
		MultiDictionary<VAL, TABLE> MultiDictData { get; } = new MultiDictionary<VAL, TABLE>();
		public readonly string Name;
		readonly Func<TABLE, VAL> FuncGetValue;

		public Index(string strName, Func<TABLE, VAL> funcGetValue)
		{
			Name = strName;
			this.FuncGetValue = funcGetValue;
		}

		public override void Dispose()
		{
			MultiDictData.Clear();
		}

		public override void CheckConsistencyDebug()
		{
			if (!UseDebug)
				return;

			foreach (var idxVal in MultiDictData.Keys)
			{
				var idxValues = MultiDictData[idxVal];
				// Recomputes the normalised key of every stored object and compares it with the
				// bucket the object sits in.
				var badItems = idxValues.Where(a => !object.Equals(GetValueLowercased(a), idxVal)).ToArray();
				if (badItems.Length != 0)
					throw new Exception("Chyba v indexu");
			}
		}

		public override void LoadAll(IEnumerable<TABLE> arrDataObjects)
		{
			// LoadAll replaces the whole content instead of merging into it.
			MultiDictData.Clear();

			foreach (TABLE itemTable in arrDataObjects)
			{
				VAL idxValue = GetValue(itemTable);
				idxValue = UpravHodnotu(idxValue);
				MultiDictData.Add(idxValue, itemTable);
			}
			CheckConsistencyDebug();
		}

		public VAL GetValue(TABLE obj)
		{
			return FuncGetValue(obj);
		}

		public VAL GetValueLowercased(TABLE obj)
		{
			VAL val = GetValue(obj);
			return UpravHodnotu(val);
		}

		public override void UpdateValue(TABLE objNew, TABLE objOld)
		{
			// A null object means absence: an insert passes objOld as null and a delete passes
			// objNew as null.
			var newIndexValue = objNew == null ? default(VAL) : GetValueLowercased(objNew);
			var oldIndexValue = objOld == null ? default(VAL) : GetValueLowercased(objOld);

			if (objOld != null)
			{
				var oldValues = MultiDictData[oldIndexValue];
				if(oldValues != null)
				{
					// Matching is by ID, not by reference, so a clone returned by SelectWhere can
					// remove the stored entry. objOld must still carry its indexed value, because
					// the entry is looked for under the key computed from objOld.
					var wwww = oldValues.Where(a => a.ID == objOld.ID).ToArray();
					foreach (var item in wwww)
						MultiDictData.Remove(oldIndexValue, item);
				}
			}

			if (objNew != null)
				MultiDictData.Add(newIndexValue, objNew);

			CheckConsistencyDebug();
		}

		/// <summary>
		/// Example: "ABC" becomes "abc"; non-string keys come back unchanged.
		/// </summary>
		public VAL UpravHodnotu(VAL objValue)
		{
			string strVal = objValue as string;
			if (strVal != null)
				return (VAL)(object)strVal.ToLower();

			return objValue;
		}

		public IEnumerable<TABLE> SelectWhere(VAL objValue)
		{
			objValue = UpravHodnotu(objValue);
			var arrOriginal = MultiDictData[objValue];
			// Returns clones, so callers who change results cannot move stored objects out of
			// their buckets without UpdateValue.
			return arrOriginal.Select(a => a.Clone()).ToArray();
		}

		public override IEnumerable<TABLE> SelectWhere(object objValue)
		{
			// An unboxing cast: the value must be exactly of type VAL, or InvalidCastException is
			// thrown.
			VAL val = (objValue == null) ? default(VAL) : (VAL)objValue;
			return SelectWhere(val);
		}
	}
	#endregion

	#region IndexPool
	public class IndexPool<T> : IIndexPoolBase where T : class, IDataX<T>
	{
		SafeDictionary<string, IndexBase<T>> ArrIndexes { get; } = new SafeDictionary<string, IndexBase<T>>();

		public IndexPool()
		{

		}

		public IEnumerable<T> SelectWhere<VAL>(string strColName, VAL objValue, IEnumerable<T> arrData, Func<T, VAL> funcGetValue)
		{
			// A null value returns an empty result and creates no index.
			if (objValue == null)
				return new T[] { };

			// FindIndex returns null when no index has this name; the cast inside it throws if the
			// name was first used with a different VAL type.
			Index<T, VAL> index = FindIndex<VAL>(strColName);
			if (index == null)
			{
				// arrData and funcGetValue are used only here; later calls for the same name
				// ignore them and rely on the On* notifications.
				index = CreateIndex(strColName, funcGetValue);
				index.LoadAll(arrData);
			}
			else
				index.CheckConsistencyDebug();

			var arr = index.SelectWhere(objValue);

			if (IndexBase<T>.UseDebug)
			{
				var arr2 = arr.ToArray();
				var objVal = index.UpravHodnotu(objValue);
				foreach (var item in arr2)
				{
					var checkVal = index.GetValueLowercased(item);
					if (!object.Equals(checkVal, objVal))
					{
						throw new Exception("Broken index");
					}
				}
			}

			return arr;
		}

		public void OnInsert(T obj)
		{
			OnUpdate(obj, null);
		}

		public void OnUpdate(T objNew, T objOld)
		{
			foreach (var kvp in ArrIndexes)
			{
				IndexBase<T> baseIndex = kvp.Value;
				baseIndex.UpdateValue(objNew, objOld);
				if (IndexBase<T>.UseDebug)
					baseIndex.CheckConsistencyDebug();
			}
		}

		public void OnDelete(T obj)
		{
			OnUpdate(null, obj);
			CheckConsistencyDebug();
		}

		void CheckConsistencyDebug()
		{
			if (!IndexBase<T>.UseDebug)
				return;

			foreach (IndexBase<T> baseIndex in ArrIndexes.Values)
			{
				baseIndex.CheckConsistencyDebug();
			}
		}

		public void Clear()
		{
			foreach (var kvp in ArrIndexes)
			{
				IndexBase<T> baseIndex = kvp.Value;
				baseIndex.Dispose();
			}
			// After Clear, the next SelectWhere for a name builds its index again from the data
			// passed in.
			ArrIndexes.Clear();
		}

		Index<T, VAL> CreateIndex<VAL>(string strName, Func<T, VAL> funcGetValue)
		{
			var index = new Index<T, VAL>(strName, funcGetValue);
			ArrIndexes.Add(strName, index);
			return index;
		}

		IndexBase<T> FindIndexBase(string strName) => ArrIndexes[strName];
		Index<T, VAL> FindIndex<VAL>(string strName)
		{
			IndexBase<T> idxBase = FindIndexBase(strName);
			return idxBase != null ? (Index<T, VAL>)idxBase : null;
		}
	}
	#endregion
}
