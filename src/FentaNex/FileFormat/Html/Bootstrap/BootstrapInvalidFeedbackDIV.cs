/*
 * Builds a DIV with the given ID, Bootstrap's invalid-feedback class and empty inner text.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html.CodeGen;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapInvalidFeedbackDIV
    {
        public string ID { get; set; }

        public DIV CreateDIV()
        {
            DIV div = new DIV(this.ID, null, null)
            {
                Class = "invalid-feedback",

                InnerText = ""
            };

            return div;
        }
    }
}
