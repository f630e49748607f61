using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using static Alrinor.Sprout.Windows.Components.Extensions;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Gets the measurement context menu.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        /// <returns>The measurement context menu.</returns>
        [CanBeNull]
        private NodeViewModel<ContextMenuItemViewModel> GetMeasurementContextMenu([NotNull] MenuItem menuItem)
        {
            // Single-item menu. The cast throws InvalidCastException if the metadata provider is
            // not an IMeasurement, so callers must route only measurement items here.
            IMeasurement measurement = (IMeasurement)menuItem.MetadataProvider;

            NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Measurement"));

            // The generic metadata-provider items go first, so every item added below follows them
            // in the menu.
            root.Children.AddRange(GetMetadataProviderContextMenu(measurement).Children);

            // technicalPoint is dereferenced without a null check, so a measurement whose target
            // technical point is null fails here rather than losing the item.
            ITechnicalPoint technicalPoint = measurement.TargetTechnicalPoint();
            if (technicalPoint.IsRawDataDeleted())
            {
                // The separator is added only with the recover item, so the generic items are set
                // apart only when recovery is offered.
                AddSeparator(root.Children);
                root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                     new ContextMenuItemViewModel(
                                                                  Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover,
                                                                  string.Empty,
                                                                  Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover,
                                                                  ApplicationCommand.Create(Properties.Resources.Command_UndeleteTechnicalPoint, false),
                                                                  new UndeleteTechnicalPointParameters(documentContext, new[] {technicalPoint}))));
            }

            // Only a MeasurementEntity can be switched in or out of the adjustment, since
            // MeasurementEntitiesParameters takes entities. A measurement with a transformation
            // parameter gets no adjustment submenu.
            MeasurementEntity entity = measurement as MeasurementEntity;
            if (entity != null && !measurement.HasTransformationParam())
            {
                NodeViewModel<ContextMenuItemViewModel> adjustment = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment, string.Empty, Properties.Resources.Tooltip_EntityContextMenuFactoryElementaryAdjustment));
                // Only the action that changes the current state is offered: "Use" for a disabled
                // measurement, "Do not use" otherwise.
                if (entity.IsDisabledAdjustment())
                {
                    adjustment.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                                                                        new ContextMenuItemViewModel(
                                                                                                                     Properties.Resources.ContextMenu_Use,
                                                                                                                     Properties.Resources.ContextMenuIcon_Use,
                                                                                                                     Properties.Resources.Tooltip_EntityContextMenuFactoryItemUse,
                                                                                                                     ApplicationCommand.Create(Properties.Resources.Command_EnableMeasurement, false),
                                                                                                                     new MeasurementEntitiesParameters(documentContext, new[] {entity}))));
                }
                else
                {
                    adjustment.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                                                                        new ContextMenuItemViewModel(
                                                                                                                     Properties.Resources.ContextMenu_DoNotUse,
                                                                                                                     Properties.Resources.ContextMenuIcon_DoNotUse,
                                                                                                                     Properties.Resources.Tooltip_EntityContextMenuFactoryItemDoNotUse,
                                                                                                                     ApplicationCommand.Create(Properties.Resources.Command_DisableMeasurement, false),
                                                                                                                     new MeasurementEntitiesParameters(documentContext, new[] {entity}))));
                }

                root.Children.Add(adjustment);
            }

            // The extract-baselines item depends on the grid row the menu was opened from, not on
            // the measurement itself. Rows from other view models never get it.
            GNSSMeasurementGridViewModel gnssGridViewModel = menuItem.DomainItemViewModel as GNSSMeasurementGridViewModel;
            if (gnssGridViewModel != null)
            {
                // The row's reference is reduced to its root reference to reach the owning chain.
                // TryGetObject yields null when the chain cannot be resolved, and the item is then
                // left out.
                IGNSSChain chain = gnssGridViewModel.ERef.ToRootReference().TryGetObject<IGNSSChain>(documentContext.Resolver);
                // The >= comparison relies on the enum order: ContinuousStaticSurvey and every
                // kind declared after it count as continuous chains.
#if OTHER_DOMAIN_VERSION
                if (chain != null && chain.ChainKind >= GNSSChainKind.ContinuousStaticSurvey)
                {
                    // Only the clicked row's epoch is passed, so baselines are extracted for that
                    // one time position of the chain.
                    root.Children.Add(
                                      new NodeViewModel<ContextMenuItemViewModel>(
                                                                                  new ContextMenuItemViewModel(
                                                                                                               Properties.Resources.ContextMenuItem_ExtractBaselinesFromGNSSChain,
                                                                                                               Properties.Resources.Command_ExtractBaselinesFromGNSSChain,
                                                                                                               Properties.Resources.Tooltip_ExtractBaselinesFromGNSSChainForMeasurements,
                                                                                                               ApplicationCommand.Create(Properties.Resources.Command_ExtractBaselinesFromGNSSChain, false),
                                                                                                               new GNSSChainPositionsParameters(documentContext, ObjectProvider<IGNSSChain>.TryCreate(chain), new[] {gnssGridViewModel.DateTime}))));
                }
#endif
            }


            root.Children.Add(
                              new NodeViewModel<ContextMenuItemViewModel>(
                                                                          new ContextMenuItemViewModel(
                                                                                                       Properties.Resources.Ribbon_Rename,
                                                                                                       string.Empty,
                                                                                                       Properties.Resources.ContextMenu_RenameMenuItem_Tooltip,
                                                                                                       ApplicationCommand.Create(Properties.Resources.Command_RenameTool),
                                                                                                       new RenameToolParameters(documentContext, new SelectedItem(measurement)))));

            // Delete is offered only when the measurement is also an IEntity. Rename below is
            // always added.
            var entityMetadataProvider = measurement as IEntity;
            if (entityMetadataProvider != null)
            {
                root.Children.Add(new NodeViewModel<ContextMenuItemViewModel> (ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entityMetadataProvider)));
            }

            // The select items are added last, so they end up at the bottom of the menu.
            AddSelectItemContextMenu(root, measurement);

            return root;
        }



        /// <summary>
        /// Gets the measurement context menu.
        /// </summary>
        /// <param name="menuItems">The menu items.</param>
        /// <returns>The measurement context menu.</returns>
        [CanBeNull]
        private NodeViewModel<ContextMenuItemViewModel> GetMeasurementContextMenu(IEnumerable<MenuItem> menuItems)
        {
            // Multi-selection menu. Anything that is not a MeasurementEntity is dropped here, so
            // every later item acts only on entities. An empty list still gets a root with a
            // rename item.
            List<MeasurementEntity> measurements = menuItems.Select(sel => sel.MetadataProvider).OfType<MeasurementEntity>().ToList();

            NodeViewModel<ContextMenuItemViewModel> root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Measurement"));

            // An EntitySet gathers the technical points, so several measurements aiming at the
            // same point can feed it without listing that point twice.
            EntitySet<ITechnicalPoint> technicalPoints = new EntitySet<ITechnicalPoint>();

            foreach (ITechnicalPoint technicalPoint in measurements.Select(sel => sel.TargetTechnicalPoint()))
            {
                // Null targets and transient points are skipped, so the time-series item is built
                // only from points that exist in the document.
                if ((technicalPoint != null) && (!technicalPoint.IsTransientNoThrow()))
                {
                    technicalPoints.Add(technicalPoint);
                }
            }

            if (technicalPoints.Count > 0)
            {
                root.Children.Add(NewTimeSeriesPointMenuItem(documentContext, null, technicalPoints));
            }

            // Rows are grouped by the root reference of their chain. Each group's epochs can then
            // go to one extraction command for that chain.
            foreach (IGrouping<IObjectReference, MenuItem> grouping in menuItems.Where(sel => sel.DomainItemViewModel is GNSSMeasurementGridViewModel).GroupBy(sel => ((GNSSMeasurementGridViewModel)sel.DomainItemViewModel).ERef.ToRootReference()))
            {
                IGNSSChain chain = grouping.Key.TryGetObject<IGNSSChain>(documentContext.Resolver);

                // Here the chain kind comes from a ChainKind() extension method, whereas the
                // single-item menu reads a ChainKind property. Both are compared against the same
                // threshold.
#if OTHER_DOMAIN_VERSION
                if ((chain != null) && (chain.ChainKind() >= GNSSChainKind.ContinuousStaticSurvey))
                {
                    root.Children.Add(
                                      new NodeViewModel<ContextMenuItemViewModel>(
                                                                                  new ContextMenuItemViewModel(
                                                                                                               Properties.Resources.ContextMenuItem_ExtractBaselinesFromGNSSChain,
                                                                                                               Properties.Resources.Command_ExtractBaselinesFromGNSSChain,
                                                                                                               Properties.Resources.Tooltip_ExtractBaselinesFromGNSSChainForMeasurements,
                                                                                                               ApplicationCommand.Create(Properties.Resources.Command_ExtractBaselinesFromGNSSChain, false),
                                                                                                               new GNSSChainPositionsParameters(documentContext, ObjectProvider<IGNSSChain>.TryCreate(chain), grouping.Select(sel => ((GNSSMeasurementGridViewModel)sel.DomainItemViewModel).DateTime)))));

                    // The loop stops after the first qualifying chain. When the selection spans
                    // several continuous chains, only one extract item is ever offered.
                    break;
                }
#endif
            }


            // Rename gets every selected entity, including transient ones, unlike the adjustment
            // items below.
            root.Children.Add(
                              new NodeViewModel<ContextMenuItemViewModel>(
                                                                          new ContextMenuItemViewModel(
                                                                                                       Properties.Resources.Ribbon_Rename,
                                                                                                       string.Empty,
                                                                                                       Properties.Resources.ContextMenu_RenameMenuItem_Tooltip,
                                                                                                       ApplicationCommand.Create(Properties.Resources.Command_RenameTool),
                                                                                                       new RenameToolParameters(documentContext, measurements.Select(sel => new SelectedItem(sel))))));

            // validMeasurements is a deferred query. Any() runs it once, and each parameters
            // object below gets the same unevaluated sequence, which reads the measurement list
            // and the transient flags again whenever it is enumerated.
            IEnumerable<MeasurementEntity> validMeasurements = measurements.Where(sel => !sel.IsTransientNoThrow());
            if (validMeasurements.Any())
            {
                NodeViewModel<ContextMenuItemViewModel> adjustment = new NodeViewModel<ContextMenuItemViewModel>(
                                                                                                                 new ContextMenuItemViewModel(
                                                                                                                                              Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment,
                                                                                                                                              string.Empty,
                                                                                                                                              Properties.Resources.Tooltip_EntityContextMenuFactoryElementaryAdjustment));

                // With a mixed selection the current state cannot be shown as one value, so both
                // "Use" and "Do not use" are always offered for the non-transient measurements.
                adjustment.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                                                                    new ContextMenuItemViewModel(
                                                                                                                 Properties.Resources.ContextMenu_Use,
                                                                                                                 Properties.Resources.ContextMenuIcon_Use,
                                                                                                                 Properties.Resources.Tooltip_EntityContextMenuFactoryItemUse,
                                                                                                                 ApplicationCommand.Create(Properties.Resources.Command_EnableMeasurement, false),
                                                                                                                 new MeasurementEntitiesParameters(documentContext, validMeasurements))));

                adjustment.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                                                                    new ContextMenuItemViewModel(
                                                                                                                 Properties.Resources.ContextMenu_DoNotUse,
                                                                                                                 Properties.Resources.ContextMenuIcon_DoNotUse,
                                                                                                                 Properties.Resources.Tooltip_EntityContextMenuFactoryItemDoNotUse,
                                                                                                                 ApplicationCommand.Create(Properties.Resources.Command_DisableMeasurement, false),
                                                                                                                 new MeasurementEntitiesParameters(documentContext, validMeasurements))));

                root.Children.Add(adjustment);
            }

            // The report item factory may return null, and then no report item is added.
            root.Children.AddIfNotNull(NewMeasurementsReportMenuItem(documentContext, measurements));

            // Unlike the single-item menu, the generic metadata-provider items are appended at the
            // end here.
            root.Children.AddRange(GetMetadataProviderContextMenu(measurements).Children);
            return root;
        }
    }
}
