using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// View model that support the display of histograms in Cut Fill Maps and all other similar components.
    /// </summary>
    public class BucketDataViewModel : PropertyChangedBase
    {
        #region Data members

        /// <summary>
        /// Backing store for the <see cref="Bucket"/> property.
        /// </summary>
        private readonly Bucket bucket;

        /// <summary>
        /// Backing store for the <see cref="IntermediateColor"/> property.
        /// </summary>
        private Color? intermediateColor;

        /// <summary>
        /// Backing store for the <see cref="LinearUnit"/> property.
        /// </summary>
        private LinearUnit linearUnit;

        /// <summary>
        /// Backing store for the <see cref="LinearUnitPrecision"/> property.
        /// </summary>
        private int linearUnitPrecision;

        /// <summary>
        /// Backing store for the <see cref="LowerBoundColor"/> property.
        /// </summary>
        private Color lowerBoundColor;

        /// <summary>
        /// Backing store for the <see cref="MaxCount"/> property.
        /// </summary>
        private int maxCount;

        /// <summary>
        /// Backing store for the <see cref="UpperBoundColor"/> property.
        /// </summary>
        private Color upperBoundColor;

        /// <summary>
        /// Backing store for the <see cref="Index"/> property.
        /// </summary>
        private int index;

        /// <summary>
        /// Backing store for the <see cref="Tag"/> property.
        /// </summary>
        private object tag;

        #endregion
        #region Public

        /// <summary>
        /// Creates a new instance of the <see cref="BucketDataViewModel"/> class that uses the specified
        /// bucket as data source.
        /// </summary>
        /// <param name="bucket"> Histogram bucket to display. May not be <c>null</c>. </param>
        /// <param name="linearUnit"> The value of the <see cref="LinearUnit"/> property. </param>
        /// <param name="linearUnitPrecision"> The value of the <see cref="LinearUnitPrecision"/> property. </param>
        /// <exception cref="ArgumentNullException"> 
        /// Thrown if the specified <paramref name="bucket"/> is <c>null</c>. 
        /// </exception>
        [DebuggerStepThrough]
        public BucketDataViewModel(Bucket bucket, LinearUnit linearUnit, int linearUnitPrecision)
        {
            // A bucket is required, because every bound, count and label property reads it without
            // a null check.
            if (bucket == null)
            {
                throw new ArgumentNullException("bucket");
            }

            this.bucket = bucket;
            this.linearUnit = linearUnit;
            this.linearUnitPrecision = linearUnitPrecision;
        }

        #region Properties

        /// <summary>
        /// Gets the number of values that belong to this bucket.
        /// </summary>
        public int Count
        {
            [DebuggerStepThrough]
            get { return this.bucket.Count; }
        }

        /// <summary>
        /// Gets or sets the index of this bucket in the <see cref="Histogram"/> collection.
        /// </summary>
        /// <value> The value of the <see cref="Index"/> property. May be less than or equal to
        /// zero. Default value is zero. </value>
        public int Index
        {
            [DebuggerStepThrough]
            get
            {
                return this.index;
            }

            [DebuggerStepThrough]
            set
            {
                // Index raises no change notification, so it should be set before the item is
                // bound.
                this.index = value;
            }
        }

        /// <summary>
        /// Gets an optional color that is used to fill the middle of an intermediate bucket of
        /// a histogram visualization. Newly created instances of this type do not have an
        /// intermediate color until a valid color has been set via this property. Setting the
        /// <see cref="IntermediateColor"/> property to <c>null</c> will destroy the intermediate
        /// color.
        /// </summary>
        public Color? IntermediateColor
        {
            get { return this.intermediateColor; }

            set
            {
                // Nullable.Equals treats two nulls as equal, so clearing an already empty colour
                // raises no notification.
                if (Nullable.Equals(value, this.intermediateColor))
                {
                    return;
                }

                this.intermediateColor = value;
                this.NotifyOfPropertyChange(() => this.IntermediateColor);
            }
        }

        /// <summary>
        /// Gets a human readable label that describes the range of the the <see cref="Bucket"/> property.
        /// </summary>
        public string Label
        {
            [DebuggerStepThrough]
            get
            {
                // An open lower bound (negative infinity) is shown as "< upper", so the infinite
                // value is never formatted.
                if (double.IsNegativeInfinity(bucket.LowerBound))
                {
                    return "< " + bucket.UpperBound.ToDistanceString(linearUnit, linearUnitPrecision, false) + " " +
                        Abbreviation.Get(linearUnit);
                }

                // An open upper bound (positive infinity) is shown as "≥ lower". If both bounds
                // are infinite, the lower-bound case applies first.
                if (double.IsPositiveInfinity(bucket.UpperBound))
                {
                    return "≥ " + bucket.LowerBound.ToDistanceString(linearUnit, linearUnitPrecision, false) + " " +
                        Abbreviation.Get(linearUnit);
                }

                // A finite range is shown as "lower — upper unit", for example "0.10 — 0.20 m".
                // Both values use the same unit and precision.
                return bucket.LowerBound.ToDistanceString(
                           this.linearUnit,
                           this.linearUnitPrecision,
                           false) + " — " + bucket.UpperBound.ToDistanceString(
                           this.linearUnit,
                           this.linearUnitPrecision,
                           false) + " " + Abbreviation.Get(this.linearUnit);
            }
        }

        /// <summary>
        /// Gets or sets a value that determines how distances are formatted in the <see cref="Label"/> property.
        /// Setting this property will raise the <see cref="BucketDataViewModel.Refresh()"/> method to update
        /// the values of all dependent properties.
        /// </summary>
        /// <value> The value of the <see cref="LinearUnit"/> property. </value>
        public LinearUnit LinearUnit
        {
            get
            {
                return this.linearUnit;
            }

            set
            {
                if (Equals(value, this.linearUnit))
                {
                    return;
                }

                this.linearUnit = value;
                // Refresh raises change notifications for all properties, because Label,
                // LowerBoundInUnit and UpperBoundInUnit all depend on the unit.
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets a value that determines how many decimal places of distances will appear in
        /// the <see cref="Label"/> property. Setting this property will raise the <see
        /// cref="BucketDataViewModel.Refresh()"/> method to update the values of all dependent
        /// properties.
        /// </summary>
        public int LinearUnitPrecision
        {
            get
            {
                return this.linearUnitPrecision;
            }

            set
            {
                if (Equals(value, this.linearUnitPrecision))
                {
                    return;
                }

                linearUnitPrecision = value;
                // Label depends on the precision, so all properties are refreshed.
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets the lower bound of the <see cref="Bucket"/> property.  
        /// </summary>
        public double LowerBound
        {
            [DebuggerStepThrough]
            get { return bucket.LowerBound; }
        }

        /// <summary>
        /// Gets or sets an arbitrary color that is used when coloring this bucket in a histogram.
        /// </summary>
        public Color LowerBoundColor
        {
            get { return this.lowerBoundColor; }

            set
            {
                if (Equals(value, this.lowerBoundColor))
                {
                    return;
                }

                this.lowerBoundColor = value;
                this.NotifyOfPropertyChange(() => this.LowerBoundColor);
            }
        }

        /// <summary>
        /// Gets the lower bound of the <see cref="Bucket"/> property as a distance in the unit specified
        /// by the <see cref="LinearUnit"/> property.  
        /// </summary>
        public double LowerBoundInUnit
        {
            [DebuggerStepThrough]
            get
            {
                // The lower bound is converted to the current LinearUnit each time it is read.
                // Infinite bounds are passed through to the conversion unchanged.
                return bucket.LowerBound.ToDistanceInUnit(this.linearUnit);
            }
        }

        /// <summary>
        /// Gets or sets a value that is used to scale the <see cref="Count"/> of this bucket to its <see
        /// cref="PercentageFromTotal"/> and back.
        /// </summary>
        /// <value> The value of the <see cref="MaxCount"/> property. </value>
        public int MaxCount
        {
            [DebuggerStepThrough]
            get
            {
                return maxCount;
            }

            [DebuggerStepThrough]
            set
            {
                if (value == maxCount)
                {
                    return;
                }

                maxCount = value;
                this.NotifyOfPropertyChange(() => this.MaxCount);
                // PercentageFromTotal depends on MaxCount, so its change is raised as well.
                // Otherwise bindings would keep showing the old percentage.
                this.NotifyOfPropertyChange(() => this.PercentageFromTotal);
            }
        }

        /// <summary>
        /// Gets <see cref="Count"/> as a percentage of <see cref="MaxCount"/>.
        /// </summary>
        public double PercentageFromTotal
        {
            // Count is divided by MaxCount as a double. A MaxCount of zero therefore gives
            // infinity or NaN rather than throwing. For example, a Count of 25 with a MaxCount of
            // 200 gives 12.5.
            [DebuggerStepThrough]
            get { return 100d * this.Count / this.maxCount; }
        }

        /// <summary>
        /// Gets a human readable representation of the <see cref="PercentageFromTotal"/> property.
        /// </summary>
        public string PercentageFromTotalLabel
        {
            [DebuggerStepThrough]
            get
            {
                // Any percentage below 0.1 is shown as "< 0.1%" instead of rounding to zero. Other
                // values are shown with two decimals, for example "12.50%".
                return this.PercentageFromTotal < 0.1 ? "< 0.1%" :
                          FastConvert.ToString(this.PercentageFromTotal, 2) + "%";
            }
        }

        /// <summary>
        /// Gets or sets a value attached to this bucket.
        /// </summary>
        /// <value> The value of the <see cref="Tag"/> property. Default value is <c>null</c>. </value> 
        public object Tag
        {
            [DebuggerStepThrough]
            get
            {
                return this.tag;
            }

            [DebuggerStepThrough]
            set
            {
                // Tag raises no change notification.
                this.tag = value;
            }
        }

        /// <summary>
        /// Gets the upper bound of the <see cref="Bucket"/> property.  
        /// </summary>
        public double UpperBound
        {
            [DebuggerStepThrough]
            get { return bucket.UpperBound; }
        }

        /// <summary>
        /// Gets or sets an arbitrary color that is used when coloring this bucket in a histogram.
        /// </summary>
        public Color UpperBoundColor
        {
            get { return this.upperBoundColor; }

            set
            {
                if (Equals(value, this.upperBoundColor))
                {
                    return;
                }

                this.upperBoundColor = value;
                this.NotifyOfPropertyChange(() => this.UpperBoundColor);
            }
        }

        /// <summary>
        /// Gets the upper bound of the <see cref="Bucket"/> property as a distance in the unit specified
        /// by the <see cref="LinearUnit"/> property.
        /// </summary>
        public double UpperBoundInUnit
        {
            [DebuggerStepThrough]
            get
            {
                // The upper bound is converted through the LinearUnit property on each read.
                return this.bucket.UpperBound.ToDistanceInUnit(LinearUnit);
            }
        }

        #endregion

        /// <summary>
        /// Generates a collection of view models for a histogram to use as the data source in various
        /// controls.
        /// </summary>
        /// <param name="cutFillMap">
        /// CutFillMap for which to build the view model.
        /// </param>
        /// <param name="linearUnit"> 
        /// Measurement system to use for formatting distances.
        /// </param>
        /// <param name="linearUnitPrecision"> 
        /// Number of decimal places to use for formatting distances.
        /// </param>
        /// <returns> A collection of buckets to be used as the data source for various controls. An empty
        /// collection if the specified <paramref name="cutFillMap"/> is <c>null</c>. </returns>
        [DebuggerStepThrough]
        public static IEnumerable<BucketDataViewModel> GetHistogramData(ICutFillMap cutFillMap, 
            LinearUnit linearUnit, int linearUnitPrecision)
        { 
            // A null map returns an empty sequence instead of throwing.
            if (cutFillMap == null)
            {
                return Enumerable.Empty<BucketDataViewModel>();
            }

            ColorRamp colorRamp;
            // A missing ramp dictionary, or no ramp for the current colour mode, leaves colorRamp
            // null. Every bucket is then coloured gray.
            if (cutFillMap.ColorRamps == null || !cutFillMap.ColorRamps.TryGetValue(cutFillMap.ColorMode, out colorRamp))
            {
                colorRamp = null;
            }

            // The stored histogram is rebuilt when it is missing, or when the map is a view model
            // whose colour ramps no longer match those of the object it wraps. In that case the
            // cached buckets may not reflect the edited ramps.
            var forceUpdate = cutFillMap.Histogram == null ||
                              (cutFillMap as CutFillMapViewModel != null &&
                               !Sequence.Equals<ColorMode, ColorRamp>(((CutFillMapViewModel)cutFillMap).ColorRamps, ((ICutFillMap)((CutFillMapViewModel)cutFillMap).OriginalObject).ColorRamps));

            // The total count is the number of cut/fill values, or zero when there are none. It is
            // passed on as MaxCount, so each bucket's percentage is relative to all values rather
            // than to the largest bucket.
            return GetHistogramData(forceUpdate ? Alrinor.Sprout.Dom.CutFillMapExtensions.Histogram(cutFillMap) : cutFillMap.Histogram, cutFillMap.CutFillValues?.Length ?? 0,
                cutFillMap.ColorMode, cutFillMap.ColorDistributionKind, colorRamp, linearUnit, linearUnitPrecision);
        }

        /// <summary>
        /// Generates a collection of view models for a histogram to use as the data source in various
        /// controls.
        /// </summary>
        /// <param name="documentContext"> Document context of the <paramref name="comparisonMap"/>. </param>
        /// <param name="comparisonMap"> Cut fill map for which to build the view model. </param>
        /// <param name="linearUnit"> Measurement system to use for formatting distances. </param>
        /// <param name="linearUnitPrecision"> Number of decimal places to use for formatting distances.
        /// </param>
        /// <returns> A collection of buckets to be used as the data source for various controls. An empty
        /// collection if the specified <paramref name="comparisonMap"/> is <c>null</c>. </returns>
        public static IEnumerable<BucketDataViewModel> GetHistogramData(IDocumentContext documentContext,
            IComparisonMap comparisonMap, LinearUnit linearUnit, int linearUnitPrecision)
        {
            // A null comparison map returns an empty sequence.
            if (comparisonMap == null)
            {
                return Enumerable.Empty<BucketDataViewModel>();
            }

            ColorRamp colorRamp;
            // A missing ramp dictionary, or no ramp for the current mode, leaves colorRamp null,
            // which makes every bucket gray.
            if (comparisonMap.ColorRamps == null || !comparisonMap.ColorRamps.TryGetValue(comparisonMap.ColorMode, out colorRamp))
            {
                colorRamp = null;
            }

            // The rebuild test is the same as for cut/fill maps: a missing histogram, or
            // view-model colour ramps that differ from those of the wrapped object.
            var forceUpdate = comparisonMap.Histogram == null ||
                              (comparisonMap as ComparisonMapViewModel != null &&
                               !Sequence.Equals<ColorMode, ColorRamp>(((ComparisonMapViewModel)comparisonMap).ColorRamps, ((IComparisonMap)((ComparisonMapViewModel)comparisonMap).OriginalObject).ColorRamps));

            IList<Bucket> histogram = null;
            var count = 0;
            if (forceUpdate)
            {
                // Point-cloud maps and TIN maps build their histograms differently. Only the
                // point-cloud path needs the document catalog and a mesh calculation service.
                var pointCloudRevision = comparisonMap.Shape as IPointCloudRevision;
                if (pointCloudRevision != null)
                {
                    // Advanced comparison map operating on point cloud data
                    if (documentContext?.Catalog != null)
                    {
                        var meshCalculation = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
                        if(meshCalculation != null)
                        {
                            // The histogram update runs inside a catalog read unit, and the result
                            // is read back from the map before the unit is disposed. If the
                            // catalog or the service is unavailable, histogram stays null and an
                            // empty collection is returned.
                            using (var operationUnit = documentContext.Catalog.BeginRead())
                            {
                                meshCalculation.UpdateComparisonMapHistogram(operationUnit,
                                    new Lazy<ITransformationSetProvider>(() => documentContext.Perspective.TransformationSetProvider),
                                    comparisonMap);
                                histogram = comparisonMap.Histogram;
                            }
                        }      
                    }

                    // The point count becomes the total even when no histogram could be built. The
                    // cast to int assumes the count fits.
                    count = (int)pointCloudRevision.PointCount;
                }
                else
                {
                    // Simple comparison map operating on TIN shape
                    histogram = ComparisonMapExtensions.Histogram(comparisonMap);
                    count = comparisonMap.CutFillValues?.Length ?? 0;
                }
            }
            else
            {
                histogram = comparisonMap.Histogram;
                // Without a rebuild, the cut/fill value count is preferred. The point-cloud point
                // count is used only when there are no cut/fill values, and zero when neither
                // exists.
                count = (int)(comparisonMap.CutFillValues?.Length ?? ((comparisonMap.Shape as IPointCloudRevision)?.PointCount ?? 0));
            }

            return GetHistogramData(histogram, 
                count,
                comparisonMap.ColorMode, comparisonMap.ColorDistributionKind, colorRamp, linearUnit, linearUnitPrecision);
        }

        #endregion

        #region Internal
        /// <summary>
        /// <see cref="GetHistogramData(ICutFillMap, LinearUnit, int)"/> and <see cref="GetHistogramData(IDocumentContext, IComparisonMap, LinearUnit, int)"/>
        /// delegating the work for convenience.
        /// </summary>
        internal static IEnumerable<BucketDataViewModel> GetHistogramData(IList<Bucket> histogram, int maxCount,
            ColorMode colorMode, ColorDistributionKind colorDistributionKind, ColorRamp colorRamp, LinearUnit linearUnit, int linearUnitPrecision)
        {
            var data = new List<BucketDataViewModel>();

            // A null histogram yields an empty list. The result is never null.
            if (histogram != null)
            {
                // Difference are minor and do not warrant creation of a third map type
                if (colorMode == ColorMode.HsvHue && histogram.Count == 3)
                {
                    data.Add(
                        new BucketDataViewModel(histogram[0], linearUnit, linearUnitPrecision)
                        {
                            LowerBoundColor = colorRamp == null || colorRamp.Count != 3
                                                  ? Color.Gray
                                                  : colorRamp[0].Color,
                            UpperBoundColor = colorRamp == null || colorRamp.Count != 3
                                                  ? Color.Gray
                                                  : colorRamp[0].Color,
                            Index = 0, MaxCount = maxCount
                        });

                    // With interpolated colours, the middle bucket runs from the first to the
                    // third ramp colour. With fixed colours, it uses the second ramp colour
                    // throughout.
                    var bucketDataViewModel = new BucketDataViewModel(histogram[1], linearUnit, linearUnitPrecision)
                    {
                        LowerBoundColor = colorRamp == null || colorRamp.Count != 3
                                                  ? Color.Gray
                                                  : colorDistributionKind == ColorDistributionKind.Interpolated
                                                        ? colorRamp[0].Color
                                                        : colorRamp[1].Color,
                        UpperBoundColor = colorRamp == null || colorRamp.Count != 3
                                                  ? Color.Gray
                                                  : colorDistributionKind == ColorDistributionKind.Interpolated
                                                        ? colorRamp[2].Color
                                                        : colorRamp[1].Color,
                        Index = 1, MaxCount = maxCount
                    };
                    // The intermediate colour is set only in the interpolated case with a
                    // three-stop ramp, so the middle fill passes through the second ramp colour.
                    // In all other cases it stays null.
                    if (colorDistributionKind == ColorDistributionKind.Interpolated && colorRamp != null && colorRamp.Count == 3)
                    {
                        bucketDataViewModel.IntermediateColor = colorRamp[1].Color;
                    }
                    data.Add(bucketDataViewModel);

                    data.Add(new BucketDataViewModel(histogram[2], linearUnit, linearUnitPrecision)
                    {
                        LowerBoundColor = colorRamp == null || colorRamp.Count != 3 ? Color.Gray : colorRamp[2].Color,
                        UpperBoundColor = colorRamp == null || colorRamp.Count != 3 ? Color.Gray : colorRamp[2].Color,
                        Index = 2,
                        MaxCount = maxCount
                    });
                }
                else if (colorDistributionKind == ColorDistributionKind.Interpolated)
                {
                    data.AddRange(
                        histogram.Select(
                            (bucket, i) =>
                            {
                                var item = new BucketDataViewModel(bucket, linearUnit, linearUnitPrecision)
                                {
                                    LowerBoundColor =
                                        colorRamp == null ? Color.Gray : ColorRamp.GetColor(colorRamp, 1d, 0d,
                                            colorDistributionKind, bucket.LowerBound,
                                            1d, 0d),
                                    UpperBoundColor =
                                        colorRamp == null ? Color.Gray : ColorRamp.GetColor(colorRamp, 1d, 0d,
                                            colorDistributionKind, bucket.UpperBound,
                                            1d, 0d)
                                };
                                // Index follows the bucket's position in the histogram, starting
                                // at zero.
                                item.Index = i;
                                item.MaxCount = maxCount;
                                return item;
                            }));
                }
                else
                {
                    // ColorDistributionKind.Fixed
                    data.AddRange(
                        histogram.Select(
                            (bucket, i) =>
                            {
                                // Fixed distribution colours the whole bucket with the colour at
                                // its midpoint. For example, bounds 0.2 and 0.6 are sampled at
                                // 0.4. The same colour is used for both bounds.
                                var color = colorRamp == null
                                    ? Color.Gray
                                    : ColorRamp.GetColor(colorRamp, 1d, 0d, colorDistributionKind,
                                        (bucket.LowerBound + bucket.UpperBound) / 2d, 1d, 0d);
                                var item = new BucketDataViewModel(bucket, linearUnit, linearUnitPrecision)
                                {
                                    LowerBoundColor = color,
                                    UpperBoundColor = color
                                };
                                // Index follows the histogram order, and MaxCount is the shared
                                // total, the same as in the interpolated branch.
                                item.Index = i;
                                item.MaxCount = maxCount;
                                return item;
                            }));
                }
            }

            // The list is fully built before it is returned, so the Select lambdas run only once
            // and do not run again on each enumeration.
            return data;
        }
        #endregion
    }
}
