using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
// (namespace in no part) using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using ISite = Alrinor.Sprout.Dom.Features.ISite;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    internal class GNSSManagerCreatePlanningViewModel : ActivityItemViewModel,
        IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>
    {
        #region Private members
        private readonly List<ReportDescription> reportDescriptions;
        private readonly Dictionary<SiteViewModel, List<CheckStateItem<IGNSSObstruction>>> sitesGNSSObstructions;
        private ReportDescription selectedReportDescription = null;
        private List<CheckStateItem<IGNSSObstruction>> selectedSecondarySiteGNSSObstructions;
        private SiteViewModel selectedSecondarySiteViewModel = null;
        private bool showReport = false;
        private List<CheckStateItem<IGNSSObstruction>> siteGNSSObstructions;
        private SiteViewModel siteViewModel;
        private DateTime almanacDateTime;
        private Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel gnssPlanningViewModel;
        private bool isAlmanacDateTimeAvailable;
        private readonly BindableCollection<SiteViewModel> secondarySitesViewModels;
        private readonly BindableCollection<SiteViewModel> sitesViewModels;
        #endregion

        #region Constructors
        internal GNSSManagerCreatePlanningViewModel(GNSSManagerContext gnssManagerContext,
            GNSSManagerActivityToolViewModel conductor, string commandKey) 
            : base(gnssManagerContext, conductor, commandKey)
        {
            // Keys are compared by instance identity, so two view models boxing the same site are
            // separate entries. Lookups must use the exact instance stored in Initialize.
            sitesGNSSObstructions = new Dictionary<SiteViewModel, List<CheckStateItem<IGNSSObstruction>>>(
                IdentityComparer.Instance);
            this.secondarySitesViewModels = new BindableCollection<SiteViewModel>();
            this.sitesViewModels = new BindableCollection<SiteViewModel>();
            this.Title = Resources.GNSSManager_NewGNSSPlanning;
            // When the report directory has no GNSS reports the list stays null and no report can
            // be selected.
            if (ReportDirectory.Instance.TryGetReportDescriptions("GNSSReports", out reportDescriptions))
                this.selectedReportDescription = reportDescriptions.FirstOrDefault();
        }
        #endregion

        #region Properties
        public string GNSSPlanningKind =>
            this.HasMultipleSites ? Resources.GNSSManager_NewGNSSPlanning_Multiple_Sites : 
            Resources.GNSSManager_NewGNSSPlanning_Single_Site;

        public DateTime AlmanacDateTime
        {
            get => this.almanacDateTime;
            private set
            {
                this.almanacDateTime = value;
            }
        }

        public override string ApplyButtonText => Resources.CsysManager_Create;

        public IGNSSPlanningParameters GNSSPlanningParameters => this.GNSSPlanningViewModel?.Parameters;

        public Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel GNSSPlanningViewModel
        {
            get { return this.gnssPlanningViewModel; }
            private set
            {
                this.gnssPlanningViewModel = value;
            }
        }

        /// <summary>
        /// The report picker is shown only when reports are enabled and more than one exists.
        /// </summary>
        public bool HasMultipleReports => this.ShowReport && this.ReportDescriptions?.Count > 1;

        public bool HasMultipleSites => this.SecondarySitesViewModels.Count > 0;

        public bool HasObstructions => this.SiteGNSSObstructions?.Count > 0;

        public bool HasSecondaryObstructions =>
            this.SelectedSecondarySiteGNSSObstructions?.Count > 0;

        public bool IsAlmanacDateTimeAvailable
        {
            get => this.isAlmanacDateTimeAvailable;
            private set
            {
                this.isAlmanacDateTimeAvailable = value;
            }
        }

        public List<ReportDescription> ReportDescriptions => this.reportDescriptions;

        public BindableCollection<SiteViewModel> SecondarySitesViewModels => secondarySitesViewModels;

        public ReportDescription SelectedReportDescription
        {
            get
            {
                return this.selectedReportDescription;
            }
            set
            {
                if (Equals(this.selectedReportDescription, value))
                    return;

                this.selectedReportDescription = value;
                // Only HasMultipleReports is raised here, not SelectedReportDescription itself.
                this.NotifyOfPropertyChange(() => this.HasMultipleReports);
            }
        }

        public List<CheckStateItem<IGNSSObstruction>> SelectedSecondarySiteGNSSObstructions
        {
            get { return this.selectedSecondarySiteGNSSObstructions; }
            set
            {
                if (this.selectedSecondarySiteGNSSObstructions == value)
                    return;

                this.selectedSecondarySiteGNSSObstructions = value;
                this.NotifyOfPropertyChange(() => this.SelectedSecondarySiteGNSSObstructions);
                this.NotifyOfPropertyChange(() => this.HasSecondaryObstructions);
            }
        }

        public SiteViewModel SelectedSecondarySiteViewModel
        {
            get
            {
                return this.selectedSecondarySiteViewModel;
            }
            set
            {
                if (this.selectedSecondarySiteViewModel == value)
                    return;

                this.selectedSecondarySiteViewModel = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedSecondarySiteViewModel));
                // Switching the secondary site swaps in that site's own obstruction list, or null
                // if it has none.
                if (this.selectedSecondarySiteViewModel != null &&
                    this.sitesGNSSObstructions.TryGetValue(this.selectedSecondarySiteViewModel, out var gnssObstructions))
                    this.SelectedSecondarySiteGNSSObstructions = gnssObstructions;
                else
                    this.SelectedSecondarySiteGNSSObstructions = null;
            }
        }

        public bool ShowReport
        {
            get
            {
                return this.showReport;
            }
            set
            {
                if (this.showReport == value)
                    return;

                this.showReport = value;
                this.NotifyOfPropertyChange(nameof(this.HasMultipleReports));
                this.NotifyOfPropertyChange(nameof(this.ShowReport));
            }
        }

        public List<CheckStateItem<IGNSSObstruction>> SiteGNSSObstructions
        {
            get { return this.siteGNSSObstructions; }
            set
            {
                if (this.siteGNSSObstructions == value)
                    return;

                this.siteGNSSObstructions = value;
                this.NotifyOfPropertyChange(() => this.SiteGNSSObstructions);
                this.NotifyOfPropertyChange(() => this.HasObstructions);
            }
        }

        public BindableCollection<SiteViewModel> SitesViewModels => sitesViewModels;

        public SiteViewModel SiteViewModel
        {
            get
            {
                return this.siteViewModel;
            }
            set
            {
                if (this.siteViewModel == value)
                    return;

                this.siteViewModel = value;
                // The notification uses the nested path so bindings on the site's name refresh.
                this.NotifyOfPropertyChange($"{nameof(this.SiteViewModel)}.Name");
                // The obstructions come from the per-site map filled in Initialize. A site that is
                // not in the map shows none.
                if (this.siteViewModel != null &&
                    this.sitesGNSSObstructions.TryGetValue(this.siteViewModel, out var gnssObstructions))
                    this.SiteGNSSObstructions = gnssObstructions;
                else
                    this.SiteGNSSObstructions = null;

                if (this.siteViewModel == null)
                    return;

                // The appender batches the changes to the bound collection. The secondary list is
                // every site except the one now chosen as the main site.
                using (var secondarySitesViewModels = new BindableCollectionAppender<SiteViewModel>(this.SecondarySitesViewModels))
                {
                    secondarySitesViewModels.Clear();
                    foreach (var sv in this.SitesViewModels)
                        if (this.siteViewModel != sv)
                            secondarySitesViewModels.Add(sv);
                }

                // Reselecting the first secondary also reloads its obstruction list through that
                // property's setter.
                this.SelectedSecondarySiteViewModel = this.SecondarySitesViewModels.FirstOrDefault();
            }
        }
        #endregion

        #region Methods
        public override async void Apply()
        {
            base.Apply();
            if (this.ValidationContext.HasAnyErrors)
                return;

            // Validation errors on the planning view model stop creation before any almanac fetch.
            if (!this.HasAnyErrors(this.GNSSPlanningViewModel))
                return;

            if (this.GNSSPlanningParameters == null || this.SiteViewModel == null)
                return;

            // The epoch is stored as GPS time, and the duration is taken from the two picked
            // times.
#if OTHER_DOMAIN_VERSION
            this.GNSSPlanningViewModel.Parameters.Epoch = this.GNSSPlanningViewModel.StartTime.DateTimeToGPSTime();
#endif
            this.GNSSPlanningViewModel.Parameters.Duration =
                this.GNSSPlanningViewModel.EndTime - this.GNSSPlanningViewModel.StartTime;

            var gnssMessageGroups = ((await this.GetGNSSMessageGroups()) ?? Enumerable.Empty<IGNSSMessageGroup>())
                .WhereNotNull()
                .ToList();

            // Existing groups are cleared first so a repeated Apply does not accumulate groups
            // from an earlier attempt.
            this.GNSSPlanningViewModel.Parameters.MessageGroups?.Clear();

            // With no almanacs, both time fields get the same injected error and nothing is
            // created. The rules are cleared again on the next property change of the planning
            // view model.
            if (gnssMessageGroups.Count == 0)
            {
                this.InjectValidationRule(this.GNSSPlanningViewModel,
                    () => Resources.GNSSManager_ErrorMessage_No_Available_Almanacs_For_Selected_Time_Period,
                    nameof(GNSSPlanningViewModel.StartTime), true);
                this.InjectValidationRule(this.GNSSPlanningViewModel,
                    () => Resources.GNSSManager_ErrorMessage_No_Available_Almanacs_For_Selected_Time_Period,
                    nameof(GNSSPlanningViewModel.EndTime), true);
                return;
            }

            if (this.GNSSPlanningViewModel.Parameters.MessageGroups == null)
                this.GNSSPlanningViewModel.Parameters.MessageGroups = new List<IGNSSMessageGroup>();

            foreach (var gnssMessageGroup in gnssMessageGroups)
                this.GNSSPlanningViewModel.Parameters.MessageGroups.Add(
                    ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<GNSSMessageGroupViewModel>(
                        gnssMessageGroup));

            var disabledSatelliteIds = GNSSPlanningDataProvider.GetDisabledSatelliteIds(
                this.GNSSPlanningViewModel.Parameters.SatelliteSystem,
                gnssMessageGroups);
            if (disabledSatelliteIds != null && disabledSatelliteIds.Count > 0)
                this.GNSSPlanningViewModel.Parameters.DisabledSatellites.AddRange(disabledSatelliteIds);

            this.GNSSPlanningViewModel.Site = this.siteViewModel;

            var gnssPlanningSite =
                ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<GNSSPlanningSiteViewModel>(
                    new GNSSPlanningSite());
            gnssPlanningSite.Shape = this.siteViewModel.Shape;
            // Only the obstructions the user left checked are passed to the calculation.
            if (this.siteGNSSObstructions != null && this.siteGNSSObstructions.Count > 0)
                gnssPlanningSite.Obstructions = this.siteGNSSObstructions
                    .Where(c => c.IsChecked).Select(c => c.Value).ToList();

            this.GNSSPlanningViewModel.Parameters.Site = gnssPlanningSite;

            if (this.SecondarySitesViewModels != null && this.SecondarySitesViewModels.Count > 0)
            {
                this.GNSSPlanningViewModel.SecondarySites = this.SecondarySitesViewModels.OfType<ISite>().ToList();
                this.GNSSPlanningViewModel.Parameters.SecondarySites = new List<IGNSSPlanningSite>();
                foreach (var s in this.SecondarySitesViewModels)
                {
                    var gps =
                        ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<GNSSPlanningSiteViewModel>(
                            new GNSSPlanningSite());

                    gps.Shape = s.Shape;

                    // A secondary site missing from the obstruction map gets a planning site with
                    // no obstructions.
                    if (this.sitesGNSSObstructions.TryGetValue(s, out var secondarySignalBlockers) &&
                        secondarySignalBlockers != null)
                        gps.Obstructions = secondarySignalBlockers
                            .Where(c => c.IsChecked).Select(c => c.Value).ToList();

                    this.GNSSPlanningViewModel.Parameters.SecondarySites.Add(gps);
                }
            }

            // A null result still lets the planning be created, just without a result. In that
            // case OnOperationFinalized will not open a report.
            var result = GNSSPlanningDataProvider.CalculateSatelliteAvailability(this.GNSSPlanningViewModel, EphemerisKind.Broadcast);
            if (result != null)
                this.GNSSPlanningViewModel.Result =
                    ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<GNSSPlanningResultViewModel>(
                        new GNSSPlanningResult {SatelliteAvailability = result});

            // The view model is committed before the create operation so the boxed entity holds
            // the edited values.
            this.GNSSPlanningViewModel.Commit();

            this.DocumentContext.Catalog.History.Do(
                Operation.Factory.NewCreateOperation(this.GNSSPlanningViewModel.BoxedObject as IEntity),
                this.OnOperationFinalized, OperationNotificationOptions.ValidateXml);

            // The site is announced as finished creating, and the screen then starts over with a
            // fresh planning.
            this.GNSSManagerContext.EventAggregator.Publish(new SiteCreatingEventArgs(this.GNSSPlanningViewModel.Site, true));
            this.SetDefaultGNSSPlanningViewModel();
            DockPaneManagerProvider.Instance.SetPaneVisibility(Resources.GNSSManager_GNSSReport, false, true);
        }

        public override void Cancel()
        {
            base.Cancel();
            this.Reset();
            // Cancel publishes the same finished notification as Apply, so listeners clear the
            // transient site either way.
            this.GNSSManagerContext.EventAggregator.Publish(new SiteCreatingEventArgs(this.GNSSPlanningViewModel.Site, true));
            this.SetDefaultGNSSPlanningViewModel();
            DockPaneManagerProvider.Instance.SetPaneVisibility(Resources.GNSSManager_GNSSReport, false, true);
        }

        public override void Initialize(object o)
        {
            // Validation stays off while the fields are filled, so the prefilled values raise no
            // errors.
            this.ValidationContext.DisableValidation();
            this.Reset();

            var gnssPlanningParameters = o as CreateGNSSPlanningParameters;
            var site = gnssPlanningParameters?.Site?.GetObject(this.DocumentContext.Resolver);
            if (site == null)
                return;

            // The assignment goes to the field, not the property, so the setter's secondary-list
            // rebuild does not run here. Initialize builds those lists itself below.
            this.siteViewModel = ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<SiteViewModel>(site);
            this.GNSSPlanningViewModel.Site = this.siteViewModel;
            if (this.siteViewModel != null)
            {
                this.siteViewModel.PositionViewModel = this.siteViewModel.Shape as PositionViewModel;
                this.SiteGNSSObstructions = CreateGNSSObstructions(this.siteViewModel);
                this.sitesGNSSObstructions.AddOrUpdate(this.siteViewModel, this.SiteGNSSObstructions);
            }

            // Secondary sites are listed in natural order of feature id, so for example "S2" comes
            // before "S10".
            var secondarySites = gnssPlanningParameters.SecondarySites?
                .Select(s => s.GetObject(this.DocumentContext.Resolver))
                .OrderBy(s => s.FeatureId, NaturalStringComparer.DefaultInstance)
                .ToList();

            if (secondarySites != null && secondarySites.Count > 0)
            {
                using (var sitesViewModels = new BindableCollectionAppender<SiteViewModel>(this.SitesViewModels))
                using (var secondarySitesViewModels = new BindableCollectionAppender<SiteViewModel>(this.SecondarySitesViewModels))
                {
                    sitesViewModels.Clear();
                    secondarySitesViewModels.Clear();
                    // The main site is part of the full list but never part of the secondary list.
                    sitesViewModels.Add(this.siteViewModel);
                    foreach (var secondarySite in secondarySites)
                    {
                        var ss = ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<SiteViewModel>(secondarySite);
                        var gnssObstructions = CreateGNSSObstructions(ss);
                        sitesGNSSObstructions.AddOrUpdate(ss, gnssObstructions);
                        sitesViewModels.Add(ss);
                        secondarySitesViewModels.Add(ss);
                    }
                }

                this.SelectedSecondarySiteViewModel = this.SecondarySitesViewModels.FirstOrDefault();
            }

            // A site not yet stored is announced as being created, and Apply or Cancel later
            // announce it as done.
            if (site.IsTransientNoThrow())
                this.GNSSManagerContext.EventAggregator.Publish(new SiteCreatingEventArgs(site, false));

            // Given parameters replace the defaults. The end time is rebuilt as the GPS epoch in
            // local time plus the duration.
            if (gnssPlanningParameters.GNSSPlanningParameters != null)
            {
                this.GNSSPlanningViewModel.Parameters = 
                    ((DomainViewModelBase) this.GNSSPlanningViewModel).TryBoxAdditional<GNSSPlanningParametersViewModel>(
                        gnssPlanningParameters.GNSSPlanningParameters);
                this.GNSSPlanningViewModel.StartTime =
                    this.GNSSPlanningViewModel.Parameters.Epoch.GPSTimeToDateTime(DateTimeKind.Local);
                this.GNSSPlanningViewModel.EndTime = this.GNSSPlanningViewModel.StartTime
                    + this.GNSSPlanningViewModel.Parameters.Duration;
            }

            // Data sources are rebuilt last so the first entry, the default source, ends up
            // selected.
            this.InitializeDataSources(selectFirstDataSource: true);
            this.Refresh();
            this.GNSSManagerContext.SelectTab(typeof(GNSSManagerCreatePlanningViewModel));
        }

        public void RemoveSelectedSecondarySiteViewModel()
        {
            if (this.SelectedSecondarySiteViewModel == null)
                return;

            // The site is dropped from both lists. Its obstruction entry stays in the map but is
            // no longer read by Apply.
            this.SecondarySitesViewModels.Remove(this.SelectedSecondarySiteViewModel);
            this.SitesViewModels.Remove(this.SelectedSecondarySiteViewModel);
            this.SelectedSecondarySiteViewModel = this.SecondarySitesViewModels.FirstOrDefault();
            // HasMultipleSites and GNSSPlanningKind are computed, so they have to be raised by
            // hand.
            this.NotifyOfPropertyChange(nameof(this.HasMultipleSites));
            this.NotifyOfPropertyChange(nameof(this.GNSSPlanningKind));
        }
        #endregion

        #region Handlers
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Each handler reacts only to the catalog of the current perspective. A reload
            // rebuilds every data source, and anything else is applied incrementally.
            if (!(this.DocumentContext.Perspective is ProjectPerspective))
                return;

            if (!message.Reload)
            {
                this.Handle(message);
                return;
            }

            this.InitializeDataSources(selectFirstDataSource: true);
        }

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            if (!(this.DocumentContext.Perspective is GlobalPerspective))
                return;

            if (message.Reload)
            {
                this.InitializeDataSources(selectFirstDataSource: true);
                return;
            }

            this.Handle(message);
        }
        #endregion

        #region Overrides of CommandTargetViewModel
        protected override bool CanRunCommand(object obj)
        {
            // The command runs only with planning parameters that name a site.
            var gnssPlanningParameters =
                obj is CreateGNSSPlanningParameters gp
                    ? gp
                    : null;
            return gnssPlanningParameters?.Site != null;
        }

        /// <summary>
        /// The planning view model is created lazily on first activation.
        /// </summary>
        protected override void OnActivate()
        {
            if (this.GNSSPlanningViewModel == null)
                this.SetDefaultGNSSPlanningViewModel();

            base.OnActivate();
        }
        #endregion

        #region PrivateMembers
        /// <summary>
        /// A site with null obstructions yields an empty list. Obstructions are sorted in natural
        /// name order and start unchecked unless CheckStateItem decides otherwise.
        /// </summary>
        private static List<CheckStateItem<IGNSSObstruction>> CreateGNSSObstructions(
            object site)
        {
            var item = new List<CheckStateItem<IGNSSObstruction>>();
            if (((ISite) site).Obstructions != null)
                item.AddRange(((ISite) site).Obstructions
                    .OrderBy(g => g.Name, NaturalStringComparer.DefaultInstance)
                    .Select(g => new CheckStateItem<IGNSSObstruction>(g)));

            return item;
        }

        private async Task<IEnumerable<IGNSSMessageGroup>> GetGNSSMessageGroups()
        {
            using (BusyManager.Instance.GetTicket(GetType(), Resources.Busy_Almanacs))
            {
                // The import entry is a pseudo-source with no almanacs of its own. Returning empty
                // here makes Apply show the no-almanac validation errors.
                if (this.GNSSPlanningViewModel.SelectedDataSource == Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.ImportDataSource)
                    return Enumerable.Empty<IGNSSMessageGroup>();

                // A concrete data source is served from the query cache, with no download and no
                // date-window filtering.
                if (this.GNSSPlanningViewModel.SelectedDataSource != Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.DefaultDataSource)
                    return this.DocumentContext.QueryCache.DataSourceToGNSSAlmanacMessageGroups[
                        this.GNSSPlanningViewModel.SelectedDataSource];

                var startTime = this.GNSSPlanningViewModel.Parameters.Epoch;
#if OTHER_DOMAIN_VERSION
                var today = DateTime.Today.DateTimeToGPSTime();
#endif
#if OTHER_DOMAIN_VERSION
                var offsetFromToday = startTime - today;
#endif
                var duration = this.GNSSPlanningViewModel.Parameters.Duration;
                const double maxAlmanacValidityInDays = 1;

                // A start 1 to 30 days ahead is pulled back to today and the duration grows by the
                // same offset, so the end of the query window stays put. Example: start today+5
                // days, duration 1 day, becomes start today, duration 6 days.
#if OTHER_DOMAIN_VERSION
                if (offsetFromToday.Days > 0 && offsetFromToday.Days <= 30)
                {
#if OTHER_DOMAIN_VERSION
                    startTime = today;
#endif
                    duration = duration + offsetFromToday;
                }
#endif

                // The query window is padded by one day of almanac validity on each side.
                // Continuing the example, the fetch covers today−1 day for 7 days.
                var gnssMessageGroups = await this.GNSSManagerContext.GNSSDataRepository.GetGNSSMessageGroupsAsync(
                    startTime - TimeSpan.FromDays(maxAlmanacValidityInDays),
                    duration + TimeSpan.FromDays(maxAlmanacValidityInDays));

                // Only the most recent group returned is used. An empty or null result yields an
                // empty sequence, and Apply reports that as no almanacs for the period.
                var gnssMessageGroup = gnssMessageGroups?.LastOrDefault();
                if (gnssMessageGroup == null)
                    return Enumerable.Empty<IGNSSMessageGroup>();

                return GNSSPlanningDataProvider.GetExistingOrNewGNSSMessageGroups(
                    this.DocumentContext, new[] {gnssMessageGroup});
            }
        }

        private void Handle(PersistenceCatalogEventArgs message)
        {
            if (this.GNSSPlanningViewModel == null)
                return;

            if (message.AnyChangesOfType<DataSource>())
            {
                foreach (var dataSource in message.RemovedEntities.OfType<DataSource>())
                {
                    this.GNSSPlanningViewModel.DataSources.RemoveWhere(ds =>
                        ds.IsIdentical(dataSource));
                }
            }

            if (!message.AnyChangesOfType<GNSSMessageGroup>())
                return;

            foreach (var gnssMessageGroup in
                message.RemovedEntities.OfType<GNSSMessageGroup>())
            {
                // A data source is dropped from the list once the cache holds no groups for it.
                if (this.DocumentContext.QueryCache.DataSourceToGNSSAlmanacMessageGroups[gnssMessageGroup.DataSource].Count == 0)
                    this.GNSSPlanningViewModel.DataSources.RemoveWhere(ds =>
                        ds.IsIdentical(gnssMessageGroup.DataSource));
            }

            // Only groups that carry almanacs can add a source, and each source is added once.
            foreach (var gnssMessageGroup in
                message.NewEntities.OfType<GNSSMessageGroup>().Where(g => g.HasAlmanacs()))
            {
                if (this.GNSSPlanningViewModel.DataSources.Any(ds =>
                    ds.IsIdentical(gnssMessageGroup.DataSource)))
                    continue;

                this.GNSSPlanningViewModel.DataSources.Add(gnssMessageGroup.DataSource);
            }
        }

        private void InitializeDataSources(bool selectFirstDataSource)
        {
            // The list order is fixed: default source first, cached sources in natural name order,
            // import last.
            using (var hierarchy = new BindableCollectionAppender<IDataSource>(this.GNSSPlanningViewModel.DataSources))
            {
                hierarchy.Clear();
                hierarchy.Add(Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.DefaultDataSource);

                foreach (var ds in this.DocumentContext.QueryCache.DataSourceToGNSSAlmanacMessageGroups.Keys.OrderBy(d => d.Name, NaturalStringComparer.DefaultInstance))
                    hierarchy.Add(ds);

                hierarchy.Add(Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.ImportDataSource);
            }

            if (selectFirstDataSource)
                this.GNSSPlanningViewModel.SelectedDataSource = this.GNSSPlanningViewModel.DataSources.FirstOrDefault();
        }

        private void OnGNSSPlanningViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property other than SelectedDataSource only clears the injected no-almanac
            // errors. A SelectedDataSource change also recomputes the almanac date.
            if (!string.Equals(e.PropertyName, nameof(GNSSPlanningViewModel.SelectedDataSource)))
            {
                this.ClearInjectedValidationRules(this.GNSSPlanningViewModel);
                return;
            }

            var almanacDateTime = DateTime.MinValue;
            var planningDataSource =
                this.GNSSPlanningViewModel.SelectedDataSource != Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.ImportDataSource
                && this.GNSSPlanningViewModel.SelectedDataSource != Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.DefaultDataSource
                && this.GNSSPlanningViewModel.SelectedDataSource != null;

            // Selecting the import entry starts an almanac import straight away.
            if (this.GNSSPlanningViewModel.SelectedDataSource == Alrinor.Sprout.Dom.Windows.Gnss.GNSSPlanningViewModel.ImportDataSource)
                GNSSDataManager.ImportGNSSAlmanac(this.DocumentContext.Perspective);

            if (planningDataSource)
            {
                // A concrete source without a readable GPS time is shown as having no almanac
                // date.
                if (this.GNSSPlanningViewModel.SelectedDataSource.TryGetGpsTime(out var time))
                    almanacDateTime = time.GPSTimeToDateTime(DateTimeKind.Local);
                else
                    planningDataSource = false;
            }

            this.AlmanacDateTime = almanacDateTime;
            this.IsAlmanacDateTimeAvailable = planningDataSource;

            this.NotifyOfPropertyChange(nameof(GNSSPlanningKind));
            this.NotifyOfPropertyChange(nameof(GNSSPlanningParameters));
            this.ClearInjectedValidationRules(this.GNSSPlanningViewModel);
        }

        private void OnOperationFinalized(IOperation o)
        {
            if (!(o is Operation operation))
                return;

            var gnssPlanning = operation.Context?.Entity as GNSSPlanning;
            if (gnssPlanning == null)
                return;

            this.DocumentContext.SelectionManager.Select(this, new SelectedItem(ObjectReference.Create(gnssPlanning)));

            if (!this.ShowReport)
                return;

            if (gnssPlanning.Result?.SatelliteAvailability == null)
                return;

            this.OpenReport(gnssPlanning);
        }

        private void OpenReport(IGNSSPlanning gnssPlanning)
        {
            // The wait cursor is shown even when no report description exists.
            WaitCursor.ShowWaitUntilIdle();
            if (this.selectedReportDescription == null)
                return;

            var gnssPlannings = new[] {gnssPlanning};
            var gnssPlanningsReportParameters =
                CommandParametersFactory.NewGNSSPlanningsReportCommandParameter(this.DocumentContext,
                    this.selectedReportDescription.Name, gnssPlannings);

            // The report is shown on the UI thread because this can be reached from the
            // operation's finalize callback.
            Execute.OnUIThreadAsync(() =>
            {
                gnssPlanningsReportParameters.ShowReport(
                    ReportFactory.GetGNSSPlanningReportParameters(gnssPlannings,
                        gnssPlanningsReportParameters.DocumentContext.UnitSettings.Current));
            });
        }

        private void Reset()
        {
            // Fields are set directly to skip the setters' side effects. A single Refresh at the
            // end notifies every binding.
            this.siteGNSSObstructions = default;
            this.selectedSecondarySiteGNSSObstructions = default;
            this.siteViewModel = default;
            this.selectedSecondarySiteViewModel = default;
            this.sitesGNSSObstructions.Clear();
            this.SitesViewModels.Clear();
            this.SecondarySitesViewModels.Clear();
            this.Refresh();
        }

        private void SetDefaultGNSSPlanningViewModel()
        {
            // The handler is detached from the old view model before it is replaced, so only the
            // current planning raises validation clearing.
            if (this.GNSSPlanningViewModel != null)
                this.GNSSPlanningViewModel.PropertyChanged -= this.OnGNSSPlanningViewModelPropertyChanged;

            var gnssPlanning = new GNSSPlanning
            {
                Created = DateTime.Now,
                Parameters = new GNSSPlanningParameters(),
                Name = DateTimeFormatter.Default.ToString(DateTime.Now)
            };

#if OTHER_DOMAIN_VERSION
            this.GNSSPlanningViewModel = (GNSSPlanningViewModel) SproutDomainViewModel.Box(gnssPlanning);
#endif
            // Unset times default to the span from yesterday to today.
            if (this.GNSSPlanningViewModel.StartTime == DateTime.MinValue)
                this.GNSSPlanningViewModel.StartTime = DateTime.Today.AddDays(-1);
            if (this.GNSSPlanningViewModel.EndTime == DateTime.MinValue)
                this.GNSSPlanningViewModel.EndTime = DateTime.Today;
            this.GNSSPlanningViewModel.PropertyChanged += this.OnGNSSPlanningViewModelPropertyChanged;
            this.Reset();
        }
        #endregion
    }
}
