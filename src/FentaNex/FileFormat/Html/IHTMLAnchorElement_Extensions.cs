/*
 * Extension helpers for MSHTML anchors that cast to IHTMLElement to set attributes, the title or
 * href. They also mark an anchor as part of a lightbox group by setting rel to "lightbox[all]",
 * and test for that mark.
 */
using FentaNex.Sys;
using mshtml;
using System;

namespace FentaNex.FileFormat.Html
{
	public static class IHTMLAnchorElement_Extensions
	{
        /// <summary>
        /// The `as` cast yields null when the anchor object does not also expose IHTMLElement.
        /// </summary>
        public static IHTMLElement AsElement(this IHTMLAnchorElement anchor) => anchor as IHTMLElement;
        public static void SetAttribute(this IHTMLAnchorElement anchor, string strName, string strValue) => anchor.AsElement().SetAttribute(strName, strValue);
		public static void SetTitle(this IHTMLAnchorElement anchor, string strValue) => anchor.AsElement().title = strValue;

        public static void SetHRef(this IHTMLAnchorElement anchor, String strHRef) => anchor.AsElement().SetAttribute("href", strHRef);
		public static void JoinFancybox(this IHTMLAnchorElement anchor) => anchor.SetAttribute("rel", "lightbox[all]");

        public static bool IsFancyboxJoined(this IHTMLAnchorElement anchor)
		{
			IHTMLElement elem = anchor as IHTMLElement;
			// A missing rel attribute gives null through `?.`, which `?? false` turns into false.
			// Any rel starting with "lightbox" counts, not only "lightbox[all]".
			if (elem.GetAttribute("rel")?.StartsWith("lightbox") ?? false)
				return true;
			if (elem.className.EqualsNoCase("thickbox"))
				return true;
			return false;
		}
	}
}
