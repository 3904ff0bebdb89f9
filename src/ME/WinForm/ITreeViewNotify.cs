using System.Windows.Forms;

namespace ME.WinForm;

public interface ITreeViewNotify
{
    // Return true if input character was processed.
    bool NotifyOnKeyPress (KeyPressEventArgs e);
}
