using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureKind = Alrinor.Sprout.Data.LandXml.V12.FeatureKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Collects control points of the feature's TPS traverse sub-features, keyed by name; a
        /// null feature yields an empty dictionary.
        /// </summary>
        private Dictionary<String, TechnicalPoint> GetTPSTraverseControlPoints(Feature feature)
        {
            var result = new Dictionary<String, TechnicalPoint>();

            if (feature != null)
            {
                // Find TPS Traverse Control Points with control points assigned
#if OTHER_DOMAIN_VERSION
                foreach (var pair in feature.Feature1.Where(f => f.featureKindSpecified && f.featureKind == FeatureKind.TPSTraverse).ToList()
                    .Select(GetControlPoint)
                    .Where(f => f.Some()))
                {
                    // TryAdd keeps the first control point for a key, so later duplicates are
                    // ignored rather than throwing.
                    result.TryAdd(pair.Key, pair.Value);
                }
#endif
            }

            return result;
        }

        private void ProcessObservationGroup(ObservationGroup observationGroup, ITPSInstrumentSetup tpsInstrumentSetup, TPSInstrumentDetail tpsInstrumentDetail)
        {
            // Marks where this group's own measurements start in Measurements, so the range added
            // below can be found later.
            var count = Measurements.Count;

            ProcessTPSInstrumentMeasurements(observationGroup.Items, tpsInstrumentSetup, tpsInstrumentDetail);

            // From the documentation
            //  The observation group associates multiple reduced observations to the same pair of directions or a single horizontal angle
            //  and slope distance. This allows the multiple observations to be explicitly associated as a group.

            // We need a list of the reduced observed only (group can contain co-ords etc also)
            var reducedObservationList = observationGroup.Items.OfType<ReducedObservation>().Where(o => o.meanHARdirectionSpecified && o.observedSlopeDistSpecified).ToList();

            // Shared across iterations as ref outputs; each observation only copies them when the
            // calculation succeeds and its own value is still NaN.
            double horizontalDistance = 0;
            double verticalDistance = 0;

            foreach (var observation in reducedObservationList)
            {
                // A missing prism height becomes a target height of zero.
#if OTHER_DOMAIN_VERSION
                var target = GetOrCreateTPSTarget(observation.targetSetupID, observation.prismHeightSpecified ? observation.prismHeight.ToDistance(HeightUnit) : 0, 0, GetOrCreateMeasuredTechnicalPoint(observation.MeasuredPoint));
#endif

                var setup = new TPSReducedMeasurement();
#if OTHER_DOMAIN_VERSION
                setup.RegisterPointsTable(tpsInstrumentDetail.TPSCorrection);
#endif
                setup.Source = tpsInstrumentSetup;
#if OTHER_DOMAIN_VERSION
                setup.Target = target;
#endif

                if (setup.Target != null)
                {
#if OTHER_DOMAIN_VERSION
                    setup.Target.Point.AddRole(PointRole.Target);
#endif
                }

                if (observation.meanHARdirectionSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    setup.Hz = observation.meanHARdirection.ToDirection(AngularUnit);
#endif
                }

                if (observation.zenithAngleSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    setup.Zenith = observation.zenithAngle.ToDirection(AngularUnit);
#endif
                }

                if (observation.observedSlopeDistSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    setup.SD = observation.observedSlopeDist.ToDistance(LinearUnit);
#endif
                }

                if (observation.dateSpecified)
                {
                    // The file's timestamp carries no zone, so it is taken as local time.
                    setup.DateTime = DateTime.SpecifyKind(observation.date, DateTimeKind.Local);

                    // Only the first dated observation stamps the target and its point; a MinValue
                    // timestamp means it has not been set yet.
#if OTHER_DOMAIN_VERSION
                    if (target != null && target.DateTime == DateTime.MinValue)
                    {
                        target.DateTime = setup.DateTime;

#if OTHER_DOMAIN_VERSION
                        if (target.Point != null && target.Point.DateTime == DateTime.MinValue)
                        {
                            ((ITechnicalPoint)target.Point).DateTime = setup.DateTime;
                        }
#endif
                    }
#endif
                }

                // A single observation takes over the measurements created for the group
                if (reducedObservationList.Count == 1)
                {
                    // Takes the measurements that ProcessTPSInstrumentMeasurements appended for
                    // this group, from the start index to the current end.
                    for (var i = count; i < Measurements.Count; i++)
                    {
#if OTHER_DOMAIN_VERSION
                        setup.Measurements.Add(Measurements[i]);
#endif
                    }
                }

                if (observation.horizDistanceSpecified)
                {
                    setup.HorizontalDistance = observation.horizDistance.ToDistance(LinearUnit);
                }

                if (observation.vertDistanceSpecified)
                {
                    // For height differences the stored value becomes instrument-relative: with a
                    // difference of 2.0, instrument height 1.5 and target height 1.2, it is 2.0 -
                    // 1.5 + 1.2 = 1.7. Here the target is dereferenced without a null check.
                    if (VerticalDistanceKind == VerticalDistanceKind.HeightDifference)
                    {
#if OTHER_DOMAIN_VERSION
                        ((TPSMeasurement)setup).VerticalDistance = observation.vertDistance.ToDistance(HeightUnit) - tpsInstrumentSetup.InstrumentHeight + target.TargetHeight;
#endif
                    }
                    else
                    {
                        setup.VerticalDistance = observation.vertDistance.ToDistance(HeightUnit);
                    }
                }

                // Derived distances never overwrite values read from the file; they only fill
                // values that are still NaN.
#if OTHER_DOMAIN_VERSION
                if (setup.CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
                {
                    if (!double.IsNaN(horizontalDistance) && double.IsNaN(setup.HorizontalDistance))
                    {
                        setup.HorizontalDistance = horizontalDistance;
                    }

                    if (!double.IsNaN(verticalDistance) && double.IsNaN(setup.VerticalDistance))
                    {
                        setup.VerticalDistance = verticalDistance;
                    }
                }
#endif

                if (observation.OffsetVals != null)
                {
                    // An offset object is created whenever the element exists, even if it gives no
                    // components.
                    setup.Offset = new Offset();

#if OTHER_DOMAIN_VERSION
                    if (observation.OffsetVals.rightSpecified)
                    {
                        setup.Offset.Right = observation.OffsetVals.right.ToDistance(LinearUnit);
                    }
#endif

#if OTHER_DOMAIN_VERSION
                    if (observation.OffsetVals.alongSpecified)
                    {
                        setup.Offset.Along = observation.OffsetVals.along.ToDistance(LinearUnit);
                    }
#endif

#if OTHER_DOMAIN_VERSION
                    if (observation.OffsetVals.upSpecified)
                    {
                        ((IOffset)setup.Offset).Up = observation.OffsetVals.up.ToDistance(LinearUnit);
                    }
#endif
                }

                // Added last, so the measurement is registered only after all of its fields are
                // set.
                Measurements.AddChecked(DataSource, setup);
            }
        }
    }
}
