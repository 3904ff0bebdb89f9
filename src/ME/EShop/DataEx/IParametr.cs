/*
 * Exposes a Vlastnost, its value as a plain object and a bool flag, all read-only.
 */
namespace ME.EShop.DataEx
{
	public interface IParametr
	{
		Vlastnost Vlastnost { get; }
		object Value { get; }
		bool DoNotUseThis { get; }
	}
}
