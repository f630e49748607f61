/*
 * Exposes the feature tab's grids to the view. Each grid property returns, on every read, one of
 * the root container view models held by a feature tree builder, so the builder owns and fills the
 * trees and this class only forwards them. HasItems combines all nine roots to decide whether the
 * tab has anything to show.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    internal sealed partial class FeaturesTabViewModel : TabViewModelBase
    {
        /// <summary>
        /// Source of every grid root below; roots are read from it each time rather than cached
        /// here, so the properties reflect whatever roots the builder currently holds.
        /// </summary>
        private readonly FeatureTreeBuilder featureTreeBuilder;

        public RootContainerViewModel ComparisonMapsGrid
        {
            get { return featureTreeBuilder.ComparisonMapsRoot; }
        }

        public RootContainerViewModel CoordinateSystemsGrid
        {
            get { return featureTreeBuilder.CoordinateSystemsRoot; }
        }

        public RootContainerViewModel CutFillMapsGrid
        {
            get { return featureTreeBuilder.CutFillMapsRoot; }
        }

        public override bool HasItems
        {
            // True when any of the nine roots has items; the || chain stops at the first that
            // does, so with only points present the time-series and staked roots are checked first
            // and the rest skipped.
            get { return TimeSeriesPointGrid.HasItems || StakedPointsGrid.HasItems || PointsGrid.HasItems || ScansGrid.HasItems || SurfacesGrid.HasItems || CutFillMapsGrid.HasItems || CoordinateSystemsGrid.HasItems || LinesAndAreasGrid.HasItems || ComparisonMapsGrid.HasItems; }
        }

        public RootContainerViewModel LinesAndAreasGrid
        {
            get { return featureTreeBuilder.LineAndAreaRoot; }
        }

        public RootContainerViewModel PointsGrid
        {
            get { return featureTreeBuilder.PointRoot; }
        }

        public RootContainerViewModel ScansGrid
        {
            get { return featureTreeBuilder.ScanRoot; }
        }

        public RootContainerViewModel StakedPointsGrid
        {
            get { return featureTreeBuilder.StakedPointRoot; }
        }

        public RootContainerViewModel SurfacesGrid
        {
            get { return featureTreeBuilder.SurfacesRoot; }
        }

        public RootContainerViewModel TimeSeriesPointGrid
        {
            get { return featureTreeBuilder.TimeSeriesPointRoot; }
        }
    }
}
