/*
 * Reads every InfoHodnotaProduktu record through the data manager into a snapshot array. The
 * records are grouped by ProduktID on the first per-product query, so later queries reuse the same
 * lookup instead of scanning the array again.
 */
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Collections.Generic;
using ME.EShop.DataEx;
using ME.EShop.Common;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
	using ME.EShop.Common;
	using DataEx = ME.EShop.DataEx;

	public class InfoHodnotaProduktuCollection
	{
		public InfoHodnotaProduktuCollection(IEnumerable<DataEx.InfoHodnotaProduktu> all)
		{
			if (all == null)
				throw new ArgumentNullException("all");

			// Copied once; later changes to the source sequence are not seen.
			this.All = all.ToArray();
		}

		ILookup<int, DataEx.InfoHodnotaProduktu> _lookupByProduktID;


		private ILookup<int, DataEx.InfoHodnotaProduktu> LookupByProduktID
		{
			get
			{
				// Built once, on the first call to GetByProduktID.
				if (_lookupByProduktID == null)
					_lookupByProduktID = All.ToLookup(a => a.ProduktID, a => a);

				return _lookupByProduktID;
			}
		}

		public DataEx.InfoHodnotaProduktu[] All { get; }

		public DataEx.InfoHodnotaProduktu[] GetByProduktID(int produktID)
		{
			// An ILookup returns an empty group for an unknown key, so the result is an empty
			// array, never null.
			return LookupByProduktID[produktID]
				.ToArray();
		}
	}

	public class InfoHodnotaProduktuManager
	{
		private readonly IDataManager _dataSource;

		public InfoHodnotaProduktuManager(IDataManager dataSource)
		{
			_dataSource = dataSource;
		}

		public InfoHodnotaProduktuCollection GetColectionAll()
		{
			IEnumerable<DataEx.InfoHodnotaProduktu> all = _dataSource
				.SelectAll<DataEx.InfoHodnotaProduktu>();

			var collection = new InfoHodnotaProduktuCollection(all);
			
			return collection;
		}
	}
}
