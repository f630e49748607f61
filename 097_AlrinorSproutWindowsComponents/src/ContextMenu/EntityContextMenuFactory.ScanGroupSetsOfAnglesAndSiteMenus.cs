using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;


using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;

using Alrinor.Sprout.Workspace;
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Entity dependent context menu factory.
    /// <remarks>
    /// This class should contains all method that construct entity (menu objects) dependent context menu's.
    /// </remarks>
    /// </summary>
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Builds the Options menu for a single scan group: metadata items first, then licensed
        /// scanning actions, then delete and select.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetScanGroupContextMenu(IScanGroup scanGroup)
        {
            var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_Options, "Tool", (ICommand) null), new string[0]);

            // Add Save Settings
            result.Children.AddRange(GetMetadataProviderContextMenu(scanGroup).Children);

            // Without a Scanning licence the menu keeps only the metadata items: no surface,
            // reduce, comparison, delete or select entries are added.
            if (!LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Scanning))
            {
                return result;
            }

            // The surface and delete items need the scan group as an Entity; any other
            // implementation gets only the metadata and select items.
            var entity = scanGroup as Entity;
            if (entity != null)
            {
                // Only surfaces that do not yet contain this scan group are offered for adding;
                // the list is sorted by name for display.
#if OTHER_DOMAIN_VERSION
                var surfaces = documentContext.QueryCache.Surfaces.WhereNot(x => x.Contains(entity)).OrderBy(x => x.FeatureId).ToList();
#else
                var surfaces = documentContext.QueryCache.Surfaces.OrderBy(x => x.FeatureId).ToList();
#endif
                if (surfaces.Any())
                {
                    var addToSurface = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_Add_to_surface, "Insert", "_Destination"), new string[0]);

                    foreach (Surface surface in surfaces)
                    {
                        addToSurface.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewAddToSurfaceMenuItem(documentContext, surface)));
                    }

                    result.Children.Add(addToSurface);
                }

                // Surfaces that already contain the entity, found as the complement of the add
                // list, so each surface lands in exactly one of the two submenus.
                var scanSurfaces = documentContext.QueryCache.Surfaces.WhereNot(x => surfaces.Contains(x)).OrderBy(x => x.FeatureId).ToList();
                if (scanSurfaces.Any())
                {
                    var removeFromSurface = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_Remove_from_surface, "RemoveFromSelection", "Delete"), new string[0]);

                    foreach (Surface surface in scanSurfaces)
                    {
                        removeFromSurface.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveFromSurfaceMenuItem(documentContext, surface)));
                    }

                    result.Children.Add(removeFromSurface);
                }

                result.Children.Add(GetReduceScansContextMenu());

                // The cast to ScanGroup throws if the entity is some other IScanGroup
                // implementation.
                result.Children.Add(NewCreateComparisonMapMenuItem(documentContext, new [] { (ScanGroup) scanGroup }));

                // The separator appears only when the project has any surface, which is also the
                // only case where an add or remove submenu could appear above it.
                if (documentContext.QueryCache.Surfaces.Any())
                {
                    AddSeparator(result.Children);
                }

                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
            }

            AddSelectItemContextMenu(result, scanGroup);

            return result;
        }

        /// <summary>
        /// Options menu for several selected scan groups; only reduce scans and metadata items are
        /// offered, and reduce scans needs the Scanning licence.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetScanGroupContextMenu(IEnumerable<IMetadataProvider> scanGroups)
        {
            // Entries that are not ScanGroup instances are dropped here, but the metadata items
            // below still use the full unfiltered input.
            var scanGroupList = scanGroups.OfType<ScanGroup>().ToList();

            NodeViewModel<ContextMenuItemViewModel> options = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_Options, "Tool", (ICommand) null), new string[0]);

            if(LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Scanning))
            {
                options.Children.Add(GetReduceScansContextMenu());
            }

            // Add Save Settings
            options.Children.AddRange(GetMetadataProviderContextMenu(scanGroups).Children);
            return options;
        }

        /// <summary>
        /// Single item that runs the set-centreline command; each of alignment, road and road
        /// element is wrapped by ObjectProvider.TryCreate and passed on in the command parameters.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSetAsCenterlineContextMenu(string name, string imageKey, IAlignment alignment, IRoad road, IRoadElement roadElement)
        {
            var setAsCenterline = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(name, name, imageKey, ApplicationCommand.Create(Contracts.ApplicationCommandKeys.SetAsCenterline, false), new SetCenterlineParameters(documentContext, ObjectProvider<IAlignment>.TryCreate(alignment), ObjectProvider<IRoadElement>.TryCreate(roadElement), ObjectProvider<IRoad>.TryCreate(road))));
            return setAsCenterline;
        }

        /// <summary>
        /// Actions menu for one sets-of-angles measurement; centre, zoom, delete and select use the
        /// setup and are added only when it is a TPSInstrumentSetup.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSetsOfAnglesApplicationContextMenu(ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication)
        {
            NodeViewModel<ContextMenuItemViewModel> result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_Actions, "Action", (ICommand) null), new string[0]);

            TPSInstrumentSetup setup = tpsSetsOfAnglesApplication.Setup() as TPSInstrumentSetup;
            if (setup != null)
            {
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(setup)));
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(setup)));
            }

            // The wizard needs the TPS processing licence and gets the setup from Setup()
            // directly, so it is offered even when the setup is not a TPSInstrumentSetup.
            if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_TPS))
            {
                AddSeparator(result.Children);
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetsOfAnglesWizardMenuItem(documentContext, tpsSetsOfAnglesApplication.Setup())));
            }

            result.Children.AddIfNotNull(NewTPSSetsOfAnglesApplicationReportMenuItem(documentContext, new [] { tpsSetsOfAnglesApplication }));

            // Delete targets the application through a reference from its setup rather than the
            // setup itself.
            if(setup != null)
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, Alrinor.Sprout.Model.ObjectReference.Create(setup, arg => arg.SetsOfAnglesApplication))));

            // setup may be null here.
            AddSelectItemContextMenu(result, setup);

            return result;
        }

        /// <summary>
        /// Returns null when no selected item is a sets-of-angles application with a usable
        /// reference, so the caller must handle a missing menu.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSetsOfAnglesApplicationContextMenu(IEnumerable<MenuItem> arg)
        {
            var items = new List<MenuItem>();

            // Search for at least one TPSSetsOfAnglesApplication within the items
            foreach (var item in arg)
            {
                // An item counts only if it has an ObjectReference or, failing that, a view model
                // ERef.
                if (item.MetadataProvider is ITPSSetsOfAnglesApplication && (item.ObjectReference ?? item.DomainItemViewModel?.ERef) != null)
                {
                    items.Add(item);
                }
            }

            if (items.Count == 0)
            {
                return null;
            }

            // A single match gets the full single-item menu, including centre, zoom and wizard.
            if ( items.Count == 1 )
            {
                return GetSetsOfAnglesApplicationContextMenu(items[0].MetadataProvider as ITPSSetsOfAnglesApplication);
            }

            NodeViewModel<ContextMenuItemViewModel> options = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_Actions, "Action", (ICommand) null), new string[0]);

            options.Children.AddIfNotNull(NewTPSSetsOfAnglesApplicationReportMenuItem(documentContext, items.Select(x => (ITPSSetsOfAnglesApplication) x.MetadataProvider)));

            //// This is because we have to indetify the item directly through the Menu item
            options.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, items.Select(x => x.ObjectReference ?? x.DomainItemViewModel?.ERef))));

            return options;
        }

        /// <summary>
        /// Actions menu for one site; a MenuItem whose provider is not an ISite gets an empty
        /// Actions node.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSiteContextMenu(MenuItem menuItem)
        {
            NodeViewModel<ContextMenuItemViewModel> result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.EntityContextMenuFactory_Actions, "Action", (ICommand)null), new string[0]);

            var site = menuItem.MetadataProvider as ISite;
            if (site == null)
            {
                return result;
            }

            result.Children.AddRange(GetMetadataProviderContextMenu(site).Children);

            // The obstruction and planning items are offered only for GNSS planning sites.
            if (site.IsGNSSPlanningSite())
            {
                result.Children.AddIfNotNull(NewCreateGNSSObstructionMenuItem(documentContext, site));

                result.Children.AddIfNotNull(NewCreateGNSSPlanningMenuItem(documentContext, site));
                ISet<GNSSPlanning> gnssPlanning = documentContext.QueryCache.SiteToGNSSPlanning[site];

                // The planning report is offered only when the site already has at least one
                // planning.
                if (gnssPlanning.Count > 0)
                {
                    result.Children.AddIfNotNull(NewGNSSPlanningsReportMenuItem(documentContext, gnssPlanning));
                }
            }
            
            // Uses ObjectReference first and falls back to the view model ERef, which throws if
            // both it and DomainItemViewModel are null.
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));

            AddSelectItemContextMenu(result, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);

            return result;
        }

        /// <summary>
        /// Options menu for several sites; only metadata menu items are considered, and a single
        /// one is handled by the single-site menu, which uses an Actions heading instead of
        /// Options.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> GetSiteContextMenu(IEnumerable<MenuItem> arg)
        {
            NodeViewModel < ContextMenuItemViewModel > result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.EntityContextMenuFactory_Options, "Tool", (ICommand)null), new string[0]);
            var items = arg.Where(mi => mi.IsMetadataMenuItem).ToList();

            if (items.Count == 0)
            {
                return result;
            }

            if ( items.Count == 1 )
            {
                return GetSiteContextMenu(items[0]);
            }

            var sites = items.Select(mi => mi.MetadataProvider).OfType<ISite>().Where(x => x.IsGNSSPlanningSite()).ToList();

            // One combined planning is created from the first planning site plus the rest, so this
            // needs at least two planning sites; with zero or one it is not offered.
            if (sites.Count > 1)
            {
                result.Children.AddIfNotNull(NewCreateGNSSPlanningMenuItem(documentContext, sites.First(), sites.Skip(1)));
            }

            // Add Save Settings
            result.Children.AddRange(GetMetadataProviderContextMenu(items.Select(mi => mi.MetadataProvider)).Children);
            return result;
        }
    }
}
