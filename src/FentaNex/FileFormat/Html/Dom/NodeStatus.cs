/*
 * NodeStatus is an empty object passed through output calls; SpaceInfo carries whitespace state
 * between PrepareForMSIEEdit calls.
 */
using FentaNex.FileFormat.Html.Dom.Parser;

namespace FentaNex.FileFormat.Html.Dom
{
    public class NodeStatus
    {
        public NodeStatus()
        {
        }
    } // NodeStatus

    internal class SpaceInfo
    {
        public bool InlineMode;
        public bool LastCharIsNotSpace;
    }
}
