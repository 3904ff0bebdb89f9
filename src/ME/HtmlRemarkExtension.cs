/*
 * Empties an HTML remark whose text starts with "<?xml:"; the remark node itself stays in place.
 */
using ME.Html;
using System;

namespace ME
{
    public static class HtmlRemarkExtension
    {
        public static void RemoveMSWordRemarks(this ME.Html.Remark rem)
        {
            if (rem.Text.StartsWith("<?xml:"))
                rem.Text = "";
        }
    }
}
