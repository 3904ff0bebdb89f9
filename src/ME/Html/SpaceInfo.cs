/*
 * Holds the whitespace state shared by the text nodes visited in one PrepareForMSIEEdit pass.
 */
namespace ME.Html
{
	class SpaceInfo
	{
		public bool InlineMode;
		public bool LastCharIsNotSpace;
	}
}
