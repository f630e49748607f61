using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;


namespace Alrinor.Sprout.Windows
{
  /// <summary>
  /// Show wait cursor until idle
  /// </summary>
  public sealed class WaitCursor
  {
    /// <summary>
    /// Restore is an instance method, so a single private instance gives the queued callbacks a
    /// target.
    /// </summary>
    private static readonly Lazy<WaitCursor> InstanceField = new Lazy<WaitCursor>(() => new WaitCursor());


    private WaitCursor()
    {
    }


    /// <summary>
    /// Shows the wait until idle cursor.
    /// </summary>
    public static void ShowWaitUntilIdle()
    {
      if (Application.Current.CheckAccess())
      {
        Mouse.OverrideCursor = Cursors.Wait;
        // ApplicationIdle priority runs Restore only after the queued UI work is done, so the
        // cursor stays a wait cursor until then.
        Dispatcher.CurrentDispatcher.BeginInvoke(new Action(InstanceField.Value.Restore), DispatcherPriority.ApplicationIdle);
      }
      else
      {
        // Invoke blocks until the UI thread has set the cursor.
        Application.Current.Dispatcher.Invoke(new Action(ShowWaitUntilIdle));
      }
    }


    /// <summary>
    /// Shows the wait until idle cursor.
    /// </summary>
    /// <param name="action">The action to invoke until the cursor is restored.</param>
    public static void ShowWaitUntilIdle(Action action)
    {
      if (Application.Current.CheckAccess())
      {
        Mouse.OverrideCursor = Cursors.Wait;

        // The action runs after the cursor has been reset, at idle priority; a null action throws
        // inside Restore.
        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,
          new Action<Action>(InstanceField.Value.Restore), action);
      }
      else
      {
        Application.Current.Dispatcher.Invoke(new Action<Action>(ShowWaitUntilIdle), action);
      }
    }


    private void Restore(Action action)
    {
      this.Restore();
      action.Invoke();
    }


    private void Restore()
    {
      Mouse.OverrideCursor = null;
    }
  }
}
