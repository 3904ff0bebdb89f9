/*
 * VlastnostManager loads every Vlastnost record through the data manager into a
 * VlastnostCollection, which keeps them as an array and builds an ID dictionary only when GetByID
 * is first called.
 */
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
	using System.Windows.Forms;
	using FentaNex.Collections.Generic;
	using ME.EShop.DataEx;
	using ME.EShop.Common;

	public class VlastnostManager
	{
		private readonly IDataManager _dataSource;

		public VlastnostManager(IDataManager dataSource)
		{
			_dataSource = dataSource;
		}

		public VlastnostCollection GetCollectionAll()
		{
			IEnumerable<Vlastnost> all = _dataSource
				.SelectAll<Vlastnost>();

			var collection = new VlastnostCollection(all);

			return collection;
		}
	}

	public class VlastnostCollection
	{
		IDictionary<int, Vlastnost> _dictionaryByID;

		public Vlastnost[] All { get; }

		private IDictionary<int, Vlastnost> DictionaryByID
		{
			get
			{
				if (_dictionaryByID == null)
					_dictionaryByID = All.ToDictionary(a => a.ID, a => a);
				
				return _dictionaryByID;
			}
		}

		public VlastnostCollection(IEnumerable<Vlastnost> all)
		{
			if (all == null)
				throw new ArgumentNullException("all");

			this.All = all.ToArray();
		}

		public Vlastnost GetByID(int id)
		{
			// An unknown id gives null, so callers must check the result.
			if(this.DictionaryByID.TryGetValue(id, out Vlastnost itemXX))
				return itemXX;

			return null;
		}
	}
}
