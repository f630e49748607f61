/*
 * Validates and applies an edit to a comparison map, recomputing only what the changed settings
 * affect. Prepare rejects an invalid new value before the base preparation runs. Execute compares
 * OldValue with NewValue and, as needed, rebuilds the cut/fill tolerance color ramp and reruns the
 * mesh calculation against surface, scan or technical-point targets. It then refreshes point-cloud
 * colors and the histogram. Each recomputed property is recorded through
 * AddOrUpdateModifiedProperty before base.Execute runs. PermitModifiedPropertyOperation reports
 * the Shape property as not permitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility;
using NLog;
using ExtContourKind = Alrinor.Sprout.Dom.Features.ContourKind;
using AlrinorColorRampItem = Alrinor.Sprout.Media.ColorRampItem;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Implements a IModifyOperation for <see cref="IComparisonMap"/> instances.
    /// </summary>
    [Serializable]
    sealed internal class ModifyComparisonMapOperation : GenericModifiedTypeOperation<IComparisonMap>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Instantiate an instance of the <see cref="ModifyComparisonMapOperation"/> class.
        /// </summary>
        /// <param name="modifiedType">The modified entity for operation.</param>
        /// <param name="context">The operation context.</param>
        public ModifyComparisonMapOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
        {
        }

        /// <summary>
        /// Always reports no live-update flags for this operation.
        /// </summary>
        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            var metaData = TypeMetadataProvider.Instance;

            // Builds the expression comparisonMap => comparisonMap.Shape, taking the property from
            // IFeature, so that the metadata provider can resolve it to its property descriptor.
            var comparisonMapExp = Expression.Parameter(typeof(IComparisonMap), "comparisonMap");
            var shapeExp = Expression.Lambda<Func<IComparisonMap, IShape>>(
                Expression.Property(comparisonMapExp, typeof(IFeature).GetProperty("Shape")), comparisonMapExp);
            var shapeProperty = metaData.GetProperty(shapeExp);

            // The check compares by reference, so it relies on the metadata provider returning the
            // same property instance that the modified property holds.
            return !ReferenceEquals(shapeProperty, modifiedProperty.Property);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            if (string.IsNullOrEmpty(((IFeature)NewValue).FeatureId))
                throw new InvalidOperationException("Specifying a ComparisonMap without a feature id is not allowed.");
            if (NewValue.References.Count == 0)
                throw new InvalidOperationException("Specifying a ComparisonMap without references is not allowed.");

            // Empty old references are ignored, and equality follows
            // ComparisonMapReferenceComparer rather than object identity.
            var references = new HashSet<IComparisonMapReference>(OldValue.References.Where(r => !r.IsEmpty()),
                ComparisonMapReferenceComparer.Instance);

            if (NewValue.Targets.Count == 0)
                throw new InvalidOperationException("Specifying a ComparisonMap without targets or with the same target and reference is not allowed.");
            // A target that the reference comparer treats as equal to any old reference is
            // rejected, so a map can never compare something with itself.
            if (NewValue.Targets.Any(t => references.Contains(t)))
                throw new InvalidOperationException("Specifying a ComparisonMap without targets or with the same target and reference is not allowed.");

            // Removing the new non-empty references should leave the set empty. For example, old
            // {A, B} with new {A, B} leaves nothing, while new {A, C} leaves B and fails below.
            references.RemoveRange(NewValue.References.Where(r => !r.IsEmpty()));

            // This count includes empty entries, unlike the set check, so both tests must pass for
            // the references to count as unchanged.
            if (OldValue.References.Count != NewValue.References.Count)
                throw new InvalidOperationException("Internal Error: References have been changed");
            if (references.Count != 0)
                throw new InvalidOperationException("Internal Error: References have been changed");

            // The tolerance rules apply only when the Tolerance flag bit is set in the calculation
            // options.
            if ((NewValue.CalculationOptions & ComparisonMapCalculationOptions.Tolerance) > 0)
            {
                if (double.IsNaN(NewValue.MaxCutTolerance))
                    throw new InvalidOperationException("Can not calculate contours for comparison map with infinite cut and fill tolerances.");
                if (double.IsNaN(NewValue.MaxFillTolerance))
                    throw new InvalidOperationException("Can not calculate contours for comparison map with infinite cut and fill tolerances.");
                // Cut must be strictly above fill. Cut 0.05 with fill -0.05 passes, while equal
                // values such as 0 and 0 throw.
                if (NewValue.MaxCutTolerance <= NewValue.MaxFillTolerance)
                    throw new InvalidOperationException("Can not calculate contours for comparison map with infinite cut and fill tolerances.");
            }
            // Base preparation runs only after every validation above has passed.
            base.Prepare(operationUnit);
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            var calculationOptionsChanged = OldValue.CalculationOptions != NewValue.CalculationOptions;
            // Doubles are compared with MathPrecision.AlmostEqual, so tiny floating-point drift
            // does not count as a change.
            var tolerancesChanged = !MathPrecision.AlmostEqual(OldValue.MaxCutTolerance, NewValue.MaxCutTolerance) ||
                !MathPrecision.AlmostEqual(OldValue.MaxFillTolerance, NewValue.MaxFillTolerance);
            var minContourLengthChanged = !MathPrecision.AlmostEqual(OldValue.MinContourLength, NewValue.MinContourLength);
            var contourDecimationToleranceChanged = !MathPrecision.AlmostEqual(OldValue.ContourDecimationTolerance, NewValue.ContourDecimationTolerance);
            var colorRampsChanged = !Sequence.Equals(OldValue.ColorRamps, NewValue.ColorRamps);
            var colorModeChanged = OldValue.ColorMode != NewValue.ColorMode ||
                OldValue.ColorDistributionKind != NewValue.ColorDistributionKind;
            var visualizationPropertiesChanged = colorModeChanged | colorRampsChanged;
            // This is true only when the new mode is CutFillMapTolerance and the mode,
            // distribution kind or ramps changed.
            var cutFillColorsChanged = NewValue.ColorMode == ColorMode.CutFillMapTolerance & visualizationPropertiesChanged;

            if (tolerancesChanged | cutFillColorsChanged)
            {
                ColorRamp newRamp = null;
                IDictionary<ColorMode, ColorRamp> colorRamps = NewValue.ColorRamps;
                // Only a three-item cut/fill ramp is rebuilt. A missing ramp or one with any other
                // count is left as it is.
                if (colorRamps != null && colorRamps.TryGetValue(ColorMode.CutFillMapTolerance, out newRamp) && newRamp != null && newRamp.Count == 3)
                {
                    ColorRamp tempRamp = new ColorRamp();
                    AlrinorColorRampItem colorRampItem = newRamp[0];
                    // The item colors are kept in order, and only their positions are replaced by
                    // tolerance-based values.
                    if (NewValue.ColorDistributionKind == ColorDistributionKind.Continuous)
                    {
                        // For a continuous ramp the positions are fill, 0 and cut. With fill -0.1
                        // and cut 0.1 they are -0.1, 0 and 0.1. A tolerance of exactly 0 is nudged
                        // by its epsilon so the end stop does not coincide with the middle stop at
                        // 0.
                        tempRamp.Add(AlrinorColorRampItem.FromColorAndPosition(colorRampItem.Color,
                            NewValue.MaxFillTolerance == 0 ? NewValue.MaxFillTolerance - MathPrecision.EpsilonOf(NewValue.MaxFillTolerance) : NewValue.MaxFillTolerance));
                        colorRampItem = newRamp[1];
                        tempRamp.Add(AlrinorColorRampItem.FromColorAndPosition(colorRampItem.Color, 0));
                        colorRampItem = newRamp[2];
                        tempRamp.Add(AlrinorColorRampItem.FromColorAndPosition(colorRampItem.Color,
                            NewValue.MaxCutTolerance == 0 ? NewValue.MaxCutTolerance + MathPrecision.EpsilonOf(NewValue.MaxCutTolerance) : NewValue.MaxCutTolerance));
                    }
                    else
                    {
                        // For a discrete ramp the positions are fill, just below cut, and cut.
                        // With fill -0.1 and cut 0.1 they are -0.1, 0.1 minus epsilon, and 0.1.
                        tempRamp.Add(AlrinorColorRampItem.FromColorAndPosition(colorRampItem.Color, NewValue.MaxFillTolerance));
                        colorRampItem = newRamp[1];
                        tempRamp.Add(AlrinorColorRampItem.FromColorAndPosition(colorRampItem.Color, NewValue.MaxCutTolerance - MathPrecision.EpsilonOf(NewValue.MaxCutTolerance)));
                        colorRampItem = newRamp[2];
                        tempRamp.Add(AlrinorColorRampItem.FromColorAndPosition(colorRampItem.Color, NewValue.MaxCutTolerance));
                    }
                    // The rebuilt ramp replaces the entry in NewValue's dictionary in place, and
                    // the change is then recorded as a ColorRamps modification.
                    NewValue.ColorRamps[ColorMode.CutFillMapTolerance] = tempRamp;
                    AddOrUpdateModifiedProperty<IComparisonMap, IDictionary<ColorMode, ColorRamp>>(
                        comparisonMap => comparisonMap.ColorRamps, OldValue.ColorRamps, NewValue.ColorRamps);
                    // Marking the ramps as changed makes the histogram update further down run
                    // even if the user did not edit the ramps.
                    colorRampsChanged = true;
                }
            }

            if (calculationOptionsChanged | tolerancesChanged | minContourLengthChanged | contourDecimationToleranceChanged)
            {
                // The mesh calculation service is resolved only when a recalculation is needed,
                // and its absence is treated as fatal.
                var calculation = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
                if (calculation == null)
                    throw new InvalidOperationException("Unable to execute comparison map calculation. MeshCalculation is not available");

                // The first surface target, if any, is used as the reference data. Otherwise the
                // scan and technical-point fallbacks below are tried.
                object referenceData = NewValue.GetTargets<ISurface>(QueryCache).FirstOrDefault();
                if (referenceData != null)
                {
                    if (tolerancesChanged)
                    {
                        // Only the first fill contour and the first cut contour whose level
                        // matched the old tolerance are moved to the new tolerance. This happens
                        // before the calculation runs.
                        var fillContour = NewValue.Contours.FirstOrDefault(c => c.ContourKind == ExtContourKind.FillContour &&
                            MathPrecision.AlmostEqual(c.Level, OldValue.MaxFillTolerance));
                        if (fillContour != null)
                            fillContour.Level = NewValue.MaxFillTolerance;

                        var cutContour = NewValue.Contours.FirstOrDefault(c => c.ContourKind == ExtContourKind.CutContour &&
                            MathPrecision.AlmostEqual(c.Level, OldValue.MaxCutTolerance));
                        if (cutContour != null)
                            cutContour.Level = NewValue.MaxCutTolerance;
                    }

                    // The persistence settings are loaded lazily, only when one of the two values
                    // below needs a default.
                    var settings = new FastLazy<CutFillMapSettings>(operationUnit.LoadPersistenceSettings<CutFillMapSettings>);

                    // A NaN or negative minimum contour length falls back to the stored default,
                    // and the decimation tolerance below follows the same rule.
                    if (double.IsNaN(NewValue.MinContourLength) || NewValue.MinContourLength < 0)
                        NewValue.MinContourLength = settings.Value.MinContourLength;

                    if (double.IsNaN(NewValue.ContourDecimationTolerance) || NewValue.ContourDecimationTolerance < 0)
                        NewValue.ContourDecimationTolerance = settings.Value.ContourDecimationTolerance;

                    calculation.UpdateComparisonMapTolerances((ICatalogOperationUnit)operationUnit, operationUnit.TransformationSetProvider, NewValue, referenceData);

                    // Areas, volumes and contours are recorded only on the surface path, because
                    // only that path reaches these lines.
                    AddOrUpdateModifiedProperty<IComparisonMap, double>(
                        comparisonMap => comparisonMap.CutAreaByTolerance, OldValue.CutAreaByTolerance, NewValue.CutAreaByTolerance);
                    AddOrUpdateModifiedProperty<IComparisonMap, double>(
                        comparisonMap => comparisonMap.FillAreaByTolerance, OldValue.FillAreaByTolerance, NewValue.FillAreaByTolerance);
                    AddOrUpdateModifiedProperty<IComparisonMap, double>(
                        comparisonMap => comparisonMap.CutVolumeByTolerance, OldValue.CutVolumeByTolerance, NewValue.CutVolumeByTolerance);
                    AddOrUpdateModifiedProperty<IComparisonMap, double>(
                        comparisonMap => comparisonMap.FillVolumeByTolerance, OldValue.FillVolumeByTolerance, NewValue.FillVolumeByTolerance);
                    AddOrUpdateModifiedProperty<IComparisonMap, List<IContour>>(
                        comparisonMap => comparisonMap.Contours, OldValue.Contours, NewValue.Contours);
                }
                else
                {
                    // Direct scan targets take precedence, and scans inside scan-group targets are
                    // used only when there are none.
                    var targets = NewValue.GetTargets<Scan>(QueryCache).ToList();
                    if (targets.Count == 0)
                        targets = NewValue.GetTargets<ScanGroup>(QueryCache).SelectMany(sg => sg.Scans).OfType<Scan>().ToList();

                    if (targets.Count > 0)
                    {
                        // Scans whose shape is not a PointCloud are dropped. The result is still a
                        // non-null list even if it ends up empty, so the calculation still runs.
                        referenceData = targets.Select(s => s.Shape).OfType<PointCloud>().Select(pc => pc.CurrentRevision).ToList();
                    }
                    else
                    {
                        // Technical points are used only when no scans were found.
                        var technicalPoints = NewValue.GetTargets<TechnicalPoint>(QueryCache).ToList();
                        if (technicalPoints.Count > 0)
                            referenceData = technicalPoints;
                    }

                    // With no surface, scan or technical-point target, no calculation is run and
                    // none of the results below are recorded.
                    if (referenceData != null)
                        calculation.UpdateComparisonMapTolerances((ICatalogOperationUnit)operationUnit, operationUnit.TransformationSetProvider, NewValue, referenceData);
                }

                // The tolerance ratio, in-tolerance count and standard deviation are recorded for
                // whichever kind of reference data was used.
                if (referenceData != null)
                {
                    AddOrUpdateModifiedProperty<IComparisonMap, double>(
                        comparisonMap => comparisonMap.InToleranceRatio, OldValue.InToleranceRatio, NewValue.InToleranceRatio);
                    AddOrUpdateModifiedProperty<IComparisonMap, int?>(
                        comparisonMap => comparisonMap.InTolerance, OldValue.InTolerance, NewValue.InTolerance);
                    AddOrUpdateModifiedProperty<IComparisonMap, double>(
                        comparisonMap => comparisonMap.StandardDeviationCutFillByTolerance, OldValue.StandardDeviationCutFillByTolerance,
                        NewValue.StandardDeviationCutFillByTolerance);
                }
            }

            // Colors are refreshed when the color mode, distribution kind or ramps changed, or
            // when the tolerances moved while the cut/fill tolerance mode is active.
            if (visualizationPropertiesChanged || (tolerancesChanged && NewValue.ColorMode == ColorMode.CutFillMapTolerance))
            {
                // Only a point-cloud shape has its color schema rewritten. Any other shape goes
                // straight to UpdateColors.
                var pointCloud = ((IFeature)NewValue).Shape as PointCloud;
                if (pointCloud != null)
                {
                    ((PointCloudColorSchema)pointCloud.ColorSchema).ColorMode =
                        (NewValue.ColorDistributionKind == ColorDistributionKind.Continuous) ? PointCloudColorMode.Intensity : PointCloudColorMode.Snr;

                    // The ramp for the current color mode, which may be the one rebuilt above, is
                    // copied into the schema as a position/color list.
                    ColorRamp colorRamp = null;
                    IDictionary<ColorMode, ColorRamp> colorRamps = NewValue.ColorRamps;
                    if (colorRamps != null && colorRamps.TryGetValue(NewValue.ColorMode, out colorRamp) && colorRamp != null)
                    {
                        ((PointCloudColorSchema)pointCloud.ColorSchema).SnrColorRamp = colorRamp
                            .Select(item => new PointCloudColorRampPosition { Position = item.Position, Color = item.Color })
                            .ToList();
                    }
                }

                // The shape is recorded as modified after the colors are updated, so the recorded
                // new value carries the refreshed colors.
                NewValue.UpdateColors();
                AddOrUpdateModifiedProperty<IComparisonMap, IShape>(
                    comparisonMap => comparisonMap.Shape, ((IFeature)OldValue).Shape, ((IFeature)NewValue).Shape);

                // The histogram depends on the ramp and the mode only. A change of distribution
                // kind on its own does not trigger this update.
                if (colorRampsChanged || OldValue.ColorMode != NewValue.ColorMode)
                {
                    // Shapes that contain a point cloud have their histogram computed by the mesh
                    // calculation service, while other shapes compute it locally.
                    if (((IFeature)NewValue).Shape is IContainsPointCloud)
                    {
                        var meshCalculation = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
                        if (meshCalculation == null)
                            throw new InvalidOperationException("Unable to execute comparison map calculation. MeshCalculation is not available");
                        meshCalculation.UpdateComparisonMapHistogram((ICatalogOperationUnit)operationUnit, operationUnit.TransformationSetProvider, NewValue);
                    }
                    else
                    {
                        NewValue.UpdateHistogram();
                    }

                    AddOrUpdateModifiedProperty<IComparisonMap, List<Bucket>>(
                        comparisonMap => comparisonMap.Histogram, OldValue.Histogram, NewValue.Histogram);
                }
            }

            // The base execution runs last, after every recomputed property has been added or
            // updated.
            base.Execute(operationUnit);
        }
    }
}
