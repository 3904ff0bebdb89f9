/*
 * Renders a div element: the tag name is fixed and every constructor argument goes unchanged to
 * the base element.
 */
namespace FentaNex.FileFormat.Html.CodeGen {

    public class DIV : ElemBaseComposed {

        public override string TagName {
            get {
                return "div";
            }
        }

        public DIV(string ID = null, string Class = null,
            string DataToggle = null, bool AriaHasPopup = false, bool AriaExpanded = false, string AriaLabelledBy = null)
            : base(ID, Class, DataToggle, AriaHasPopup, AriaExpanded, AriaLabelledBy) {
        }
    }
} // ns
