/*
 * Holds one select option's ID, value and inner HTML. It builds the OPTION element either directly
 * through CreateOption or as a body element through CreateElement.
 */
using FentaNex.FileFormat.Html.CodeGen;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapOPTION : IBootstrapOptionBase
    {
        public string ID { get; set; }

        public string Value { get; set; }
        public string InnerHTML { get; set; }

        public ElemBaseForBody CreateElement()
        {
            return this.CreateOption();
        }

        public OPTION CreateOption()
        {
            OPTION opt = new OPTION(this.ID)
            {
                Value = this.Value,
                InnerHTML = this.InnerHTML
            };

            return opt;
        }
    }
}
