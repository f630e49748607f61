/*
 * Applies an edit to a cut/fill map by comparing the old and new values and recomputing only the
 * derived data the changes affect. Prepare rejects edits with missing or equal surfaces, a changed
 * surface, or invalid tolerances. Execute rebuilds the tolerance colour ramp and recalculates
 * tolerance results and contours through the mesh calculation service. It then recolours the mesh
 * and may rebuild the histogram, registering each recomputed property before the base Execute
 * runs.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    internal sealed class ModifyCutFillMapOperation : GenericModifiedTypeOperation<ICutFillMap>
    {
        public ModifyCutFillMapOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
        {
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.None;

        /// <summary>
        /// Returns false only when the modified property is Shape and true for every other
        /// property; Execute registers Shape itself after recolouring the mesh.
        /// </summary>
        internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            TypeMetadataProvider instance = TypeMetadataProvider.Instance;
            return (instance.GetProperty<ICutFillMap, IShape>(item => item.Shape) != modifiedProperty.Property);
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }
            bool optionsChanged = OldValue.CalculationOptions != NewValue.CalculationOptions;
            // AlmostEqual keeps tiny floating-point drift in the tolerances from triggering a ramp
            // rebuild and a full recalculation.
            bool flag = !MathPrecision.AlmostEqual(OldValue.MaxCutTolerance, NewValue.MaxCutTolerance) || !MathPrecision.AlmostEqual(OldValue.MaxFillTolerance, NewValue.MaxFillTolerance);
            bool flag2 = !MathPrecision.AlmostEqual(OldValue.MinContourLength, NewValue.MinContourLength);
            bool flag3 = !MathPrecision.AlmostEqual(OldValue.ContourDecimationTolerance, NewValue.ContourDecimationTolerance);
            bool rampsChanged = !Sequence.Equals<Alrinor.Sprout.Media.ColorMode, Alrinor.Sprout.Media.ColorRamp>(OldValue.ColorRamps, NewValue.ColorRamps);
            // Tracks colour-related edits: mode, distribution kind or any ramp entry.
            bool flag4 = (OldValue.ColorMode != NewValue.ColorMode) || (OldValue.ColorDistributionKind != NewValue.ColorDistributionKind) || rampsChanged;
            // The tolerance ramp depends on the tolerance values, so it is rebuilt when they
            // change, or when colour settings change while tolerance colouring is active.
            if (flag || ((NewValue.ColorMode == Alrinor.Sprout.Media.ColorMode.Tolerance) && flag4))
            {
                Alrinor.Sprout.Media.ColorRamp colorRamp = null;
                // Only a tolerance ramp with exactly three stops is rebuilt; any other shape is
                // left as is, and rampsChanged keeps its earlier value.
                if ((NewValue.ColorRamps != null) && NewValue.ColorRamps.TryGetValue(Alrinor.Sprout.Media.ColorMode.Tolerance, out colorRamp) && (colorRamp != null) && (colorRamp.Count == 3))
                {
                    Alrinor.Sprout.Media.ColorRamp newRamp = new Alrinor.Sprout.Media.ColorRamp();
                    // Discrete example with fill -0.05 and cut 0.05: stops at -0.05, 0.05 minus
                    // epsilon, and 0.05. The middle colour therefore covers the whole in-tolerance
                    // band and the third starts exactly at the cut limit.
                    if (NewValue.ColorDistributionKind != Alrinor.Sprout.Media.ColorDistributionKind.Continuous)
                    {
                        newRamp.Add(Alrinor.Sprout.Media.ColorRampItem.FromColorAndPosition(colorRamp[0].Color, NewValue.MaxFillTolerance));
                        newRamp.Add(Alrinor.Sprout.Media.ColorRampItem.FromColorAndPosition(colorRamp[1].Color, NewValue.MaxCutTolerance - MathPrecision.EpsilonOf(NewValue.MaxCutTolerance)));
                        newRamp.Add(Alrinor.Sprout.Media.ColorRampItem.FromColorAndPosition(colorRamp[2].Color, NewValue.MaxCutTolerance));
                    }
                    else
                    {
                        // Continuous example with fill -0.05 and cut 0.05: stops at -0.05, 0 and
                        // 0.05. A tolerance of exactly 0 is shifted by its epsilon so it does not
                        // land on the middle stop at 0.
                        newRamp.Add(Alrinor.Sprout.Media.ColorRampItem.FromColorAndPosition(colorRamp[0].Color, (NewValue.MaxFillTolerance == 0.0) ? (NewValue.MaxFillTolerance - MathPrecision.EpsilonOf(NewValue.MaxFillTolerance)) : NewValue.MaxFillTolerance));
                        newRamp.Add(Alrinor.Sprout.Media.ColorRampItem.FromColorAndPosition(colorRamp[1].Color, 0.0));
                        newRamp.Add(Alrinor.Sprout.Media.ColorRampItem.FromColorAndPosition(colorRamp[2].Color, (NewValue.MaxCutTolerance == 0.0) ? (NewValue.MaxCutTolerance + MathPrecision.EpsilonOf(NewValue.MaxCutTolerance)) : NewValue.MaxCutTolerance));
                    }
                    // Writes into the new value's own dictionary and marks the ramps as changed,
                    // so the histogram is rebuilt further down.
                    NewValue.ColorRamps[Alrinor.Sprout.Media.ColorMode.Tolerance] = newRamp;
                    base.AddOrUpdateModifiedProperty<ICutFillMap, IDictionary<Alrinor.Sprout.Media.ColorMode, Alrinor.Sprout.Media.ColorRamp>>(item => item.ColorRamps, OldValue.ColorRamps, NewValue.ColorRamps);
                    rampsChanged = true;
                }
            }
            // Options, tolerances, minimum contour length and decimation tolerance all feed the
            // mesh calculation, so any change to them needs a recalculation.
            if (optionsChanged || flag || flag2 || flag3)
            {
                // Without the mesh calculation service the results cannot be refreshed, so the
                // operation fails rather than keep stale values.
                IMeshCalculation exportedValue = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
                if (exportedValue == null)
                {
                    throw new InvalidOperationException(NLS.GetString("OperationServiceUnavailable", "IMeshCalculation"));
                }
                // The target surface is resolved through the library surface cache; a name that is
                // not found aborts the operation.
                Surface librarySurface = QueryCache.LibrarySurfaces.Find(NewValue.TargetSurface);
                if (librarySurface == null)
                {
                    throw new InvalidOperationException(NLS.GetString("ReferenceToUnavailableSurface"));
                }
                if (flag)
                {
                    // Only the first fill contour and the first cut contour still sitting at the
                    // old tolerance level are moved to the new level; other contours keep their
                    // levels.
                    IContour local1 = NewValue.Contours.FirstOrDefault(c => (c.ContourKind == ContourKind.FillContour) && MathPrecision.AlmostEqual(c.Level, OldValue.MaxFillTolerance));
                    if (local1 != null)
                    {
                        local1.Level = NewValue.MaxFillTolerance;
                    }
                    IContour local2 = NewValue.Contours.FirstOrDefault(c => (c.ContourKind == ContourKind.CutContour) && MathPrecision.AlmostEqual(c.Level, OldValue.MaxCutTolerance));
                    if (local2 != null)
                    {
                        local2.Level = NewValue.MaxCutTolerance;
                    }
                }
                // The persisted settings are loaded only if one of the fallbacks below actually
                // needs a default.
                FastLazy<CutFillMapSettings> lazy = new FastLazy<CutFillMapSettings>(new Func<CutFillMapSettings>(operationUnit.LoadPersistenceSettings<CutFillMapSettings>));
                // A NaN or negative minimum contour length falls back to the persisted default.
                if (double.IsNaN(NewValue.MinContourLength) || (NewValue.MinContourLength < 0.0))
                {
                    NewValue.MinContourLength = lazy.Value.MinContourLength;
                }
                // The decimation tolerance also falls back to the default when it is NaN or
                // negative; zero and positive values are kept.
                if (!double.IsNaN(NewValue.ContourDecimationTolerance))
                {
                    if (NewValue.ContourDecimationTolerance < 0.0)
                    {
                        NewValue.ContourDecimationTolerance = lazy.Value.ContourDecimationTolerance;
                    }
                }
                else
                {
                    NewValue.ContourDecimationTolerance = lazy.Value.ContourDecimationTolerance;
                }
                // The calculation writes its results into NewValue, so each result is registered
                // as a modified property afterwards.
                exportedValue.UpdateCutFillMapTolerances(operationUnit.TransformationSetProvider, NewValue, librarySurface);
                base.AddOrUpdateModifiedProperty<ICutFillMap, double>(item => item.CutAreaByTolerance, OldValue.CutAreaByTolerance, NewValue.CutAreaByTolerance);
                base.AddOrUpdateModifiedProperty<ICutFillMap, double>(item => item.FillAreaByTolerance, OldValue.FillAreaByTolerance, NewValue.FillAreaByTolerance);
                base.AddOrUpdateModifiedProperty<ICutFillMap, double>(item => item.CutVolumeByTolerance, OldValue.CutVolumeByTolerance, NewValue.CutVolumeByTolerance);
                base.AddOrUpdateModifiedProperty<ICutFillMap, double>(item => item.FillVolumeByTolerance, OldValue.FillVolumeByTolerance, NewValue.FillVolumeByTolerance);
                base.AddOrUpdateModifiedProperty<ICutFillMap, double>(item => item.InToleranceRatio, OldValue.InToleranceRatio, NewValue.InToleranceRatio);
                base.AddOrUpdateModifiedProperty<ICutFillMap, List<IContour>>(item => item.Contours, OldValue.Contours, NewValue.Contours);
            }
            // The mesh is recoloured when colour settings change, or when tolerances change while
            // colouring by tolerance.
            if (flag4 || (flag && (NewValue.ColorMode == Alrinor.Sprout.Media.ColorMode.Tolerance)))
            {
                NewValue.UpdateMeshColors();
                base.AddOrUpdateModifiedProperty<ICutFillMap, IShape>(item => item.Shape, OldValue.Shape, NewValue.Shape);
                // A change to the distribution kind alone recolours the mesh but leaves the
                // histogram as it is; the histogram is rebuilt only for ramp or mode changes.
                if (rampsChanged || (OldValue.ColorMode != NewValue.ColorMode))
                {
                    NewValue.UpdateHistogram();
                    base.AddOrUpdateModifiedProperty<ICutFillMap, List<Bucket>>(item => item.Histogram, OldValue.Histogram, NewValue.Histogram);
                }
            }
            // The base Execute runs last, after every recomputed property has been added.
            base.Execute(operationUnit);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            if (string.IsNullOrEmpty(NewValue.FeatureId))
            {
                throw new InvalidOperationException(NLS.GetString("ModifyCutfillMapRequiredId"));
            }
            if (string.IsNullOrEmpty(NewValue.ReferenceSurface))
            {
                throw new InvalidOperationException(NLS.GetString("UpdateCutfillMapRequiredSurface"));
            }
            if (string.IsNullOrEmpty(NewValue.TargetSurface))
            {
                throw new InvalidOperationException(NLS.GetString("ModifyCutfillMapRequiredSurface"));
            }
            // A map cannot compare a surface with itself, so the reference and target surfaces
            // must differ.
            if (NewValue.ReferenceSurface == NewValue.TargetSurface)
            {
                throw new InvalidOperationException(NLS.GetString("UpdateCutfillMapHasReferenceSurface"));
            }
            // Both surfaces are fixed after creation; Execute depends on the target surface
            // staying the same.
            if (OldValue.TargetSurface != NewValue.TargetSurface)
            {
                throw new InvalidOperationException(NLS.GetString("ModifyCutfillMapCantChangeTargetSurface"));
            }
            if (OldValue.ReferenceSurface != NewValue.ReferenceSurface)
            {
                throw new InvalidOperationException(NLS.GetString("ModifyCutfillMapCantChangeReferenceSurface"));
            }
            // When the lowest bit of CalculationOptions is set, both tolerances must be numbers
            // and cut must exceed fill. For example, cut 0.1 with fill -0.1 passes, while equal
            // values or a NaN are rejected.
            if (((int)NewValue.CalculationOptions & 1) > 0)
            {
                if (double.IsNaN(NewValue.MaxCutTolerance) || double.IsNaN(NewValue.MaxFillTolerance) || (NewValue.MaxCutTolerance <= NewValue.MaxFillTolerance))
                {
                    throw new InvalidOperationException(NLS.GetString("ModifyCutfillMapInvalidTolerance"));
                }
            }
            // The base Prepare runs only after all cut/fill checks have passed.
            base.Prepare(operationUnit);
        }
    }
}
