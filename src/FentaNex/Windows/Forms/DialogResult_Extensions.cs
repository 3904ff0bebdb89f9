/*
 * Treats OK and Yes as success; Cancel, No and every other result give false.
 */
using System.Windows.Forms;

namespace FentaNex.Windows.Forms
  {
  public static class DialogResult_Extensions
    {
    public static bool Succeeded(this DialogResult res) => res switch { DialogResult.OK or DialogResult.Yes => true, _ => false };
    }
  }
