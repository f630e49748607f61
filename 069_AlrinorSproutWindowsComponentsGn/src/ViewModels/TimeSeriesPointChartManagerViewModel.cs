namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    using System.ComponentModel;
    using System.Linq;

    using Alrinor.Sprout.Workspace.Project;

    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Windows.Components.Gnss.Properties;

    using NLog;

    /// <summary>
    /// Represents the view-model of the TimeSeriesPointChartManager view.
    /// </summary>
    public sealed class TimeSeriesPointChartManagerViewModel : Conductor<Screen>.Collection.OneActive, IHandle<ProjectDeactivatingEventArgs>
    {
        #region Fields

        /// <summary>
        /// Defines the event-aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSeriesPointChartManagerViewModel"/> class.
        /// </summary>
        public TimeSeriesPointChartManagerViewModel()
        {
            this.DisplayName = Resources.TimeSeriesPointChartWindow_Title;
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.DisplayImageKey = "TimeSeries32bit";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the currently active TimeSeriesPoint-chart view-model.
        /// </summary>
        public TimeSeriesPointChartViewModel SelectedTimeSeriesPointChartViewModel
        {
            get
            {
                // Returns the first item whose IsSelected is true, or null when no chart tab is
                // selected or the collection is empty; items that are not chart view-models are
                // ignored.
                return this.Items.OfType<TimeSeriesPointChartViewModel>().FirstOrDefault(i => i.IsSelected);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Adds the provided screen.
        /// </summary>
        /// <param name="screen">
        /// The screen.
        /// </param>
        public void Add(Screen screen)
        {
            this.Items.Add(screen);
            // Subscribing here lets selection changes of the tab refresh
            // SelectedTimeSeriesPointChartViewModel; Remove detaches the handler again so a
            // removed tab does not keep notifying this manager.
            screen.PropertyChanged += this.OnTimeSeriesPointChartPropertyChanged;
        }

        /// <summary>
        /// Handles the project deactivating event.
        /// </summary>
        /// <param name="message">
        /// The event message
        /// </param>
        public void Handle(ProjectDeactivatingEventArgs message)
        {
            // Closing the window when the project deactivates keeps tabs from holding document
            // contexts of a project that is going away.
            this.TryClose();
        }

        /// <summary>
        /// Removes the specified view-model.
        /// </summary>
        /// <param name="timeSeriesPointChartViewModel">
        /// The time series point chart view model.
        /// </param>
        public void Remove(TimeSeriesPointChartViewModel timeSeriesPointChartViewModel)
        {
            this.Items.Remove(timeSeriesPointChartViewModel);
            timeSeriesPointChartViewModel.PropertyChanged -= this.OnTimeSeriesPointChartPropertyChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when this instance is actived.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // The subscription lives only while the manager is active, so
            // ProjectDeactivatingEventArgs is handled only then; OnDeactivate undoes it.
            this.eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Called when this instance is deactived.
        /// </summary>
        /// <param name="close">
        /// Indicates whether to close.
        /// </param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            this.eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Occurs, when a TimeSeriesPointChart view-model raises PropertyChanged.
        /// </summary>
        /// <param name="sender">Event origin.</param>
        /// <param name="e">Event arguments.</param>
        private void OnTimeSeriesPointChartPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only chart view-models carry the IsSelected property that drives the selected-chart
            // property; other screens are ignored.
            if (sender is TimeSeriesPointChartViewModel)
            {
                if (string.Equals(e.PropertyName, "IsSelected"))
                {
                    // The name must match the property name exactly, or bindings to the selected
                    // chart will not update.
                    this.NotifyOfPropertyChange("SelectedTimeSeriesPointChartViewModel");
                }
            }
        }

        #endregion
    }
}
