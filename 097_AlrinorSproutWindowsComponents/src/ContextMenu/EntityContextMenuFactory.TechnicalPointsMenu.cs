using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {

        /// <summary>
        /// Collects the persisted points for the report. Transient points are skipped. A group
        /// selection of more than one item brings in every technical point of the shared abstract
        /// point from the query cache. Duplicates depend on how EntitySet treats repeated adds.
        /// </summary>
        private EntitySet<ITechnicalPoint> GetTechnicalPoints(IEnumerable<MenuItem> menuItems)
        {
            var technicalPoints = new EntitySet<ITechnicalPoint>();
            foreach (var menuItem in menuItems)
            {
                // Only the concrete TechnicalPoint type is taken. Other metadata providers or a
                // null provider are skipped.
                var technicalPoint = menuItem.MetadataProvider as TechnicalPoint;
                if (technicalPoint == null || technicalPoint.IsTransient())
                {
                    continue;
                }

                technicalPoints.Add(technicalPoint);

                var groupSelectionExtension = menuItem.SelectionExtension as GroupSelectionExtension;
                if (groupSelectionExtension != null && groupSelectionExtension.ItemsCount > 1)
                {
                    // The indexer assumes the cache holds an entry for the point's abstract point.
                    technicalPoints.AddRange(documentContext.QueryCache.AbstractPointToTechnicalPoints[technicalPoint.AbstractPoint]);
                }
            }

            return technicalPoints;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetTechnicalPointsContextMenu(IEnumerable<MenuItem> menuItems)
        {

            // Items whose points are all snapped or fixed are dropped here and ignored by the
            // counts, groupings and delete set below. The rename and report entries read the full
            // menuItems list, so those points still reach them.
#if OTHER_DOMAIN_VERSION
            var sourceMenuItems = menuItems.Where(element => !element.AreAllItemsSnappedOrFixed).ToList();
#else
            var sourceMenuItems = menuItems.ToList();
#endif
            // Null providers and non-TechnicalPoint providers are filtered out. Distinct compares
            // by entity id, so a point reached through several menu items counts once toward the 0
            // / 1 / many split.
            var technicalPoints = sourceMenuItems.Where(element => element.MetadataProvider != null)
                .Select(element => element.MetadataProvider).OfType<TechnicalPoint>()
                .Distinct(EntityIdComparer<TechnicalPoint>.Instance).ToList();

            // The root stays childless when no point qualifies or in the early-return case, which
            // leaves an empty submenu.
            var rootNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Undo, string.Empty, default(ICommand)));

            if (technicalPoints.Count == 0)
            {
                return rootNode;
            }

            if (technicalPoints.Count == 1)
            {
                // One distinct point can still come from several menu items. Only the first
                // filtered item is handed to the single-point menu.
                return GetTechnicalPointContextMenu(sourceMenuItems[0]);
            }

            // Reached only with two or more distinct points, so a menu item that still carries a
            // TechnicalPoint here returns the bare root and the multi-point entries below are
            // skipped.
            if (sourceMenuItems.Any(mi => mi.MetadataProvider is TechnicalPoint))
            {
                return rootNode;
            }

            // Copy to library is offered only when at least one point is not deleted.
            var nonDeletedPoints = technicalPoints.Where(tp => !tp.IsRawDataDeleted()).ToList();
            if (nonDeletedPoints.Any())
            {
                rootNode.Children.Add(NewCopyToLibraryMenuItem(documentContext, null, null, nonDeletedPoints));
            }

            var deletedPoints = technicalPoints.Where(tp => tp.IsRawDataDeleted()).ToList();
            // The antenna height entry receives only the deleted points, not the whole selection.
            if (deletedPoints.Count > 0)
            {
                rootNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewEditAntennaHeightMenuItem(documentContext, deletedPoints)));
            }

            rootNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewEditPointCodesMenuItem(documentContext, technicalPoints)));

            // The recover entry appears when any point can be restored. Its parameters get just
            // those points, not the whole selection.
#if OTHER_DOMAIN_VERSION
            if (technicalPoints.Any(CogoShiftHelper.CanBeRestored))
            {
                rootNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover,
                                                 $"{PackUriMacroSprout}/Resources/60X60.Grey/apply.weatherconditions.png",
                                                 $"{PackUriComponents}/images/Ribbon.large/apply.weatherconditions.png",
                                                 ApplicationCommand.Create(Constants.UndeleteTechnicalPointCommand),
                                                 new UndeleteTechnicalPointParameters(
                        documentContext, technicalPoints.Where(CogoShiftHelper.CanBeRestored))))
                    );
            }
#endif

            // Splits the selection for the time-series entry. Points from a group selection of
            // more than one item go to groupedPoints; everything else goes to singlePoints.
            var groupedPoints = new EntitySet<ITechnicalPoint>();
            var singlePoints = new EntitySet<ITechnicalPoint>();
            foreach (var menuItem in sourceMenuItems)
            {
                var technicalPoint = menuItem.MetadataProvider as TechnicalPoint;
                // The no-throw transient check is used because technicalPoint is null when the
                // provider is not a TechnicalPoint. AddIfNotNull then drops those nulls.
                if (technicalPoint.IsTransientNoThrow())
                {
                    continue;
                }

                if (menuItem.SelectionExtension is GroupSelectionExtension groupSelectionExtension && groupSelectionExtension.ItemsCount > 1)
                {
                    groupedPoints.AddIfNotNull(technicalPoint);
                }
                else
                {
                    singlePoints.AddIfNotNull(technicalPoint);
                }
            }

            rootNode.Children.Add(NewTimeSeriesPointMenuItem(documentContext, groupedPoints, singlePoints));

            // "Rename" point a is not possible if point a is deleted
            // "Rename" point a is not possible if point a has backed up EDM and Tps Components (appears under the "Reject" category)
            var renameableItems = menuItems
#if OTHER_DOMAIN_VERSION
                  .Where(mi => (mi.MetadataProvider as TechnicalPoint).AreSetRenameable())
#else
                  .Where(mi => mi.MetadataProvider is TechnicalPoint technicalPoint && !technicalPoint.IsRawDataDeleted())
#endif
#if OTHER_DOMAIN_VERSION
                  .Select(
                            mi => new SelectedItem(
                               mi.MetadataProvider as TechnicalPoint,
                               (mi.SelectionExtension as GroupSelectionExtension)?.ItemsCount ?? 1))
#else
                  .Select(mi => new SelectedItem(mi.MetadataProvider as TechnicalPoint))
#endif
                  .ToList();

            // The technical point being renamed can be part of a group of 1 .. n technical points
            // belonging to a time series
            rootNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Properties.Resources.Ribbon_Rename,
                                             Constants.Icons.RenameSmall,
                                             Constants.Icons.RenameLarge,
                                             ApplicationCommand.Create(Constants.RenameToolCommand),
                                             new RenameToolParameters(documentContext, renameableItems))));

            // The report list is built from the unfiltered menuItems, so it includes points that
            // were excluded from sourceMenuItems.
            var pointsReportMenuItem = NewPointsReportMenuItem(documentContext, GetTechnicalPoints(menuItems));

            var hasAnyNonDeleted = technicalPoints.Any(p => !p.IsRawDataDeleted());
#if OTHER_DOMAIN_VERSION
            var hasAnyImagePoint = technicalPoints.Any(tp => tp is ImagePoint);
#else
            var hasAnyImagePoint = false;
#endif
            // With only deleted, non-image points, the plain points report goes straight on the
            // root (if any was built). Otherwise it becomes one child of a grouped Report submenu.
            if (!hasAnyNonDeleted && !hasAnyImagePoint)
            {
                rootNode.Children.AddIfNotNull(pointsReportMenuItem);
            }
            else
            {
                var reportNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ReportPoints,
                                                       $"{PackUriMacroSprout}/Resources/60X60.Grey/bettemplate.finechart.png",
                                                       $"{PackUriComponents}/images/Ribbon.large/bettemplate.finechart.png"));

                AddNodeOrChildren(reportNode, pointsReportMenuItem);

                if (hasAnyNonDeleted)
                {
                    // Each flag records that at least one non-deleted point has the matching kind
                    // of first survey result. The extra reports below depend on these flags.
                    var hasStakeoutPoints = false;
                    var hasStakeoutRoadPoints = false;
                    var hasSurveyRoadPoints = false;

                    //go over all points and check for stakeout points, stakeout road points, survey point road points
                    // we won't check for survey points because those are only taken from the GNSS points and those are in a different device
                    foreach (var tp in technicalPoints.Where(tp => !tp.IsRawDataDeleted()))
                    {
                        // Stops scanning early once all three kinds are found.
                        if (hasStakeoutPoints && hasStakeoutRoadPoints && hasSurveyRoadPoints)
                        {
                            //stop looking if we already found all kinds
                            break;
                        }

                        // Only the first survey result of each point is looked at. A point with no
                        // result adds nothing.
                        var result = documentContext.QueryCache.TechnicalPointToPointSurveyResult[tp].FirstOrDefault();

                        if (result == null)
                        {
                            continue;
                        }

                        if (!hasStakeoutPoints)
                        {
                            // A point stakeout result is not tested for road kinds. Once its flag
                            // is set, the continue skips the checks below.
                            hasStakeoutPoints = result is IPointStakeoutResult;

                            if (hasStakeoutPoints)
                            {
                                continue;
                            }
                        }

                        if (!hasStakeoutRoadPoints)
                        {
                            hasStakeoutRoadPoints = result is IRoadStakeoutResult;

                            if (hasStakeoutRoadPoints)
                            {
                                continue;
                            }
                        }
                        else if (result is IRoadStakeoutResult)
                        {
                            continue;
                        }

                        if (!hasSurveyRoadPoints)
                        {
                            hasSurveyRoadPoints = result is IRoadSurveyResult;
                        }
                    }

                    if (hasStakeoutPoints)
                    {
                        var stakedPointsReportMenuItem = NewStakedPointsReportMenuItem(documentContext, technicalPoints);
                        AddNodeOrChildren(reportNode, stakedPointsReportMenuItem);
                    }

                    if (hasSurveyRoadPoints)
                    {
                        var roadSurveyPointsReportNode = NewRoadSurveyPointsReportMenuItem(documentContext, technicalPoints);
                        AddNodeOrChildren(reportNode, roadSurveyPointsReportNode);
                    }

                    if (hasStakeoutRoadPoints)
                    {
                        var stakedRoadPointsReportNode = NewStakedRoadPointsReportMenuItem(documentContext, technicalPoints);
                        AddNodeOrChildren(reportNode, stakedRoadPointsReportNode);
                    }
                }

                if (hasAnyImagePoint)
                {
                    AddNodeOrChildren(reportNode, NewImagePointsReportMenuItem(documentContext, technicalPoints));
                }

                rootNode.Children.Add(reportNode);
            }

            //after the report
#if OTHER_DOMAIN_VERSION
            rootNode.Children.AddIfNotNull(NewCogoShiftRotateScaleMenuItem(documentContext, technicalPoints.Where(CogoShiftHelper.CanBeShiftedRotatedOrScaled)));
#endif

            //apply or no automatic correction
#if OTHER_DOMAIN_VERSION
            var canAssignAutomaticCorrection = technicalPoints.All(x => x.CanAssignAutomaticCorrection());

            if (canAssignAutomaticCorrection)
            {
                // The adjustment submenu appears only when every point allows automatic
                // correction. Each child then needs just one point that allows its specific mode,
                // and every child command receives the whole list.
                var aC = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment,
                                                     $"{PackUriMacroSprout}/Resources/60X60.Grey/simplechart.png",
                                                     $"{PackUriComponents}/images/Ribbon.large/simplechart.png"));

                if (technicalPoints.Any(p => p.CanAssignAutomaticCorrectionPosition()))
                {
                    aC.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position,
                                         $"{PackUriComponents}/Images/60X60.Grey/simplechart.markerstyle2.png",
                                         $"{PackUriComponents}/Images/Ribbon.large/simplechart.markerstyle2.png",
                                         ApplicationCommand.Create(Constants.AlterTechnicalPointsToAutomaticCorrectionPositionCommand),
                                         technicalPoints)));
                }

                if (technicalPoints.Any(p => p.CanAssignAutomaticCorrectionHeight()))
                {
                    // apply cetc only when height can change
                    aC.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_height,
                                        $"{PackUriComponents}/Images/60X60.Grey/apply.changecolor.png",
                                        $"{PackUriComponents}/Images/Ribbon.large/apply.changecolor.png",
                                        ApplicationCommand.Create(Constants.AlterTechnicalPointsToAutomaticCorrectionHeightCommand),
                                        technicalPoints)));
                }

                if (technicalPoints.Any(p => p.CanAssignAutomaticCorrectionHeightAndPosition()))
                {
                    aC.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position___height,
                                                                   $"{PackUriComponents}/Images/60X60.Grey/apply.changemode.element.png",
                                                                   $"{PackUriComponents}/Images/Ribbon.large/apply.changemode.element.png",
                                                                   ApplicationCommand.Create(Constants.AlterTechnicalPointsToAutomaticCorrectionPositionAndHeightCommand), technicalPoints))
                        );
                }

                if (technicalPoints.Any(p => p.CanAssignUnfixedAutomaticCorrection()))
                {
                    aC.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Don_t_fix,
                                         $"{PackUriComponents}/Images/60X60.Grey/edit.clearall.png",
                                         $"{PackUriComponents}/Images/Ribbon.large/edit.clearall.png",
                                         ApplicationCommand.Create(Constants.AlterTechnicalPointsToUnfixedAutomaticCorrectionCommand), technicalPoints))
                        );
                }

                rootNode.Children.Add(aC);
            }
#endif


            var removeFromSurfaceMenuItem = GetRemoveFromSurfaceNode(technicalPoints);
            // Surface entries are added only when they have children. Each one is preceded by a
            // separator.
            if (removeFromSurfaceMenuItem.Children.Any())
            {
                AddSeparator(rootNode.Children);
                rootNode.Children.Add(removeFromSurfaceMenuItem);
            }

            var addToSurfaceContextMenu = GetAddToSurfaceContextMenu(technicalPoints);
            if (addToSurfaceContextMenu.Children.Any())
            {
                AddSeparator(rootNode.Children);
                rootNode.Children.Add(addToSurfaceContextMenu);
            }

            // Builds the delete targets. A point without an abstract point is deleted on its own.
            // A group selection of more than one item deletes the abstract point and so the whole
            // group. A single selection adds the point itself unless its abstract point is already
            // queued.
            var roadSegmentIds = new EntitySet<IEntity>();
            foreach (var menuItem in sourceMenuItems)
            {
                if (!(menuItem.MetadataProvider is ITechnicalPoint tp) || !(tp is IEntity tpEntity) || tp.IsTransient())
                {
                    continue;
                }

                var ap = tp.AbstractPoint as IEntity;

                if (ap == null)
                {
                    roadSegmentIds.Add(tpEntity);
                }
                else
                {
                    if (menuItem.SelectionExtension is GroupSelectionExtension groupSelectionExtension && groupSelectionExtension.ItemsCount > 1)
                    {
                        roadSegmentIds.Add(ap);
                    }
                    else if (!roadSegmentIds.Contains(ap))
                    {
                        roadSegmentIds.Add(tpEntity);
                    }
                }
            }
          
            // Delete is offered only when at least one target was collected, and always goes last,
            // behind a separator.
            if (roadSegmentIds.Count > 0)
            {
                AddSeparator(rootNode.Children);

                rootNode.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, roadSegmentIds))
                );
            }

            return rootNode;
        }


    }
}
