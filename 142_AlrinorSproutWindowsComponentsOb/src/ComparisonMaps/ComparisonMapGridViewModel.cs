/*
 * Shows a comparison map's measurements as bindable values for an inspector grid. Replacing the
 * domain object calls SetComparisonMap, which first resets the displayed values to NaN or
 * placeholder text. It then fills volumes and areas at once and wraps labels and counts in lazy
 * values that share one ExtendedComparisonMap built from the map and the document perspective.
 * Tolerance-based values, the in/out percentages and the tolerance bar segments are filled only
 * when the map's calculation options include the Tolerance flag. The histogram is built on a
 * background task the first time it is read, and the view is told through a property change
 * notification.
 */
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ComparisonMaps
{
  internal sealed partial class ComparisonMapGridViewModel : DomainItemViewModel<ComparisonMap>
  {
    #region Fields

    private FastLazy<string> calculationOptions;
    private FastLazy<string> colorMode;
    private ComparisonMap comparisonMap;
    private DateTime dateTime;
    private FastLazy<string> directionKind;
    /// <summary>
    /// Shared source for the lazy reference, target, count and plane-height values; it is rebuilt
    /// for each map and needs Context.DocumentContext when first evaluated.
    /// </summary>
    private FastLazy<ExtendedComparisonMap> extendedComparisonMap;
    private List<BucketDataViewModel> histogram;
    private FastLazy<double> horizontalPlaneHeight;
    /// <summary>
    /// Guards against starting the histogram task more than once per map; Reset clears it so the
    /// next read rebuilds the histogram for the new map.
    /// </summary>
    private bool isHistogramComputed;
    private FastLazy<long> measuredObjectsCount;
    private FastLazy<string> referenceFeatureId;
    private FastLazy<string> referenceFeatureType;
    private FastLazy<long> referenceObjectsCount;
    private FastLazy<string> targetFeatureId;
    private FastLazy<string> targetFeatureType;

    #endregion Fields

    #region Public Properties

    public string CalculationOptions => this.calculationOptions.Value;

    public string ColorMode => this.colorMode.Value;

    public double CutArea { get; private set; }

    public double CutArea3D { get; private set; }

    public double CutAreaByTolerance { get; private set; }

    public double CutAreaByTolerance3D { get; private set; }

    public double CutVolume { get; private set; }

    public double CutVolumeByTolerance { get; private set; }

    public override DateTime DateTime => this.dateTime;

    public double DifferenceArea { get; private set; }

    public double DifferenceArea3D { get; private set; }

    public double DifferenceAreaByTolerance { get; private set; }

    public double DifferenceAreaByTolerance3D { get; private set; }

    public double DifferenceVolume { get; private set; }

    public double DifferenceVolumeByTolerance { get; private set; }

    public string DirectionKind => this.directionKind.Value;

    public double FillArea { get; private set; }

    public double FillArea3D { get; private set; }

    public double FillAreaByTolerance { get; private set; }

    public double FillAreaByTolerance3D { get; private set; }

    public double FillVolume { get; private set; }

    public double FillVolumeByTolerance { get; private set; }

    /// <summary>
    /// Appends both feature ids so that filtering also matches on them; with a map set, reading
    /// them evaluates the shared extended map.
    /// </summary>
    public override string FilterName => base.FilterName + this.ReferenceFeatureId + this.TargetFeatureId;

    /// <summary>
    /// Fixed bar-area height, also used as the divisor that sets the smallest visible bar value in
    /// Histogram.
    /// </summary>
    public double HeightHistogram => 150;

    public List<BucketDataViewModel> Histogram
    {
      get
      {
        // The first read after a reset returns null, because the list is only filled later by the
        // task. The view then picks up the data when the change notification below arrives.
        if (!this.isHistogramComputed)
        {
          // The flag is set before the task starts, so reads made while the task runs do not queue
          // another one.
          this.isHistogramComputed = true;

          if (this.comparisonMap != null && 
              (this.comparisonMap.Histogram != null || this.comparisonMap.CutFillValues != null))
          {
            // Bucket data is computed off the calling thread, and the property change is raised
            // from that worker thread.
            Task.Run(() =>
            {
              // Without a document context, default unit settings supply the distance unit and
              // precision.
              var units =
                this.Context.DocumentContext?.UnitSettings.Current ?? new UnitSettings();

              var histogram = BucketDataViewModel.GetHistogramData(
                this.Context.DocumentContext, this.comparisonMap, units.DistanceUnit,
                units.DistanceUnitPrecision).ToList();

              // An empty result leaves the field null and raises no notification.
              if (histogram.Any())
              {
                // Minimum tag so that tiny buckets still draw a visible bar. For example, a
                // largest count of 3000 gives 3000 / 150 = 20, so a bucket of 5 is tagged 20 and a
                // bucket of 400 keeps 400. The int cast truncates, so a largest count under 150
                // gives 0, and every tag then equals its count.
                var visibleCountValue = (int)(histogram.Select(d => d.Count).Max() / this.HeightHistogram);

                histogram.ForEach(d => { d.Tag = d.Count > visibleCountValue ? d.Count : visibleCountValue; });

                this.histogram = new List<BucketDataViewModel>(histogram);

                this.NotifyOfPropertyChange(nameof(this.Histogram));
              }
            });
          }
        }

        return this.histogram;
      }
    }

    public double HorizontalPlaneHeight => this.horizontalPlaneHeight.Value;

    public double MaxCutFill { get; private set; }

    public double MaxCutTolerance { get; private set; }

    public double MaxFillTolerance { get; private set; }

    public long MeasuredObjectsCount => this.measuredObjectsCount.Value;

    public double MinContourLength { get; private set; }

    public double MinCutFill { get; private set; }

    public double OutOfTolerance { get; private set; }

    public string ReferenceFeatureId => this.referenceFeatureId.Value;

    public string ReferenceFeatureType => this.referenceFeatureType.Value;

    public long ReferenceObjectsCount => this.referenceObjectsCount.Value;

    public string TargetFeatureId => this.targetFeatureId.Value;

    public string TargetFeatureType => this.targetFeatureType.Value;

    public List<ToleranceComponent> ToleranceComponents { get; } = new List<ToleranceComponent>();

    public double WithinTolerance { get; private set; }

    #endregion Public Properties

    #region Public Methods and Operators

    public void UpdateComparisonMap(ComparisonMap newComparisonMap, EntityRepresentation entityRepresentation)
    {
      // A null map is rejected here; a cleared state is reached only through SetComparisonMap with
      // null, where it is handled.
      if (newComparisonMap == null) throw new ArgumentNullException(nameof(newComparisonMap));

      this.ReplaceDomainObject(newComparisonMap, entityRepresentation);
    }

    #endregion Public Methods and Operators

    #region Methods

    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
    {
      // The cast throws if the new object is not a ComparisonMap. The values are refreshed before
      // the base handling runs.
      this.SetComparisonMap((ComparisonMap)newObject);

      base.OnReplaceDomainObject(oldObject, newObject);
    }

    /// <summary>
    /// NaN marks a value as not applicable. Values that a given map never fills, such as the 3D
    /// areas of a one-direction map or all tolerance values in distance mode, stay NaN after
    /// SetComparisonMap.
    /// </summary>
    private void Reset()
    {
      this.CutArea = double.NaN;
      this.CutVolume = double.NaN;
      this.CutAreaByTolerance = double.NaN;
      this.CutVolumeByTolerance = double.NaN;
      this.FillArea = double.NaN;
      this.FillVolume = double.NaN;
      this.FillAreaByTolerance = double.NaN;
      this.FillVolumeByTolerance = double.NaN;
      this.DifferenceArea = double.NaN;
      this.DifferenceVolume = double.NaN;
      this.DifferenceAreaByTolerance = double.NaN;
      this.DifferenceVolumeByTolerance = double.NaN;

      this.CutArea3D = double.NaN;
      this.FillArea3D = double.NaN;
      this.CutAreaByTolerance3D = double.NaN;
      this.DifferenceArea3D = double.NaN;
      this.DifferenceAreaByTolerance3D = double.NaN;
      this.FillAreaByTolerance3D = double.NaN;

      this.MaxFillTolerance = double.NaN;
      this.MaxCutTolerance = double.NaN;
      this.MinContourLength = double.NaN;
      this.MinCutFill = double.NaN;
      this.MaxCutFill = double.NaN;

      this.WithinTolerance = double.NaN;
      this.OutOfTolerance = double.NaN;

      this.Name = string.Empty;

      // These two have no placeholder; SetComparisonMap creates them again for each non-null map.
      this.extendedComparisonMap = null;
      this.horizontalPlaneHeight = null;

      // Text fields get a dash or empty placeholder and counts get 0, so bindings read something
      // while no map is set.
      this.directionKind = FastLazy.Dash;
      this.referenceFeatureId = FastLazy.Empty;
      this.referenceFeatureType = FastLazy.Empty;
      this.targetFeatureId = FastLazy.Empty;
      this.targetFeatureType = FastLazy.Empty;
      this.referenceObjectsCount = new FastLazy<long>(0);
      this.measuredObjectsCount = new FastLazy<long>(0);
      this.calculationOptions = FastLazy.Dash;

      this.isHistogramComputed = false;

      this.histogram = null;

      this.ToleranceComponents.Clear();

      this.dateTime = DateTime.MinValue;
    }

    private void SetComparisonMap(ComparisonMap newComparisonMap)
    {
      // Assigned before Reset, which leaves the map field alone, so the lazy delegates created
      // below capture the current map through this.
      this.comparisonMap = newComparisonMap;

      this.Reset();

      // A null map leaves only the reset placeholders.
      if (this.comparisonMap == null)
        return;

      this.Name = this.comparisonMap.FeatureId;

      this.dateTime = this.comparisonMap.DateTime;

      // Although it is lazy, this object is evaluated a few lines below when the volumes are read,
      // so it is effectively created during SetComparisonMap.
      this.extendedComparisonMap = new FastLazy<ExtendedComparisonMap>(
        () => new ExtendedComparisonMap(this.comparisonMap, this.Context.DocumentContext.Perspective));

      this.horizontalPlaneHeight = new FastLazy<double>(() => this.extendedComparisonMap.Value.HorizontalPlaneHeight);

      this.referenceFeatureType = new FastLazy<string>(() => this.extendedComparisonMap.Value.ReferenceType);

      this.targetFeatureType = new FastLazy<string>(() => this.extendedComparisonMap.Value.TargetType);

      this.referenceFeatureId = new FastLazy<string>(() => this.extendedComparisonMap.Value.ReferenceFeatureId);

      this.targetFeatureId = new FastLazy<string>(() => this.extendedComparisonMap.Value.TargetFeatureId);

      this.directionKind = new FastLazy<string>(() =>
        EnumTranslationProvider.GetFlagsTranslation(this.comparisonMap.DirectionKind()));

      this.colorMode = new FastLazy<string>(() =>
        EnumTranslationProvider.GetTranslation(this.comparisonMap.ColorMode));

      this.referenceObjectsCount = new FastLazy<long>(() => this.extendedComparisonMap.Value.ReferenceObjectsCount);

      this.measuredObjectsCount = new FastLazy<long>(() => this.extendedComparisonMap.Value.MeasuredObjectsCount);

      this.MinCutFill = this.comparisonMap.MinCutFillValue;
      this.MaxCutFill = this.comparisonMap.MaxCutFillValue;

      this.CutVolume = this.extendedComparisonMap.Value.CutVolume;
      this.FillVolume = this.extendedComparisonMap.Value.FillVolume;
      this.DifferenceVolume = this.comparisonMap.DifferenceVolume();

      // Bidirectional maps fill the 3D area properties and other direction kinds fill the plain
      // ones; the unused set stays NaN.
      if (this.comparisonMap.DirectionKind() == ComparisonMapDirectionKind.Bidirectional)
      {
        this.CutArea3D = this.extendedComparisonMap.Value.CutArea;
        this.FillArea3D = this.extendedComparisonMap.Value.FillArea;
        this.DifferenceArea3D = this.comparisonMap.DifferenceArea();
      }
      else
      {
        this.CutArea = this.extendedComparisonMap.Value.CutArea;
        this.FillArea = this.extendedComparisonMap.Value.FillArea;
        this.DifferenceArea = this.comparisonMap.DifferenceArea();
      }

      // The label uses equality, so the tolerance text appears only when Tolerance is the sole
      // option. The check below tests just the flag bit.
      this.calculationOptions = new FastLazy<string>(() =>
        this.comparisonMap.CalculationOptions == ComparisonMapCalculationOptions.Tolerance
          ? Resources.ComparisonMapCalculationOptions_Tolerance
          : Resources.ComparisonMapCalculationOptions_Distance);

      // Without the Tolerance flag, the method stops here, leaving every tolerance value NaN and
      // ToleranceComponents empty.
      if ((this.comparisonMap.CalculationOptions & ComparisonMapCalculationOptions.Tolerance) == 0)
        return;

      this.MaxCutTolerance = this.comparisonMap.MaxCutTolerance;
      this.MaxFillTolerance = this.comparisonMap.MaxFillTolerance;
      this.MinContourLength = this.comparisonMap.MinContourLength;

      this.CutVolumeByTolerance = this.extendedComparisonMap.Value.CutVolumeByTolerance;
      this.FillVolumeByTolerance = this.extendedComparisonMap.Value.FillVolumeByTolerance;
      this.DifferenceVolumeByTolerance = this.comparisonMap.DifferenceVolumeByTolerance();

      // Same split as for the distance areas: Bidirectional fills the 3D tolerance areas, and
      // other kinds fill the plain ones.
      if (this.comparisonMap.DirectionKind() == ComparisonMapDirectionKind.Bidirectional)
      {
        this.CutAreaByTolerance3D = this.extendedComparisonMap.Value.CutAreaByTolerance;
        this.FillAreaByTolerance3D = this.extendedComparisonMap.Value.FillAreaByTolerance;
        this.DifferenceAreaByTolerance3D = this.comparisonMap.DifferenceAreaByTolerance();
      }
      else
      {
        this.CutAreaByTolerance = this.extendedComparisonMap.Value.CutAreaByTolerance;
        this.FillAreaByTolerance = this.extendedComparisonMap.Value.FillAreaByTolerance;
        this.DifferenceAreaByTolerance = this.comparisonMap.DifferenceAreaByTolerance();
      }

      // Converts the ratio to percentages. For example, a ratio of 0.875 gives 87.5 within and
      // 12.5 out of tolerance, so the two always add up to 100.
      this.WithinTolerance = this.comparisonMap.InToleranceRatio * 100;
      this.OutOfTolerance = (1 - this.comparisonMap.InToleranceRatio) * 100;

      // The out-of-tolerance segment is added first, then the within segment, and the list order
      // sets the segment order. The tooltip has one decimal, for example "12.5%".
      this.ToleranceComponents.Add(new ToleranceComponent
      {
        Value = this.OutOfTolerance,
        ToolTip = FastConvert.ToString(this.OutOfTolerance, 1) + "%"
      });

      this.ToleranceComponents.Add(new ToleranceComponent
      {
        Value = this.WithinTolerance,
        ToolTip = FastConvert.ToString(this.WithinTolerance, 1) + "%"
      });
    }

    #endregion Methods

    #region Nested Types

    /// <summary>
    /// One segment of the tolerance bar: its percentage value and the formatted tooltip text.
    /// </summary>
    public sealed class ToleranceComponent
    {
      public string ToolTip { get; set; }

      public double Value { get; set; }
    }

    #endregion Nested Types
  }
}
