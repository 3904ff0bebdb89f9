using System;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
	/// <summary>
	/// Checks run on a product before it is saved (ProduktShell.UpdateSmart).
	/// </summary>
	public class ProduktManager
	{
		protected readonly IDataManager _dataSource;

		public ProduktManager(IDataManager dataSource)
		{
			_dataSource = dataSource;
		}

		/// <summary>
		/// Runs the callbacks that keep the product's code and name unique; without savingParams
		/// there is nothing to run.
		/// </summary>
		public void CheckBeforeSaving(Produkt produkt, ProduktSavingParams savingParams)
		{
			if (produkt == null) throw new ArgumentNullException(nameof(produkt));
			savingParams?.FunEnsureUniqueProduktCode?.Invoke(produkt);
			savingParams?.FunEnsureUniqueProduktNazev?.Invoke(produkt);
		}
	}
}
