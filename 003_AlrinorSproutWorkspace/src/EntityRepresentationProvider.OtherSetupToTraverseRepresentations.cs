/*
 * Builds the display representation of several surveying entities: a label, an image key and, for
 * some, a tooltip or description. Each result is wrapped in an EntityRepresentationCacheItem.
 * Label helpers start their StringIdSet at null and pass it by ref to AddDependency and
 * GetAbstractPointLabel, so any entity a label was read from ends up in EntityDependencies.
 * Representations whose label reads only the entity itself leave EntityDependencies unset. The
 * technical point label is the most involved: queryCache.TechnicalPointToMeasurement decides
 * between an in-transit, redundant, bracketed or plain label.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {

        /// <summary>
        /// Setup observations are labelled like measurements, so both the text and the dependency
        /// set come straight from GetMeasurementLabel.
        /// </summary>
        private string GetSetupObservationLabel(ITPSSetupObservation setupObservation,
            out StringIdSet dependencies) => GetMeasurementLabel(setupObservation, out dependencies);

        private EntityRepresentationCacheItem
            GetSetupObservationRepresentation(ITPSSetupObservation setupObservation)
        {
            // Arguments are evaluated left to right, so the out variable dependencies is assigned
            // by the label call before the initializer below stores it.
            EntityRepresentation r = new EntityRepresentation(
                GetSetupObservationLabel(setupObservation, out StringIdSet dependencies),
                GetImageKeyForTPSSetupObservation(setupObservation));

            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }

        private EntityRepresentationCacheItem GetSetupRepresentation(ISetup setup)
        {
            // The image key is the runtime type name of the setup rather than a dedicated
            // image-key helper, and a tooltip is passed as a third argument.
            var r = new EntityRepresentation(
                GetSetupLabel(setup, out StringIdSet dependencies),
                setup.GetType().Name,
                GetToolTipForSetup(setup));
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }

        /// <summary>
        /// The null-conditional chain yields null if the target instrument setup, its technical
        /// point or that point's abstract point is missing; no dependencies are gathered.
        /// </summary>
        private string GetStationEquationLabel(IStationEquation stationEquation)
        {
            return stationEquation.TargetInstrumentSetup?.TechnicalPoint?.AbstractPoint?.Name;
        }

        private EntityRepresentationCacheItem GetStationEquationRepresentation(IStationEquation stationEquation)
        {
            string label = GetStationEquationLabel(stationEquation);
            // A null or empty label falls back to the equation-without-end-point resource text,
            // and the cache item carries no dependencies.
            var r = new EntityRepresentation(
                string.IsNullOrEmpty(label) ? Resources.EquationWithoutEndPoint : label,
                stationEquation.GetType().Name);
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r
            };
        }

        private string GetStereoPairLabel(IStereoPair stereoPair,
            out StringIdSet dependencies)
        {
            // Assigned up front because the out parameter must be set on the branch that does not
            // call GetTechnicalPointLabel; a pair with no technical point therefore has no
            // dependencies.
            dependencies = null;
            return stereoPair.TechnicalPoint == null
                ? Resources.StereoPairWithoutRelatedPoint
                : GetTechnicalPointLabel(stereoPair.TechnicalPoint, out dependencies);
        }

        private EntityRepresentationCacheItem GetStereoPairRepresentation(IStereoPair stereoPair)
        {
            var r = new EntityRepresentation(GetStereoPairLabel(stereoPair, out StringIdSet dependencies),
                GetImageKeyForStereoPair(stereoPair));
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }

        /// <summary>
        /// The label is chosen by how many measurements queryCache maps to this point: one,
        /// several, or none. A missing abstract point is checked before any of these.
        /// </summary>
        private string GetTechnicalPointLabel(ITechnicalPoint technicalPoint,
            out StringIdSet dependencies)
        {
            dependencies = null;

            // A null point gives a null label and a null dependency set.
            if (technicalPoint == null) return null;

            // With no abstract point assigned, the label is the source abstract point's label
            // followed by the in-transit resource text, and the measurement lookup is skipped.
            if (technicalPoint.AbstractPoint == null)
            {
                var sb = new System.Text.StringBuilder(
                    GetAbstractPointLabel(technicalPoint.SourceAbstractPoint(), ref dependencies));
                sb.Append(Resources.AbstractPointInTransit);
                return sb.ToString();
            }

            // Exactly one measurement: the measurement itself becomes a dependency before its
            // source point is examined.
            if (queryCache.TechnicalPointToMeasurement[technicalPoint].Count == 1)
            {
                MeasurementEntity related = queryCache.TechnicalPointToMeasurement[technicalPoint].First();
                AddDependency(ref dependencies, related);

                if (related.SourceAbstractPoint() != null)
                {
                    AddDependency(ref dependencies, related.SourceAbstractPoint());
                    // If the measurement's source point differs from the point's own abstract
                    // point, the label combines the source label, the redundant-point hyphen and
                    // the point's DateTime. For example, a source labelled P1 gives P1, then the
                    // hyphen text, then the timestamp; both points are recorded as dependencies.
                    if (related.SourceAbstractPoint() != technicalPoint.AbstractPoint)
                    {
                        AddDependency(ref dependencies, technicalPoint.AbstractPoint);
                        return string.Concat(GetAbstractPointLabel(related.SourceAbstractPoint(), ref dependencies),
                            Resources.RedundantPointHyphen,
                            technicalPoint.DateTime);
                    }
                    // If the source and own abstract point are the same, the plain abstract point
                    // label is used. If the single measurement has no source point, execution
                    // falls through to the final return.
                    return GetAbstractPointLabel(technicalPoint.AbstractPoint, ref dependencies);

                }
            }
            else if (queryCache.TechnicalPointToMeasurement[technicalPoint].Count > 1)
            {
                // Several measurements: the label opens with the own abstract point label and the
                // bracket resource. Each measurement then appends its source point label, or the
                // own point label when it has no source, followed by the equate symbol. For
                // example, own point C with sources A and B yields C, brackets, A, equate, B,
                // equate, apostrophe. The last entry also keeps its equate symbol.
                var label = new System.Text.StringBuilder(
                    GetAbstractPointLabel(technicalPoint.AbstractPoint, ref dependencies));
                string appendText = Resources.AbstractPointBrackets;
                label.Append(appendText);
                foreach (MeasurementEntity ma in queryCache.TechnicalPointToMeasurement[technicalPoint])
                {
                    AddDependency(ref dependencies, ma);
                    if (ma.SourceAbstractPoint() != null)
                    {
                        AddDependency(ref dependencies, ma.SourceAbstractPoint());
                        label.Append(GetAbstractPointLabel(ma.SourceAbstractPoint(), ref dependencies));
                        label.Append(Resources.EquateSymbol);
                    }
                    else
                    {
                        AddDependency(ref dependencies, technicalPoint.AbstractPoint);
                        label.Append(GetAbstractPointLabel(technicalPoint.AbstractPoint, ref dependencies));
                        label.Append(Resources.EquateSymbol);
                    }
                }
                // Closes the bracketed list after the loop, so it is appended exactly once.
                label.Append(Resources.Apostrophe);
                return label.ToString();
            }

            // Reached when no measurement maps to the point, or when the single measurement has no
            // source point.
            return GetAbstractPointLabel(technicalPoint.AbstractPoint, ref dependencies);
        }

        private EntityRepresentationCacheItem GetTechnicalPointRepresentation(ITechnicalPoint technicalPoint)
        {
            var r = new EntityRepresentation(
                GetTechnicalPointLabel(technicalPoint, out StringIdSet dependencies),
                GetImageKeyForTechnicalPoint(technicalPoint),
                GetTechnicalPointDescription(technicalPoint));

            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }

        private EntityRepresentationCacheItem GetTimeSeriesPointResultRepresentation(
            ITimeSeriesPointResult timeSeriesPointResult)
        {
            // The abstract point name of the measured point is preferred. If any link in that
            // chain is missing or the name is empty, the formatted Created timestamp is used
            // instead.
            var r = new EntityRepresentation(
                string.IsNullOrEmpty(timeSeriesPointResult.MeasurementTechnicalPoint?.AbstractPoint?.Name)
                    ? DateTimeFormatter.DefaultInstance.ToString(timeSeriesPointResult.Created)
                    : timeSeriesPointResult.MeasurementTechnicalPoint.AbstractPoint.Name,
                Resources.TimeSeriesPoints);
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r
            };
        }

        private EntityRepresentationCacheItem GetTPSCorrectionRepresentation(ITPSCorrection tpsCorrection)
        {
            // A correction is labelled only by its creation time, formatted with the default
            // DateTimeFormatter; no dependencies are recorded.
            var r = new EntityRepresentation(
                DateTimeFormatter.DefaultInstance.ToString(tpsCorrection.Created),
                Resources.TPSCorrection);
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r
            };
        }

        private EntityRepresentationCacheItem GetTPSMeasureForesightTargetRepresentation(
            ITPSMeasureForesightTarget target)
        {
            // Only a label is given here, with no image key; the dependencies come from
            // GetForesightTargetLabel.
            var r = new EntityRepresentation(
                GetForesightTargetLabel(target, out StringIdSet dependencies));
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }

        private string GetTPSMeasurForesightApplicationLabel(
            ITPSMeasureForesightApplication tpsMeasureForesightApplication, out StringIdSet dependencies)
        {
            ITPSInstrumentSetup setup;
            ITechnicalPoint point;
            IAbstractPoint abstractPoint;

            dependencies = null;
            // Setup and technical point are added as dependencies even when null, and before the
            // label is built. Whatever AddDependency does with null therefore applies whenever
            // either is missing.
            setup = tpsMeasureForesightApplication.Setup();
            point = setup?.TechnicalPoint;
            abstractPoint = point?.AbstractPoint;
            AddDependency(ref dependencies, setup);
            AddDependency(ref dependencies, point);

            // Without an instrument title, the label is the abstract point label alone.
            if (string.IsNullOrEmpty(tpsMeasureForesightApplication.InstrumentTitle))
                return GetAbstractPointLabel(abstractPoint, ref dependencies);

            // The expression point?.AbstractPoint is the same value as abstractPoint above. With a
            // title, the label is that point label, the specifier separator and the title; for
            // example, the point label, then the separator, then the instrument title.
            return string.Concat(GetAbstractPointLabel(
                point != null ? point.AbstractPoint : null, ref dependencies),
                Resources.SpecifierSeperator,
                tpsMeasureForesightApplication.InstrumentTitle);
        }

        private EntityRepresentationCacheItem GetTPSMeasurForesightApplicationRepresentation(
            ITPSMeasureForesightApplication tpsMeasureForesightApplication)
        {
            var r = new EntityRepresentation(
                GetTPSMeasurForesightApplicationLabel(tpsMeasureForesightApplication,
                    out StringIdSet dependencies),
                GetImageKeyForTPSMeasureForesightApplication(tpsMeasureForesightApplication));
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }

        private string
            GetTransformationLabel(ITransformation transformation) => GetTransformationDescription(transformation);

        /// <summary>
        /// No dependency set is recorded, so this label is not tied to other entities even though
        /// it comes from GetTransformationDescription.
        /// </summary>
        private EntityRepresentationCacheItem GetTransformationRepresentation(ITransformation transformation) =>
            new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(
                    GetTransformationLabel(transformation),
                    GetImageKeyForTransformation())
            };

        /// <summary>
        /// The label is the set's Name as it stands, with no fallback for null or empty.
        /// </summary>
        private string GetTransformationSetLabel(ITransformationSet transformationSet) => transformationSet.Name;

        private EntityRepresentationCacheItem GetTransformationSetRepresentation(
            ITransformationSet transformationSet) => new EntityRepresentationCacheItem
            {
                EntityRepresentation =
            new EntityRepresentation(
                GetTransformationSetLabel(transformationSet), GetImageKeyForTransformationSet(transformationSet))
            };

        /// <summary>
        /// Likewise the traverse application's own Name, with no fallback text.
        /// </summary>
        private string GetTraverseApplicationLabel(ITPSTraverseApplication tpsTraverseApplication) =>
            tpsTraverseApplication.Name;

        private EntityRepresentationCacheItem
            GetTraverseApplicationRepresentation(ITPSTraverseApplication traverseApplication) =>
            new EntityRepresentationCacheItem
            {
                EntityRepresentation =
            new EntityRepresentation(
                GetTraverseApplicationLabel(traverseApplication),
                GetImageKeyForTraverseApplication(traverseApplication))
            };

        private string GetTraverseSetupLabel(ITPSTraverseSetup traverseSetup, out StringIdSet dependencies)
        {
            ITechnicalPoint technicalPoint;
            IAbstractPoint abstractPoint;
            ITPSInstrumentSetup instrumentSetup;
            string name;

            dependencies = null;
            // The technical point is read from the setup returned by Setup(); only the technical
            // point is null-checked here.
            technicalPoint = traverseSetup.Setup().TechnicalPoint;
            // Without a technical point, the traverse's own Name is returned, or the
            // without-related-point resource text if that is empty. No dependencies are recorded
            // on that path.
            if (technicalPoint != null)
            {
                abstractPoint = technicalPoint.AbstractPoint;
            }
            else
            {
                name = traverseSetup.Name;
                if (string.IsNullOrEmpty(name)) return Resources.TraverseWithoutRelatedPoint;
                return name;
            }

            AddDependency(ref dependencies, technicalPoint);

            instrumentSetup = traverseSetup.InstrumentSetup;
            // The instrument setup becomes a dependency only when present, unlike the foresight
            // label above, which adds its setup unconditionally.
            if (instrumentSetup != null) AddDependency(ref dependencies, instrumentSetup);

            return GetAbstractPointLabel(abstractPoint, ref dependencies);
        }

        private EntityRepresentationCacheItem GetTraverseSetupRepresentation(ITPSTraverseSetup traverseSetup)
        {
            // Pairs the traverse label and its dependencies with the traverse image key.
            var r = new EntityRepresentation(
                GetTraverseSetupLabel(traverseSetup, out StringIdSet dependencies),
                GetImageKeyForTraverseSetup(traverseSetup));
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = r,
                EntityDependencies = dependencies
            };
        }
    }
}
