/*
 * Maps a browser selection's type string to an enum and builds a range object from the selection,
 * either as a control range or as a text range.
 */
using System;
using FentaNex.FileFormat.Html;

using mshtml;

namespace FentaNex.FileFormat.Html
{
    public static class IHTMLSelectionObject_Extensions
    {

        public static ESelectionType Type(this IHTMLSelectionObject sel)
        {
            string strType = sel.type;
            switch (strType)
            {
                case "None":
                    return ESelectionType.None;
                case "Text":
                    return ESelectionType.Text;
                case "Control":
                    return ESelectionType.Control;
            }
            // Matching is exact and case-sensitive, and any other string throws.
            throw new Exception("Nedefinovaný typ selekce: " + strType);
        }


        public static IHTMLControlRange CreateControlRange(this IHTMLSelectionObject sel)
        {
            object objRange = sel.createRange();
            return objRange as IHTMLControlRange;
        }




        public static IHTMLTxtRange CreateTextRange(this IHTMLSelectionObject sel)
        {
            ESelectionType type = sel.Type();
            // With no selection, null is returned before any range is created; otherwise the as
            // cast gives null whenever the created range is not a text range.
            if (type == ESelectionType.None)
                return null;

            object objRange = sel.createRange();
            return objRange as IHTMLTxtRange;
        }
    }
}
