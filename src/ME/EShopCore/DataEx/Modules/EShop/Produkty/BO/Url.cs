/*
 * UrlManager reads every Url through the data manager into a UrlCollection, which keeps the
 * records as an array and builds an ID dictionary on the first GetByID call.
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

	public class UrlCollection
	{
		IDictionary<int, Url> _dictionaryByID;

		public Url[] All { get; }

		private IDictionary<int, Url> DictionaryByID
		{
			get
			{
				if (_dictionaryByID == null)
					_dictionaryByID = All.ToDictionary(a => a.ID, a => a);
				
				return _dictionaryByID;
			}
		}

		public UrlCollection(IEnumerable<Url> all)
		{
			if (all == null)
				throw new ArgumentNullException("all");

			this.All = all.ToArray();
		}

		public Url GetByID(int id)
		{
			// An unknown id returns null instead of throwing.
			if (this.DictionaryByID.TryGetValue(id, out Url item))
				return item;

			return null;
		}
	}

	public class UrlManager
	{
		private readonly IDataManager _dataSource;

		public UrlManager(IDataManager dataSource)
		{
			_dataSource = dataSource;
		}

		public UrlCollection GetCollectionAll()
		{
			IEnumerable<Url> all = _dataSource
				.SelectAll<Url>();

			var collection = new UrlCollection(all);

			return collection;
		}
	}
}
