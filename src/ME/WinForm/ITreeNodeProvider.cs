/*
 * Lets an object give the text shown for its tree node.
 */
namespace ME.WinForm;

public interface ITreeNodeProvider
{
    string GetNodeName ();
}
