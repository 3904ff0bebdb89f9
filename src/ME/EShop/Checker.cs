/*
 * Runs one fixed pass over a data source: EditableContent.VycistiVseDalkove first, then the seven
 * Status checks in the order listed, and Page.UpdateTitlePage last.
 */
namespace ME.EShop
{
	using ME.EShop.DataEx;
	using ME.EShop.Common;

	public class Checker
	{
		#region public methods
		public static void CheckAll(IDataManager dataSource)
		{
			EditableContent.VycistiVseDalkove(dataSource);

			Status status = dataSource.Status;
			status.CheckLanguages();
			status.CheckCurrencies();
			status.CheckCountries();
			status.CheckUsedCurrencies();
			status.CheckUsedLanguages();
			status.CheckUsedCountries();
			status.CheckNastaveni();

			Page.UpdateTitlePage(dataSource);
		}
		#endregion
	}
}
