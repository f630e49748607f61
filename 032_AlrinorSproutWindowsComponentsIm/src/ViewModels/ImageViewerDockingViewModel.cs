using System;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;

namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels
{
    /// <summary>
    ///  A panel for image
    /// </summary>
    public sealed class ImageViewerDockingViewModel : Conductor<Screen>.Collection.OneActive, IHandle<ProjectDeactivatingEventArgs>
    {
        /// <summary>
        /// instance for image viewer task pool
        /// </summary>
        private static readonly SemaphoreSlim maxConcurrentImageTasksSemaphore = new SemaphoreSlim(Environment.ProcessorCount, Environment.ProcessorCount);

        /// <summary>
        /// a cached instance of <see cref="IEventAggregator" />
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        private static readonly Lazy<ImageViewerDockingViewModel> ValueField = new Lazy<ImageViewerDockingViewModel>(() => new ImageViewerDockingViewModel());

        /// <summary>
        /// The one docking view model that holds the image viewers.
        /// </summary>
        public static ImageViewerDockingViewModel Value => ValueField.Value;

        /// <summary>
        ///  Initializes a new instance of the <see cref="ImageViewerDockingViewModel" /> class.
        /// </summary>
        public ImageViewerDockingViewModel()
        {
            DisplayName = Properties.Resources.ImageViewerDocking_Title;
            // Resolved once here, so the same aggregator is used for both subscribe and
            // unsubscribe.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            DisplayImageKey = "ImageViewerDockingViewModel_View";
        }

        /// <summary>
        /// Gets the maximum concurent image tasks semaphore.
        /// </summary>
        /// <value>
        /// The maximum concurent image tasks semaphore.
        /// </value>
        public static SemaphoreSlim MaxConcurentImageTasksSemaphore => maxConcurrentImageTasksSemaphore;

        /// <summary>
        /// The selected image viewer view model
        /// </summary>
        public ImageViewerViewModel SelectedImageViewerViewModel
        {
            // Returns null when no tab is selected or no item is an ImageViewerViewModel.
            get { return Items.OfType<ImageViewerViewModel>().FirstOrDefault(i => i.IsSelected); }
        }

        /// <summary>
        /// Adds the screen.
        /// </summary>
        public void Add(Screen screen)
        {
            Items.Add(screen);
            // Every screen added is hooked, but only image viewers raise the selection
            // notification.
            screen.PropertyChanged += OnImageViewerPropertyChanged;
        }

        /// <summary>
        /// Remove existing ImageViewerViewModel from Items list
        /// </summary>
        /// <param name="imageViewerViewModel"></param>
        public void Remove(ImageViewerViewModel imageViewerViewModel)
        {
            Items.Remove(imageViewerViewModel);
            // Unhooks the handler so the removed viewer no longer triggers notifications on this
            // panel.
            imageViewerViewModel.PropertyChanged -= OnImageViewerPropertyChanged;
        }

        /// <summary>
        /// Handles the deactivate message of the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(ProjectDeactivatingEventArgs message)
        {
            // Closing reaches OnDeactivate with close set, which unsubscribes this panel.
            TryClose();
        }

        #region Overrides of Conductor<Screen>.Collection.OneActive

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Subscribes on every activation; the matching unsubscribe happens only when closing.
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">Inidicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            // A deactivation without close is ignored, so the panel stays subscribed and the base
            // is not told.
            if (close)
            {
                base.OnDeactivate(close);
                eventAggregator.Unsubscribe(this);
            }
        }

        /// <summary>
        /// Raise notifying when the Title property is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnImageViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is ImageViewerViewModel
                && string.Equals(e.PropertyName, "Title"))
            {
                // A title change on any viewer re-raises the selected viewer, so bindings refresh
                // the shown title.
                NotifyOfPropertyChange("SelectedImageViewerViewModel");
            }
        }

        #endregion
    }
}
