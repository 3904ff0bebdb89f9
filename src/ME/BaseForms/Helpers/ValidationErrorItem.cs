/*
 * Pairs a form control with its validation error message.
 */
using System.Windows.Forms;

namespace ME.BaseForms.Helpers
{
    public class ValidationErrorItem
    {
        public Control Control { get; set; }

        public string ErrorMessage { get; set; }
    }
}
