/*
 * Closes a chain of forms by following each one's _caller link until it reaches null.
 */
using System.Windows.Forms;

namespace ME
{
    public class FormSupport
    {
        public static void CloseMulti(IClosingForm formClosing)
        {
            if (formClosing == null) return;
            if (formClosing is Form form) form.Close();
            CloseMulti(formClosing._caller);
        }
    }
}
