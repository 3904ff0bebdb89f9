/*
 * Carries render state, namely a node path, into text and attribute computation.
 */
using FentaNex.Text;
using FentaNex.FileFormat.Html;
namespace ME.Html
{
    public class HNodeStatus
    {
		public string CurrentNodePath { get; set; }
		public HNodeStatus()
		{
		}
	}
}
