/*
 * Holds two settable ints, ID and AutomatID.
 */
namespace ME.EShop.DataEx
{
	public interface IDataAutomat
	{
		int ID { get; set; }
		int AutomatID { get; set; }
	}
}
