namespace Alrinor.Sprout.Windows.Components.Backstage.HelpAndSupport.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Service.Contracts.AssetsProxy;
    using Alrinor.Sprout.Service.Localization.Contracts;
    using Alrinor.Sprout.Service.Localization.Contracts.Models;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Tools;
    using NLog;
    using DataBundle = Alrinor.Sprout.Service.Localization.Contracts.Models.DataBundle;
    using DataItem = Alrinor.Sprout.Service.Localization.Contracts.Models.DataItem;

    /// <summary>
    /// Defines the view model for the HelpAndSupportViewModel class.
    /// </summary>
    public class HelpAndSupportViewModel : Screen, IWeakEventListener<NetworkChangedEventArgs>
    {
        #region fields

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly ILocalizationDataRepository localizationRepository;
        private readonly IAssetsProxyService videosService;
        private bool isBusy;
        private bool isLoading;
        private bool isLoadingTutorialsData;
        private bool isLoadingVideosData;

        private IEnumerable<DataBundle> tutorialData;
        private List<RegionalDataItemContext> tutorialsData;
        private List<VideoItem> videosData;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether the view data loading.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }

            set
            {
                // The setter returns early when the value is unchanged, so bindings get no
                // redundant change notifications.
                if (Equals(this.isBusy, value))
                {
                    return;
                }

                this.isBusy = value;
                this.NotifyOfPropertyChange(() => this.IsBusy);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the initial data is loading.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return this.isLoading;
            }
            set
            {
                if (Equals(this.isLoading, value))
                {
                    return;
                }

                this.isLoading = value;
                this.NotifyOfPropertyChange(() => this.IsLoading);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the data loading.
        /// </summary>
        public bool IsLoadingTutorialsData
        {
            get
            {
                return this.isLoadingTutorialsData;
            }

            private set
            {
                this.isLoadingTutorialsData = value;
                this.NotifyOfPropertyChange(() => this.IsLoadingTutorialsData);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the data loading.
        /// </summary>
        public bool IsLoadingVideosData
        {
            get
            {
                return this.isLoadingVideosData;
            }

            private set
            {
                this.isLoadingVideosData = value;
                this.NotifyOfPropertyChange(() => this.IsLoadingVideosData);
            }
        }

        /// <summary>
        /// Gets the tutorial urls.
        /// </summary>
        public List<RegionalDataItemContext> TutorialsData
        {
            get
            {
                return this.tutorialsData;
            }
            set
            {
                this.tutorialsData = value;
            }
        }

        /// <summary>
        /// Gets the video urls.
        /// </summary>
        public List<VideoItem> VideosData
        {
            get
            {
                return this.videosData;
            }
            set
            {
                this.videosData = value;
            }
        }

        #endregion

        /// <summary>
        /// This method is used to launch the online help.
        /// </summary>
        public void LaunchHelp()
        {
            // get the help browser service and call the launch help method;
            ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.IHelpBrowser>().Value.Open();
        }

        /// <summary>
        /// Load tutorials data.
        /// </summary>
        public async void LoadTutorialsData()
        {
            // The flag guards against a second concurrent load when activation and a network
            // change arrive close together. Both run on the same thread before the first await, so
            // the check and set cannot interleave.
            if (this.IsLoadingTutorialsData)
            {
                return;
            }

            this.IsLoadingTutorialsData = true;
            try
            {
                // The full bundle set is kept in the field so EnsureServiceData can tell a
                // completed fetch from one that never finished.
                tutorialData = await this.localizationRepository.GetBundlesAsync(null, true, System.Threading.CancellationToken.None);

                IEnumerable<DataBundle> videoBundle = this.tutorialData.Where(c => c.Name == Constants.TutorialBundle);
                // A fresh list replaces the old one rather than being cleared, and the binding
                // only sees it after the notification in finally.
                this.TutorialsData = new List<RegionalDataItemContext>();
                foreach (var bundle in videoBundle)
                {
                    // Only URL items from bundles named TutorialBundle become tutorial entries,
                    // each tagged with the Id of the bundle it came from.
                    foreach (DataItem context in bundle.Items.Where(c => c.DataType == Constants.URL))
                    {
                        this.TutorialsData.Add(new RegionalDataItemContext(bundle.Id, context));
                    }
                }
            }
            catch (Exception ex)
            {
                // This method is async void, so an exception that escaped here would go unobserved
                // by any caller. Failures are logged and the list is left as built so far.
                Logger.Error(ex);
            }
            finally
            {
                // Clearing the flag in finally lets a later activation retry even after a failed
                // fetch.
                this.IsLoadingTutorialsData = false;
                this.NotifyOfPropertyChange(() => this.TutorialsData);
            }
        }

        /// <summary>
        /// Load youtube video data.
        /// </summary>
        public async void LoadVideosData()
        {
            // This uses the same re-entry guard as the tutorials load, so only one video request
            // runs at a time.
            if (this.IsLoadingVideosData)
            {
                return;
            }

            this.IsLoadingVideosData = true;

            // Failures are logged, and the flag is cleared in finally so a later LoadVideosData
            // call can retry.
            try
            {
                var result = await this.videosService.GetTutorialVideoItems();
                this.VideosData = result.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                this.IsLoadingVideosData = false;
                this.NotifyOfPropertyChange(() => this.VideosData);
            }
        }

        /// <summary>
        /// Listens to the event against the sender.
        /// </summary>
        /// <param name="sender">Source sender of the event.</param>
        /// <param name="message">Network changed event arg</param>
        void IWeakEventListener<NetworkChangedEventArgs>.Listen(object sender, NetworkChangedEventArgs message)
        {
            // A network change only triggers loading while the screen is active, so an inactive
            // screen makes no service calls until OnActivate runs.
            if (!this.IsActive)
            {
                return;
            }

            this.EnsureServiceData();
        }

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // The base call comes first so IsActive is already true when loading starts. This
            // matters because Listen checks IsActive.
            this.EnsureServiceData();
        }

        private void EnsureServiceData()
        {
            // Tutorials are reloaded only while the raw bundle result is still null. A failed
            // fetch leaves it null, so activation or a network change retries. Once
            // GetBundlesAsync returns, even with no matching bundle, the tutorials are never
            // fetched again.
            if (this.tutorialData == null)
            {
                this.LoadTutorialsData();
            }

            // Videos are reloaded only while VideosData is null, so a null Result from the service
            // makes the next activation or network change fetch again.
            if (this.VideosData == null)
            {
                this.LoadVideosData();
            }
        }

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpAndSupportViewModel"/> class.
        /// </summary>
        public HelpAndSupportViewModel()
        {
            this.localizationRepository = ServiceProvider.Current.GetExport<ILocalizationDataRepository>().Value;
            this.videosService = ServiceProvider.Current.GetExport<IAssetsProxyService>().Value;
            // IsLoading starts true and nothing shown here sets it back to false.
            this.isLoading = true;
        }
        #endregion
    }
}
