using System;

using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
	using FentaNex.Sys;

	public class Akce_Manager
	{
		protected readonly IDataManager _dataSource;

		public Akce_Manager(IDataManager dataSource) 
		{
			_dataSource = dataSource;
		}

		/// <summary>
		/// True when the event has started and, if it has an end date, that end is not yet past.
		/// Both checks use local time.
		/// </summary>
		public static bool JesteNeskoncila(Akce akce)
		{
			if (akce == null) throw new ArgumentNullException(nameof(akce));

			// Pokud je konec akce určen a již uplynul, kupóny nelze využít
			if (akce.Konec != null && akce.Konec < DateTime.Now) return false;

			// Pokud akce dosud nezačala, kupóny nelze využít
			if (akce.Zacatek > DateTime.Now) return false;

			return true;
		}
	}
}
