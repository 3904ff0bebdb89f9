/*
 * Supplies a tree view with its root, each node's children, a display name, a unique key and a
 * context menu. It can also handle key presses, returning whether it did.
 */
using System;
using System.Windows.Forms;

namespace ME.WinForm;

public interface ITreeControlProvider
{
    ContextMenu GetContextMenu (TreeNode node);

    ValueType GetUniqueValue (TreeNode node);

    object[] GetKids (Object parent);

    string GetName (Object obj);

    object GetRoot ();

    // Notifikovano pri stisku klavesy
    bool NotifyKeyPress (KeyPressEventArgs e);
}
