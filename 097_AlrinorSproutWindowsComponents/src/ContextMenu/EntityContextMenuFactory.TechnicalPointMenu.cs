/*
 * Builds the right-click menu tree for a single technical point as nested
 * NodeViewModel<ContextMenuItemViewModel> nodes under an unlabeled root. Result selections and
 * virtual points take short early-return paths with only navigation, copy and delete items. Other
 * points get an adjustment submenu, stereo-pair image items, feature creation or recovery, feature
 * and surface membership items, GNSS availability, edit, report, COGO and delete items, in that
 * order. Most choices rest on lookups in this.documentContext.QueryCache keyed by the point, and
 * each path ends by calling AddSelectItemContextMenu on the root.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Input;


  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cogo;
  using Alrinor.Sprout.Dom.Cogo.Applications;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Imaging.Applications;
  using Alrinor.Sprout.Dom.Stakeout;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Licensing;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Persistence.Contracts;
  using Alrinor.Sprout.Telemetry;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Properties;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;
  using Alrinor.Sprout.Branding;
  using Alrinor.Sprout.Dom.Windows;
  using Alrinor.Sprout.Geometry.Shapes;
  using ApplicationCommands = Alrinor.Sprout.Windows.Components.ApplicationCommands;

  public sealed partial class EntityContextMenuFactory
  {
    /// <summary>
    /// Returns null when the menu item's metadata provider is not an ITechnicalPoint. Otherwise it
    /// returns a root node whose children appear in the order they are appended below. No command
    /// runs here; each item only pairs a command with its parameters for later execution.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetTechnicalPointContextMenu(MenuItem menuItem)
    {
      var technicalPoint = menuItem.MetadataProvider as ITechnicalPoint;

      if (technicalPoint == null)
      {
        return null;
      }

      // This is a direct cast, so it throws if the perspective is not a ProjectPerspective. Its
      // RepresentationProvider supplies the labels and images for the surface and feature submenu
      // entries further down.
      var perspective = (ProjectPerspective)this.documentContext.Perspective;

      // Null when the selection is not a group selection. It is checked later to decide whether to
      // add the time-series item and whether Delete targets the point or its abstract point.
      var groupSelectionExtension = menuItem.SelectionExtension as GroupSelectionExtension;

      // The root carries an empty label and only acts as a container for the menu entries.
      var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(string.Empty, ContextMenuItemViewModel.RootElementAutomationId));

      // The license result is read once here and reused for both the remove-from-surface and
      // add-to-surface submenus.
      bool hasSurfaceVolumesFeature = LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes);

      // These three nodes stay null when the point is not an Entity. The result-selection path
      // adds them with AddIfNotNull, so that path tolerates the null case.
      NodeViewModel<ContextMenuItemViewModel> centerToNode = null;
      NodeViewModel<ContextMenuItemViewModel> zoomToNode = null;
      NodeViewModel<ContextMenuItemViewModel> cogoMeasurePointToPointNode = null;

      Entity entity = technicalPoint as Entity;

      if (entity != null)
      {
        centerToNode = new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(entity));

        zoomToNode = new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(entity));

        cogoMeasurePointToPointNode = NewCogoMeasurePointToPointMenuItem(this.documentContext, technicalPoint, null);
      }

      // Adjustment and time-series result selections show only Center to, Zoom to and Select. The
      // rest of the method is skipped for them.
      if (menuItem.SelectionExtension is AdjustmentResultSelectionExtension ||
        menuItem.SelectionExtension is TimeSeriesPointResultSelectionExtension)
      {
        result.Children.AddIfNotNull(centerToNode);

        result.Children.AddIfNotNull(zoomToNode);

        this.AddSelectItemContextMenu(result, technicalPoint);

        return result;
      }

      // Virtual abstract points get Copy to library plus, for entities, navigation, point-to-point
      // measure and Delete, then return. Plain Add is used inside the entity check because both
      // navigation nodes were created there.
      if (technicalPoint.AbstractPoint is VirtualAbstractPoint)
      {
        result.Children.AddIfNotNull(
          NewCopyToLibraryMenuItem(this.documentContext, null, null, new[] { technicalPoint }));

        if (entity != null)
        {
          AddSeparator(result.Children);

          result.Children.Add(centerToNode);

          result.Children.Add(zoomToNode);

          result.Children.AddIfNotNull(cogoMeasurePointToPointNode);

          AddSeparator(result.Children);

          result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
        }

        this.AddSelectItemContextMenu(result, technicalPoint);

        return result;
      }

      if (entity != null)
      {
        result.Children.Add(centerToNode);

        result.Children.Add(zoomToNode);

        // The Adjustment submenu appears only for control points that have a position or a height
        // and whose concrete type is TechnicalPoint.
        if (technicalPoint.IsControl())
        {
          if (technicalPoint.HasXY() || technicalPoint.HasZ())
          {
            var technicalPointAsTechnicalPoint = technicalPoint as TechnicalPoint;

            if (technicalPointAsTechnicalPoint != null)
            {
              var adjustmentNode =
                new NodeViewModel<ContextMenuItemViewModel>(
                  new ContextMenuItemViewModel(Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment, "Alrinor.Sprout.Windows.Components.Images.NewCMDeltaPointMediumIcon16.png"));

              // Each Fix option is hidden when the point's role already matches it. For example, a
              // point with XY and Z and role ControlXY gets Fix height, Fix position & height and
              // Don't fix, but not Fix position.
              if (technicalPoint.HasXY() && technicalPoint.PointRole != PointRole.ControlXY)
              {
                adjustmentNode.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                      Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position,
                      "Alrinor.Sprout.Windows.Components.Images.NewCMFixIcon16.png",
                      "Alrinor.Sprout.Windows.Components.Images.NewCMFixIcon48.png",
                      ApplicationCommand.Create(ApplicationCommands.Fix, false),
                      new[] { technicalPointAsTechnicalPoint })));
              }

              if (technicalPoint.HasZ() && technicalPoint.PointRole != PointRole.ControlZ)
              {
                adjustmentNode.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                      Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_height,
                      "Alrinor.Sprout.Windows.Components.Images.NewCMFixHeightIcon16.png",
                      "Alrinor.Sprout.Windows.Components.Images.NewCMFixHeightIcon48.png",
                      ApplicationCommand.Create(ApplicationCommands.FixHeight, false),
                      new[] { technicalPointAsTechnicalPoint })));
              }

              if (technicalPoint.HasXY() && technicalPoint.HasZ() && technicalPoint.PointRole != PointRole.Control)
              {
                adjustmentNode.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                      Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position___height,
                      "Alrinor.Sprout.Windows.Components.Images.NewCMFixAllIcon16.png",
                      "Alrinor.Sprout.Windows.Components.Images.NewCMFixAllIcon48.png",
                      ApplicationCommand.Create(ApplicationCommands.FixPositionAndHeight, false),
                      new[] { technicalPointAsTechnicalPoint })));
              }

              // Don't fix depends only on the role not being Auto, not on which coordinates exist.
              if (technicalPoint.PointRole != PointRole.Auto)
              {
                adjustmentNode.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                      Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Don_t_fix,
                      "Alrinor.Sprout.Windows.Components.Images.NewCMPointIcon16.png",
                      "Alrinor.Sprout.Windows.Components.Images.NewCMPointIcon48.png",
                      ApplicationCommand.Create(ApplicationCommands.Auto, false),
                      new[] { technicalPointAsTechnicalPoint })));
              }

              // The Adjustment node is added without checking how many children it received.
              result.Children.Add(adjustmentNode);
            }
          }
        }
      }

      // This separator is appended directly to the root rather than through the AddSeparator
      // helper used elsewhere.
      result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSeparatorMenuItem));

      ImageGroup stereoPointPairAssociatedImageGroup = null;

      // Stereo-pair, recover and feature-creation items are built only for non-transient points.
      // stereoPointPairAssociatedImageGroup stays null otherwise, which later steers the report
      // layout.
      if (!entity.IsTransient())
      {
        // Only the first image group linked to the point is used. FirstOrDefault yields null when
        // the cache holds none for it.
        stereoPointPairAssociatedImageGroup =
          ((ICollection<ImageGroup>)this.documentContext.QueryCache.TechnicalPointToStereoPairApplicationImageGroup[technicalPoint]).FirstOrDefault();

        if (stereoPointPairAssociatedImageGroup != null)
        {
          IObjectReference stereoPairReference = null;

          // A linear scan looks for the stereo pair whose technical point is identical to this
          // one. The lambda captures i, and the loop breaks immediately afterwards, so the
          // reference keeps the matching index.
          for (int i = 0; i < stereoPointPairAssociatedImageGroup.StereoPairApplication.StereoPairs.Count; i++)
          {
            IStereoPair pair = stereoPointPairAssociatedImageGroup.StereoPairApplication.StereoPairs[i];

            if (pair != null && pair.TechnicalPoint.IsIdentical(technicalPoint))
            {
              ImageGroup imageGroup = stereoPointPairAssociatedImageGroup;

              stereoPairReference = ObjectReference.Create(imageGroup, imageGroupAsEnvelop => imageGroupAsEnvelop.StereoPairApplication.StereoPairs[i]);

              break;
            }
          }

          // The View and Edit items use the same ShowImageObservations command. They differ only
          // in the final boolean passed to ImageGroupViewerParameters: false for view and true for
          // edit.
          if (stereoPairReference != null)
          {
            result.Children.Add(
              new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                  Resources.ContextMenuItem_StereoPointPair_ViewImageObservations,
                  "Alrinor.Sprout.Windows.Images.ShowStereoPair16x16.png",
                  "Alrinor.Sprout.Windows.Images.ShowStereoPair32x32.png",
                  ApplicationCommand.Create(ApplicationCommands.ShowImageObservations, false),
                  new ImageGroupViewerParameters(
                    this.documentContext,
                    ObjectProvider<IImageGroup>.TryCreate(stereoPointPairAssociatedImageGroup),
                    ObjectProvider<IStereoPair>.TryCreate(stereoPairReference),
                    false))));

            result.Children.Add(
              new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                  Resources.ContextMenuItem_StereoPointPair_EditImageObservations,
                  "Alrinor.Sprout.Windows.Images.EditStereoPair16x16.png",
                  "Alrinor.Sprout.Windows.Images.EditStereoPair32x32.png",
                  ApplicationCommand.Create(ApplicationCommands.ShowImageObservations, false),
                  new ImageGroupViewerParameters(
                    this.documentContext,
                    ObjectProvider<IImageGroup>.TryCreate(stereoPointPairAssociatedImageGroup),
                    ObjectProvider<IStereoPair>.TryCreate(stereoPairReference),
                    true))));

            AddSeparator(result.Children);
          }
        }

        // A point whose raw data is deleted is offered only Recover. Any other point gets New
        // line, arc, spline and area items seeded with this point, plus the point-to-point measure
        // item.
        if (technicalPoint.IsRawDataDeleted())
        {
          result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(
                Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover,
                "Alrinor.Sprout.Windows.Components.Images.RecoverPointCMIcon16.png",
                "Alrinor.Sprout.Windows.Components.Images.RecoverPointCMIcon32.png",
                ApplicationCommand.Create(ApplicationCommands.Undelete, false),
                new UndeleteTechnicalPointParameters(this.documentContext, new[] { technicalPoint }))));
        }
        else
        {
          // The explicit (TechnicalPoint) casts here and below require the concrete TechnicalPoint
          // type. Any other ITechnicalPoint implementation would throw at this point.
          result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(
                Resources.ContextMenuItem_New_Line,
                "Alrinor.Sprout.Windows.Components.Images.ContextMenu_NewNote.png",
                "Alrinor.Sprout.Windows.Images.NewLine32x32.png",
                ApplicationCommand.Create(ApplicationCommands.BeginCreateLine, false),
                new BeginCreateFeatureParameters(ObjectReference.Create((TechnicalPoint)technicalPoint)))));

          result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(
                Resources.ContextMenuItem_New_Arc,
                "Alrinor.Sprout.Windows.Components.Images.ContextMenu_NewArc.png",
                "Alrinor.Sprout.Windows.Images.NewArc32x32.png",
                ApplicationCommand.Create(ApplicationCommands.BeginCreateArc, false),
                new BeginCreateFeatureParameters(ObjectReference.Create((TechnicalPoint)technicalPoint)))));

          result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(
                Resources.ContextMenuItem_New_Spline,
                "Alrinor.Sprout.Windows.Components.Images.ContextMenu_Spline.png",
                "Alrinor.Sprout.Windows.Images.NewSpline32x32.png",
                ApplicationCommand.Create(ApplicationCommands.BeginCreateSpline, false),
                new BeginCreateFeatureParameters(ObjectReference.Create((TechnicalPoint)technicalPoint)))));

          result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(
                Resources.ContextMenuItem_New_Area,
                "Alrinor.Sprout.Windows.Components.Images.ContextMenu_NewArea.png",
                "Alrinor.Sprout.Windows.Images.NewArea32x32.png",
                ApplicationCommand.Create(ApplicationCommands.BeginCreateArea, false),
                new BeginCreateFeatureParameters(ObjectReference.Create((TechnicalPoint)technicalPoint)))));

          result.Children.AddIfNotNull(cogoMeasurePointToPointNode);
        }
      }

      // Features containing the point are sorted by FeatureId, so the submenu entries follow a
      // stable order. The list is also reused to exclude surfaces the point already belongs to.
      var features = ((ICollection<FeatureEntity>)this.documentContext.QueryCache.TechnicalPointToFeature[technicalPoint]).OrderBy(f2 => f2.FeatureId).ToList();

      var technicalPointAsTP = technicalPoint as TechnicalPoint;

      if (features.Any())
      {
        // Both containers have no command of their own. Each is added to the root only if it ends
        // up with at least one child.
        var removeFromNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.ContextMenuItem_Remove_from, "Alrinor.Sprout.Windows.Components.Images.RemoveFromGroup16.png", "Alrinor.Sprout.Windows.Components.Images.RemoveFromGroup32.png"));
        var convertToArcNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.ContextMenuItem_ConvertToArc, "Alrinor.Sprout.Windows.Components.Images.ContextMenu_ConvertToArc.png", "Alrinor.Sprout.Windows.Images.ConvertToArc48.png"));

        // This counts how many of the point's features are Arc instances. The count then decides
        // where the Convert to arc entries for lines and areas are placed.
        var featuresCountMoreThanOne = features.Count(f6 => f6 is Arc);

        foreach (var featureEntity in features)
        {
          // A surface appears under Remove from only when the license was checked out and the
          // command's CanExecute accepts the parameters. Its label and image come from the
          // perspective's representation.
          var surface = featureEntity as ISurface;

          if (surface != null)
          {
            if (hasSurfaceVolumesFeature)
            {
              EntityRepresentation representation = perspective.RepresentationProvider.GetRepresentation(featureEntity);

              var removePointsFromSurfaceParameters = new RemovePointsFromSurfaceParameters(this.documentContext, ObjectReference.Create((Identifyable)featureEntity), new List<ITechnicalPoint> { technicalPoint });
              
              var removePointsFromSurfaceParametersCommand = ApplicationCommand.Create(ApplicationCommands.RemovePointsFromSurface, true);

              if (removePointsFromSurfaceParametersCommand.CanExecute(removePointsFromSurfaceParameters))
              {
                removeFromNode.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey, removePointsFromSurfaceParametersCommand, removePointsFromSurfaceParameters)));
              }
            }
          }
          else
          {
            if (featureEntity is Line || featureEntity is Alrinor.Sprout.Dom.Features.Area)
            {
              // With exactly one Arc among the features, each line or area gets a top-level
              // Convert to arc item. Otherwise the entries go under the Convert to arc submenu,
              // labeled by feature. For example, a point on two lines and no arcs yields a count
              // of 0, so the submenu gets two entries.
              if (featuresCountMoreThanOne == 1)
              {
                result.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                      Resources.ContextMenuItem_ConvertToArc,
                      "Alrinor.Sprout.Windows.Components.Images.ContextMenu_ConvertToArc.png",
                      "Alrinor.Sprout.Windows.Images.ConvertToArc48.png",
                      ApplicationCommand.Create(ApplicationCommands.ConvertToArc, false),
                      new ConvertToArcParameters(featureEntity, (TechnicalPoint)technicalPoint))));
              }
              else
              {
                EntityRepresentation representation = perspective.RepresentationProvider.GetRepresentation(featureEntity);

                convertToArcNode.Children.Add(
                  new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                      representation.Label, representation.Label, representation.ImageKey,
                      ApplicationCommand.Create(ApplicationCommands.ConvertToArc, false), new ConvertToArcParameters(featureEntity, (TechnicalPoint)technicalPoint))));
              }
            }

            // Every non-surface feature is offered for removal. GetRemoveFromNode may return null,
            // which AddIfNotNull then drops.
            removeFromNode.Children.AddIfNotNull(this.GetRemoveFromNode(featureEntity, technicalPoint));
          }
        }

        if (convertToArcNode.Children.Any())
        {
          result.Children.Add(convertToArcNode);
        }

        if (removeFromNode.Children.Any())
        {
          result.Children.Add(removeFromNode);
        }
      }

      // Library surfaces are offered only for concrete TechnicalPoint instances under the license.
      // Surfaces already containing the point are removed with Except, comparing by entity id
      // through EntityIdComparer.
      if (technicalPointAsTP != null & hasSurfaceVolumesFeature)
      {
        var addToLibrarySurfaceNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.ContextMenuItem_Add_to_Surface, "Alrinor.Sprout.Windows.Components.Images.ContextMenu_AddToSurface.png", "Alrinor.Sprout.Windows.Images.AddToExistingSurface32x32.png"));

        // non intersecting
        foreach (var librarySurface in this.documentContext.QueryCache.LibrarySurfaces.OrderBy(x => x.FeatureId).ToList().Except(features.OfType<Surface>(), EntityIdComparer<Surface>.Instance))
        {
          EntityRepresentation representation = perspective.RepresentationProvider.GetRepresentation(librarySurface);
          
          var addPointsToSurfaceParameters = new AddPointsToSurfaceParameters(this.documentContext, ObjectReference.Create((Identifyable)librarySurface), new List<ITechnicalPoint> { technicalPointAsTP });
          
          var addPointsToSurfaceParametersCommand = ApplicationCommand.Create(ApplicationCommands.AddPointsToSurface, true);

          // CanExecute filters out surfaces the add command would reject, so only actionable
          // entries are listed.
          if (addPointsToSurfaceParametersCommand.CanExecute(addPointsToSurfaceParameters))
          {
            addToLibrarySurfaceNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(representation.Label, representation.Label, representation.ImageKey, addPointsToSurfaceParametersCommand, addPointsToSurfaceParameters)));
          }
        }

        if (addToLibrarySurfaceNode.Children.Any())
        {
          result.Children.Add(addToLibrarySurfaceNode);
        }
      }

      AddSeparator(result.Children);

      // ExtendedPosition supplies the point's WGS84 ellipsoidal position. GNSS availability is
      // offered only when that position has horizontal coordinates.
      var extendedPosition = new ExtendedPosition(technicalPoint, this.documentContext.Perspective);

      if (extendedPosition?.WGS84EllipsoidalPosition != null && extendedPosition.WGS84EllipsoidalPosition.HasXY())
      {
        // This Site exists only as the planning target passed to the command. Its id comes from
        // the name builder using the point's id, and it is stamped with the local current time.
        var siteToCheckVisibility =
          new Site
            {
              FeatureId =
                this.documentContext.Perspective.NameBuilder.CreateNewSiteId(technicalPoint.PointId()),
              Shape =
                new Position(extendedPosition.WGS84EllipsoidalPosition),
              Purpose = SiteMetadata.Purpose.GNSSPlanning,
              DataSource = DataSource.UserEntered,
              DateTime = System.DateTime.Now,
              CRS = CoordinateReferenceSystem.WGS84
            };

        // The planning window starts at today's midnight converted to GPS time and lasts one day.
        result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(
                Resources.ContextMenu_GNSSAvailability,
                "Alrinor.Sprout.Windows.Components.Images.GNSSAvailability16x16.png",
                "Alrinor.Sprout.Windows.Components.Images.GNSSAvailability32x32.png",
                ApplicationCommand.Create(ApplicationCommands.CreateGNSSPlanning, false),
                new CreateGNSSPlanningParameters(
                  this.documentContext,
                  ObjectProvider.Create<ISite>(siteToCheckVisibility),
                  new GNSSPlanningParameters
                    {
                      Epoch = Conversion.DateTimeToGPSTime(DateTime.Today),
                      Duration = TimeSpan.FromDays(1)
                    }))));
      }

      AddSeparator(result.Children);

      // Antenna height editing is offered only for points that carry PPP measurement info.
      if (technicalPoint.GNSSPppMeasurementInfo != null)
      {
        result.Children.Add(
          new NodeViewModel<ContextMenuItemViewModel>(
            ContextMenuItemFactory.NewEditAntennaHeightMenuItem(this.documentContext, new[] { technicalPoint })));
      }

      // Edit point codes is added for every point that reaches this step.
      result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditPointCodesMenuItem(this.documentContext, new[] { technicalPoint })));

      // Time-series creation requires a non-transient point within a group selection of more than
      // one item. The same single-point array is passed for both arguments.
      if (!entity.IsTransient() && groupSelectionExtension != null && groupSelectionExtension.ItemsCount > 1)
      {
        result.Children.Add(NewTimeSeriesPointMenuItem(this.documentContext, new[] { technicalPoint }, new[] { technicalPoint }));
      }

      // Rename passes the menu item's own selection extension through, so the rename tool sees the
      // same selection context as the menu.
      result.Children.Add(
        new NodeViewModel<ContextMenuItemViewModel>(
          new ContextMenuItemViewModel(
            Resources.Ribbon_Rename,
            "Alrinor.Sprout.Windows.Images.RenameItem16x16.png",
            "Alrinor.Sprout.Windows.Images.RenameItem32x32.png",
            ApplicationCommand.Create(ApplicationCommands.RenameTool, false),
            new RenameToolParameters(
              this.documentContext,
              new SelectedItem(technicalPoint) { SelectionExtension = menuItem.SelectionExtension }))));

      // The base points report is built from the technical points of this one menu item.
      var reportNode = NewPointsReportMenuItem(this.documentContext, this.GetTechnicalPoints(new[] { menuItem }));

      // An unstaked point with a stereo image group puts the points report directly on the root.
      // Image-role points first get the COGO results report appended to it.
      if (!technicalPoint.IsStaked() && stereoPointPairAssociatedImageGroup != null)
      {
        if (technicalPoint.PointRole == PointRole.Image)
        {
          var triangulatedPointsReportMenuItem = NewCogoResultsReportMenuItem(this.documentContext, null);
          reportNode.Children.AddIfNotNull(triangulatedPointsReportMenuItem);
        }

        result.Children.AddIfNotNull(reportNode);
      }
      else
      {
        // In every other case, reports are grouped under a Reports node. AddNodeOrChildren merges
        // each report node into it.
        var reportsNode =
          new NodeViewModel<ContextMenuItemViewModel>(
            new ContextMenuItemViewModel(
              Resources.ContextMenuItem_Reports,
              "Alrinor.Sprout.Windows.Components.Images.CMReports16x16.png",
              "Alrinor.Sprout.Windows.Components.Images.CMReports32x32.png"));

        AddNodeOrChildren(reportsNode, reportNode);

        if (technicalPoint.IsStaked())
        {
          // Only the first survey result is used. The type tests run in order, so a result that is
          // an IRoadStakeoutResult gets the road stakeout report even if it also matches
          // IRoadSurveyResult.
          var stakeoutResult =
            ((ICollection<PointSurveyResult>)this.documentContext.QueryCache.TechnicalPointToPointSurveyResult[technicalPoint]).
              FirstOrDefault();

          if (stakeoutResult != null)
          {
            if (stakeoutResult is IRoadStakeoutResult)
            {
              AddNodeOrChildren(reportsNode, NewStakedRoadPointsReportMenuItem(this.documentContext, new[] { technicalPoint }));
            }
            else if (stakeoutResult is IRoadSurveyResult)
            {
              AddNodeOrChildren(reportsNode, NewRoadSurveyPointsReportMenuItem(this.documentContext, new[] { technicalPoint }));
            }
            else
            {
              AddNodeOrChildren(reportsNode, NewStakedPointsReportMenuItem(this.documentContext, new[] { technicalPoint }));
            }
          }
        }

        // Inside this branch, a non-null stereo group implies the point is staked, since unstaked
        // points with a group took the earlier branch.
        if (stereoPointPairAssociatedImageGroup != null)
        {
          reportsNode.Children.AddIfNotNull(NewImagePointsReportMenuItem(this.documentContext, new[] { technicalPoint }));
        }

        result.Children.Add(reportsNode);
      }
      
      // Shift/rotate/scale is offered for the point as an IEntity. AddIfNotNull discards it when
      // the factory returns nothing.
      result.Children.AddIfNotNull(NewCogoShiftRotateScaleMenuItem(this.documentContext, new[] { technicalPoint as IEntity }));

      var cogoApplication =
        ((ICollection<CogoApplication>)this.documentContext.QueryCache.TechnicalPointToCogoApplication[technicalPoint]).
          FirstOrDefault();

      // When a COGO application produced the point, forward-intersection recompute is offered only
      // if its parameter is a forward-intersection parameter. Without an application, the TPS
      // count check below applies only to points lacking XY.
      if (cogoApplication != null)
      {
        if (cogoApplication.Parameter is ICogoForwardIntersectionParameter)
        {
          result.Children.AddIfNotNull(NewCogoComputeForwardIntersectionMenuItem(this.documentContext, technicalPoint));
        }
      }
      else if (
        !technicalPoint.HasXY())
      {
        // at least two TPSMeasurements ==> add command

        if (this.documentContext.QueryCache.TPSMeasurements.Where(
          a => a.TargetTechnicalPoint().IsIdentical(technicalPoint)).Count() > 1)
        {
          result.Children.AddIfNotNull(NewCogoComputeForwardIntersectionMenuItem(this.documentContext, technicalPoint));
        }
      }

      // With a group selection of more than one item, Delete targets the point's abstract point,
      // and only when that is an IEntity. A single selection deletes the point entity itself.
      if (entity != null)
      {
        if (groupSelectionExtension != null && groupSelectionExtension.ItemsCount > 1)
        {
          var entityParent = technicalPoint.AbstractPoint as IEntity;
          
          if (entityParent != null)
          {
            result.Children.Add(
              new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entityParent)));
          }
        }
        else
        {
          result.Children.Add(
            new NodeViewModel<ContextMenuItemViewModel>(
              ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
        }
      }

      // Select is appended last on this path, just as on both early-return paths, so it ends every
      // non-null menu.
      this.AddSelectItemContextMenu(result, technicalPoint);

      return result;
    }
  }
}
