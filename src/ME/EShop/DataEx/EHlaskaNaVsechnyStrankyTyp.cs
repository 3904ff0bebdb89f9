/*
 * Has two members; None is 0 and so is the value of any unassigned field of this type.
 */
namespace ME.EShop.DataEx
{
    public enum EHlaskaNaVsechnyStrankyTyp
    {
		None,
        BlackTextOnYellowBackground,
	}
}
