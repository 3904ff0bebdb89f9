using System;
using System.Linq;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
	/// <summary>
	/// Choice of a reservation's orderer among the people who have travelled with the agency.
	/// </summary>
	public class RezervaceVyberObjednatele
	{
		/// <summary>
		/// The travellers of all reservations, one per person: a person who travelled on several
		/// reservations is listed once, with the most recent entry (highest ID); a traveller with no
		/// person stays on its own. Sorted by surname, then first name.
		/// </summary>
		public static CKRezervaceCestujici[] GetCestujici(IDataManager dataSource)
		{
			return dataSource.SelectAll<CKRezervaceCestujici>()
				.GroupBy(a => a.OsobaID != 0 ? a.OsobaID : -a.ID)
				.Select(g => g.OrderByDescending(a => a.ID).First())
				.OrderBy(a => a.Prijmeni, StringComparer.CurrentCultureIgnoreCase)
				.ThenBy(a => a.Jmeno, StringComparer.CurrentCultureIgnoreCase)
				.ToArray();
		}
	}
}
