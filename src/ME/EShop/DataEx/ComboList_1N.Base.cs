/*
 * Abstract base holding a read-only master; subclasses implement UpdateSmart and DeleteSmart.
 */
namespace ME.EShop.DataEx
{
	public abstract class ComboList_1N<COMBO_MASTER>
	{
		public readonly COMBO_MASTER Master;

		public abstract void UpdateSmart();
		public abstract void DeleteSmart();

		public ComboList_1N(COMBO_MASTER master)
		{
			Master = master;
		}
	}
}
