/*
 * Describes a Bootstrap option group and renders it as an OPTGROUP. The label and disabled flag
 * are copied over, and the Options list is filled by calling CreateOption on each BootstrapOPTION,
 * in list order.
 */
using FentaNex.FileFormat.Html.CodeGen;
using System.Collections.Generic;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapOPTGROUP : IBootstrapOptionBase
    {
        public string ID { get; set; }
        public string Label { get; set; }
        public bool Disabled { get; set; }

        public OPTGROUP CreateOPTGROUP()
        {
            OPTGROUP optGroup = new OPTGROUP(this.ID)
            {
                Label = this.Label,
                Disabled = this.Disabled,
            };

            foreach (var bootstrapOption in this.Options)
            {
                OPTION opt = bootstrapOption.CreateOption();
                optGroup.Options.Add(opt);
            }

            return optGroup;
        }

        /// <summary>
        /// Satisfies IBootstrapOptionBase, so BootstrapSELECT can render groups and single options
        /// from one list.
        /// </summary>
        public ElemBaseForBody CreateElement()
        {
            return this.CreateOPTGROUP();
        }

        public List<BootstrapOPTION> Options { get; } = new List<BootstrapOPTION>();
    }
}
