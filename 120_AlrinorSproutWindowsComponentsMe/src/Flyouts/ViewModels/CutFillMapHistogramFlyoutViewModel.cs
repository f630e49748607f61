namespace Alrinor.Sprout.Windows.Components.Meshing.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// View model for <see cref="Views.CutFillMapHistogramFlyoutView"/>.
    /// </summary>
    public sealed class CutFillMapHistogramFlyoutViewModel : HistogramFlyoutViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CutFillMapHistogramFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">Document context.</param>
        /// <param name="cutFillMap">The parent cut and fill map.</param>
        /// <exception cref="ArgumentNullException">Cut and fill map is null.</exception>
        public CutFillMapHistogramFlyoutViewModel(IDocumentContext documentContext, ICutFillMap cutFillMap)
            : base(documentContext, cutFillMap)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<BucketDataViewModel> GetHistogramData(IFeature feature)
        {
            // Only a cut and fill map gives real buckets here; any other feature falls through to
            // the base's empty result.
            if (feature is ICutFillMap mesh)
            {
                 // Unlike the comparison map, this overload takes no document context, only the
                 // map and the current distance unit and precision.
                 return BucketDataViewModel.GetHistogramData(mesh, this.UnitSettings.DistanceUnit, this.UnitSettings.DistanceUnitPrecision);
            }

            return base.GetHistogramData(feature);
        }
    }
}
