namespace Alrinor.Sprout.Windows.Components.Meshing.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// View model for the histogram flyout of a comparison map.
    /// </summary>
    public sealed class ComparisonMapHistogramFlyoutViewModel : HistogramFlyoutViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonMapHistogramFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">Document context.</param>
        /// <param name="comparisonMap">The parent comparison map.</param>
        /// <exception cref="ArgumentNullException">Comparison map is null.</exception>
        public ComparisonMapHistogramFlyoutViewModel(IDocumentContext documentContext, IComparisonMap comparisonMap)
            : base(documentContext, comparisonMap)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<BucketDataViewModel> GetHistogramData(IFeature feature)
        {
            // The base constructor takes any feature, so the type is checked here and the
            // comparison-specific data is produced only for a comparison map.
            if (feature is IComparisonMap comparisonMap)
            {
                // This may run on a worker thread, so the unit settings are read at compute time
                // and follow the document's current distance unit and precision.
                return BucketDataViewModel.GetHistogramData(this.DocumentContext, comparisonMap, this.UnitSettings.DistanceUnit, this.UnitSettings.DistanceUnitPrecision);
            }

            // For any other feature type the base returns an empty sequence, leaving the chart
            // empty and not failing.
            return base.GetHistogramData(feature);
        }
    }
}
