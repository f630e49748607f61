namespace Alrinor.Sprout.Windows.Components.Meshing.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// Base view model for histogram flyouts.
    /// </summary>
    public abstract class HistogramFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        /// <summary>
        /// A value indicating whether the histogram data are initialized.
        /// </summary>
        private bool dataInitialized;

        /// <summary>
        /// The chart data.
        /// </summary>
        private readonly BindableCollection<BucketDataViewModel> dataSource;

        /// <summary>
        /// The document context.
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// The feature.
        /// </summary>
        private readonly IFeature feature;

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">Document context.</param>
        /// <param name="feature">The feature.</param>
        protected HistogramFlyoutViewModel(IDocumentContext documentContext, IFeature feature)
        {
            // The collection is created once and kept for the view model's lifetime, so the
            // chart's binding to ItemsSource always sees the same instance.
            this.dataSource = new BindableCollection<BucketDataViewModel>();

            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            this.feature = feature ?? throw new ArgumentNullException(nameof(feature));
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        public IDocumentContext DocumentContext => this.documentContext;

        /// <summary>
        /// Gets the feature.
        /// </summary>
        public IFeature Feature => this.feature;

        /// <summary>
        /// Gets a value indicating whether the data are being calculated.
        /// </summary>
        public bool IsBusy => !this.dataInitialized;

        /// <summary>
        /// Gets the data source for the chart.
        /// </summary>
        public BindableCollection<BucketDataViewModel> ItemsSource => this.dataSource;

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>The default unit settings if the <see cref="IDocumentContext"/> is not available.</value>
        public IUnitSettings UnitSettings => this.documentContext != null ? this.documentContext.UnitSettings.Current : new UnitSettings();

        /// <summary>
        /// Triggers recalculation of statistics on the next request.
        /// Use this method after a feature change.
        /// </summary>
        public void InvalidateData()
        {
            // Clearing the flag makes IsBusy true again and makes the next OnActivate recompute
            // the data.
            this.dataInitialized = false;
            this.dataSource.Clear();
            // IsBusy is derived from the flag and raises no change of its own, so the view is told
            // here.
            this.NotifyOfPropertyChange(nameof(this.IsBusy));
        }

        /// <inheritdoc/>
        void IInfoFlyoutViewModel.OnClose()
        {
            // Empty (nothing to cleanup)
        }

        /// <summary>
        /// Gets the histogram data for the feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>A sequence of bucket data View Models.</returns>
        /// <remarks>This method can be called from non-UI threads.</remarks>
        protected virtual IEnumerable<BucketDataViewModel> GetHistogramData(IFeature feature)
        {
            // An empty sequence lets a subclass fall back without returning null, so AddRange
            // always gets a sequence.
            return Enumerable.Empty<BucketDataViewModel>();
        }

        /// <summary>
        /// Update the current view models data.
        /// </summary>
        /// <remarks>Called when the view model is activated and not busy.</remarks>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Data is computed only on the first activation after creation or InvalidateData, and
            // later activations reuse the filled collection.
            if (!this.dataInitialized)
            {
                this.Update();
            }
        }

        /// <summary>
        /// Perform the calculation of the statistics data.
        /// </summary>
        private async void Update()
        {
            // The feature is copied into a local so the background lambda works on that value.
            IFeature featureForComputing = this.feature;
            await Task.Run(() =>
            {
                // Disposing the appender applies the collected changes to the bound collection, so
                // the clear and the additions reach the chart together.
                using (var appender = new BindableCollectionAppender<BucketDataViewModel>(this.dataSource))
                {
                    appender.Clear();
                    appender.AddRange(this.GetHistogramData(featureForComputing));
                }
            }).ConfigureAwait(true);

            // The flag is set only after the data is filled; if the computation throws, the flag
            // stays false and IsBusy stays true.
            this.dataInitialized = true;
            // Refresh raises change notification for all properties, IsBusy among them, so the
            // busy indicator goes away.
            this.Refresh();
        }
    }
}
