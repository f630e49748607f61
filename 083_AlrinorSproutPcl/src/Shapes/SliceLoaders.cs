using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Pcl.Shapes
{
  #region SliceLoader

  /// <summary>
  /// Helper class for sync. point cloud loading.
  /// </summary>
  internal class SliceLoader
  {
    /// <summary>
    /// The public fields are set by the caller before LoadSlice is used; nothing here checks them.
    /// </summary>
    public ICatalogOperationUnit workUnit;
    public PointCloudRevision pointCloudRevision;
    public bool forceReload;
    public Action<PointCloudRevision, PointCloudSlice> action;

    /// <summary>
    /// Loads the slice.
    /// </summary>
    /// <param name="slice">The slice.</param>
    public void LoadSlice(PointCloudSlice slice)
    {
      slice.Load(workUnit, pointCloudRevision, forceReload, action);
    }
  }

  #endregion
}

namespace Alrinor.Sprout.Pcl.Shapes
{
  #region AsyncSliceLoader

  /// <summary>
  /// Helper class for async. point cloud loading.
  /// </summary>
  internal class AsyncSliceLoader
  {
    private Task task;
    private Action<ICatalogOperationUnit> load;
    private Action<PointCloudRevision, PointCloudSlice> continuation;
    private PointCloudRevision pointCloudRevision;
    private PointCloudSlice slice;

    /// <summary>
    /// Initializes a new instance of the <see cref="AsyncSliceLoader"/> class.
    /// </summary>
    /// <param name="_load">The load action.</param>
    /// <param name="workUnit">The workUnit.</param>
    /// <param name="_continuation">The continuation action.</param>
    /// <param name="_pointCloudRevision">The pointCloudRevision.</param>
    /// <param name="_slice">The slice.</param>
    public AsyncSliceLoader(Action<ICatalogOperationUnit> _load, ICatalogOperationUnit workUnit, Action<PointCloudRevision, PointCloudSlice> _continuation, PointCloudRevision _pointCloudRevision, PointCloudSlice _slice)
    {
      load = _load;
      continuation = _continuation;
      pointCloudRevision = _pointCloudRevision;
      slice = _slice;

      // The work unit is passed as the task state object rather than captured, and Run casts it
      // back.
      task = new Task(Run, workUnit);
      // The continuation runs whether load succeeds or fails, so the callback is also called after
      // a failed load; errors are only logged by the separate continuation.
      task.ContinueWith(Continuation);
      task.ContinueWithErrorLogging();
    }

    /// <summary>
    /// Starts this instance.
    /// </summary>
    public void Start()
    {
      // The task is created cold, so no loading happens until Start is called, and Start may be
      // called only once.
      task.Start();
    }

    private void Run(object workUnit)
    {
      // If the state is not an ICatalogOperationUnit, load receives null.
      load(workUnit as ICatalogOperationUnit);
    }

    [SuppressMessage("Microsoft.Usage", "CA1801", Justification = "Legacy code")]
    private void Continuation(Task task)
    {
      continuation(pointCloudRevision, slice);
    }
  }

  #endregion
}
