using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using LicenseSettings = Alrinor.Sprout.Branding.LicenseSettings;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools;
using Alrinor.Sprout.Windows.Components.Update;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Backstage.About.ViewModels
{
    
    public class AboutViewModel : Screen
    {
        private static readonly string InfinityRegistryKey = @"SOFTWARE\Alrinor Geosystems AG\Alrinor FlexLine";

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly IEventAggregator eventAggregator;

        private readonly IProductUpdateDetection updateDetector;

        private readonly IProductUpdateLoading updateLoader;

        private readonly ISproutWindowManager windowManager;

        #region private fields

        private bool? analyticsAccepted;

        private int buildNumber;

        private string company;

        private string copyright;

        private string entitlements;

        private string errorMessage;

        private string floatingServer;

        private bool isBusy;

        private bool isLoading;

        private DateTime? maintenanceEndDate;

        private string storedFloatingServer;

        private string version;
        #endregion

        private BindableCollection<FeatureInfoViewModel> features;

        private List<RegionalDataItemContext> tutorialsData;

        private ProductUpdateViewModel updateViewModel;

        private bool updateInfoLoaded;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="windowManager">
        /// The window manager.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public AboutViewModel(IEventAggregator eventAggregator, ISproutWindowManager windowManager)
        {
            // Loading starts as true so the license server command stays disabled until feature
            // details have been read.
            this.isLoading = true;

            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            this.eventAggregator = eventAggregator;

            if (windowManager == null)
            {
                throw new ArgumentNullException("windowManager");
            }

            // The update services come from the global service provider rather than the
            // constructor arguments.
            this.updateDetector = ServiceProvider.Current.GetExport<IProductUpdateDetection>().Value;
            this.updateLoader = ServiceProvider.Current.GetExport<IProductUpdateLoading>().Value;

            this.windowManager = windowManager;
        }
        #endregion


        public bool AnalyticsAccepted
        {
            get
            {
                // The registry is read only once; a null field means not yet read. After that, the
                // cached value is used.
                if (this.analyticsAccepted == null)
                {
                    var value = RegistryUtils.GetValue(
                        RegistryValueNames.AnalyticsAcceptedValueName,
                        InfinityRegistryKey,
                        default(int));

                    this.analyticsAccepted = string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), "1");
                }

                return this.analyticsAccepted.GetValueOrDefault();
            }

            set
            {
                // If the value has changed, store it to the registry.
                if (this.analyticsAccepted == value)
                {
                    return;
                }

                this.analyticsAccepted = value;

                // Stored as integer 1 or 0. The telemetry event is sent only when the value
                // actually changes.
                RegistryUtils.SaveValue(RegistryValueNames.AnalyticsAcceptedValueName, InfinityRegistryKey, value ? 1 : 0);
                var prop = new StringIdDictionary<string>
                {
                    { nameof(AnalyticsAccepted), this.analyticsAccepted.ToString() }
                };

                TelemetryClient.Instance.TrackFeature(
                    "InfinityApplication", 
                    "AnalycisAcceptChanged", 
                    prop, 
                    null);

                this.NotifyOfPropertyChange(() => AnalyticsAccepted);
            }
        }

        public string ApplicationDate
        {
            get
            {
                return FastConvert.ToDateString(Alrinor.Sprout.Branding.Product.Licensing.AppBuildDate);
            }
        }

        public string BuildNumber
        {
            get
            {
                return this.buildNumber.ToString(CultureInfo.InvariantCulture);
            }
        }

        public bool CanUpdateLicenseServer
        {
            get
            {
                // The command is disabled while loading. Otherwise it is enabled only when the
                // edited address differs from the stored one, compared ordinally and
                // case-sensitively.
                if (IsLoading)
                {
                    return false;
                }

                return !string.Equals(this.floatingServer, this.storedFloatingServer);
            }
        }

        public string Company
        {
            get
            {
                return this.company ?? string.Empty;
            }
        }

        public string Copyright
        {
            get
            {
                return this.copyright ?? string.Empty;
            }
        }

        public string Entitlements
        {
            get
            {
                return this.entitlements;
            }

            set
            {
                if (this.entitlements == value)
                {
                    return;
                }

                this.entitlements = value;

                this.NotifyOfPropertyChange(() => Entitlements);
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }

            set
            {
                if (this.errorMessage == value)
                {
                    return;
                }

                this.errorMessage = value;

                this.NotifyOfPropertyChange(() => ErrorMessage);

                this.NotifyOfPropertyChange(() => HasErrors);
            }
        }

        public BindableCollection<FeatureInfoViewModel> Features
        {
            get
            {
                return this.features;
            }

            private set
            {
                this.features = value;
            }
        }

        public string FloatingServer
        {
            get
            {
                return this.floatingServer;
            }

            set
            {
                if (this.floatingServer == value)
                {
                    return;
                }

                this.floatingServer = value;

                this.NotifyOfPropertyChange(() => FloatingServer);

                // Editing the address changes whether the update command is available.
                this.NotifyOfPropertyChange(() => CanUpdateLicenseServer);
            }
        }

        public bool HasErrors
        {
            get
            {
                // Any non-null message counts, including the restart notice set after a successful
                // save.
                return this.errorMessage != null;
            }
        }

        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
            set
            {
                if (object.Equals(this.isBusy, value))
                {
                    return;
                }

                this.isBusy = value;

                this.NotifyOfPropertyChange(() => this.IsBusy);
            }
        }

        public bool IsLoading
        {
            get
            {
                return this.isLoading;
            }

            set
            {
                if (object.Equals(isLoading, value))
                {
                    return;
                }

                this.isLoading = value;

                this.NotifyOfPropertyChange(() => IsLoading);

                // CanUpdateLicenseServer depends on IsLoading, so its availability is re-evaluated
                // here too.
                this.NotifyOfPropertyChange(() => CanUpdateLicenseServer);
            }
        }

        public string MaintenanceEndDate
        {
            get
            {
                if (!this.maintenanceEndDate.HasValue)
                {
                    // Without a maintenance end date the control's placeholder text is shown
                    // instead of a date.
                    return Alrinor.Sprout.Windows.Controls.UnitAwareControls.UnitAwareBaseControl.NaNText;
                }

                return FastConvert.ToDateString(this.maintenanceEndDate.Value);
            }
        }

        public string RemarksText
        {
            get
            {
                string value;
                Stream remarksStream = null;
                try
                {
                    // The embedded resource is read anew on every access; the name must match the
                    // manifest resource name exactly.
                    remarksStream = GetType().Assembly.GetManifestResourceStream(@"Alrinor.Sprout.Windows.Components.Backstage.About.Text.Remarks.rtf");
                    using (var textReader = new StreamReader(remarksStream, new UTF8Encoding(false)))
                    {
                        value = textReader.ReadToEnd();
                    }
                }
                finally
                {
                    if (remarksStream != null)
                    {
                        remarksStream.Dispose();
                    }
                }

                return value;
            }
        }

        public List<RegionalDataItemContext> TutorialsData
        {
            get
            {
                return tutorialsData;
            }
            set
            {
                this.tutorialsData = value;
            }
        }

        public ProductUpdateViewModel UpdateViewModel
        {
            get
            {
                return this.updateViewModel;
            }

            private set
            {
                this.updateViewModel = value;
            }
        }

        public bool UpdateInfoLoaded
        {
            get
            {
                return this.updateInfoLoaded;
            }

            private set
            {
                this.updateInfoLoaded = value;
            }
        }

        public string Version
        {
            get
            {
                return this.version ?? string.Empty;
            }
        }

        #region Public Methods and Operators

        public async void CheckForProductUpdate()
        {
            // Without a maintenance end date no update check is made, and UpdateInfoLoaded stays
            // false.
            if (!this.maintenanceEndDate.HasValue)
            {
                return;
            }

            // Get the latest update info
            IProductUpdateInfo info = this.updateDetector.LastProductUpdateInfo;
            // A result already cached by the detector is reused. Only when there is none is a
            // request made. A failure is logged, and the response URI is included when the server
            // answered.
            if (info == null)
            {
                try
                {
                    info = await this.updateDetector.GetLatestUpdateInfoAsync();
                }
                catch (Exception exc)
                {
                    var webException = exc as WebException;
                    var responseUri = webException != null && webException.Response != null
                        ? webException.Response.ResponseUri
                        : null;

                    if (responseUri != null)
                    {
                        Logger.Error(exc, string.Format("Failed to get the product update information from {0}.", webException.Response.ResponseUri));
                    }
                    else
                    {
                        Logger.Error(exc, "Failed to get the product update information.");
                    }
                }
            }

            if (info != null)
            {
                this.UpdateViewModel = new ProductUpdateViewModel(info, this.updateLoader, this.maintenanceEndDate);
            }
            else
            {
                // Show the application version
                var version = System.Reflection.Assembly.GetAssembly(typeof(Licensing.LicenseSettings)).GetName()
                    .Version;

                // When no update info is available, an entry is built from the licensing assembly
                // version and the app build date. This way the update area still shows the current
                // version.
                this.UpdateViewModel = new ProductUpdateViewModel(
                    new ProductUpdateInfo(
                        string.Empty,
                        version,
                        null,
                        null,
                        null,
                        Product.Licensing.AppBuildDate,
                        Product.Licensing.AppBuildDate,
                        null, null, null, null), this.updateLoader, this.maintenanceEndDate);
            }

            // The properties have private setters that raise no change notification, so the
            // notifications are raised explicitly after both are assigned.
            this.UpdateInfoLoaded = true;

            this.NotifyOfPropertyChange(() => this.UpdateViewModel);
            this.NotifyOfPropertyChange(() => this.UpdateInfoLoaded);
        }

        public void LaunchHelp()
        {
            ServiceProvider.Current.GetExport<IHelpBrowser>().Value.Open();
        }

        public void NavigateToAlrinorMyWorld()
        {
            var model = this.UpdateViewModel;
            if (model != null)
            {
                model.NavigateToAlrinorMyWorld();
            }
        }

        public void OpenUpdateView()
        {
            this.windowManager.ShowRadWindow(this.UpdateViewModel);
        }

        /// <summary>
        /// Updates the FLEXnet Floating License Server and enforces grant the rights of the newly defined server
        /// </summary>
        public void UpdateLicenseServer()
        {
            IsLoading = true;

            // Normalize the typed address before saving. The prefix alone counts as clearing the
            // setting. Any other non-empty text without the prefix gets it prepended, so "host"
            // becomes the prefix followed by "host".
            this.floatingServer = this.floatingServer.Trim();

            if (string.Equals(this.floatingServer, LicenseConstants.NV_DEFAULT_PORT_STRING))
            {
                this.floatingServer = string.Empty;
            }
            else if (!string.IsNullOrEmpty(this.floatingServer))
            {
                if (!this.floatingServer.StartsWith(LicenseConstants.NV_DEFAULT_PORT_STRING))
                {
                    this.floatingServer = string.Concat(LicenseConstants.NV_DEFAULT_PORT_STRING, this.floatingServer);
                }
            }

            this.NotifyOfPropertyChange(() => this.FloatingServer);

            // Saving, licensing refresh and verification run on a worker task. IsLoading stays
            // true until LoadFeatureDetails clears it, which keeps the update command disabled
            // meanwhile.
            Task.Factory.StartNew(this.SaveLicenseServer).ContinueWithErrorLogging();
        }
        #endregion

        #region Methods

        protected override async void OnInitialize()
        {
            base.OnInitialize();

            // Get the application build number
            
            var assembly = typeof(Licensing.LicenseSettings).Assembly;
            var version = assembly.GetName()
                .Version;

            // The displayed revision comes from configuration, while BuildNumber uses the assembly
            // version revision. The two can differ. A missing setting shows as empty.
            var revision = ConfigurationManager.AppSettings["MSBuildRevisionNumber"] ?? string.Empty;

            this.buildNumber = version.Revision;

            // The version format receives major, minor, build, the configured revision and the 32-
            // or 64-bit label, in that order.
            this.version = string.Format(
                CultureInfo.InvariantCulture,
                Resources.Version,
                version.Major, 
                version.Minor, 
                version.Build, 
                revision,
                Environment.Is64BitProcess ? Resources.Version_64Bit : Resources.Version_32Bit);

            // Get the company name

            this.company = Product.CompanyName;

            // Get the copyright notice

            var copyrightAttribute = assembly.GetCustomAttributes(false).OfType<AssemblyCopyrightAttribute>().FirstOrDefault();
            if (copyrightAttribute != null)
            {
                this.copyright = copyrightAttribute.Copyright;
            }

            // Get the end date of the active maintenance

            this.maintenanceEndDate = await Product.Licensing.GetMaintenanceEndDateAsync();

            // A non-empty MaintenanceEndDate app setting overrides the licensed date. Both values
            // are logged. Convert.ToDateTime parses with the current culture and throws on text it
            // cannot read.
            var value = ConfigurationManager.AppSettings["MaintenanceEndDate"];
            if (!string.IsNullOrEmpty(value))
            {
                Logger.Info("MaintenanceEndDate: {0}, from {1}", maintenanceEndDate, value);

                this.maintenanceEndDate = Convert.ToDateTime(value);
            }

            // Initialize the feature collection

            this.Features = new BindableCollection<FeatureInfoViewModel> { IsLazy = false, IsDeferred = false };

            // Not awaited; feature loading runs on a worker task while the update check below
            // proceeds.
            this.LoadFeatureDetailsAsync();

            // Get the update information
            this.CheckForProductUpdate();

            this.Refresh();

        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Runs on every activation, so a detector result cached since the last visit is picked
            // up.
            this.CheckForProductUpdate();

            this.Refresh();
        }

        private void LoadFeatureDetails()
        {
            // Update the FLEXnet Floating License Server Address
            this.storedFloatingServer = LicenseSettings.Instance.FloatingServer;
            // The edited value is reset to the stored one, so after a reload the update command is
            // disabled until the user edits again.
            this.floatingServer = this.storedFloatingServer;

            #region Load Feature Details
            foreach (var feature in Product.Features.AllFeatures)
            {
                Features.Add(new FeatureInfoViewModel(feature));
            }

            // Entitlement ids are de-duplicated ignoring case, with null or empty ids dropped. For
            // example, "A", "a", "" and "B" give "A, B".
            var uniqueEntitlementIds = Alrinor.Sprout.Extensions.EnumerableExtensions.WhereNot(Features.Select(f => f.EntitlementId).Distinct(StringComparer.OrdinalIgnoreCase), string.IsNullOrEmpty).ToList();

            if (uniqueEntitlementIds.Any())
            {
                StringBuilder sb = new StringBuilder(uniqueEntitlementIds.First());

                foreach (var entitlementId in uniqueEntitlementIds.Skip(1))
                {
                    sb.AppendFormat(", {0}", entitlementId);
                }

                this.Entitlements = sb.ToString();
            }
            else
            {
                // With no entitlement ids at all, the licensing "unknown" text is shown instead of
                // an empty string.
#if OTHER_DOMAIN_VERSION
                this.Entitlements = Licensing.Output.Constants.UnknownFeatureValue;
#endif
            }

            // Clearing IsLoading re-enables the license server command through its own
            // notifications.
            this.IsLoading = false;

            this.NotifyOfPropertyChange(() => Entitlements);

            this.NotifyOfPropertyChange(() => FloatingServer);

            this.NotifyOfPropertyChange(() => CanUpdateLicenseServer);
            #endregion
        }

        private void LoadFeatureDetailsAsync()
        {
            Task.Factory.StartNew(() => this.LoadFeatureDetails()).ContinueWithErrorLogging();
        }

        /// <summary>
        /// The order matters here. Write the setting, refresh licensing so it uses the new server,
        /// then verify and reload features. Subscribers are notified last, once the displayed state
        /// matches the new server.
        /// </summary>
        private void SaveLicenseServer()
        {
            // Update the server value
            LicenseSettings.Instance.FloatingServer = this.floatingServer;
            Product.Licensing.RefreshSettings();

            // Show the updated values in the UI
            this.ErrorMessage = null;
            // LoadFeatureDetails appends to Features, so the old entries must be cleared first or
            // every feature would appear twice.
            this.Features.Clear();
            this.Entitlements = string.Empty;

            try
            {
                // Verification succeeded, so the message only tells the user the change takes
                // effect after a restart. HasErrors becomes true for this text as well.
                Product.Licensing.VerifyBaseFeature();
                this.ErrorMessage = Alrinor.Sprout.Windows.Components.Adjustment.Properties.Resources.HelpAndSupportViewModel_EffectAfterRestart;
            }
            catch (LicenseException le)
            {
                // A failed verification shows the licensing error text instead; the features are
                // still reloaded below.
                this.ErrorMessage = le.ClmErrorDescription;
            }

            this.LoadFeatureDetails();

            this.eventAggregator.Publish(new LicenseInformationChangedEventArgs());
        }
        #endregion
    }
}
