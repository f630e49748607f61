
/*
 * Runs the modify-feature view mode. It decides which hit items may be picked, turns each pick
 * into a point for the geometry editor, keeps a live preview of the pick position up to date, and
 * builds a right-click menu that fits the current shape mutator. Picks on scans, image tiles or
 * bare point geometry become new technical points whose names avoid the perspective's existing
 * point ids and the names already handed out in this session; technical points that already exist
 * are reused. Confirm and Reset both clear the preview and the session names, then confirm or
 * abort the edit. After Confirm nothing can be picked until Reset runs.
 */
using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Interactivity
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;
  using System.Windows;
  using Caliburn.Micro;
  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geometry.Mutators;
  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
  using Alrinor.Sprout.Geomatics.CoordinateSystems;
  using Alrinor.Sprout.Interactivity.Properties;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Operations;
  using Alrinor.Sprout.Windows;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Cache;
  using Alrinor.Sprout.Windows.Controls.Primitives;
  using Alrinor.Sprout.Windows.ViewModels;
  using Model.Cache;
  using Utility;

  /// <summary>
  /// The modify feature mode handler.
  /// </summary>
  internal sealed class ModifyFeatureModeHandler : ViewModeHandler
  {
    /// <summary>
    /// The view modes.
    /// </summary>
    private static readonly List<GraphicalViewMode> ViewModesField = new List<GraphicalViewMode>
    {
      GraphicalViewMode.ModifyFeature
    };

    /// <summary>
    /// The created point ids.
    /// </summary>
    private readonly List<string> createdPointIds;

    /// <summary>
    /// The document context manager.
    /// </summary>
    private readonly IDocumentContextManager documentContextManager;

    /// <summary>
    /// The geometry editor.
    /// </summary>
    private readonly GeometryEditor geometryEditor;

    /// <summary>
    /// The cursor.
    /// </summary>
    private System.Windows.Input.Cursor cursor;

    /// <summary>
    /// <c>true</c> if the last editing of the current shape was confirmed, otherwise <c>false</c>.
    /// </summary>
    private bool isConfirmed;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModifyFeatureModeHandler"/> class.
    /// </summary>
    /// <param name="geometryEditor">
    /// The geometry editor.
    /// </param>
    public ModifyFeatureModeHandler(GeometryEditor geometryEditor)
    {
      // Names handed out since the last Confirm or Reset. New points are not in the query cache
      // yet, so without this list two picks in a row could get the same name.
      this.createdPointIds = new List<string>();
      this.geometryEditor = geometryEditor;
      // Resolved once here. PickItem uses it on each pick to reach the project perspective and its
      // query cache.
      this.documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
      this.cursor = null;
      // The cursor resource is a WPF object, so it is loaded on the UI thread. Until LoadCursor
      // has run, the Cursor property returns null.
      Execute.OnUIThreadAsync(this.LoadCursor);
    }

    /// <summary>
    /// Gets the cursor.
    /// </summary>
    public override System.Windows.Input.Cursor Cursor => this.cursor;

    /// <summary>
    /// Gets a value indicating whether focus on mousemove.
    /// </summary>
    public override bool FocusOnMouseMove => true;

    /// <summary>
    /// Gets a value indicating whether needs pick preview.
    /// </summary>
    public override bool NeedsPickPreview => true;

    /// <summary>
    /// Gets the right click behavior.
    /// </summary>
    public override ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.CustomContextMenu;

    /// <summary>
    /// Gets the selection tolerance.
    /// </summary>
    public override float SelectionTolerance => 10;

    /// <summary>
    /// Gets the view modes.
    /// </summary>
    public override ICollection<GraphicalViewMode> ViewModes
    {
      get
      {
        // One shared static list, so every instance reports only the ModifyFeature mode.
        return ViewModesField;
      }
    }

    /// <summary>
    /// The can pick item.
    /// </summary>
    /// <param name="item">
    /// The item.
    /// </param>
    /// <returns>
    /// true if item can be picked.
    /// </returns>
    public override bool CanPickItem(IIntersectionResult item)
    {
      if (item == null)
      {
        return false;
      }

      // Once the edit is confirmed, every pick is refused until Reset clears the flag.
      if (this.isConfirmed)
      {
        return false;
      }

      // A scan hit or an image-tile hit counts only if it carries an actual point.
      var scanIntersection = item as IScanPointIntersectionResult;
      if (scanIntersection != null)
      {
        return scanIntersection.Point != null;
      }

      var imageTilePointIntersectionResult = item as IImageTilePointIntersectionResult;
      if (imageTilePointIntersectionResult != null)
      {
        return imageTilePointIntersectionResult.Point != null;
      }

      // Any item whose root is a technical point can be picked, whatever its intersectable
      // geometry is.
      if (typeof(ITechnicalPoint).IsAssignableFrom(item.Reference.RootType))
      {
        return true;
      }

      return item.Intersectable is IPoint2;
    }

    /// <summary>
    /// The confirm.
    /// </summary>
    public override void Confirm()
    {
      // Passing a null position makes UpdatePreviewPickPosition clear the editor's preview before
      // the edit is confirmed.
      this.UpdatePreviewPickPosition(null, null, null);
      this.isConfirmed = true;
      this.createdPointIds.Clear();
      this.geometryEditor.ConfirmEditing();
    }

    /// <summary>
    /// The get custom context menu.
    /// </summary>
    /// <param name="position">
    /// The position.
    /// </param>
    /// <param name="intersectedItems">
    /// The intersected items.
    /// </param>
    /// <returns>
    /// The context menu.
    /// </returns>
    public override NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(
      Ray3 position, IEnumerable<IIntersectionResult> intersectedItems)
    {
      // The root entry has no command and only holds the children added below.
      var menu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("ModifyPolygon", "ModifyPolygon", (System.Windows.Input.ICommand)null));
      var mutator = this.geometryEditor.CurrentShapeMutator;
      // For an area, the boundary's mutator is used, so the continue-with choices below reflect
      // the boundary's own segment kind.
      if (mutator is AreaMutator areaMutator)
      {
        mutator = areaMutator.BoundaryMutator;
      }

      menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
        new ContextMenuItemViewModel(
          Resources.ModifyFeature_ContextMenu_End, "ModifyFeature", "End",
          ApplicationCommand.Create("ModifyFeature"))));

      menu.Children.Add(
        new NodeViewModel<ContextMenuItemViewModel>(
          new ContextMenuItemViewModel(
            Resources.ModifyFeature_ContextMenu_RevertLast, "ModifyFeature", "RevertLast",
            ApplicationCommand.Create("ModifyFeature"))));

      menu.Children.Add(
        new NodeViewModel<ContextMenuItemViewModel>(
          new ContextMenuItemViewModel(
            Resources.ModifyFeature_ContextMenu_Cancel, "ModifyFeature", "Cancel",
            ApplicationCommand.Create("ModifyFeature"))));

      // Closing is offered only for curves, after a separator, and is sent through the
      // BeginCreateFeature command.
      if (this.geometryEditor.CurrentShapeMutator is CurveMutator)
      {
        menu.Children.Add(
          new NodeViewModel<ContextMenuItemViewModel>(
            ContextMenuItemViewModel.Separator));

        menu.Children.Add(
          new NodeViewModel<ContextMenuItemViewModel>(
            new ContextMenuItemViewModel(
              Resources.ModifyFeature_ContextMenu_Close, "ModifyPolygon", "Close",
              ApplicationCommand.Create("BeginCreateFeature"))));
      }

      // Continuing the shape is offered only when the mutation reference is not at the end.
      if (this.geometryEditor.CurrentShapeMutator.Reference != Alrinor.Sprout.Geometry.Mutators.ShapeMutator.MutationReference.End)
      {
        // A curve already got a separator above the Close entry, so a second one is added only for
        // other mutators.
        if (!(this.geometryEditor.CurrentShapeMutator is CurveMutator))
        {
          menu.Children.Add(
          new NodeViewModel<ContextMenuItemViewModel>(
            ContextMenuItemViewModel.Separator));
        }

        var continueWith = new NodeViewModel<ContextMenuItemViewModel>(
          new ContextMenuItemViewModel(
            Resources.ModifyFeature_ContextMenu_ContinueWith, "ContinueWith", (System.Windows.Input.ICommand)null));

        // Each segment kind is offered unless the unwrapped mutator is already that kind. For a
        // LineMutator, for example, the submenu lists only NewArc and NewSpline. Every entry
        // passes the Continue parameter.
        if (!(mutator is LineMutator))
        {
          continueWith.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
            new ContextMenuItemViewModel(
              Resources.ModifyFeature_ContextMenu_NewLine, "BeginCreateFeature", "NewLine",
              ApplicationCommand.Create("BeginCreateFeature"),
              CommandParameters.BeginCreateFeatureParameters.Continue)));
        }

        if (!(mutator is ArcMutator))
        {
          continueWith.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
            new ContextMenuItemViewModel(
              Resources.ModifyFeature_ContextMenu_NewArc, "BeginCreateFeature", "NewArc",
              ApplicationCommand.Create("BeginCreateFeature"),
              CommandParameters.BeginCreateFeatureParameters.Continue)));
        }

        if (!(mutator is SplineMutator))
        {
          continueWith.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
            new ContextMenuItemViewModel(
              Resources.ModifyFeature_ContextMenu_NewSpline, "BeginCreateFeature", "NewSpline",
              ApplicationCommand.Create("BeginCreateFeature"),
              CommandParameters.BeginCreateFeatureParameters.Continue)));
        }

        menu.Children.Add(continueWith);
      }

      return menu;
    }

    /// <summary>
    /// The pick item.
    /// </summary>
    /// <param name="item">
    /// The item.
    /// </param>
    /// <param name="worldRay">
    /// The world ray.
    /// </param>
    /// <param name="worldPos">
    /// The world pos.
    /// </param>
    public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
    {
      IPoint3 point;
      // The same filter as CanPickItem, so a confirmed edit ignores all picks.
      if (!this.CanPickItem(item))
      {
        return;
      }

      var perspective = ((IDocumentContext)this.documentContextManager.GetProjectDocumentContext()).Perspective;
      var scanIntersection = item as ScanPointIntersectionResult;
      if (scanIntersection != null)
      {
        // A scan hit always becomes a new technical point at the hit position.
        point = CreateTechnicalPoint(scanIntersection.Point, Resources.ModifyFeature_New_Scan_Point_Base_Name, perspective);
      }
      else
      {
        var imageTileIntersection = item as IImageTilePointIntersectionResult;
        if (imageTileIntersection != null)
        {
          point = imageTileIntersection.Point;
          // The tile point is read as local-grid coordinates and converted to a WGS84 position so
          // that a terrain height can be looked up.
          var wgs84Position = new ExtendedPosition(new Position(CoordinateReferenceSystem.LocalGrid, point), (IDataSource)null, perspective.OrdinateProvider, perspective.TransformationSetProvider).WGS84EllipsoidalPosition;
          // Heights are replaced only when relief is switched on and the conversion produced a
          // position. Otherwise the tile's own coordinates are kept.
          if (wgs84Position != null && SettingGovernor.Get<UserSettings>().Current.ReliefEnabled)
          {
            var verticalDatum = default(VerticalDatum);
            var elevation = 0d;
            // Bicubic SRTM lookup. If it fails, the point keeps the height the tile gave it.
            if (SRTM.Instance.TryGetElevation(wgs84Position.GetX(), wgs84Position.GetY(), DEMInterpolationKind.Bicubic, default(CancellationToken), out verticalDatum, out elevation))
            {
              var elevatedPosition = new ExtendedPosition(
                new Position(CoordinateReferenceSystem.WGS84, wgs84Position.GetX(), wgs84Position.GetY(), elevation, DimensionKind.Vertical),
                (IDataSource)null,
                perspective.OrdinateProvider, perspective.TransformationSetProvider);
              // The orthometric height is preferred. When it is NaN, the ellipsoidal height is
              // used. The point is then rebuilt from the local-grid X and Y with that height.
              var height = elevatedPosition.OrthometricHeight;
              if (double.IsNaN(height))
              {
                height = elevatedPosition.EllipsoidalHeight;
              }

              point = new Point3(elevatedPosition.LocalGridPosition.GetX(), elevatedPosition.LocalGridPosition.GetY(), height, DimensionKind.Vertical);
            }
          }

          // Elevated or not, a tile pick always ends up as a new technical point.
          point = CreateTechnicalPoint(point, Resources.ModifyFeature_New_Image_Point_Base_Name, perspective);
        }
        else
        {
          // For any other item, the technical point with the reference's root id is reused as it
          // is.
          point = perspective.QueryCache.TechnicalPoints.Find(item.Reference.RootId);
          var technicalPoint = point as ITechnicalPoint;
          // A missing point, or one whose abstract point is virtual, is replaced by a new point
          // built from the intersectable geometry. Full 3D coordinates are copied when present,
          // otherwise the 2D ones.
          if (point == null || technicalPoint?.AbstractPoint is VirtualAbstractPoint)
          {
            var point2 = item.Intersectable as IPoint2;
            if (point2 != null)
            {
              var point3 = point2 as IPoint3;
              var newPoint = point3 != null ? new Point3(point3) : new Point3(point2);
              point = CreateTechnicalPoint(newPoint, Resources.ModifyFeature_New_Point_Base_Name, perspective);
            }
          }
        }
      }

      // The point stays null when no technical point is found and the intersectable is not a 2D
      // point; such a pick does nothing.
      if (point != null)
      {
        this.geometryEditor.PickPoint(point);
      }
    }

    /// <summary>
    /// The reset.
    /// </summary>
    public override void Reset()
    {
      // Reset clears the preview, allows picking again, drops the session names and aborts the
      // edit.
      this.UpdatePreviewPickPosition(null, null, null);
      this.isConfirmed = false;
      this.createdPointIds.Clear();
      this.geometryEditor.AbortEditing();
    }

    /// <summary>
    /// The update preview pick position.
    /// </summary>
    /// <param name="worldPos">
    /// The world pos.
    /// </param>
    /// <param name="worldRay">
    /// The world ray.
    /// </param>
    /// <param name="intersectionResults">
    /// The intersection results.
    /// </param>
    public override void UpdatePreviewPickPosition(
      Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults)
    {
      // Without an active mutator or a position there is nothing to preview, so null tells the
      // editor to clear its preview point.
      if (this.geometryEditor.CurrentShapeMutator == null || worldPos == null)
      {
        this.geometryEditor.PreviewPickPoint(null);
        return;
      }

      // The world position becomes a 3D point with a vertical dimension, matching the points built
      // in PickItem.
      var point = new Point3((Vector3D)worldPos, DimensionKind.Vertical);
      this.geometryEditor.PreviewPickPoint(point);
    }

    /// <summary>
    /// The create technical point.
    /// </summary>
    /// <param name="point">
    /// The point.
    /// </param>
    /// <param name="defaultPointId">
    /// The default point id.
    /// </param>
    /// <param name="perspective">
    /// The perspective.
    /// </param>
    /// <returns>
    /// The <see cref="ITechnicalPoint"/>.
    /// </returns>
    private ITechnicalPoint CreateTechnicalPoint(IPoint3 point, string defaultPointId, Workspace.IPerspective perspective)
    {
      // The set holds every existing abstract point id plus the names created since the last
      // Confirm or Reset. NumberedNameBuilder adds a number to the base name only if the name is
      // already in that set.
      var name = NumberedNameBuilder.AppendNumberIfNameExits(defaultPointId, new HashSet<string>(perspective.QueryCache.AbstractPoints.Select(x => x.PointId).Concat(this.createdPointIds)));
      // Recorded at once, so the next pick in the same session avoids this name even though the
      // point is not in the cache yet.
      this.createdPointIds.Add(name);
      // The input coordinates are labelled as local grid. The point is given the pedestal role, a
      // user-entered data source and a timestamp of local time.
      var technicalPoint = new TechnicalPoint
        {
          Position = new Position(point)
            {
              CRS = CoordinateReferenceSystem.LocalGrid
            },
          AbstractPoint = new AbstractPoint(name),
          PointRole = PointRole.Pedestal,
          DateTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local),
          DataSource = DataSource.UserEntered
        };

      return technicalPoint;
    }

    /// <summary>
    /// The load cursor.
    /// </summary>
    private void LoadCursor()
    {
      // The cursor comes from a shared cursors dictionary loaded by a relative component URI. Its
      // MoveCursor entry is a FrameworkElement whose Cursor property is taken.
      var sharedRessources = new SharedResourceDictionary
      {
        Source = new System.Uri("RShell.UserInterface.Windows.Modules.Modify;component/Views/Shared/SharedCursors.xaml", System.UriKind.Relative)
      };

      this.cursor = ((FrameworkElement)sharedRessources["MoveCursor"]).Cursor;
    }
  }
}
