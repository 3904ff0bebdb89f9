/*
 * Shows a modal progress form on a background task and lets the caller update its percentage and
 * close it from another thread. The constructor starts the task that creates the form. SetPercent
 * and Close reach the form only by posting window messages to its stored handle. The lock and the
 * IsClosed flag cover one case: Close can run before the task has created the form, and the form
 * must then not be shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace ME.EShop
{
public class ProgressBarSmart : IDisposable
{
  private ProgressBarForm ProgressForm { get; set; }
  
  private Task ProgressTask { get; set; }
  
  private HandleRef? FormHandle { get; set; }
  
  private Action ActionCancel { get; set; }
  
  private string Title { get; set; }

  /// <summary>
  /// Guards IsClosed and FormHandle, which the task thread and the thread calling Close both read
  /// and write.
  /// </summary>
  private readonly object closeLock = new object();

  private bool IsClosed { get; set; }
  
  public ProgressBarSmart(string strTitle, Action actionCancel)
  {
    this.Title = strTitle;
    this.ActionCancel = actionCancel;
    this.Show();
  }

  private void Show()
  {
    if (this.ProgressForm != null || this.ProgressTask != null)
      throw new Exception("Progres bar je již inicializován");
    // The form is built inside TaskAction on a task-pool thread, so the constructor returns before
    // any window exists.
    Task task = new Task(new Action(this.TaskAction));
    task.Start();
  }

  private void CancelRequestMT()
  {
    Action actionCancel = this.ActionCancel;
    if (actionCancel == null)
      return;
    actionCancel();
  }

  private void TaskAction()
  {
    // The cancel callback given to the form is CancelRequestMT, which calls ActionCancel only when
    // it is not null.
    ProgressBarForm progressBarForm = new ProgressBarForm(new Action(this.CancelRequestMT));
    // The handle is set before ShowDialog. Until then, SetPercent does nothing and Close only marks the form as closed.
    lock (this.closeLock)
    {
      // Dispose ran before the form got a handle, so the new form is discarded and ShowDialog is
      // never reached.
      if (this.IsClosed)
      {
        progressBarForm.Dispose();
        return;
      }
      this.FormHandle = new HandleRef?(new HandleRef(this, progressBarForm.Handle));
    }
    this.ProgressForm = progressBarForm;
    this.ProgressForm.Text = this.Title;
    this.ProgressForm.ShowDialog();
  }

  public void SetPercent(int nPercent)
  {
    if (!this.FormHandle.HasValue)
      return;
    // Posting the message puts the percent into the form's message queue without touching the form
    // from this thread. The value travels in lParam.
    User32.PostMessageSafe(this.FormHandle.Value, ProgressBarForm.MSG_TYPE, (IntPtr) ProgressBarForm.MSG_WPARAM_SET_PERCENT, (IntPtr) nPercent);
  }

  private void Close()
  {
    lock (this.closeLock)
    {
      this.IsClosed = true;
      if (!this.FormHandle.HasValue)
        return;
      // Posts a message to the form's handle. The handle is then cleared, so any later SetPercent
      // or Close posts nothing.
      User32.PostMessageSafe(this.FormHandle.Value, 16U, new IntPtr(), new IntPtr());
      this.FormHandle = new HandleRef?();
    }
  }

  public void Dispose() => this.Close();
}
}
