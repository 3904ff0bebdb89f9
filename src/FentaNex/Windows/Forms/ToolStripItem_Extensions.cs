/*
 * Removes a tool strip item from its owner's Items; a null item or one without an owner is a
 * no-op.
 */
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public static class ToolStripItem_Extensions
    {
    public static void RemoveFromOwner(this ToolStripItem item)  => item?.Owner?.Items.Remove(item);
    }

  }
