/*
 * Extension methods that clean an HTML element in place. They drop formatting left by MS Word,
 * empty event attributes, helper attributes with sizcache or sizset prefixes and a wrapped image
 * source, and RemoveStyle strips inline styling altogether. Each method handles only the element
 * it is called on. VycistiStyl runs UpdateStyleByOnMouseOut and SimplifyStyle before its own
 * clean-up.
 */
using FentaNex.Sys;
using FentaNex.IO;
using ME.Html;
using ME.Ut;
using System;

namespace ME
{
    public static class HtmlElementExtensions
    {
        /// <summary>
        /// Vyčistí to co tam dali při exportu z MS Word.
        /// </summary>
        public static void VycistiStyl(this ME.Html.Element elem)
        {
            // Elements without a style are left untouched, and this includes their empty event
            // attributes below.
            if (!elem.HasStyle) return;

            // Styles set by onmouseout are copied first, so the later steps work on the resulting
            // style.
            UpdateStyleByOnMouseOut(elem);
            SimplifyStyle(elem);

            // Pokud obsahuje element CSS border-spacing a element je jiného typu, 
            // tak ten element ma vyčist
            switch (elem.Style["border-spacing"] != null)
            {
                case true:
                    // Tag names are matched case-sensitively here, so an upper-case TABLE loses
                    // its border-spacing too.
                    switch (elem.TagName)
                    {
                        case "table": break;
                        case "tr": break;
                        case "td": break;
                        default:
                            elem.Style["border-spacing"] = null;
                            break;
                    }
                    break;
            }

            if (elem["onmouseout"] == "") elem["onmouseout"] = null;
            if (elem["onclick"] == "") elem["onclick"] = null;
            if (elem["onmouseover"] == "") elem["onmouseover"] = null;

        }

        public static void SimplifyStyle(this ME.Html.Element elem)
        {
            String strStyleString = elem.Style.StyleString;
        }

        public static void UpdateStyleByOnMouseOut(this ME.Html.Element elem)
        {
            // Each semicolon-separated statement of the form target.style.property=value is
            // applied as a style. For example, "this.style.color=red" sets color to red on this
            // element. A target other than this is looked up as an element id in the document, and
            // statements of any other shape are skipped.
            String strMouseOut = elem["onmouseout"];
            if (strMouseOut == null) return;
            String[] s = Text.SplitToSectionsStr(strMouseOut, ';');
            foreach (String onmouseoutPart in s)
            {
                String[] assignment = Text.SplitToSectionsStr(onmouseoutPart, '=');
                if (assignment.Length != 2) continue;

                String[] leftPart = Text.SplitToSectionsStr(assignment[0], '.');
                if (leftPart.Length != 3) continue;
                if (leftPart[1] != "style") continue;

                ME.Html.Element elemTo = null;

                if (leftPart[0] == "this") elemTo = elem;
                else
                {
                    // The first element with a matching id wins; if none matches, the statement is
                    // ignored.
                    foreach (ME.Html.Element el in elem.Document.GetElementsHavingAttr("id"))
                        if (el["id"] == leftPart[0])
                        { elemTo = el; break; }
                }


                if (elemTo != null)
                    elemTo.Style[leftPart[2].Trim()] = assignment[1].Trim();
            }
        }

        public static void VycistiJQueryAttributes(this ME.Html.Element elem)
        {
            foreach (String strAtt in elem.AttributeNames)
                if (strAtt.StartsWith("sizcache") || strAtt.StartsWith("sizset"))
                    elem.RemoveAttribute(strAtt);
        }

        public static void VycistiTMobileStuff(this ME.Html.Element img)
        {
            if (!img.TagName.EqualsNoCase("img")) return;

            String strSRC = img.SRC;
            if (strSRC == null) return;

            if (strSRC.IndexOf("/bmi/") < 0 || !strSRC.StartsWith("http://")) return;

            String strSubDomain = Path.GetDomain(strSRC);
            strSubDomain = strSubDomain.Replace(".", "");
            if (!Text.IsPureInt(strSubDomain)) return;

            String strUrlSuffix = Path.GetURLRightPart(strSRC);
            if (!strUrlSuffix.StartsWith("/bmi/")) return;

            strUrlSuffix = "http://" + strUrlSuffix.Substring(5);

            img.SRC = strUrlSuffix;

            // Runs again on the new src, so nested wrappings are removed one per pass until a
            // condition fails.
            VycistiTMobileStuff(img);
        }

        public static void VycistiMSWordStuff(this ME.Html.Element elem)
        {
            RemoveMSWordClasses(elem);
            RemoveMSWordStyleAttributes(elem);
            RemoveMSWordElements(elem);
        }

        public static void RemoveMSWordClasses(this ME.Html.Element elem)
        {
            String strClass = elem.CLASS;
            if (strClass == null) return;

            // The whole class attribute is compared, so a class list that merely contains
            // MsoNormal is kept.
            if (strClass == "MsoNormal"
            || strClass == "MsoHeader"
            || strClass.StartsWith("ColorfulList-"))
                elem.CLASS = null;
        }

        public static void RemoveMSWordStyleAttributes(this ME.Html.Element elem)
        {
            if (!elem.HasStyle) return;

            // Every style property whose name starts with mso is cleared.
            foreach (String strStyle in elem.Style.AttributeNames)
            {
                if (strStyle.StartsWith("mso"))
                    elem.Style[strStyle] = null;
            }
        }

        public static void RemoveMSWordElements(this ME.Html.Element elem)
        {
            String strTagName = elem.TagName;
            // Tags with these prefixes are unwrapped and their children kept; the prefix check is
            // case-sensitive.
            if (strTagName.StartsWith("o:")
             || strTagName.StartsWith("v:")
             || strTagName.StartsWith("st1:"))
                elem.RemoveTagButNoContents();
        }

        public static void RemoveStyle(this ME.Html.Element elem)
        {
            // The listed inline formatting tags are unwrapped and marked as destroyed. An img
            // first copies its style width and height into attributes so its size survives. Every
            // element, whether unwrapped or not, ends with no style attribute.
            switch (Text.ToLower(elem.TagName))
            {
                case "font":
                case "basefont":
                case "tt":
                case "big":
                case "small":
                case "strike":
                case "s":
                case "u":
                case "q":
                case "samp":
                case "span":
                    elem.RemoveTagButNoContents();
                    elem.Destroyed = true;
                    break;

                case "img":
                    if (elem.Style["width"] != null)
                        elem["width"] = elem.Style["width"];

                    if (elem.Style["height"] != null)
                        elem["height"] = elem.Style["height"];
                    break;

            }
            elem["style"] = null;
        }
    }
}
