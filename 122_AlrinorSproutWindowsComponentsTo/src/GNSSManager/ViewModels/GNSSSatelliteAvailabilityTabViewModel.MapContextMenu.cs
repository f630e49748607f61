using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IHandle<SiteCreatingEventArgs>
    {
        /// <summary>
        /// Rebuilds the map context menu from scratch each time it opens: entity menus for selected
        /// mapped sites, point actions for a single selected point, otherwise a create-site item at
        /// the mouse.
        /// </summary>
        public void OnMapContextMenuOpening()
        {
            // The appender batches changes to MapContextMenuItems and commits them when disposed,
            // so every branch, including the early return, still publishes its items.
            using (var appender = new BindableCollectionAppender<NodeViewModel>(MapContextMenuItems))
            {
                appender.Clear();

#if OTHER_DOMAIN_VERSION
                var selectedEntityIds = SelectedMapSites.Select(p => p.Id);
#endif
                // A site node matches when any entity it reports as selected has an id among the
                // selected map sites; the null argument and the resulting list are taken as given.
#if OTHER_DOMAIN_VERSION
                var domainItemViewModels = SitesNodeViewModel.Children.Where(n => n.Data.SelectedEntitiesProvider(null).Select(e => e.Id()).Any(selectedEntityIds.Contains)).ToList();
#endif

#if OTHER_DOMAIN_VERSION
                var firstNode = domainItemViewModels.FirstOrDefault();
#endif
#if OTHER_DOMAIN_VERSION
                if (firstNode == null)
                {
#if OTHER_DOMAIN_VERSION
                    var selectedPoints = SelectedMapSites.Where(p => p.IsSelected).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                    if (selectedPoints.Count == 1)
                    {
                        // Only one point is selected here, so FirstOrDefault returns it; the cast
                        // yields null for data that is not an ITechnicalPoint.
                        var point = selectedPoints.FirstOrDefault().Data as ITechnicalPoint;
                        var position = new ExtendedPosition(point, GNSSManagerContext.Perspective);

                        // A throwaway site built from the point so the site menu factories can act
                        // on it; its id comes from the point id and it reports no selected
                        // entities.
                        var site = new Site()
                        {
                            Id = DocumentContext.ProjectContext.DocumentAdapter.CreateDocumentId(point.PointId()),
                            Shape = new Position(position.WGS84EllipsoidalPosition),
                            Name = StringResources.NamedPoint,
                            DataSource = DataSource.UserEntered,
                            SelectedEntitiesProvider = _ => Enumerable.Empty<IEntity>(),
                            CoordinateReferenceSystem = CoordinateReferenceSystems.WGS84
                        };

#if OTHER_DOMAIN_VERSION
                        appender.Add(new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewPropertiesMenuItem(site)));
#endif
                        appender.Add(new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewZoomToMenuItem(site)));
#if OTHER_DOMAIN_VERSION
                        appender.Add(new NodeViewModel<ContextMenuItemViewModel>(
                            ContextMenuItemFactory.NewSeparator()));
#endif

                        appender.Add(EntityContextMenuFactory.NewCreateGNSSObstructionMenuItem(DocumentContext, site));
                        appender.Add(EntityContextMenuFactory.NewCreateGNSSPlanningMenuItem(DocumentContext, site));
                    }
                    else
                    {
                        // Mouse X and Y go in as WGS84 coordinates with no height, hence NaN and a
                        // two-dimensional position.
#if OTHER_DOMAIN_VERSION
                        var mousePosition = new Position(CoordinateReferenceSystems.WGS84, MapMouseLocation.X, MapMouseLocation.Y, double.NaN, DimensionKind.TwoD);
#endif

#if OTHER_DOMAIN_VERSION
                        appender.Add(new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                StringResources.CreateSite,
                                "",
                                "",
                                CommandRegistry.GetCommand("", false),
                                CreateSiteCommandParameter(DocumentContext, mousePosition),
                                null)));
#endif
                    }
#endif
                    return;
                }
#endif

#if OTHER_DOMAIN_VERSION
                var first = domainItemViewModels.First().As<DomainItemViewModel>();
#endif
#if OTHER_DOMAIN_VERSION
                var domainViewModel = first.DomainViewModel;
#endif

#if OTHER_DOMAIN_VERSION
                var contextMenuFactory = domainViewModel.EntityContextMenuFactory().As<EntityContextMenuFactory>();
#endif

                // A single node gets its own menu unless its domain view model is one of the types
                // that always use the multi-selection menu.
#if OTHER_DOMAIN_VERSION
                if (domainItemViewModels.Count == 1 && !EntityContextMenuFactory.ForceMultiContextMenuTypes.Any(t => t.IsInstanceOfType(domainViewModel)))
                {
                    contextMenuFactory.Build(firstNode);
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    contextMenuFactory.Add(domainItemViewModels).Build();
#endif
                }
#endif

                // The factory is itself enumerable as menu items, so its built contents go
                // straight into the menu.
#if OTHER_DOMAIN_VERSION
                appender.AddRange(contextMenuFactory);
#endif
            }
        }
    }
}
