/*
 * Converts the anchor, button, link and meta enums into the keyword text written into HTML
 * attributes, and parses an anchor target back into its enum. Each switch maps one enum member to
 * one fixed string. A value with no case throws NotImplementedException instead of writing empty
 * text. The nullable overloads pass null through, so absent attributes stay null. The target
 * parser is the inverse of its ToText, so "_top" round-trips to _top and back.
 */
using System;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html.Enum
{
    public static class HtmlExtension
    {
        // Public:

        public static string ToText (this EAnchorRelType eRelType)
        {
            // Rel keywords are lowercase, so Noopener gives "noopener" and the text can go
            // straight into a rel attribute.
            switch (eRelType) {
            case EAnchorRelType.Alternate:
                return "alternate";
            case EAnchorRelType.Author:
                return "author";
            case EAnchorRelType.Bookmark:
                return "bookmark";
            case EAnchorRelType.External:
                return "external";
            case EAnchorRelType.Help:
                return "help";
            case EAnchorRelType.Next:
                return "next";
            case EAnchorRelType.Nofollow:
                return "nofollow";
            case EAnchorRelType.Noreferrer:
                return "noreferrer";
            case EAnchorRelType.Noopener:
                return "noopener";
            case EAnchorRelType.Prev:
                return "prev";
            case EAnchorRelType.Search:
                return "search";
            case EAnchorRelType.Tag:
                return "tag";
            default:
                // Reached by any value without a case, such as an integer cast to the enum; a new
                // enum member needs a new case here.
                throw new NotImplementedException ();
            }
        }




        /// <summary>
        /// Target names keep their leading underscore in both the enum and the text, so _blank maps
        /// to "_blank".
        /// </summary>
        public static string ToText (this EAnchorTargetType eTargetType)
        {
            switch (eTargetType) {
            case EAnchorTargetType._blank:
                return "_blank";
            case EAnchorTargetType._parent:
                return "_parent";
            case EAnchorTargetType._self:
                return "_self";
            case EAnchorTargetType._top:
                return "_top";
            default:
                throw new NotImplementedException ();
            }
        }




        public static EAnchorTargetType? ToEAnchorTargetType (this string strTarget)
        {
            // Empty input means no target and yields null rather than an exception.
            if (strTarget.IsEmpty ())
                return null;

            // Matching is exact and case-sensitive. "_self" gives _self, while "_Self" or "blank"
            // falls to the default and throws ExceptionMessage carrying the rejected value.
            switch (strTarget)
            {
            case "_blank":
                return EAnchorTargetType._blank;
            case "_parent":
                return EAnchorTargetType._parent;
            case "_self":
                return EAnchorTargetType._self;
            case "_top":
                return EAnchorTargetType._top;
            default:
                throw new ExceptionMessage ("Nedefinovaná hodnota target = '" + strTarget + "'");
            }
        }




        /// <summary>
        /// Member names already equal the button type keywords, so submit gives "submit".
        /// </summary>
        public static string ToText (this EButtonType eButtonType)
        {
            switch (eButtonType) {
            case EButtonType.button:
                return "button";
            case EButtonType.reset:
                return "reset";
            case EButtonType.submit:
                return "submit";
            default:
                throw new NotImplementedException ();
            }
        }






        public static string ToText (this ELinkRel? eType)
        {
            // Without a value the result is null, so a missing rel produces no text instead of an
            // exception.
            return eType.HasValue ? eType.Value.ToText () : null;
        }




        public static string ToText (this ELinkRel eType)
        {
            switch (eType) {
            case ELinkRel.Alternate:
                return "alternate";
            case ELinkRel.Author:
                return "author";
            case ELinkRel.DnsPrefetch:
                // Multi-word values use a hyphen, so DnsPrefetch becomes "dns-prefetch".
                return "dns-prefetch";
            case ELinkRel.Help:
                return "help";
            case ELinkRel.Icon:
                return "icon";
            case ELinkRel.License:
                return "license";
            case ELinkRel.Next:
                return "next";
            case ELinkRel.Pingback:
                return "pingback";
            case ELinkRel.Preconnect:
                return "preconnect";
            case ELinkRel.Prefetch:
                return "prefetch";
            case ELinkRel.Preload:
                return "preload";
            case ELinkRel.Prerender:
                return "prerender";
            case ELinkRel.Prev:
                return "prev";
            case ELinkRel.Search:
                return "search";
            case ELinkRel.Stylesheet:
                return "stylesheet";
            default:
                throw new NotImplementedException ();
            }
        }




        public static string ToText (this EMetaHttpEquiv? eType)
        {
            // Same null pass-through as the rel overload: no value gives null, a value goes to the
            // switch below.
            return (eType.HasValue ? eType.Value.ToText () : null);
        }




        public static string ToText (this EMetaHttpEquiv eType)
        {
            switch (eType) {
            // Underscores in member names become hyphens, so Content_Type yields "content-type"
            // and Default_Style yields "default-style".
            case EMetaHttpEquiv.Content_Type:
                return "content-type";
            case EMetaHttpEquiv.Default_Style:
                return "default-style";
            case EMetaHttpEquiv.Refresh:
                return "refresh";
            case EMetaHttpEquiv.X_UA_Compatible:
                // Unlike the other values, this one keeps its mixed case.
                return "X-UA-Compatible";
            default:
                throw new NotImplementedException ();
            }
        }




        public static string ToText (this EMetaName? eType)
        {
            return (eType.HasValue ? eType.Value.ToText () : null);
        }




        public static string ToText (this EMetaName eType)
        {
            switch (eType) {
            case EMetaName.ApplicationName:
                // ApplicationName becomes the hyphenated "application-name"; the other names are
                // single lowercase words.
                return "application-name";
            case EMetaName.Author:
                return "author";
            case EMetaName.Description:
                return "description";
            case EMetaName.Generator:
                return "generator";
            case EMetaName.Keywords:
                return "keywords";
            case EMetaName.Robots:
                return "robots";
            case EMetaName.Viewport:
                return "viewport";
            default:
                throw new NotImplementedException ();
            }
        }
    }
}
