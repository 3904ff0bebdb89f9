using ME.EShop.DataEx;

namespace FentaNex.BO
{
	/// <summary>
	/// Product types of one import source; ExternalSource hands it to ProduktManager_Import.
	/// </summary>
	public class TypProduktuManager_Import
	{
		protected readonly ExternalSource _externalSource;

		public TypProduktuManager_Import(ExternalSource externalSource)
		{
			_externalSource = externalSource;
		}
	}
}
