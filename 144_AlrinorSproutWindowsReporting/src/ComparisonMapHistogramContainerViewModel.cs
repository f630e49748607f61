/*
 * Chart container view model for a comparison-map histogram. ComparisonMap takes the provider's
 * selected item when it is an IComparisonMap, otherwise the first IComparisonMap among all items,
 * or null if there is none. Legend data is cleared during the base load sequence, and a localized
 * title is set once the view is attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Reporting.Extensions;
using Alrinor.Sprout.Windows.Reporting.Templates;

namespace Alrinor.Sprout.Windows.Reporting
{
    public sealed class ComparisonMapHistogramContainerViewModel : ChartContainerViewModel
    {
        private readonly IEnumerable<BucketDataViewModel> _itemCollection;

        public IComparisonMap ComparisonMap
        {
            get
            {
                var comparisonMap = MetadataProvider.ResolveSelectedItem() as IComparisonMap;

                // Example: if the selected item is not a comparison map and the items are [A, B]
                // where only B is one, B is returned.
                return comparisonMap ??
                       MetadataProvider.ResolveItems().OfType<IComparisonMap>().FirstOrDefault();
            }
        }

        public IEnumerable<BucketDataViewModel> ItemsSource
        {
            get { return _itemCollection; }
        }

        protected override void InitializeLegendData()
        {
            base.InitializeLegendData();

            LegendData = null;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            Title = ReportingLocalization.ComparisonMapHistogramTitle;
        }
    }
}
