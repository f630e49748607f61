using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
  /// <summary>
  /// Interaction logic for linear clipping.
  /// </summary>
  internal sealed class ClipViewModeHandler : ViewModeHandler
  {
    private readonly ClipPointCloudWindowViewModel owner;

    private ClipConstraintViewModel dragClip;
    private bool isDragging;
    private Ray3 lastDragRay;
    private readonly ICollection<GraphicalViewMode> viewModes;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClipViewModeHandler"/> class.
    /// </summary>
    public ClipViewModeHandler(ClipPointCloudWindowViewModel owner)
    {
      this.viewModes = new[] { GraphicalViewMode.Clip };

      this.owner = owner;
      ProjectGraphicalViewModeManager.Instance.RegisterHandler(this);
    }

    /// <summary>
    /// Gets the cursor to be displayed while in this mode
    /// </summary>
    /// <value>A value of type <see cref="Cursor"/> representing the cursor to be displayed.</value>
    public override Cursor Cursor
    {
      get { return Cursors.Cross; }
    }

    /// <summary>
    /// Indicates if the view mode handler defines its own drag behavior.
    /// </summary>
    public override bool HasCustomDragBehavior
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Indicates that the view mode handler provides a dynamic cursor.
    /// </summary>
    /// <value>
    /// <c>True</c> if it provides a dynamic cursor; otherwise <c>false</c>.
    /// </value>
    public override bool HasDynamicCursor
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Indicates that the view mode handler requests intersection preview results.
    /// </summary>
    /// <remarks>
    /// This enables the implementation of dynamic picking.
    /// </remarks>
    /// <value>
    /// <c>True</c> if it uses pick previews; otherwise <c>false</c>.
    /// </value>
    public override bool NeedsIntersectionPickPreview
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Indicates that the view mode handler requests pick previews.
    /// </summary>
    /// <remarks>
    /// This enables the implementation of dynamic picking.
    /// </remarks>
    /// <value>
    /// <c>True</c> if it uses pick previews; otherwise <c>false</c>.
    /// </value>
    public override bool NeedsPickPreview
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance requires reset on operation complete.
    /// </summary>
    /// <value><c>true</c> if requires reset on operation complete; otherwise, <c>false</c>.</value>
    public override bool ResetOnOperationComplete
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Gets the view modes this handler is responsible for.
    /// </summary>
    /// <value>A collection of <see cref="GraphicalViewMode"/>.</value>
    public override ICollection<GraphicalViewMode> ViewModes
    {
      get
      {
        return viewModes;
      }
    }

    /// <summary>
    /// Issues that a drag operation is likely to occur through the given <paramref name="ray"/>.
    /// </summary>
    /// <param name="ray">
    ///   The ray representing the mouse route through the camera and into the scene.
    /// </param>
    public override void BeginDrag(Ray3 ray)
    {
      // Starts at MaxValue so any real intersection distance is smaller on the first hit.
      double minimumIntersection = double.MaxValue;

      ClipConstraintViewModel hitClip = null;
      ClipConstraintViewModel.Anchor hitAnchor = null;
      foreach (ClipConstraintViewModel clip in owner.EnabledClips)
      {
        ClipConstraintViewModel.Anchor curAnchor;
        double? intersection = clip.GetIntersectedAnchor(ray, out curAnchor);
        if (!intersection.HasValue)
        {
          continue;
        }

        // Nearest hit wins, but a higher-priority anchor overrides distance; while hitAnchor is
        // null the lifted comparisons are false, so the first hit is taken on distance alone.
        if (intersection.Value < minimumIntersection || curAnchor.Priority > hitAnchor?.Priority)
        {
          // A nearer anchor with lower priority than the current one is ignored, so priority
          // dominates distance; equal priority falls back to nearest.
          if (curAnchor.Priority < hitAnchor?.Priority)
          {
            continue;
          }

          hitAnchor = curAnchor;
          hitClip = clip;
          minimumIntersection = intersection.Value;
        }
      }

      // No anchor under the ray: stays out of drag state, so Drag and EndDrag must not follow, as
      // they dereference dragClip.
      if (hitClip == null)
      {
        return;
      }

      dragClip = hitClip;
      isDragging = true;
      // Stored so each Drag can pass the previous and current ray, letting the clip move by the
      // delta between them.
      lastDragRay = ray;
      // Tells the clip which anchor is being moved; paired with EndUpdate in EndDrag.
      dragClip.BeginUpdate(hitAnchor);
    }

    /// <summary>
    /// Indicates if the view mode has a custom drag behavior for the given
    /// <paramref name="ray"/>.
    /// </summary>
    /// <returns><c>True</c> if a map specific drag behavior will be performed, otherwise <c>false</c>.</returns>
    public override bool CanDrag(Ray3 ray)
    {
      // Once a drag is under way it keeps going even if the cursor leaves every anchor.
      if (isDragging)
      {
        return true;
      }

      // Same anchor test as BeginDrag, so CanDrag and BeginDrag agree on when a drag starts.
      return owner.EnabledClips.Any(c => c.GetIntersectedAnchor(ray, out var _).HasValue);
    }

    /// <summary>
    /// Indicates if the mode can pick the given intersection result.
    /// </summary>
    /// <param name="item">A <see cref="IIntersectionResult"/> indicating the
    /// intersection <see cref="IIntersectionResult.ItemHit">object hit</see>.</param>
    /// <returns><c>True</c> if the mode can pick the given object; otherwise <c>false</c>.</returns>
    public override bool CanPickItem(IIntersectionResult item)
    {
      // Picking needs a clip to receive the point; the hit item itself is not checked.
      return owner.ActiveClip != null;
    }

    /// <summary>
    /// Drag a clip point with the cursor.
    /// </summary>
    /// <param name="ray">
    ///   The ray representing the mouse route through the camera and world.
    /// </param>
    public override void Drag(Ray3 ray)
    {
      // Requires a successful BeginDrag; dragClip is null otherwise.
      dragClip.Update(lastDragRay, ray);
      // Next Update gets the delta from this position, not from the drag start.
      lastDragRay = ray;
    }

    /// <summary>
    /// A drag operation ended.
    /// </summary>
    public override void EndDrag()
    {
      isDragging = false;
      dragClip.EndUpdate();
      // Cleared so a later Drag without a new BeginDrag cannot move a stale clip.
      dragClip = null;
    }

    /// <summary>
    /// Gets the cursor used by the view mode.
    /// </summary>
    /// <param name="worldRay">
    /// The ray representing the mouse route through the camera and world.
    /// </param>
    /// <returns>The cursor to display.</returns>
    public override Cursor GetCursor(Ray3 worldRay)
    {
      if (isDragging)
      {
        return Cursors.ScrollAll;
      }

      // Over any anchor the move cursor is shown, hinting that a drag will start here.
      if (owner.EnabledClips.Any(c => c.GetIntersectedAnchor(worldRay, out var _).HasValue))
      {
        return Cursors.ScrollAll;
      }

      return base.GetCursor(worldRay);
    }

    /// <summary>
    /// Picks the next clip point.
    /// </summary>
    /// <param name="item">A <see cref="IIntersectionResult"/> indicating the
    /// intersection <see cref="IIntersectionResult.ItemHit">object hit</see>.</param>
    /// <param name="worldRay">
    ///   The ray representing the mouse route through the camera and world.
    /// </param>
    /// <param name="worldPos">
    ///   The 3D world coordinates where the mouse operation occurred within the scene.
    /// </param>
    public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
    {
      if (!CanPickItem(item))
      {
        return;
      }

      // May be null when nothing was hit usefully; PickNextPoint then gets worldPos as a fallback
      // source.
      Vector3D? intersectionPoint = GetIntersectionPoint(item, worldRay);

      owner.ActiveClip.PickNextPoint(intersectionPoint, worldPos, worldRay);
    }

    /// <summary>
    /// Resets this instance.
    /// </summary>
    public override void Reset()
    {
      base.Reset();
      owner.ClipPlaneManager.ClearPreviewShapes();
      // dragClip is left set; EndUpdate is not called here.
      isDragging = false;
    }

    /// <summary>
    /// Updates the preview pick position.
    /// </summary>
    /// <param name="worldPos">
    ///   The 3D world coordinates of the mouse position.
    /// </param>
    /// <param name="worldRay">
    ///   The ray representing the mouse route through the camera and world.
    /// </param>
    /// <param name="intersectionResults">
    ///   The results of the intersection to use for the preview.
    /// </param>
    public override void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults)
    {
      // No preview once the active clip is fully created, or without a position and ray.
      if (!worldPos.HasValue
        || !worldRay.HasValue
        || owner.ActiveClip == null
        || owner.ActiveClip.IsCreated)
      {
        return;
      }

      // This transformed ray is not used further.
      Ray3 reversedRay = worldRay.Value;
      owner.ClipPlaneManager.ShapeManager.DrawTransformation.Reverse(ref reversedRay);

      Vector3D? previewPosition = null;
      // With no intersection results the preview position stays null; with results it falls back
      // to worldPos when the hit gives no point.
      if (intersectionResults != null && intersectionResults.Any())
      {
        // Only the first intersection result is used for the preview.
        Vector3D? intersectionPoint = GetIntersectionPoint(intersectionResults.FirstOrDefault(), worldRay.Value);
        previewPosition = intersectionPoint ?? worldPos.Value;
      }

      owner.ActiveClip.PreviewNextPoint(previewPosition, worldPos.Value, worldRay.Value);
    }

    /// <summary>
    /// Resolves a hit to a world point: scan points directly, intersectable shapes by ray test,
    /// otherwise the first positioned shape of the referenced item; null if none apply.
    /// </summary>
    private Vector3D? GetIntersectionPoint(IIntersectionResult intersectionResult, Ray3 worldRay)
    {
      if (intersectionResult is IScanPointIntersectionResult spirResult)
      {
        return spirResult.Point.ToVector3();
      }

      if (intersectionResult?.Intersectable != null)
      {
        Ray3 ray = worldRay;

        double ratio = 0;
        // 0.3 is passed through as the intersection tolerance; ratio is required by the call but
        // not used.
        double? intersection = intersectionResult.Intersectable.Intersects(ref ray, 0.3, out ratio);
        if (intersection.HasValue)
        {
          // Point along the ray at the hit distance, e.g. position (0,0,0), direction (1,0,0),
          // distance 2 gives (2,0,0).
          return ray.Position + intersection.Value * ray.Direction;
        }
      }
      else if (intersectionResult?.Reference != null)
      {
        // Takes the first shape for the reference that exposes a position; later ones are ignored.
        IPosition vertex = owner.ClipPlaneManager.ShapeManager.GetShapes(intersectionResult.Reference).OfType<IPosition>().FirstOrDefault();
        if (vertex != null)
        {
          return new Vector3D(vertex.X, vertex.Y, vertex.Z);
        }
      }

      return null;
    }
  }
}
