/*
 * Relation keywords for an anchor's rel attribute, such as Nofollow, Noopener and External.
 */
using System;

namespace FentaNex.FileFormat.Html.Enum
{
    public enum EAnchorRelType
    {
        Alternate,
        Author,
        Bookmark,
        External,
        Help,
        License,
        Next,
        Nofollow,
        Noreferrer,
        Noopener,
        Prev,
        Search,
        Tag,
    }
}
