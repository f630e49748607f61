using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CutFillMaps
{
    /// <summary>
    /// The grid view model implementation for the cut/fill map object.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.ViewModels.DomainItemViewModel{Alrinor.Sprout.Dom.Features.CutFillMap}" />
    internal sealed partial class CutFillMapGridViewModel : DomainItemViewModel<CutFillMap>
    {
        /// <summary>
        /// Represents a visual tolerance component.
        /// </summary>
        public sealed class ToleranceComponent
        {
            /// <summary>
            /// Gets or sets the tips text.
            /// </summary>
            public string ToolTip { get; set; }

            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            public double Value { get; set; }
        }

        private FastLazy<string> calculationOptions;
        private FastLazy<string> colorMode;
        private CutFillMap cutFillMap;
        private DateTime dateTime;
        private FastLazy<string> directionKind;
        private List<BucketDataViewModel> histogram;
        private bool isHistogramComputed;
        private FastLazy<string> referenceSurface;
        private FastLazy<string> targetSurface;
        private FastLazy<ExtendedCutFillMap> extendedCutFillMap;
        private double adjustedCutVolume;
        private double adjustedCutVolumeByTolerance;
        private double adjustedDifferenceVolume;
        private double adjustedDifferenceVolumeByTolerance;
        private double adjustedFillVolume;
        private double adjustedFillVolumeByTolerance;
        private double cutArea;
        private double cutAreaByTolerance;
        private double cutFactor;
        private double cutVolume;
        private double cutVolumeByTolerance;
        private double differenceArea;
        private double differenceAreaByTolerance;
        private double differenceVolume;
        private double differenceVolumeByTolerance;
        private double fillArea;
        private double fillAreaByTolerance;
        private double fillFactor;
        private double fillVolume;
        private double fillVolumeByTolerance;
        private double maxCutFill;
        private double maxCutTolerance;
        private double maxFillTolerance;
        private double minContourLength;
        private double minCutFill;
        private double outOfTolerance;
        private double withinTolerance;

        #region Histogram

        /// <summary>
        /// Height of a histogram in model units.
        /// </summary>
        private readonly double histogramHeight = 72d;

        #endregion

        #region Extended Cut Fill Map Properties

        /// <summary>
        /// Gets the adjusted cut volume.
        /// </summary>
        public double AdjustedCutVolume
        {
            get => adjustedCutVolume;
            private set
            {
                adjustedCutVolume = value;
            }
        }

        /// <summary>
        /// Gets the adjusted cut volume by tolerance.
        /// </summary>
        public double AdjustedCutVolumeByTolerance
        {
            get => adjustedCutVolumeByTolerance;
            private set
            {
                adjustedCutVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the adjusted difference volume.
        /// </summary>
        public double AdjustedDifferenceVolume
        {
            get => adjustedDifferenceVolume;
            private set
            {
                adjustedDifferenceVolume = value;
            }
        }

        /// <summary>
        /// Gets the adjusted different volume by tolerance.
        /// </summary>
        public double AdjustedDifferenceVolumeByTolerance
        {
            get => adjustedDifferenceVolumeByTolerance;
            private set
            {
                adjustedDifferenceVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the adjusted fill volume.
        /// </summary>
        public double AdjustedFillVolume
        {
            get => adjustedFillVolume;
            private set
            {
                adjustedFillVolume = value;
            }
        }

        /// <summary>
        /// Gets the adjusted fill volume by tolerance.
        /// </summary>
        public double AdjustedFillVolumeByTolerance
        {
            get => adjustedFillVolumeByTolerance;
            private set
            {
                adjustedFillVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the reference surface cut area in m²
        /// </summary>
        public double CutArea
        {
            get => cutArea;
            private set
            {
                cutArea = value;
            }
        }

        /// <summary>
        /// Gets the reference surface cut area by tolerance in m²
        /// </summary>
        public double CutAreaByTolerance
        {
            get => cutAreaByTolerance;
            private set
            {
                cutAreaByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the cut factor .
        /// </summary>
        public double CutFactor
        {
            get => cutFactor;
            private set
            {
                cutFactor = value;
            }
        }

        /// <summary>
        /// Gets the reference surface vut volume in m³
        /// </summary>
        public double CutVolume
        {
            get => cutVolume;
            private set
            {
                cutVolume = value;
            }
        }

        /// <summary>
        /// Gets the cut volume by tolerance.
        /// </summary>
        public double CutVolumeByTolerance
        {
            get => cutVolumeByTolerance;
            private set
            {
                cutVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the target surface difference area in m²
        /// </summary>
        public double DifferenceArea
        {
            get => differenceArea;
            private set
            {
                differenceArea = value;
            }
        }

        /// <summary>
        /// Gets the target surface difference area by tolerance in m²
        /// </summary>
        public double DifferenceAreaByTolerance
        {
            get => differenceAreaByTolerance;
            private set
            {
                differenceAreaByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the difference volume in m³
        /// </summary>
        public double DifferenceVolume
        {
            get => differenceVolume;
            private set
            {
                differenceVolume = value;
            }
        }

        /// <summary>
        /// Gets the difference volume by tolerance in m³
        /// </summary>
        public double DifferenceVolumeByTolerance
        {
            get => differenceVolumeByTolerance;
            private set
            {
                differenceVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the reference surface fill area in m²
        /// </summary>
        public double FillArea
        {
            get => fillArea;
            private set
            {
                fillArea = value;
            }
        }

        /// <summary>
        /// Gets the reference surface fill area by tolerance in m²
        /// </summary>
        public double FillAreaByTolerance
        {
            get => fillAreaByTolerance;
            private set
            {
                fillAreaByTolerance = value;
            }
        }

        /// <summary>
        /// Gets the fill factor
        /// </summary>
        public double FillFactor
        {
            get => fillFactor;
            private set
            {
                fillFactor = value;
            }
        }

        /// <summary>
        /// Gets the reference surface fill volume in m³

        /// </summary>
        public double FillVolume
        {
            get => fillVolume;
            private set
            {
                fillVolume = value;
            }
        }

        /// <summary>
        /// Gets the fill volume by tolerance.
        /// </summary>
        public double FillVolumeByTolerance
        {
            get => fillVolumeByTolerance;
            private set
            {
                fillVolumeByTolerance = value;
            }
        }

        #endregion

        #region Cut/Fill Map Properties

        /// <summary>
        /// Gets the calculation option used for cut/fill calculation.
        /// </summary>
        public string CalculationOptions => calculationOptions.Value;

        /// <summary>
        /// Gets the value representing the color mode of a cut/fill map.
        /// </summary>
        public string ColorMode => colorMode.Value;

        /// <summary>
        /// Gets the date of the creation of the cut/fill map
        /// </summary>
        public override DateTime DateTime => dateTime;

        /// <summary>
        /// Gets a string representation of the <see cref="DirectionKind"/> property.
        /// </summary>
        public string DirectionKind => directionKind.Value;

        /// <summary>
        /// Gets the filter name.
        /// </summary>
        public override string FilterName => base.FilterName + ReferenceSurface + TargetSurface;

        /// <summary>
        /// Gets the histogram.
        /// </summary>
        public IEnumerable<BucketDataViewModel> Histogram
        {
            get
            {
                //In lazy load pattern, only reload property when it's accessed
                if (!isHistogramComputed)
                {
                    // The flag is set before any work starts, so repeated reads of the property
                    // start at most one background computation per map. Reset clears it when a new
                    // map is set.
                    isHistogramComputed = true;

                    if (null == cutFillMap)
                    {
                        // Without a map there is nothing to compute, and the flag stays set until
                        // Reset runs.
                        return histogram;
                    }

                    // A histogram is built only when the map carries histogram data or raw
                    // cut/fill values. Otherwise the property stays null.
                    if (null != cutFillMap.Histogram || null != cutFillMap.CutFillValues)
                    {
                        // Calculate the histogram asynchronously and when completed, notify of property has changed
                        Task.Run(() =>
                        {
                            // Without a document context the default unit settings are used, so
                            // bucket labels still get a distance unit and precision.
                            var unitSettings = Context.DocumentContext?.UnitSettings.Current ?? new UnitSettings();
                            var data = BucketDataViewModel.GetHistogramData(cutFillMap,
                                    unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision)
                                .ToList();
                            if (data.Count == 0)
                            {
                                // If there are no buckets, the histogram stays null and no change
                                // notification is raised.
                                return;
                            }

                            // Max is only reached with at least one bucket, so it cannot run on an
                            // empty sequence here.
                            var maxValue = data.Select(d => d.Count).Max();
                            // Integer division of the tallest count by the histogram height gives
                            // the smallest count that still draws as roughly one model unit. For
                            // example, a tallest bucket of 1440 with a height of 72 gives 20, and
                            // a maximum below 72 gives 0.
                            var minVisibleCountValue = (int) (maxValue / HeightHistogram);

                            // Tag holds the drawn value, while Count keeps the real one. Any
                            // bucket at or below the threshold is raised to it, so a bucket of 5
                            // in the example above is drawn as 20 and small buckets stay visible
                            // next to a tall one.
                            data.ForEach(d => d.Tag = d.Count > minVisibleCountValue
                                ? d.Count
                                : minVisibleCountValue);

                            // A complete new list is assigned at once, so a reader gets either
                            // null or the finished list, never a partly filled one.
                            histogram = new List<BucketDataViewModel>(data);

                            // Tell the view to refresh
                            NotifyOfPropertyChange(() => Histogram);
                        });
                    }
                }

                // This returns null on the first read, because the computed list only arrives
                // later through the property change notification.
                return histogram;
            }
        }

        /// <summary>
        /// Gets the histogram height.
        /// </summary>
        public double HeightHistogram => histogramHeight;

        /// <summary>
        /// Gets the maximum cut/fill value.
        /// </summary>
        public double MaxCutFill
        {
            get => maxCutFill;
            private set
            {
                maxCutFill = value;
            }
        }

        /// <summary>
        /// Gets the maximum cut tolerance..
        /// </summary>
        public double MaxCutTolerance
        {
            get => maxCutTolerance;
            private set
            {
                maxCutTolerance = value;
            }
        }

        /// <summary>
        /// Gets the maximum fill tolerance.
        /// </summary>
        public double MaxFillTolerance
        {
            get => maxFillTolerance;
            private set
            {
                maxFillTolerance = value;
            }
        }

        /// <summary>
        /// Gets the minimum contour length.
        /// </summary>
        public double MinContourLength
        {
            get => minContourLength;
            private set
            {
                minContourLength = value;
            }
        }

        /// <summary>
        /// Gets the minimum cut/fill value.
        /// </summary>
        public double MinCutFill
        {
            get => minCutFill;
            private set
            {
                minCutFill = value;
            }
        }

        /// <summary>
        /// Gets the out of tolerance value.
        /// </summary>
        public double OutOfTolerance
        {
            get => outOfTolerance;
            private set
            {
                outOfTolerance = value;
            }
        }

        /// <summary>
        /// Gets the reference surface feature id.
        /// </summary>
        public string ReferenceSurface => referenceSurface.Value;

        /// <summary>
        /// Gets the target surface feature id.
        /// </summary>
        public string TargetSurface => targetSurface.Value;

        /// <summary>
        /// Gets a list of view models representing tolerance values.
        /// </summary>
        public List<ToleranceComponent> ToleranceComponents { get; } = new List<ToleranceComponent>();

        /// <summary>
        /// Gets the value withhin tolerance
        /// </summary>
        public double WithinTolerance
        {
            get => withinTolerance;
            private set
            {
                withinTolerance = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the view model with new cut/fill map data.
        /// </summary>
        /// <param name="newCutFillMap">The new <see cref="CutFillMap"/> object.</param>
        /// <param name="entityRepresentation">
        /// The source representation.
        /// In general, entities should not be created for source representation other than "Working".
        /// However, cut fill maps currently are the one case where entities are sometimes created from the "Visualization" representation.
        /// </param>
        public void UpdateCutFillMap(CutFillMap newCutFillMap, EntityRepresentation entityRepresentation)
        {
            // A null map is rejected here, while SetCutFillMap itself accepts null and only resets
            // the values.
            if (null == newCutFillMap)
            {
                throw new ArgumentNullException(Resources.Exception_CutFillMap_CannotBeNullMessage);
            }

            // The base replacement calls OnReplaceDomainObject, which reloads all values from the
            // new map.
            ReplaceDomainObject(newCutFillMap, entityRepresentation);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when underlying cut/fill map view model has been replaced.
        /// </summary>
        /// <param name="oldObject">The old cut/fill map view model that needs to be replaced.</param>
        /// <param name="newObject">The new cut/fill map view model that will replace <paramref name="oldObject"/>.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The new map is applied before the base handling runs, so this view model's values
            // are already updated by then.
            SetCutFillMap((CutFillMap)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the surface feature id.
        /// </summary>
        /// <param name="entityId">The entity-id.</param>
        /// <returns>The id.</returns>
        private string GetSurfaceFeatureId(string entityId)
        {
            // A missing entity id gives an empty string without querying the cache.
            if (string.IsNullOrEmpty(entityId))
            {
                return string.Empty;
            }

            // A surface that is not found in the library cache also gives an empty string, so
            // ReferenceSurface and TargetSurface are never null.
            var reference = Context.QueryCache.LibrarySurfaces.Find(entityId);

            if (null != reference)
            {
                return reference.FeatureId;
            }

            return string.Empty;
        }

        /// <summary>
        /// Resets state if no domain object.
        /// </summary>
        private void Reset()
        {
            Name = string.Empty;
            dateTime = DateTime.MinValue;
            targetSurface = FastLazy.Empty;
            MaxCutFill = double.NaN;
            AdjustedCutVolume = double.NaN;
            // The cut and fill factors reset to 1 rather than NaN, so the neutral factor is shown
            // when there is no map.
            FillFactor = 1;
            ToleranceComponents.Clear();
            referenceSurface = FastLazy.Empty;
            directionKind = FastLazy.Dash;
            WithinTolerance = double.NaN;
            OutOfTolerance = double.NaN;
            CutFactor = 1;
            FillArea = double.NaN;
            DifferenceArea = double.NaN;
            MinContourLength = double.NaN;
            CutArea = double.NaN;
            FillVolume = double.NaN;
            AdjustedCutVolumeByTolerance = double.NaN;
            AdjustedDifferenceVolumeByTolerance = double.NaN;
            FillAreaByTolerance = double.NaN;
            DifferenceVolume = double.NaN;
            DifferenceVolumeByTolerance = double.NaN;
            CutAreaByTolerance = double.NaN;
            AdjustedFillVolumeByTolerance = double.NaN;
            DifferenceAreaByTolerance = double.NaN;
            FillVolumeByTolerance = double.NaN;
            // Clearing the flag and the list makes the next read of Histogram compute the
            // histogram again for the new map.
            isHistogramComputed = false;
            histogram = null;
            calculationOptions = FastLazy.Dash;
            CutVolumeByTolerance = double.NaN;
            extendedCutFillMap = null;
            CutVolume = double.NaN;
            MinCutFill = double.NaN;
            MaxCutTolerance = double.NaN;
            MaxFillTolerance = double.NaN;
            AdjustedFillVolume = double.NaN;
            AdjustedDifferenceVolume = double.NaN;
        }

        /// <summary>
        /// Sets the cut/fill map.
        /// </summary>
        /// <param name="newCutFillMap">The new cut/fill map</param>
        private void SetCutFillMap(CutFillMap newCutFillMap)
        {
            cutFillMap = newCutFillMap;
            // Reset runs before the null check, so a null map leaves every value at its
            // placeholder: NaN, an empty string or a dash.
            Reset();

            if (null == cutFillMap)
            {
                return;
            }

            Name = cutFillMap.FeatureId;
            dateTime = cutFillMap.DateTime;

            // The extended map is lazy, but the first Value read below creates it whenever a map
            // is present. This needs Context.DocumentContext to be non-null at that point.
            extendedCutFillMap = new FastLazy<ExtendedCutFillMap>(() =>
                new ExtendedCutFillMap(cutFillMap, Context.DocumentContext.Perspective));

            // The surface lookups are deferred until the properties are first read, because each
            // one queries the cache.
            referenceSurface = new FastLazy<string>(() => GetSurfaceFeatureId(cutFillMap.ReferenceSurface));
            targetSurface = new FastLazy<string>(() => GetSurfaceFeatureId(cutFillMap.TargetSurface));

            // An Unknown direction is shown as a dash rather than as its translated enum name.
            directionKind = new FastLazy<string>(() => cutFillMap.DirectionKind != CutFillMapDirectionKind.Unknown ?
                       EnumTranslationProvider.GetTranslation(cutFillMap.DirectionKind) : Resources.Grid_Dash);

            colorMode = new FastLazy<string>(() => EnumTranslationProvider.GetTranslation(cutFillMap.ColorMode));
            CutFactor = extendedCutFillMap.Value.CutFactor;
            FillFactor = extendedCutFillMap.Value.FillFactor;
            MinCutFill = cutFillMap.MinCutFillValue;
            MaxCutFill = cutFillMap.MaxCutFillValue;
            CutVolume = extendedCutFillMap.Value.CutVolume;
            FillVolume = extendedCutFillMap.Value.FillVolume;
            DifferenceVolume = cutFillMap.DifferenceVolume();
            AdjustedCutVolume = extendedCutFillMap.Value.AdjustedCutVolume;
            AdjustedFillVolume = extendedCutFillMap.Value.AdjustedFillVolume;
            AdjustedDifferenceVolume = cutFillMap.AdjustedDifferenceVolume();
            CutArea = extendedCutFillMap.Value.CutArea;
            FillArea = extendedCutFillMap.Value.FillArea;
            DifferenceArea = cutFillMap.DifferenceArea();
            // HeightDifference takes its text from the domain resources, and every other option
            // goes through the enum translation.
            calculationOptions = new FastLazy<string>(() =>
                cutFillMap.CalculationOptions != CutFillMapCalculationOptions.Difference ? 
                EnumTranslationProvider.GetTranslation(cutFillMap.CalculationOptions) : Alrinor.Sprout.Dom.Properties.Resources.CutFillMapCalculationOptions_HeightDifference);

            // Tolerance figures are filled in only when the Tolerance flag is set among the
            // calculation options. Otherwise they stay NaN and ToleranceComponents stays empty.
            if ((cutFillMap.CalculationOptions & CutFillMapCalculationOptions.Tolerance) == 0)
            {
                return;
            }

            MaxCutTolerance = cutFillMap.MaxCutTolerance;
            MaxFillTolerance = cutFillMap.MaxFillTolerance;
            MinContourLength = cutFillMap.MinContourLength;
            CutVolumeByTolerance = extendedCutFillMap.Value.CutVolumeByTolerance;
            FillVolumeByTolerance = extendedCutFillMap.Value.FillVolumeByTolerance;
            DifferenceVolumeByTolerance = cutFillMap.DifferenceVolumeByTolerance();
            CutAreaByTolerance = extendedCutFillMap.Value.CutAreaByTolerance;
            FillAreaByTolerance = extendedCutFillMap.Value.FillAreaByTolerance;
            DifferenceAreaByTolerance = cutFillMap.DifferenceAreaByTolerance();
            // The ratio is turned into a percentage. A ratio of 0.8 gives 80 here and 20 for
            // OutOfTolerance, so the two always add up to 100.
            WithinTolerance = cutFillMap.InToleranceRatio * 100;
            OutOfTolerance = (1 - cutFillMap.InToleranceRatio) * 100;
            AdjustedCutVolumeByTolerance = extendedCutFillMap.Value.AdjustedCutVolumeByTolerance;
            AdjustedFillVolumeByTolerance = extendedCutFillMap.Value.AdjustedFillVolumeByTolerance;
            AdjustedDifferenceVolumeByTolerance = cutFillMap.AdjustedDifferenceVolumeByTolerance();

            // Out-of-tolerance is added first and within-tolerance second, so the view receives
            // the entries in that order. Each tooltip shows one decimal place, for example "20.0
            // %".
            ToleranceComponents.Add(new ToleranceComponent
            {
                Value = OutOfTolerance,
                ToolTip = FastConvert.ToString(OutOfTolerance, 1) + " " + Resources.Grid_Percentage,
            });

            ToleranceComponents.Add(new ToleranceComponent
            {
                Value = WithinTolerance,
                ToolTip = FastConvert.ToString(WithinTolerance,1) + " " + Resources.Grid_Percentage,
            });
        }

        #endregion
    }
}
