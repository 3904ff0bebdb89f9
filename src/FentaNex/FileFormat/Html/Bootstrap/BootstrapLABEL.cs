/*
 * Holds a label's target ID, class and inner HTML and produces the LABEL element; unlike the other
 * builders here, it adds no Bootstrap class of its own.
 */
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.FileFormat.Html.Enum;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapLABEL
    {
        public string ForID { get; set; }
        public string Class { get; set; }
        public string InnerHTML { get; set; }

        public LABEL CreateLABEL()
        {
            LABEL lbl = new LABEL(this.ForID, null)
            {
                Class = this.Class,
                InnerHTML = this.InnerHTML
            };

            return lbl;
        }
    }
}
