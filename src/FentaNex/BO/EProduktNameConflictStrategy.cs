/*
 * Lists three choices for a product name conflict, numbered 0 to 2 in declaration order.
 */
using System.Windows.Forms;

namespace FentaNex.BO
{
	public enum EProduktNameConflictStrategy
	{
		LeaveProduktAlone,
		ImportExternalSourced_LeaveOtherwise,
		/// <summary>
		/// DeleteProduktAndCreateNew is 2 here but 1 in EProduktCodeConflictStrategy, so casting
		/// the code enum to this one by number turns it into ImportExternalSourced_LeaveOtherwise.
		/// </summary>
		DeleteProduktAndCreateNew,
	}
}
