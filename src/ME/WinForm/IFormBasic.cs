/*
 * A dialog contract that creates a new object or edits an existing one, with extra info passed in.
 */
using System;
using System.Windows.Forms;

namespace ME.WinForm;

public interface IFormBasic : IDisposable
{
    bool ShowNew(object objInfo);

    DialogResult ShowEdit(object obj, object objInfo);
}
