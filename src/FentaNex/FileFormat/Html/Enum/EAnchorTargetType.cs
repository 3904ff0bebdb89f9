/*
 * Anchor target keywords, spelled with the leading underscore that HTML uses.
 */
using System;

namespace FentaNex.FileFormat.Html.Enum
{
    public enum EAnchorTargetType
    {
        _blank,
        _parent,
        _self,
        _top,
    }
}
