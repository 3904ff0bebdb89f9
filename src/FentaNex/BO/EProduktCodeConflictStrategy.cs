/*
 * Lists two choices for a product code conflict, with implicit values LeaveProduktAlone = 0 and
 * DeleteProduktAndCreateNew = 1.
 */
using System.Windows.Forms;

namespace FentaNex.BO
{
	public enum EProduktCodeConflictStrategy
	{
		LeaveProduktAlone,
		DeleteProduktAndCreateNew,
	}
}
