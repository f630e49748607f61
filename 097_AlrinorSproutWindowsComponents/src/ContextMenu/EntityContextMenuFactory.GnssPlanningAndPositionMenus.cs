using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Helps to create context menu for an entity (domain item viewmodel),
    /// i.e. the <see cref="IDomainObject"/> the <see cref="IDomainItemViewModel"/> encapsulates).
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Builds the insert menu for a selection of kernel results. The menu node is always
        /// returned, even when nothing in the selection yields a report or chart child.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSKernelResultContextMenu(
            IEnumerable<MenuItem> arg)
        {
            var menuItems = arg.ToList();

            var domainItems =
                menuItems.Select(x => x.DomainItemViewModel)
                    .OfType<IDomainItemViewModel>()
                    .WhereNotNull()
                    .ToList();

            var metadataProviders =
                menuItems.Select(x => x.MetadataProvider)
                    .WhereNotNull()
                    .ToList();

            var gnssKernelContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Insert,
                    ContextMenuItemParent.InsertItem));

            if (domainItems.Count > 0)
            {
                // The report item may come back null, which AddIfNotNull skips.
                var reportMenuItem = NewGNSSProcessingReportMenuItem(documentContext, null, domainItems);
                gnssKernelContextMenu.Children.AddIfNotNull(reportMenuItem);

                var gnssChartParameters = new List<GNSSChartParameters>();
                foreach (var domainItem in domainItems)
                {
                    var selectionExtension =
                        (domainItem as ISelectionExtensionProvider)?.GetSelectionExtension() as
                            GNSSKernelResultSelectionExtension;
                    // Items that are not selection-extension providers, or whose extension is of
                    // another type or has no kernel result, get no chart entry but still count for
                    // the report above.
                    if (selectionExtension?.GNSSKernelResult == null)
                    {
                        continue;
                    }

                    // For a static-as-kinematic selection the chart is built from the kinematic
                    // variant of the kernel result and the original kernel result is passed as the
                    // parent; otherwise the kernel result is charted with no parent.
                    gnssChartParameters.Add(
                        CommandParametersFactory.NewGNSSChartParameters(
                            documentContext,
                            selectionExtension.GNSSProcessingResult,
                            selectionExtension.StaticAsKinematic
                                ? selectionExtension.GNSSKernelResult.StaticAsKinematic
                                : selectionExtension.GNSSKernelResult,
                            selectionExtension.StaticAsKinematic
                                ? selectionExtension.GNSSKernelResult
                                : null));
                }

                // The chart entry is added only when at least one item produced parameters, so a
                // menu never shows an empty chart node.
                if (gnssChartParameters.Count > 0)
                {
                    gnssKernelContextMenu.Children.Add(NewGnssChartNodeViewModel(documentContext, gnssChartParameters));
                }
            }

            return gnssKernelContextMenu;
        }

        /// <summary>
        /// Menu for a single message group: delete plus select. A group that is not an IEntity gets
        /// the bare menu with no children.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSMessageGroupContextMenu(
            GNSSMessageGroup gnssMessageGroup)
        {
            var planningContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Message,
                    ContextMenuItemParent.MessageItem));

            var domainItem = gnssMessageGroup as IEntity;
            if (domainItem is null)
            {
                return planningContextMenu;
            }

            planningContextMenu.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(documentContext, domainItem)));

            AddSelectItemContextMenu(planningContextMenu, gnssMessageGroup);

            return planningContextMenu;
        }

        /// <summary>
        /// Returns null when no message group is selected, unlike the obstruction and planning
        /// variants, which return an empty menu. A single group gets the full single-item menu;
        /// several get only a combined delete, without select.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSMessageGroupContextMenu(
            IEnumerable<IMetadataProvider> metadataProviders)
        {
            var gnssMessageGroups = metadataProviders.OfType<GNSSMessageGroup>().ToList();
            if (gnssMessageGroups.Count == 0)
            {
                return null;
            }

            if (gnssMessageGroups.Count == 1)
            {
                return GetGNSSMessageGroupContextMenu(gnssMessageGroups[ 0 ]);
            }

            var planningContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Message,
                    ContextMenuItemParent.MessageItem))
            {
                Children =
                    {
                        new NodeViewModel<ContextMenuItemViewModel>(
                                ContextMenuItemFactory.NewDeleteMenuItem(
                                    documentContext,
                                    gnssMessageGroups))
                    }
            };

            return planningContextMenu;
        }

        /// <summary>
        /// The delete and select targets prefer the menu item's ObjectReference and fall back to
        /// the view model's ERef.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSObstructionContextMenu(MenuItem menuItem)
        {
            var obstructionContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Obstruction,
                    ContextMenuItemParent.ObstructionItem));

            // Anything other than an IGNSSObstruction gets the titled menu without children.
            if (!(menuItem.MetadataProvider is IGNSSObstruction))
            {
                return obstructionContextMenu;
            }

            obstructionContextMenu.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(
                        documentContext,
                        menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));

            AddSelectItemContextMenu(obstructionContextMenu, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);

            return obstructionContextMenu;
        }

        /// <summary>
        /// Only obstruction entries count; other entries are dropped before the count decides
        /// between empty, single-item and combined menus.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSObstructionContextMenu(
            IEnumerable<MenuItem> arg)
        {
            var obstructionContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Obstruction,
                    ContextMenuItemParent.ObstructionItem));

            var menuItems = arg.Where(arg0 => arg0.MetadataProvider is IGNSSObstruction).ToList();
            if ( menuItems.Count == 0 )
            {
                return obstructionContextMenu;
            }

            if ( menuItems.Count == 1 )
            {
                return GetGNSSObstructionContextMenu( menuItems[0] );
            }

            var objectReferences = new List<IObjectReference>();
            foreach (var menuItem in menuItems)
            {
                // References that resolve to null are skipped, and delete is offered only when at
                // least one reference remains.
                objectReferences.AddIfNotNull(menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);
            }

            if (objectReferences.Count > 0)
            {
                obstructionContextMenu.Children.Add(
                    new NodeViewModel<ContextMenuItemViewModel>(
                        ContextMenuItemFactory.NewDeleteMenuItem(
                            documentContext,
                            objectReferences)));
            }

            return obstructionContextMenu;
        }

        /// <summary>
        /// Menu for one planning: report, delete and select, in that order. A non-planning entry
        /// gets an empty menu.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSPlanningContextMenu(
            MenuItem menuItem)
        {
            var planningContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Planning,
                    ContextMenuItemParent.PlanningItem));

            var planning = menuItem.MetadataProvider as IGNSSPlanning;
            if (planning == null)
            {
                return planningContextMenu;
            }

            planningContextMenu.Children.AddIfNotNull(
                NewGNSSPlanningsReportMenuItem(documentContext, new[] { planning }));
            
            planningContextMenu.Children.Add(
                new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewDeleteMenuItem(
                        documentContext,
                        menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));

            AddSelectItemContextMenu(planningContextMenu, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);

            return planningContextMenu;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetGNSSPlanningContextMenu(
            IEnumerable<MenuItem> arg)
        {
            var planningContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Planning,
                    ContextMenuItemParent.PlanningItem));

            // Non-planning entries are filtered out first, so a mixed selection with one planning
            // falls through to the single-item menu.
            var menuItems = arg.Where(arg0 => arg0.MetadataProvider is IGNSSPlanning).ToList();
            if (menuItems.Count == 0)
            {
                return planningContextMenu;
            }

            if (menuItems.Count == 1)
            {
                return GetGNSSPlanningContextMenu( menuItems[0] );
            }

            // With several plannings the report covers all of them, and the remaining actions come
            // from the generic metadata-provider menu, whose children are moved under this
            // planning node.
            planningContextMenu.Children.AddIfNotNull(
                NewGNSSPlanningsReportMenuItem(
                    documentContext, 
                    menuItems.Select(x => x.MetadataProvider as IGNSSPlanning).WhereNotNull()));

            planningContextMenu.Children.AddRange(
                GetMetadataProviderContextMenu(menuItems.Select(x => x.MetadataProvider)).Children);

            return planningContextMenu;
        }

        /// <summary>
        /// Builds the position menu. Everything beyond the titled node depends on at least one
        /// domain item being selected; positions found only through metadata providers affect just
        /// the baselines-report enabled state.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetGNSSPositionContextMenu(
            IEnumerable<MenuItem> arg)
        {
            var menuItems = arg.ToList();

            var domainItems =
                menuItems.Select(x => x.DomainItemViewModel)
                    .OfType<IDomainItemViewModel>()
                    .WhereNotNull()
                    .ToList();

            var metadataProviders =
                menuItems.Select(x => x.MetadataProvider)
                    .WhereNotNull()
                    .ToList();

            var planningContextMenu = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.ContextMenu_Position,
                    ContextMenuItemParent.PositionItem));

            var positions = metadataProviders.OfType<GNSSPosition>().ToList();
            if (domainItems.Any())
            {
                // Either the dual or the single processing license is enough to offer storing and
                // removing results; TryCheckOut is asked for dual first, so single is only checked
                // when dual is not granted.
                if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual)
                    || LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
                {
                    // One parameter object is shared by the Store and RemoveProcessing items, so
                    // both commands act on exactly the same selected domain items.
                    var gnssProcessingResultParameters =
                        new GNSSProcessingResultParameters(domainItems, documentContext);

                    planningContextMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_Store,
                                "Store",
                                null,
                                ApplicationCommand.Create("RunAndStore", false),
                                gnssProcessingResultParameters)));

                    planningContextMenu.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Properties.Resources.ContextMenuItem_RemoveProcessing,
                                Properties.Resources.ContextMenuItem_RemoveProcessing_ToolTip,
                                null,
                                ApplicationCommand.Create("RemoveProcessing", false),
                                gnssProcessingResultParameters)));
                }

                var reportMenuItem = NewGNSSProcessingBaselinesReportMenuItem(documentContext, null, domainItems);
                if (reportMenuItem != null)
                {
                    // The baselines report stays in the menu but is disabled unless at least one
                    // selected GNSSPosition has a planning; with a selection of positions where
                    // none has a planning, the item shows greyed out.
#if OTHER_DOMAIN_VERSION
                    reportMenuItem.IsEnabled = positions.Any(x => x.Planning != null);
#endif

                    planningContextMenu.Children.Add(reportMenuItem);
                }

                var reportMenuItem1 = NewGNSSProcessingReportMenuItem(documentContext, null, domainItems);
                planningContextMenu.Children.AddIfNotNull(reportMenuItem1);

                var gnssChartParameters = new List<GNSSChartParameters>();
                foreach (var domainItem in domainItems)
                {
                    var gnssPositionGridViewModel = domainItem as IGNSSPositionGridViewModel;
                    // Both the kernel result and the processing result are required; items missing
                    // either are left out of the chart but still reach the reports.
                    if (gnssPositionGridViewModel?.GNSSKernelResult == null ||
                        gnssPositionGridViewModel.GNSSProcessingResult == null)
                    {
                        continue;
                    }

                    gnssChartParameters.Add(
                        CommandParametersFactory.NewGNSSChartParameters(
                            documentContext,
                            gnssPositionGridViewModel.GNSSProcessingResult,
                            gnssPositionGridViewModel.GNSSKernelResult,
                            gnssPositionGridViewModel.ParentGNSSKernelResult)
                    );
                }

                if (gnssChartParameters.Count > 0)
                {
                    planningContextMenu.Children.Add(NewGnssChartNodeViewModel(documentContext, gnssChartParameters));
                }
            }

            return planningContextMenu;
        }

    }
}
