/*
 * Handles a mouse-button release in the trackball view. Depending on the current flags, it ends a
 * drag, finishes a rectangle selection, adds a vertex to a polygon selection, does a click
 * selection, or applies the middle- or right-button action. A rectangle selection sets up the
 * camera's highlighting planes, builds a frustum and collects matching objects on a background
 * task through a SelectionQuery. The query holds the un-transformed look-at point and a fixed list
 * of accepted interface types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components;
using Matrix = SharpDX.Matrix;
using Vector4 = SharpDX.Vector4;
using Alrinor.Sprout.Windows.Controls.Xna;
using Alrinor.Sprout.Windows.Components.Contracts;
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
  public partial class Trackball : IDisposable
  {
    private sealed partial class SelectionQuery
    {
      internal bool IsAcceptedType(IObjectReference reference)
      {
        // A reference passes when its leaf type implements or derives from any listed type, not
        // only when it matches one exactly.
        return this.acceptedTypes.Any(type => type.IsAssignableFrom(reference.LeafType));
      }
    }

    private async Task<IEnumerable<SelectedItem>> GetSelectedItems(Frustum frustum)
    {
      var query = new SelectionQuery();
      query.owner = this;
      query.frustum = frustum;
      query.lookAt = new Vector3D(Camera.LookAt.X, Camera.LookAt.Y, Camera.LookAt.Z);
      // Passed by ref, so the query's lookAt field is converted in place out of draw space.
      shapeManager.ReverseDrawTransformation(ref query.lookAt);
      query.acceptedTypes = new List<Type>() { typeof(IPointCloudObject), typeof(IBuildingSiteGroup), typeof(IBuildingPointObject), typeof(ILineObject), typeof(IBuildingLineObject), typeof(IPolylineObject), typeof(IBuildingPolylineObject), typeof(IArcPolylineObject), typeof(IBuildingArcPolylineObject), typeof(IAreaObject), typeof(IBuildingAreaObject), typeof(IBuildingArcAreaObject), typeof(ILabelObject), typeof(ISpecialLabelObject), typeof(IBuildingHorizontalLevelObject) };
      // The busy ticket is disposed only after the awaited collection finishes, so the view stays
      // marked busy for the whole query.
      using (BusyManager.Instance.GetTicket(typeof(Trackball), "Volume"))
      {
        // Collect runs on the thread pool so the UI thread is not blocked.
        return await Task.Run(() => query.Collect());
      }
    }

    private async void OnMouseUp(MouseButtonEventArgs e)
    {
      // Returns at once while the left button is still held, such as when another button is
      // released mid-drag, and skips the flag resets at the end.
      if (e.LeftButton == MouseButtonState.Pressed)
      {
        return;
      }

      var handler = (IViewModeHandler)ViewModeManager.ActiveViewModeHandler;
      eventSource.Cursor = handler.Cursor;
      Mouse.Capture(eventSource, CaptureMode.None);
      CloseLeftMouseContextMenu();

      // An active drag takes priority over any selection handling for a left release.
      if (isDragging && e.ChangedButton == MouseButton.Left)
      {
        handler.EndDrag();
        isDragging = false;
        if (handler.IsValidDragState)
        {
          Vector2D position = GetPosition(e);
          Ray3 ray = Camera.GetPickingRay(position, shapeManager);
          eventSource.Cursor = handler.GetCursor(ray);
        }
      }
      else if (e.ChangedButton == MouseButton.Left)
      {
        isRotating = false;
        if (!IsClickSelection)
        {
          if (isSelecting && mouseDownPositionPoint.HasValue)
          {
            Point position = e.GetPosition(eventSource);
            // The rectangle spans the press point and the release point, in either direction.
            var rect = new Rect(mouseDownPositionPoint.Value, position);
            var color = (Alrinor.Sprout.Media.Color)DocumentContext.GetProjectPerspective<Alrinor.Sprout.Workspace.Project.ProjectPerspective>().PlaneColor;

            var highlighting = Camera.HighlightingPlanes;
            // Colour bytes are scaled to 0..1, for example R=255 gives 1.0, and alpha is fixed at
            // 0.3.
            highlighting.Color = new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, 0.3f);
            highlighting.SelectionKind = InvertSelection ? SelectionKind.InvertedRectangle : SelectionKind.Rectangle;
            Matrix matrix = default(Matrix);
            Camera.GetScreenWorldViewProjectionMatrix(ref matrix);
            highlighting.ScreenSelectionMatrix = matrix;
            highlighting.ScreenRectBottomLeft = ToNormalizedScreenCoordinates(rect.BottomLeft);
            highlighting.ScreenRectTopRight = ToNormalizedScreenCoordinates(rect.TopRight);
            highlighting.Polygon = null;

            Frustum frustum = GetFrustum(rect);
            // When no frustum results, selection still ends and the event is still fired, but no
            // items are queried.
            if (frustum == null)
            {
              isSelecting = false;
              FireRectangularSelection();
              return;
            }

            IEnumerable<SelectedItem> items = await GetSelectedItems(frustum);
            // isSelecting stays true during the await and is cleared only once the items have
            // arrived.
            isSelecting = false;
            FireRectangularSelection();
            UpdateViewport();
            ((ISelectionManager)DocumentContext?.GetSelectionManager())?.Select((object)this, items);
          }
          else if (!isDrawSettings)
          {
            if (SelectionPolygon == null)
            {
              SelectionPolygon = new List<Point>();
            }

            Point point = e.GetPosition(eventSource);
            // The polygon holds at most 31 points. Further clicks add nothing but still reset the
            // rectangle state below.
            if (SelectionPolygon.Count < 31)
            {
              SelectionPolygon.Add(point);
              IsInPolygonSelection = true;
              DisableContextMenu();
              FirePolygonSelection(point, true);
            }

            isSelecting = false;
            mouseDownPositionPoint = null;
            return;
          }
        }

        // Reached for click selection, or when draw settings are active and no rectangle was
        // started.
        HandleSimpleSelection(e);
        isSelecting = false;
        mouseDownPositionPoint = null;
      }
      else if (!isSelecting && !IsInPolygonSelection)
      {
        MouseButton button = e.ChangedButton;
        if (button == System.Windows.Input.MouseButton.Middle)
        {
          eventSource.Cursor = handler.Cursor;
          Camera.ApplyTransform();
        }
        else if (button == System.Windows.Input.MouseButton.Right)
        {
          eventSource.Cursor = handler.Cursor;
          HandleContextMenu(e);
        }
      }

      // The early returns above skip these resets.
      InvertSelection = false;
      isPanning = false;
    }
  }
}
