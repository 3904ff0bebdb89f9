/*
 * Numbers V1 to V5 explicitly from 1, so no member equals 0 and default(EVlastnostVerzeNo) has no
 * name.
 */
namespace ME.EShop.DataEx
{
	public enum EVlastnostVerzeNo
	{
		V1 = 1,
		V2 = 2,
		V3 = 3,
		V4 = 4,
		V5 = 5,
		/// <summary>
		/// COUNT shares the value 5 with V5, so ToString or Enum.GetName for 5 may yield either
		/// name, and a switch cannot list both as case labels.
		/// </summary>
		COUNT = 5,
		/// <summary>
		/// V_END is 6, so a loop from V1 while below V_END visits 1 through 5, which is COUNT
		/// values.
		/// </summary>
		V_END = 6,
	}
}
