using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Gnss.BusinessLogic;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Gnss.Rendering;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Controls.GraphicalView.Utility.AlrinorAdapters;
using Alrinor.Sprout.Windows.Reporting;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Workflows;
using Alrinor.Sprout.Workspace.Project;
using NLog;
// (namespace in no part, unused) using Point = Alrinor.Sprout.Geometry.Point;
using Alrinor.Sprout.Service.Localization.Contracts;
using System;
using System.IO;
using System.Linq;
using System.Windows;
// (namespace in no part) using Alrinor.Sprout.Windows.Contracts;
// (namespace in no part, unused) using PointGeometry = Alrinor.Sprout.Geometry.Point;
using Size = System.Windows.Size;
using Color=System.Windows.Media.Color;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>,  IHandle<SiteCreatingEventArgs>
    {
        #region Private fields

        private readonly IGNSSObstructionCoordinator coordinator;
        private readonly Color defaultColor;
        private readonly DelegateCommand exportGNSSObstructionCommand;
        private readonly DelegateCommand importGNSSObstructionCommand;
        private bool areGlobalCommandsRegistered;
        private bool canShowChart;
        private bool canShowMapView;
        private bool canShowObstruction;
        private IPosition currentLocation;
        private IGNSSKernelResult gnssKernelResult;
        private IGNSSObstruction gnssObstruction;
        private bool showProjectData;
        private readonly NodeViewModel<IBaseViewModel> projectNodeViewModel;

        #endregion

        #region Constructors

        internal GNSSSatelliteAvailabilityTabViewModel(GNSSManagerContext gnssManagerContext)
            : base(gnssManagerContext)
        {
            // The default selection color is captured once here, so later color changes do not
            // reach SelectionColor outside a project.
#if OTHER_DOMAIN_VERSION
            defaultColor = GetColor();
#endif
            showProjectData = true;
            MapSites = new BindableCollection<MapPoint>();
            MapTrajectories = new BindableCollection<MapPolyline>();
            OverlayMapSites = new BindableCollection<MapPoint>();
            SelectedMapSites = new BindableCollection<MapPoint>();

#if OTHER_DOMAIN_VERSION
            NodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(GetString(ViewModelIDs.ViewModelIDs_GNSS)),
                "GNSSManager");
#endif

            LibraryNodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(
                    Resources.GNSSManager_SatelliteAvailability_Library));

            projectNodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Resources.GNSSManager_SatelliteAvailability_Project));

            ArchiveNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Resources.GNSSManager_Archive));

            // Sites, almanacs and reports are attached under the root GNSS node in this order,
            // each expanded. The library, project and archive nodes are built but are not added to
            // the root here.
#if OTHER_DOMAIN_VERSION
            SitesNodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(
                    Resources.GNSSManager_SatelliteAvailability_Sites,
                    string.Empty,
                    GetString(ViewModelIDs.ViewModelIDs_Sites)),
                SortKind.UserTypes,
                "Reports")
            {
                IsExpanded = true,
            };
#endif

            NodeViewModel.Children.Add(SitesNodeViewModel);

#if OTHER_DOMAIN_VERSION
            AlmanacsNodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(
                    Resources.GNSSManager_SatelliteAvailability_Almanacs,
                    string.Empty,
                    GetString(ViewModelIDs.ViewModelIDs_Almanacs)),
                SortKind.Name)
            {
                IsExpanded = true,
            };
#endif

            NodeViewModel.Children.Add(AlmanacsNodeViewModel);

#if OTHER_DOMAIN_VERSION
            ReportsNodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(GetString(ViewModelIDs.ViewModelIDs_ReportSettings), string.Empty, "Gnss"),
                SortKind.UserTypes)
            {
                IsExpanded = true,
            };
#endif

            NodeViewModel.Children.Add(ReportsNodeViewModel);

            // The add-site entry passes the map's mouse location at the time it is invoked, not at
            // construction, so a site is placed where the user right-clicked.
#if OTHER_DOMAIN_VERSION
            MapContextMenuItems = new BindableCollection<NodeViewModel>
            {
                new NodeViewModel<ContextMenuItemViewModel>(
                    new ContextMenuItemViewModel(
                        GetString(ButtonIDs.ButtonIDs_AddSite),
                        GetString(UITextIDs.UITextIDs_AddSiteAtLocation),
                        GetString(UITextIDs.UITextIDs_AddSiteAtLocation),
                        ApplicationCommand.Create("Item.AddSiteCommand"),
                        actionClosure: () => this.DocumentContext.MapMouseLocation))
            };

#endif
            // Registers this tab for unit settings change notifications through the document's
            // unit settings aggregator.
#if OTHER_DOMAIN_VERSION
            this.DocumentContext.UnitSettings.EventAggregator.Listen(this);
#endif

            exportGNSSObstructionCommand = new DelegateCommand(ExportGNSSObstruction, CanExportGNSSObstruction);
            importGNSSObstructionCommand = new DelegateCommand(ImportGNSSObstruction, CanImportGNSSObstruction);

            // The obstruction coordinator is optional. When no export is registered, obstruction
            // change events are never received. SingleOrDefault throws when more than one export
            // is registered.
#if OTHER_DOMAIN_VERSION
            var coordinatorLazy = ServiceLocator.GetExports<IGNSSObstructionCoordinator>().SingleOrDefault();
#endif
#if OTHER_DOMAIN_VERSION
            coordinator = coordinatorLazy != null ? coordinatorLazy.Value : null;
#endif
            if (coordinator != null) 
            {
                coordinator.ActiveGNSSObstructionChanged += OnActiveGNSSObstructionChanged;
            }
        }


        #endregion

        #region Public functions


        public NodeViewModel<IBaseViewModel> AlmanacsNodeViewModel { get; private set; }

        public NodeViewModel<IBaseViewModel> ArchiveNodeViewModel { get; private set; }

        public override bool CanDelete
        {
            // Deleting is allowed whenever the selection manager holds at least one selected
            // entity.
            get { return Enumerable.Any(GNSSManagerContext.SelectionManger.SelectedEntities); }
        }

        public bool CanShowChart
        {
            get { return this.canShowChart; }
            set
            {
                this.canShowChart = value;
                NotifyOfPropertyChange("CanShowChart");
            }
        }

        public override bool CanShowDetails
        {
            get { return false; }
        }

        public bool CanShowMapView
        {
            get { return canShowMapView; }
            private set
            {
                canShowMapView = value;
                NotifyOfPropertyChange("CanShowMapView");
            }
        }

        public bool CanShowProjectData
        {
            // False when there is no context or the perspective is not a project perspective.
            get { return GNSSManagerContext?.Perspective is ProjectPerspective; }
        }

        public override bool CanShowSearchTextBox
        {
            get { return false; }
        }

        public string ChartTitleSufix
        {
            get
            {
                // The suffix only applies to a planning result with a site result. For a site
                // named Base and a plan named Morning it reads " - Base - Morning". A site result
                // without a source leaves an empty name between the separators.
                var gnssPlanning = this.gnssKernelResult as IGNSSPlanning;
#if OTHER_DOMAIN_VERSION
                if (gnssPlanning != null && gnssPlanning.SiteResult != null)
                {
                    return string.Concat(" - ", gnssPlanning.SiteResult.Src?.Name, " - ", gnssPlanning.Name);
                }
#endif
                return string.Empty;
            }
        }

        public IPosition CurrentLocation
        {
            get { return currentLocation; }
            set
            {
                currentLocation = value;
                NotifyOfPropertyChange("CurrentLocation");
            }
        }

        public DelegateCommand ExportGNSSObstructionCommand
        {
            get { return exportGNSSObstructionCommand; }
        }

        public IGNSSKernelResult GNSSKernelResult
        {
            get { return gnssKernelResult; }
            set
            {
                gnssKernelResult = value;
                // A null result leaves CanShowChart as it was, so the chart stays available after
                // the result is cleared.
                if (value != null)
                {
                    CanShowChart = true;
                }

                NotifyOfPropertyChange("GNSSKernelResult");
                // The title suffix is derived from the result, so it has to be re-raised whenever
                // the result changes.
                this.NotifyOfPropertyChange("ChartTitleSufix");
            }
        }

        public IGNSSObstruction GNSSObstruction
        {
            get { return gnssObstruction; }
            set
            {
                gnssObstruction = value;
                // As with the kernel result, assigning null does not turn CanShowObstruction off.
                if (value != null)
                {
                    CanShowObstruction = true;
                }
                NotifyOfPropertyChange("GNSSObstruction");
            }
        }

        public override string ImageCheckedKey
        {
            get { return Resources.GnssIconGlobeZoom; }
        }

        public override string ImageKey
        {
            get { return "Gnss16x16"; }
        }

        public DelegateCommand ImportGNSSObstructionCommand
        {
            get { return importGNSSObstructionCommand; }
        }

        public NodeViewModel<IBaseViewModel> LibraryNodeViewModel { get; private set; }

        public BindableCollection<NodeViewModel> MapContextMenuItems { get; private set; }

        public BindableCollection<MapPoint> MapSites { get; private set; }

        public BindableCollection<MapPolyline> MapTrajectories { get; private set; }

        public BindableCollection<MapPoint> OverlayMapSites { get; private set; }

        public NodeViewModel<IBaseViewModel> ReportsNodeViewModel { get; private set; }

        public GridLength RowHeight
        {
            get
            {
                // With details hidden the row collapses to zero height whatever height is cached.
                if (!ShowDetails) return new GridLength(0);
                // The height is read from the shared splitter settings cache, so it is shared with
                // every other view that uses that cache.
                var viewSettingsCache = (ViewSettingsCache)GridSplitterSettingsCache.Instance;
                // A stored height of exactly 100 means star sizing, so the detail row fills the
                // remaining space instead of using a fixed pixel height.
#if OTHER_DOMAIN_VERSION
                return 100.0.Equals(viewSettingsCache.RowHeight)
                    ? new GridLength(1, GridUnitType.Star) :
                    new GridLength(viewSettingsCache.RowHeight);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
            set
            {
                var viewSettingsCache = (ViewSettingsCache)GridSplitterSettingsCache.Instance;
                // Returns early when the cached height already matches, so re-setting the same
                // value raises no change notification.
#if OTHER_DOMAIN_VERSION
                if (Math.Abs(viewSettingsCache.RowHeight - (double)value.Value) < double.Epsilon) return;
#endif

                // The cached height is written only when it differs from the height stored in the
                // satellite availability grid settings; the notification below is raised either
                // way.
                if (!Equals(GNSSSatelliteAvailabilityGridSettingCache.Instance.RowHeight, (double) value.Value))
                {
#if OTHER_DOMAIN_VERSION
                    viewSettingsCache.RowHeight = (double) value.Value;
#endif
                }
                NotifyOfPropertyChange("RowHeight");
            }
        }

        public BindableCollection<MapPoint> SelectedMapSites { get; private set; }

        public Color SelectionColor
        {
            get
            {
                // Without a project perspective the selection uses the default color taken at
                // construction. Inside a project it follows the color of the predefined satellites
                // layer.
                var color = defaultColor;
                var projectPerspective = this.DocumentContext.Perspective as ProjectPerspective;
#if OTHER_DOMAIN_VERSION
                if (projectPerspective != null)
                    color = SproutColorConversion.ConvertColor(projectPerspective.PredefinedLayers.Satellites.Color);
#endif
                return Color.FromArgb(color.A, color.R, color.G, color.B);
            }
        }

        public override bool ShowDetails
        {
            get { return GridSplitterSettingsCache.Instance.ShowDetail; }
            set
            {
                var viewSettingsCache = (ViewSettingsCache)GridSplitterSettingsCache.Instance;
                // Only a real change writes the cache and notifies; the tooltip and row height are
                // derived from this flag, so they are re-raised with it.
                if (!Equals(viewSettingsCache.ShowDetail, value))
                {
                    ((ViewSettingsCache)GridSplitterSettingsCache.Instance).ShowDetail = value;
                    NotifyOfPropertyChange("ShowDetails");
                    NotifyOfPropertyChange("ShowDetailsTooltip");
                    NotifyOfPropertyChange("RowHeight");
                }
            }
        }

        public override string ShowDetailsTooltip
        {
            get
            {
                return ShowDetails
                    ? Resources.GNSSManager_ToolTip_HideMap
                    : Resources.GNSSManager_ToolTip_ShowMap;
            }
        }

        public bool ShowProjectData
        {
            get { return showProjectData; }
            set
            {
                // ToggleProjectData runs only on a real change, so setting the same value twice
                // does not toggle the project data back.
                if (!Equals(showProjectData, value))
                {
                    showProjectData = value;
                    ToggleProjectData();
                    NotifyOfPropertyChange("ShowProjectData");
                }
            }
        }

        public NodeViewModel<IBaseViewModel> SitesNodeViewModel { get; private set; }

        public bool CanShowObstruction
        {
            get { return this.canShowObstruction; }
            set
            {
                this.canShowObstruction = value;
                NotifyOfPropertyChange("CanShowObstruction");
            }
        }

        #endregion
    }
}
