using System.Collections.Generic;
using System.Linq;
using System.Windows;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Factory for <see cref="NodeViewModel"/> to show context menu. 
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        #region Methods

        private NodeViewModel<ContextMenuItemViewModel> GetTPSMeasurementContextMenu(IEnumerable<MenuItem> menuItems)
        {
            var tpsMeasurements = menuItems.Select(it => it.MetadataProvider).OfType<ITPSMeasurement>().ToList();
            // Measurements with exactly one target point are excluded; this list holds those with
            // zero or several targets and is the only one offered for editing and intersection.
            var nonTargetTPSMeasurements = tpsMeasurements.Where(it => it.TargetTechnicalPoint().IsRawDataDeleted()).ToList();
            var menuItemViewModel =
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTPSMeasurementContextMenu_Current_TPS_Measurements));
            
            // Metadata items apply to a single measurement only; with several selected they are
            // left out.
            if (tpsMeasurements.Count == 1)
                menuItemViewModel.Children.AddRange(GetMetadataProviderContextMenu(tpsMeasurements.FirstOrDefault()).Children);

            if (nonTargetTPSMeasurements.Count > 0)
            {
                menuItemViewModel.Children.AddRange(
                    ContextMenuItemFactory.NewEditTPSMeasurementMenuItem(documentContext, nonTargetTPSMeasurements)
                    .Select(vm => new NodeViewModel<ContextMenuItemViewModel>(vm)));
                
                //COGO forward intersection
                var pointId = nonTargetTPSMeasurements.FirstOrDefault().TargetPointId();
                var measurementsOfTargetPoint = nonTargetTPSMeasurements.Where(it => it.TargetPointId() == pointId);
                // At least two measurements of one target point are needed before a forward
                // intersection is offered.
                if (measurementsOfTargetPoint.Count() > 1)
                {
                    menuItemViewModel.Children.Add(NewCogoComputeForwardIntersectionMenuItem(documentContext, measurementsOfTargetPoint));
                }
            }
            
            // A measurement with no target point left has a deleted technical point, so a recover
            // item is added for those points only.
            if (tpsMeasurements.Any(it=>it.TargetTechnicalPoint().IsRawDataDeleted()))
            {
                AddSeparator(menuItemViewModel.Children);
                var technicalPoints = tpsMeasurements.Where(it=>it.TargetTechnicalPoint().IsRawDataDeleted()).Select(it=>it.TargetTechnicalPoint()).Cast<TechnicalPoint>();
                var recoverItem = new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover,
                    CommandNames.UnDeleteTechnicalPoint,
                    command: ApplicationCommand.Create(CommandNames.UnDeleteTechnicalPoint, false),
                    commandParameter: new UndeleteTechnicalPointParameters(documentContext, technicalPoints));
                menuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(recoverItem));
            }
            AddSeparator(menuItemViewModel.Children);
            menuItemViewModel.Children.AddRange(GetMeasurementContextMenu(menuItems).Children);

            return menuItemViewModel;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetTrackAndIntervalContextMenu(IEnumerable<IMetadataProvider> metadataProviders)
        {
            var menu =
                new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTrackAndIntervalContextMenu_Current_Track));

            var entities = metadataProviders.OfType<IEntity>().Where(it => it is IGNSSTrack || it is IGNSSInterval).ToList();
            var ingnssTracks = entities.OfType<GNSSTrack>().ToList();
            var ingnssIntervals = entities.OfType<GNSSInterval>().ToList();

            var objectReferences = entities.Select(ObjectReference.Create).ToArray();
            var haveTrack = ingnssTracks.Count > 0;
            var haveIntervals = ingnssIntervals.Count > 0;
            // The antenna items are offered only when the selection holds tracks or intervals but
            // not both; the XOR of the negations is true exactly when one of the two flags is set.
            var enableAntenna = !haveIntervals ^ !haveTrack;
            var enableHeight = true;
#if OTHER_DOMAIN_VERSION
            if (enableAntenna && haveIntervals)
            {
                var haveStationary = ingnssIntervals.Any(it => it.IsStationary);
                var haveMoving = ingnssIntervals.Any(it => !it.IsStationary);
                // Intervals mixing stationary and moving ones also hide the antenna items, for the
                // same one-kind-only rule.
                enableAntenna &= !haveStationary ^ !haveMoving;
            }
#endif
            if (enableAntenna && haveTrack)
            {
                // The track kind is derived from the track's intervals in the query cache, so
                // every selected track must have an entry there; the first track sets the
                // reference kind that all others must match.
                var trackKind = ingnssTracks.First().TrackKind(documentContext.QueryCache.GNSSTrackToGNSSIntervals[ingnssTracks.First()]);
                if (ingnssTracks.Any(it => it.TrackKind(documentContext.QueryCache.GNSSTrackToGNSSIntervals[it]) != trackKind))
                {
                    enableAntenna = false;
                }
                // A moving track cannot have its antenna height edited, so only the antenna item
                // is added for it below.
                if (trackKind == GNSSTrackKind.Moving) //Moving track is always MovingRover
                {
                    enableHeight = false;
                }
            }

            //Menu to setup operational parameters for GNSS processing
            if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Dual)
                || LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Single))
            {
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(documentContext, objectReferences)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(documentContext, objectReferences)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(documentContext, objectReferences)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(documentContext, objectReferences)));
                menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewResetGNSSModeMenuItem(documentContext, objectReferences)));
                AddSeparator(menu.Children);

                menu.Children.AddRange(NewGNSSProcessingMenuItems(documentContext));
            }
            menu.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(documentContext, objectReferences)));

            // Menu item to download virtual Rinex
            menu.Children.AddIfNotNull(NewGNSSDownloadVirtualRinexNodeViewModel(documentContext));

            AddSeparator(menu.Children);

            if (enableAntenna)
            {
                if (haveIntervals)
                {
                    menu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewEditAntennaMenuItem(documentContext, ingnssIntervals)));
                    menu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewEditAntennaHeightMenuItem(documentContext, ingnssIntervals)));
                }
                else
                {
                    menu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewEditAntennaMenuItem(ingnssTracks, documentContext)));
                    if (enableHeight)
                        menu.Children.Add(
                            new NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemFactory.NewEditAntennaHeightMenuItem(documentContext, ingnssTracks)));
                }
                AddSeparator(menu.Children);
            }
            // When tracks are selected, their intervals are read from the query cache rather than
            // taken from the selection.
            if (haveTrack)
            {
                var intervals = new List<GNSSInterval>();
                // The entity set gathers the intervals of all selected tracks for the report,
                // while the list keeps only tracks made of a single stationary interval for
                // control point assignment.
                var intervalSet = new EntitySet<GNSSInterval>();
                foreach (var track in ingnssTracks)
                {
                    var ingnssIntervalsOfTrack = documentContext.QueryCache.GNSSTrackToGNSSIntervals[track];
                    intervalSet.AddRange(ingnssIntervalsOfTrack);
			        // A track with one interval contributes it only when that interval is
			        // stationary; tracks with several intervals contribute none.
#if OTHER_DOMAIN_VERSION
			        if (ingnssIntervalsOfTrack.Count == 1)
			            intervals.AddIfNotNull(ingnssIntervalsOfTrack.FirstOrDefault(it => it.IsStationary));
#endif
                }
                if(intervals.Count > 0)
                    menu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewAssignControlPointToGNSSInstrumentSetupMenuItem(documentContext, intervals)));

                if (intervalSet.Count > 0)
                    menu.Children.AddIfNotNull(NewGNSSIntervalsReportMenuItem(documentContext, intervalSet));
            }
            else if (haveIntervals)
            {
                menu.Children.AddIfNotNull(NewGNSSIntervalsReportMenuItem(documentContext, ingnssIntervals));
            }

            AddSeparator(menu.Children);
            menu.Children.AddRange(GetMetadataProviderContextMenu(entities).Children);

            return menu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetTransformationContextMenu(ITransformation transformation)
        {
            var menuItemViewModel = new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTransformationContextMenu_Current_coordinate_transformation));
            var entity = transformation as IEntity;

            // Transformations that are not entities get an empty menu, since both delete and
            // select need an entity.
            if (entity != null)
            {
                // A transformation can be deleted only when it is not predefined and no
                // transformation set refers to it.
                if (!TransformationManager.Instance.IsPredefined(transformation) && 
                    this.documentContext.QueryCache.TransformationToTransformationSets[transformation].Count == 0)
                    menuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entity)));
                AddSelectItemContextMenu(menuItemViewModel, entity);
            }

            return menuItemViewModel;
        }
        private NodeViewModel<ContextMenuItemViewModel> GetTransformationContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            var transformations = arg.OfType<ITransformation>().ToList();
            // A single selected transformation gets the full single-item menu, including the
            // transformation set check and selection item.
            if (transformations.Count == 1)
            {
                return GetTransformationContextMenu(transformations[0]);
            }

            var menuItemViewModel =
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTransformationContextMenu_Current_coordinate_transformation));
            // With several transformations, predefined ones are dropped, but transformation set
            // usage is not checked here before deletion is offered.
            var entities = transformations.Where(t => !TransformationManager.Instance.IsPredefined(t)).OfType<IEntity>().ToList();
            if (entities.Count > 0)
            {
                menuItemViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewDeleteMenuItem(this.documentContext, entities)));
            }

            return menuItemViewModel;
        }
       #endregion
    }
}
