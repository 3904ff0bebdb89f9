/*
 * Names three selection kinds, none, text and control, numbered zero to two.
 */
namespace FentaNex.FileFormat.Html
{
    public enum ESelectionType
    {
        None = 0,
        Text = 1,
        Control = 2
    }
}
