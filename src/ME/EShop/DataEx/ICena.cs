/*
 * Reads a price as three read-only decimals: the amount without DPH, the amount with DPH, and the
 * DPH percentage.
 */
namespace ME.EShop.DataEx
{
	public interface ICena
	{
		decimal CenaBezDPH { get; }
		decimal CenaSDPH { get; }
		decimal ProcentoDPH { get; }
	}
}
