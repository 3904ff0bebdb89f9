/*
 * Builds a Bootstrap custom-select SELECT from its settings and a mixed list of options and option
 * groups. CreateSELECT asks each entry in OptionsAndGroups for its element through
 * IBootstrapOptionBase.CreateElement. It then joins their OuterHTML in list order and sets the
 * result as the select's InnerHTML.
 */
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.Sys;
using System.Collections.Generic;
using System.Text;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapSELECT
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Class { get; set; }

        public bool Multiple { get; set; }

        public int? Size { get; set; }

        public string NoValueID { get; set; }

        public SELECT CreateSELECT()
        {
            SELECT select = new SELECT(this.ID)
            {
                Name = this.Name,
                Class = "custom-select".HtmlAddClass(this.Class),
                Multiple = this.Multiple,
                Size = this.Size
            };

            StringBuilder sb = new StringBuilder();

            foreach (IBootstrapOptionBase bootstrapSelectOption in this.OptionsAndGroups)
            {
                ElemBaseForBody elemOptionOrGroup = bootstrapSelectOption.CreateElement();
                string sOptionOrGroup = elemOptionOrGroup.OuterHTML;

                sb.Append(sOptionOrGroup);
            }

            // An empty OptionsAndGroups list yields a SELECT with empty inner HTML.
            select.InnerHTML = sb.ToString();

            return select;
        }

        public List<IBootstrapOptionBase> OptionsAndGroups { get; } = new List<IBootstrapOptionBase>();
    }
}
