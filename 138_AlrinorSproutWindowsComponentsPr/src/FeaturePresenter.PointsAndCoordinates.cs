using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Caliburn.Micro;
using NLog;
using Point3Comparer = Alrinor.Sprout.Geometry.Point3Comparer;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
  {
    static FeaturePresenter()
    {
#if OTHER_DOMAIN_VERSION
      Logger = ServiceProvider.Current.Resolve<Logger>();
#endif
    }

    private void RemovePoint(IPoint3 point, int index)
    {
      // Work on a clone: every rejected case below returns without calling Initialize, so the
      // feature keeps its current shape.
      var shape = featureViewModel.Shape.Clone();
      if (shape == null)
        return;

      var lineStrip = shape as LineSegmentStrip;
      if (lineStrip != null)
      {
        // Strips are rebuilt through their indexer at the given index, not by coordinate match, so
        // index must follow the strip's own point order.
        shape = lineStrip[index];
      }
      else
      {
        // Points within 1.0e-7 of the given point count as the same point.
        var point3Comparer = new Point3Comparer(1.0e-7);
        shape = shape.RemovePoint(point, point3Comparer);
      }

      if (shape == null)
      {
        Logger.Warn("Feature cannot be rebuilt after point removal.");
        return;
      }

      // Lines need at least 2 points and areas at least 3; otherwise only a warning is logged and
      // the feature stays unchanged.
      if (featureViewModel is ILine)
      {
#if OTHER_DOMAIN_VERSION
        if (shape is ICurve && shape.QueryPoints().Count() >= 2)
          featureViewModel.Initialize(shape);
        else
          Logger.Warn("Line cannot be rebuilt because it would have less than 2 points after point removal.");
#endif
      }
      else if (featureViewModel is IArea)
      {
#if OTHER_DOMAIN_VERSION
        if (shape is IFace && shape.QueryPoints().Count() >= 3)
          featureViewModel.Initialize(shape);
        else
          Logger.Warn("Area cannot be rebuilt because it would have less than 3 points after point removal.");
#endif
      }
      else
      {
        // Other feature kinds accept any non-null shape.
#if OTHER_DOMAIN_VERSION
        featureViewModel.Initialize(shape);
#endif
      }
    }

    private void UpdateCoordinateOrder(ProjectSettings settings)
    {
      // NEH puts easting before northing; every other order puts northing first.
#if OTHER_DOMAIN_VERSION
      if (settings.CoordinateSystem.CoordinateOrder == CoordinateOrder.NorthingEasting)
      {
        EnsurePropertyOrder(pointEastingProperty, pointNorthingProperty);
      }
      else
      {
        EnsurePropertyOrder(pointNorthingProperty, pointEastingProperty);
      }
#endif
    }

    private void RefreshImages()
    {
      LoadImages(featureViewModel);
    }

    private string GetCodeSummary()
    {
#if OTHER_DOMAIN_VERSION
      return featureViewModel?.GetCodeAttributeSummary();
#else
      return default;
#endif
    }

    private void UpdatePoints(Alrinor.Sprout.Dom.Windows.Features.FeatureEntityViewModel featureEntityViewModel)
    {
      // Clear before refilling so indices start at 0 and no stale points remain.
      featureEntityViewModel.Points.Clear();

      var result = featureEntityViewModel
        .QueryPoints()
        .Select((p, i) => IndexedPointViewModel.Create(this.DocumentContext, i, (Alrinor.Sprout.Dom.Features.IFeature)featureEntityViewModel, p));

      featureEntityViewModel.Points.AddRange(result);

      // Null when the feature has no points.
      featureEntityViewModel.CurrentPoint = featureEntityViewModel.Points.FirstOrDefault();
    }
  }
}
