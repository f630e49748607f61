/*
 * Provides a render viewport that exposes its base layer as a geometry layer. Clear and commit
 * requests are ignored once the viewport reports itself frozen, and commit processes the scheduled
 * activity. A separate path fills the model on a long-running background task. When that task
 * finishes, a fault is shown in an error dialog, and success invalidates the render target.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  using System;
  using System.Threading;
  using System.Threading.Tasks;

  using Alrinor.Sprout.Configuration;
  using Alrinor.Sprout.Graphics.Xna.Contracts;

  public class XnaGeometryViewport : XnaRenderViewport
  {
    #region Model

    /// <summary>
    /// Gets or sets the model.
    /// </summary>
    /// <value>The model.</value>
    public XnaGeometryLayer Model
    {
      get
      {
        // This direct cast throws if the base layer holds a layer of another type.
        return (XnaGeometryLayer)this.Layer;
      }
      set
      {
        this.Layer = (XnaGeometryLayer)value;
      }
    }

    #endregion

    #region Public

    #region Clear

    public void Clear()
    {
      // Once the viewport is frozen, clearing is skipped without any error.
      if (this.Frozen == true)
      {
        return;
      }

      this.OnClear();
    }

    #endregion

    #region Commit

    public void Commit()
    {
      if (this.Frozen == true)
      {
        return;
      }

      this.ProcessScheduledActivity();
    }

    #endregion

    #region Freeze
    public void Freeze()
    {
      // Unlike Clear and Commit, this call is not checked against the frozen state.
      this.OnFrozen();
    }
    #endregion

    #endregion

    #region Protected

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    #endregion

    #region Private

    private void addToModel()
    {
      var model = this.Model;
      if (model == null)
      {
        return;
      }
    }

    /// <summary>
    /// Handles completion of the commit task.
    /// </summary>
    /// <param name="t">The t.</param>
    private void handleCommitCompleted(Task t)
    {
      // A faulted task carries an AggregateException. The render target is invalidated only when
      // the task did not fault.
      if (t.IsFaulted)
      {
        ShowErrorDialog(null, t.Exception);

        return;
      }

      InvalidateRenderTarget();
    }

    /// <summary>
    /// schedules the commit.
    /// </summary>
    private void scheduleCommit()
    {
      // LongRunning hints that the work should get a dedicated thread. The continuation runs
      // whether the work succeeds, faults or is cancelled.
      var commitTask = Task.Factory.StartNew(() => this.addToModel(), CancellationToken.None, TaskCreationOptions.LongRunning, System.Threading.Tasks.TaskScheduler.Default).ContinueWith(handleCommitCompleted);
    }

    /// <summary>
    /// Handles completion of a background task.
    /// </summary>
    /// <param name="t">The t.</param>
    private void handleTaskCompleted(Task t)
    {
      if (t.IsFaulted)
      {
        ShowErrorDialog(null, t.Exception);
      }
    }

    #endregion
  }
}
