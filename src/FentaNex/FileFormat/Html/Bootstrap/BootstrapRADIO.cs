/*
 * Produces a Bootstrap radio button: a form-check DIV containing an INPUT_Radio followed by a
 * LABEL. Each element gets its Bootstrap base class plus an optional extra class.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.Sys;
using System.Collections.Generic;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapRADIO
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public string LabelHTML { get; set; }

        public bool Checked { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// Each extra class is combined through HtmlAddClass with form-check, form-check-input and
        /// form-check-label respectively.
        /// </summary>
        public string AddClassMainDiv { get; set; }
        public string AddClassRadio { get; set; }
        public string AddClassLabel { get; set; }

        /// <summary>
        /// The wrapper DIV takes strFullID, while the input and the label both take ID; the label
        /// gets it as its target, which links the text to the input.
        /// </summary>
        public DIV CreateDIV(string strFullID)
        {
            DIV div = new DIV(strFullID, null, null)
            {
                Class = "form-check".HtmlAddClass(this.AddClassMainDiv),

                InnerElements = new List<ElemBaseForBody>
                {
                    new INPUT_Radio(ID)
                        {
                            Class = "form-check-input".HtmlAddClass(this.AddClassRadio),
                            Name = Name,
                            Value = Value,
                            Checked = Checked,
                            Disabled = Disabled

                        },

                        new LABEL(ID, null)
                        {
                        Class = "form-check-label".HtmlAddClass(this.AddClassLabel),
                        InnerHTML = LabelHTML
                        }

                }
            };

            return div;
        }
    }
}
