/*
 * Holds no state, and NonemptyObject always returns null.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace Alvivel.Cms.VisitorStatus.TravelAgency.Types;

public class Cena_Data : I_Cena_Data
{
	public string? NonemptyObject()
	{
		return null;
	}
}
