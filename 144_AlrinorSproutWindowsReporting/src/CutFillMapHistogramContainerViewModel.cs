/*
 * Chart container view model for a cut/fill map histogram. It clears legend data in the base load
 * sequence and sets a localized title when the view is attached, while CutFillMap finds the map to
 * chart through the metadata provider, preferring the selected item.
 */
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Reporting.Extensions;
using Alrinor.Sprout.Windows.Reporting.Templates;

namespace Alrinor.Sprout.Windows.Reporting
{
    public sealed class CutFillMapHistogramContainerViewModel : ChartContainerViewModel
    {
        private readonly IEnumerable<BucketDataViewModel> _items;

        public ICutFillMap CutFillMap
        {
            get
            {
                var cutFillMap = MetadataProvider.ResolveSelectedItem() as ICutFillMap;

                // Falls back to scanning all items in order and keeps the first ICutFillMap;
                // cutFillMap stays null when none matches, so the getter may return null.
                if (cutFillMap == null)
                {
                    foreach (var map in MetadataProvider.ResolveItems())
                    {
                        cutFillMap = map as ICutFillMap;

                        if (cutFillMap != null)
                        {
                            break;
                        }
                    }
                }

                return cutFillMap;
            }
        }

        public IEnumerable<BucketDataViewModel> ItemsSource
        {
            get { return _items; }
        }

        protected override void InitializeLegendData()
        {
            base.InitializeLegendData();

            // Runs from the base OnViewLoaded before LoadChart, leaving no legend entries for this
            // chart.
            LegendData = null;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            Title = ReportingLocalization.CutFillMapHistogramTitle;
        }
    }
}
