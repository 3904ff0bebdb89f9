using System;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
	/// <summary>
	/// Checks run on a product before it is saved.
	/// </summary>
	public class ProduktManager
	{
		protected readonly IDataManager DataSource;

		public ProduktManager(IDataManager dataSource)
		{
			DataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
		}

		/// <summary>
		/// The product code must not be taken by another product. With savingParams its callbacks
		/// make the code and the name unique instead (e.g. by changing them); without them a taken
		/// code throws.
		/// </summary>
		public void CheckBeforeSaving(Produkt produkt, ProduktSavingParams savingParams)
		{
			if (savingParams?.FunEnsureUniqueProduktCode != null) savingParams.FunEnsureUniqueProduktCode(produkt);
			else if (produkt.Code.IsNotEmpty())
			{
				var other = DataSource.SelectWhereArray<Produkt, string>("Code", produkt.Code, a => a.Code).FirstOrDefault(a => a.ID != produkt.ID);
				if (other != null) throw new ExceptionMessage("Kód produktu \"" + produkt.Code + "\" už má produkt \"" + other.Nazev + "\".");
			}

			savingParams?.FunEnsureUniqueProduktNazev?.Invoke(produkt);
		}
	}
}
