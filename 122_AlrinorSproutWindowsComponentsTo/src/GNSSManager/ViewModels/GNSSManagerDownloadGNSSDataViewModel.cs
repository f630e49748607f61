using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
// (namespace in no part) using Alrinor.Sprout.Dom.Gnss.Geophysical;
// (namespace in no part) using Alrinor.Sprout.Dom.Gnss.Positioning;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
// (namespace in no part) using Alrinor.Sprout.Model.Catalogs;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Gnss;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss.Views;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Processes;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.ViewModels;

using NLog;

using Enumerable = System.Linq.Enumerable;
using Application = System.Windows.Application;
// (namespace in no part, unused) using ModelBaseCatalog = Alrinor.Sprout.Model.Catalogs.BaseCatalog;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
#nullable enable
    internal partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel,
                                                                  IHandle<GlobalCatalogChangedEventArgs>,
                                                                  IHandle<ModelChangedEventArgs>,
                                                                  IHandle<GNSSVRSDownloadPositionEventArgs>
    {
        #region Fields

        private readonly List<GNSSBatchDownload> activeDownloads;
        private readonly GNSSManagerContext      gnssManagerContext;
        private readonly object                  syncRoot;

        private string activeVirtualRinexSamplingRate;

        private CancellationTokenSource? cancellationTokenSource;

        private bool   downloadCoordinateFile;
        private bool   downloadNavigationFile;
        private string downloadPath;
        private bool   downloadPreciseOrbitsFile;
        private bool   downloadVirtualRinex;
        private DateTime endTime;

        private SiteViewModel? gnssVRSDownloadPositionSiteViewModel;
        private bool           isDownloading;
        private bool           isInitialized;

        private NodeViewModel<IBaseViewModel> nodeViewModel;

        private SamplingRatesViewModel samplingRatesViewModel;

        private DateTime startTime;

        private string virtualReferenceStationName;

        private string virtualReferenceStationNameBase;

        private bool canDownloadSmartNetOnPremiseVirtualRinex;

        private bool canDownloadSmartNetVirtualRinex;

        private bool canDownloadVirtualRinex;

        #region Dependency Injection

        internal GNSSManagerDownloadGNSSDataViewModel(GNSSManagerContext                 managerContext,
                                                      GNSSManagerActivityToolViewModel   conductor,
                                                      string commandKey) :
            base(managerContext, conductor, commandKey)
        {
            this.gnssManagerContext = managerContext;
            // The list and the lock object are created once and never replaced, because both
            // fields are readonly.
            this.activeDownloads = new List<GNSSBatchDownload>();
            this.syncRoot = new object();
            // Navigation and precise-orbit files are selected by default. Coordinate and virtual
            // RINEX downloads start deselected.
            this.downloadNavigationFile = true;
            this.downloadPreciseOrbitsFile = true;
            Title = Resources.GNSSManager_DownloadTool_Download;
            IsCreateMode = false;
            NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Resources.GNSSManager_DownloadTool_Title),
                                                              Resources.GuidanceConceptView_Usage
                                                             );
            this.OpenLinkCommand = new DelegateCommand(OpenLink, CanOpenLink);
            // The download path and sampling rates are filled in during construction, before the
            // view binds, so DownloadPath and VirtualRinexSamplingRates are ready on first read.
            SetDownloadPath();
            SetVirtualRinexSamplingRates();
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the virtual GNSS Rinex sampling rate at which the reference station downloads data.
        /// </summary>
        /// <param name="value">
        /// The virtual GNSS Rinex sampling rate, in seconds.
        /// </param>
        public string ActiveVirtualRinexSamplingRate
        {
            get => this.activeVirtualRinexSamplingRate;

            set
            {
                // The setter returns early when the value is unchanged, so no change notification
                // is raised for a value that did not change.
                if (Equals(value, this.activeVirtualRinexSamplingRate))
                {
                    return;
                }

                this.activeVirtualRinexSamplingRate = value;
                NotifyOfPropertyChange(nameof(this.ActiveVirtualRinexSamplingRate));
            }
        }

        public override string ApplyButtonText => Resources.GNSSManager_DownloadTool_Download;

        public override bool CanApply
        {
            // This repeats the DownloadPath validation rule, so the apply button stays disabled
            // until the folder exists on disk. The check is made on each read, so a folder deleted
            // after it was picked disables the button again.
            get
            {
                if (string.IsNullOrEmpty(DownloadPath))
                {
                    return false;
                }

                return Directory.Exists(DownloadPath);
            }
        }

        public bool CanDownloadSmartNetOnPremiseVirtualRinex
        {
            get => this.canDownloadSmartNetOnPremiseVirtualRinex;
            private set
            {
                this.canDownloadSmartNetOnPremiseVirtualRinex = value;
            }
        }

        public bool CanDownloadSmartNetVirtualRinex
        {
            get => this.canDownloadSmartNetVirtualRinex;
            private set
            {
                this.canDownloadSmartNetVirtualRinex = value;
            }
        }

        public bool CanDownloadVirtualRinex
        {
            get => this.canDownloadVirtualRinex;
            private set
            {
                this.canDownloadVirtualRinex = value;
            }
        }

        public bool DownloadCoordinateFile
        {
            get => this.downloadCoordinateFile;

            set
            {
                if (Equals(this.downloadCoordinateFile, value))
                {
                    return;
                }

                this.downloadCoordinateFile = value;
                NotifyOfPropertyChange(nameof(this.DownloadCoordinateFile));
            }
        }

        public bool DownloadNavigationFile
        {
            get => this.downloadNavigationFile;

            set
            {
                if (Equals(this.downloadNavigationFile, value))
                {
                    return;
                }

                this.downloadNavigationFile = value;
                NotifyOfPropertyChange(nameof(this.DownloadNavigationFile));
            }
        }

        public string DownloadPath
        {
            get => this.downloadPath;

            set
            {
                if (Equals(this.downloadPath, value))
                {
                    return;
                }

                this.downloadPath = value;
                // The chosen folder is cached with no expiry, under the key used for the displayed
                // download path. The cache is written only when the value actually changes.
#if OTHER_DOMAIN_VERSION
                this.GetCache().Set(Constants.CACHE_GNSS_MANAGER_DOWNLOAD_PATH_DISPLAYED, this.downloadPath, ObjectCache.InfiniteAbsoluteExpiration);
#endif
                NotifyOfPropertyChange();
            }
        }

        public bool DownloadPreciseOrbitsFile
        {
            get => this.downloadPreciseOrbitsFile;

            set
            {
                if (Equals(this.downloadPreciseOrbitsFile, value))
                {
                    return;
                }

                this.downloadPreciseOrbitsFile = value;
                NotifyOfPropertyChange(nameof(this.DownloadPreciseOrbitsFile));
            }
        }

        public bool DownloadVirtualRinex
        {
            get => this.downloadVirtualRinex;

            set
            {
                if (value == this.downloadVirtualRinex)
                {
                    return;
                }

                this.downloadVirtualRinex = value;
                NotifyOfPropertyChange(nameof(this.DownloadVirtualRinex));
            }
        }

        /// <summary>
        /// Gets or sets the end date/time.
        /// </summary>
        /// <value>
        /// The end time.
        /// </value>
        public DateTime EndTime
        {
            get => this.endTime;
            set
            {
                if (Equals(this.endTime, value))
                {
                    return;
                }

                this.endTime = value;
                NotifyOfPropertyChange(nameof(this.EndTime));
                // Changing the end re-runs validation on the start, because the StartTime rule
                // depends on both values. StartTime does the same for EndTime in the other
                // direction.
                NotifyOfErrorChange(nameof(this.StartTime));
            }
        }

        public SiteViewModel? GNSSVRSDownloadPositionSiteViewModel
        {
            get => this.gnssVRSDownloadPositionSiteViewModel;
            set
            {
                if (Equals(this.gnssVRSDownloadPositionSiteViewModel, value))
                {
                    return;
                }

                this.gnssVRSDownloadPositionSiteViewModel = value;

                NotifyOfPropertyChange(nameof(this.GNSSVRSDownloadPositionSiteViewModel));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is performing the download, and has not completed (or been canceled).
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is downloading; otherwise, <c>false</c>.
        /// </value>
        public bool IsDownloading
        {
            get => this.isDownloading;

            set
            {
                if (value == this.isDownloading)
                {
                    return;
                }

                this.isDownloading = value;
                NotifyOfPropertyChange(nameof(this.IsDownloading));
            }
        }

        public NodeViewModel<IBaseViewModel> NodeViewModel
        {
            get => this.nodeViewModel;
            set
            {
                if (Equals(this.nodeViewModel, value))
                {
                    return;
                }

                this.nodeViewModel = value;
                NotifyOfPropertyChange(nameof(this.NodeViewModel));
            }
        }

        /// <summary>
        /// Gets OpenLink Command.
        /// </summary>
        public ICommand OpenLinkCommand { get; }

        /// <summary>
        /// Gets or sets the start date/time.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public DateTime StartTime
        {
            get => this.startTime;
            set
            {
                if (Equals(this.startTime, value))
                {
                    return;
                }

                this.startTime = value;
                NotifyOfPropertyChange(nameof(this.StartTime));
                // Changing the start re-runs validation on the end, because the EndTime rule
                // compares against StartTime.
                NotifyOfErrorChange(nameof(this.EndTime));
            }
        }

        /// <summary>
        /// Gets or sets the long name of the virtual reference station.
        /// </summary>
        /// <value>
        /// The name of the virtual reference station.
        /// </value>
        [Browsable(false)]
        public string VirtualReferenceStationName
        {
            get => this.virtualReferenceStationName;

            set
            {
                if (Equals(value, this.virtualReferenceStationName))
                {
                    return;
                }

                this.virtualReferenceStationName = value;
                // Setting the name also overwrites the stored base name, so both always hold the
                // last value the user assigned.
                this.virtualReferenceStationNameBase = value;
                NotifyOfPropertyChange(nameof(this.VirtualReferenceStationName));
            }
        }

        public IEnumerable<string> VirtualRinexSamplingRates => this.samplingRatesViewModel.DisplayValues;

        #endregion

        #region Methods

        /// <summary>
        /// Runs as async void because it overrides the view model's Apply. An exception escaping
        /// DownloadGNSSDataAsync therefore cannot reach the caller, but the finally block still
        /// runs, so the panel is always closed and its pane hidden, whether the download finished,
        /// was cancelled or failed.
        /// </summary>
        public override async void Apply()
        {
            base.Apply();
            // IsExecuting stays true for the whole awaited download and is cleared only in the
            // finally block, even on failure.
#if OTHER_DOMAIN_VERSION
            IsExecuting = true;
#endif
            try
            {
                // A fresh token source is made for each Apply so that a cancel left over from an
                // earlier run cannot stop this one. The previous source is replaced here and not
                // disposed.
                this.cancellationTokenSource = new CancellationTokenSource();

                CancellationToken cancellationToken = this.cancellationTokenSource.Token;

                // Every tracked batch download is reset before the new run starts, so no progress
                // or state from a previous run carries over. When the list is empty, nothing is
                // reset.
                foreach (GNSSBatchDownload download in this.activeDownloads)
                {
#if OTHER_DOMAIN_VERSION
                    download.Reset();
#endif
                }

#if OTHER_DOMAIN_VERSION
                await DownloadGNSSDataAsync(cancellationToken);
#endif
            }
            finally
            {
#if OTHER_DOMAIN_VERSION
                IsExecuting = false;
#endif
#if OTHER_DOMAIN_VERSION
                RequestClose();
#endif
#if OTHER_DOMAIN_VERSION
                ((IDockPaneManager) this.gnssManagerContext.DockPaneManager).SetPaneVisibility(ManagerPanes.GNSSManagerToolExpander, false, true);
#endif
            }
        }

        public override void Cancel()
        {
            base.Cancel();
            CancelPendingDownloads();

#if OTHER_DOMAIN_VERSION
            ((IDockPaneManager) this.gnssManagerContext.DockPaneManager).SetPaneVisibility(ManagerPanes.GNSSManagerToolExpander, false, true);
#endif
        }

        /// <summary>
        /// Gets the download path.
        /// </summary>
        public void GetDownloadPath()
        {
            // The dialog opens at the current folder only if it still exists. An empty or vanished
            // path starts the picker at its default location.
            string? initialDirectory = string.IsNullOrEmpty(DownloadPath) ? null : (Directory.Exists(DownloadPath) ? DownloadPath : null);
            FolderPicker folderPicker = new FolderPicker
                                        {
#if OTHER_DOMAIN_VERSION
                                            InitialDirectory = initialDirectory,
                                            ForceFileSystem = true
#endif
                                        };
            var result = folderPicker.ShowDialog(Application.Current.MainWindow);
            // ShowDialog returns a nullable bool. Only an explicit true, meaning the user
            // confirmed a folder, changes DownloadPath, so cancelling keeps the old path.
            if (result == true)
            {
                DownloadPath = folderPicker.SelectedPath;
            }
        }

        /// <summary>
        /// Gets the validation rules for this instance.
        /// </summary>
        /// <returns>
        /// The collection of validation rules.
        /// </returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return new ValidationRuleContainer(nameof(this.StartTime), () =>
                                                                           {
                                                                               // The start must be strictly earlier than the end,
                                                                               // so a zero-length span (start equal to end) is
                                                                               // rejected. Example: 10:00 to 10:00 fails; 10:00 to
                                                                               // 10:01 passes.
                                                                               if (this.StartTime >= this.EndTime)
                                                                               {
                                                                                   return Resources.GNSSManager_DownloadTool_ValidationError_StartTimeBeforeEndTime;
                                                                               }

                                                                               return string.Empty;
                                                                           });
            yield return new ValidationRuleContainer(nameof(this.EndTime), () =>
                                                                         {
                                                                             // The end is compared with the data service's UTC
                                                                             // "now". EndTime is therefore expected to be in UTC,
                                                                             // or the future check is off by the local offset.
#if OTHER_DOMAIN_VERSION
                                                                             if (this.EndTime > this.gnssManagerContext.DataService.GetUtcDateTimeNow())
                                                                             {
                                                                                 return Resources.GNSSManager_DownloadTool_ValidationError_EndTimeDateInFuture;
                                                                             }
#endif

                                                                             // This rule mirrors the StartTime rule. Equal times
                                                                             // pass here but fail on StartTime, so a zero-length
                                                                             // span shows its error on the start field only.
                                                                             if (this.EndTime >= this.StartTime)
                                                                             {
                                                                                 return string.Empty;
                                                                             }

                                                                             return Resources.GNSSManager_DownloadTool_ValidationError_StartTimeBeforeEndTime;
                                                                         });
            yield return new ValidationRuleContainer(nameof(this.DownloadPath), () =>
                                                                              {
                                                                                  if (string.IsNullOrEmpty(DownloadPath))
                                                                                  {
                                                                                      return Resources.GNSSManager_DownloadTool_ValidationError_DownloadPathIsRequired;
                                                                                  }

                                                                                  if (!Directory.Exists(DownloadPath))
                                                                                  {
                                                                                      return Resources.GNSSManager_DownloadTool_ValidationError_NonExistingPath;
                                                                                  }

                                                                                  return string.Empty;
                                                                              });
        }

        /// <summary>
        /// Called before the activate.
        /// </summary>
        /// <param name="o">The parameter.</param>
        public override void Initialize(object o)
        {
            // Downloads still running from an earlier activation are cancelled before the new
            // parameters are applied, so they do not overlap with a new request.
            if (IsDownloading)
            {
                CancelPendingDownloads();
            }

            var downloadParameters = o as DownloadGNSSDataCommandParameters;

            IPosition? parameterLocation = downloadParameters?.Location;

            // A location passed in is set locally and also published through the event aggregator,
            // so other listeners, including this class's own GNSSVRSDownloadPositionEventArgs
            // handler, pick up the same position.
            if (parameterLocation != null)
            {
#if OTHER_DOMAIN_VERSION
                SetDownloadPositionSiteViewModel(parameterLocation);
#endif
                GNSSVRSDownloadPositionEventArgs gnssVRSDownloadPositionEventArgs =
                    new GNSSVRSDownloadPositionEventArgs((IPosition)downloadParameters!.Location);
                gnssManagerContext.EventAggregator.PublishOnUIThread(gnssVRSDownloadPositionEventArgs);
            }

            // Without a start time, the dates are seeded from project data only on the first
            // initialization. Later activations keep whatever times the user last entered.
            if (downloadParameters?.StartTime == null)
            {
                if (!isInitialized)
                {
                    SetDatesFromProjectData();
                    isInitialized = true;
                }

                return;
            }

            // The null check above guarantees StartTime has a value here. The end time is derived
            // from the duration. Example: a start of 08:00 with DurationHours 2 gives an end of
            // 10:00.
            StartTime = (DateTime)downloadParameters.StartTime;

#if OTHER_DOMAIN_VERSION
            EndTime = this.StartTime.AddHours(downloadParameters.DurationHours);
#endif
            isInitialized = true;
        }

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
        }

        void IHandle<GNSSVRSDownloadPositionEventArgs>.Handle(GNSSVRSDownloadPositionEventArgs message)
        {
            if (message == null)
            {
                return;
            }

            // The handler is unhooked from the old site view model before it is replaced, so the
            // old object stops calling back and handlers are not attached twice.
            if (this.GNSSVRSDownloadPositionSiteViewModel != null)
            {
                this.GNSSVRSDownloadPositionSiteViewModel.PropertyChanged -= OnGnssvrsDownloadPositionSiteViewModelPropertyChanged;
            }

#if OTHER_DOMAIN_VERSION
            SetDownloadPositionSiteViewModel((IPosition)message.GNSSVRSDownloadPosition);
#endif
            // This relies on SetDownloadPositionSiteViewModel having set a non-null site view
            // model. The null-forgiving operator assumes that, and there is no check here.
            this.GNSSVRSDownloadPositionSiteViewModel!.PropertyChanged += OnGnssvrsDownloadPositionSiteViewModelPropertyChanged;
            // Refresh raises change notifications for all properties, so the view rebinds to the
            // new position.
            Refresh();
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // With no position selected, model changes are ignored.
            if (this.GNSSVRSDownloadPositionSiteViewModel == null)
            {
                return;
            }

            // The station name is refreshed only when a modified GNSSInstrumentSetupEntity equals
            // the entity behind the current position. Any other model changes are ignored.
#if OTHER_DOMAIN_VERSION
            if (!message.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>()
                        .Any(x => this.GNSSVRSDownloadPositionSiteViewModel.Position.As<GNSSInstrumentSetupEntity>()
                                      .Equals(x)))
            {
                return;
            }
#endif

            RefreshVirtualReferenceStationName();
        }

        /// <summary>
        /// Commands routed through this view model are always allowed to run.
        /// </summary>
        protected override bool CanRunCommand(object obj)
        {
            return true;
        }

        #endregion
    }
}
