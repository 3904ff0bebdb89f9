/*
 * Prepares an HTML tree for export. It first turns bold and italic inline styling into strong and
 * em elements, then strips a fixed set of editor and tool attributes from every element under the
 * root.
 */
using ME.Html;
using ME.Ut;
namespace ME
{
    public class HtmlProcesor
    {
        public static void RebuildForExport(ME.Html.Element elemMain)
        {
            // Runs before the attribute removal and works on the tree's styles as they are.
            PutBackBoldItalic(elemMain);

            foreach (ME.Html.Element elem in elemMain.AllElements)
            {
                elem.RemoveAttribute("designtype");
                elem.RemoveAttribute("edit");
                elem.RemoveAttribute("designbackgroundid");
                elem.RemoveAttribute("suppressedsectionid");
                elem.RemoveAttribute("sectionid");
                elem.RemoveAttribute("username");
                elem.RemoveAttribute("internalpageid");
                elem.RemoveAttribute("autopageinsert");
                elem.RemoveAttribute("xmlns:myCallback");
                elem.RemoveAttribute("sizelimit");
                elem.RemoveAttribute("safe");
                elem.RemoveAttribute("maxdepth");
                elem.RemoveAttribute("slick-uniqueid");
                elem.RemoveAttribute("bmi_alt");
                elem.RemoveAttribute("bmi_alt");
                elem.RemoveAttribute("bmi_title");
                elem.RemoveAttribute("bmi_touched");
            }
        }

        private static void PutBackBoldItalic(ME.Html.Element elemMain)
        {
            // A span whose font-weight is bold or 700 is renamed strong and loses that property;
            // other weights, such as 600, stay in the style.
            foreach (ME.Html.Element elem in elemMain.GetElementsOfType("span"))
            {
                switch (elem.Style["font-weight"])
                {
                    case "bold":
                    case "700":
                        elem.TagName = "strong";
                        elem.Style["font-weight"] = null;
                        break;
                }

                // A span that is both bold and italic keeps strong, and its content is wrapped
                // in a new em element.
                switch (elem.Style["font-style"])
                {
                    case "italic": break;
                    // A span without italic style moves on to the next span at this point, after
                    // the bold step has already run.
                    default: continue;
                }
                if (elem.TagName == "strong")
                {
                    ME.Html.Element elemEm = new ME.Html.Element("em", elem.Document);
                    elem.MoveKidsTo(elemEm);
                    elem.InsertChild(elemEm);
                }
                else
                    elem.TagName = "em";
                elem.Style["font-style"] = null;
            }

            // A bold paragraph stays a p. Its content moves into a new strong child, and the
            // paragraph's font-weight is cleared.
            foreach (ME.Html.Element par in elemMain.GetElementsOfType("p"))
            {
                switch (par.Style["font-weight"])
                {
                    case "bold": break;
                    case "700": break;
                    default: continue;
                }

                ME.Html.Element elemNew = new ME.Html.Element("strong", par.Document);
                par.MoveKidsTo(elemNew);

                par.InsertChild(elemNew);
                par.Style["font-weight"] = null;
            }

            // This pass also sees strong elements made by the steps above. A strong whose only
            // child is data with empty text is unwrapped by its parent, which keeps that content.
            foreach (ME.Html.Element strong in elemMain.GetElementsOfType("strong"))
            {
                if (strong.ChildAtoms.Length == 1)
                {
                    IAtom atom = strong.ChildAtoms[0];
                    if (atom.Typ == AtomTyp.TypData)
                    {
                        Data data = atom as Data;
                        if (Text.IsEmpty(data.Text))
                            if (strong.Parent != null)
                                strong.Parent.RemoveTagButNoContents(strong);
                    }
                }
            }
        }
    }
}
