/*
 * Holds a snapshot of TypProduktu records and finds them by ID through a lookup built on the first
 * GetByID call.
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

	public class TypProduktuCollection
	{
		public TypProduktuCollection(IEnumerable<TypProduktu> all)
		{
			if (all == null)
				throw new ArgumentNullException("all");

			this.All = all.ToArray();
		}

		ILookup<int, TypProduktu> _lookupByTypProduktuID;


		private ILookup<int, TypProduktu> LookupByTypProduktuID
		{
			get
			{
				if (_lookupByTypProduktuID == null)
					_lookupByTypProduktuID = All.ToLookup(a => a.ID, a => a);

				return _lookupByTypProduktuID;
			}
		}

		public TypProduktu[] All { get; }

		public TypProduktu GetByID(int typProduktuID)
		{
			// A lookup accepts duplicate IDs and the first one in snapshot order is returned; an
			// unknown ID gives an empty group, so FirstOrDefault returns null.
			return LookupByTypProduktuID[typProduktuID]
				?.FirstOrDefault();
		}
	}
}
