using System;
using System.Collections;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using TPSSetupMethod = Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Turns the observations under one LandXML instrument setup into measurements, and sets
        /// the setup's orientation from the backsight, from resection or backsight observations, or
        /// from a measurement it builds when none of those apply.
        /// </summary>
        private void ProcessTPSInstrumentMeasurements(IList items, ITPSInstrumentSetup source,
            TPSInstrumentDetail tpsInstrumentDetail)
        {
            if (items == null)
            {
                throw new ArgumentNullException(@"items");
            }

            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            var setupObservationAdded = false;
            TechnicalPoint setupPoint = null;

            // Only the first Backsight element is used.
            var backsight = items.OfType<Backsight>().FirstOrDefault();
            if (backsight != null)
            {
                // A backsight azimuth makes this an eccentric station setup with the azimuth
                // entered directly.
                if (backsight.azimuthSpecified)
                {
                    if (source.SetupApplication == null)
                    {
                        source.SetupApplication = new TPSSetupApplication();
                    }

                    source.SetupApplication.SetupMethod = TPSSetupMethod.Eccentric_Station;
                    source.SetupApplication.UserEnteredAzimuth = backsight.azimuth.ToAngle(DirectionUnit);
                }

                var landXmlBacksightPoint = backsight.BacksightPoint;
                if (landXmlBacksightPoint != null)
                {
                    // FlexLine files may give the backsight point by name only, with no pntRef.
                    // Such a point is looked up among the points already imported and is never
                    // created, so setupPoint stays null when the name matches none.
                    if (IsFlexLineExport && string.IsNullOrEmpty(landXmlBacksightPoint.pntRef) &&
                        !string.IsNullOrEmpty(landXmlBacksightPoint.name))
                    {
#if OTHER_DOMAIN_VERSION
                        setupPoint = TechnicalPoints.Values.FirstOrDefault(p => p.Name == landXmlBacksightPoint.name);
#endif
                    }
                    else
                    {
#if OTHER_DOMAIN_VERSION
                        setupPoint = GetOrCreateMeasuredTechnicalPoint(landXmlBacksightPoint);
#endif
                    }
                }
            }

            var rawObservations = items.OfType<RawObservation>().ToList();
            // A resection observation with no face given counts as resection. When one exists, no
            // observation is treated as a backsight, and every resection observation orients the
            // setup.
            var resectionExists = rawObservations.Where(data => data.purpose == purposeType.resection)
                .Any(data => !data.directFaceSpecified);

            foreach (var observation in rawObservations)
            {
#if OTHER_DOMAIN_VERSION
                var target = GetOrCreateTPSTarget(observation.targetSetupID,
                    observation.targetHeightSpecified ? observation.targetHeight.ToDistance(HeightUnit) : 0.0,
                    0.0,
                    GetOrCreateMeasuredTechnicalPoint(observation.TargetPoint));
#endif

                var tpsMeasurement = new TPSInstrumentMeasurement();
#if OTHER_DOMAIN_VERSION
                tpsMeasurement.Calibration = tpsInstrumentDetail.Calibration;
#endif
                tpsMeasurement.Correction = tpsInstrumentDetail.TPSCorrection;
#if OTHER_DOMAIN_VERSION
                tpsMeasurement.InstrumentSetup = source;
#endif
#if OTHER_DOMAIN_VERSION
                tpsMeasurement.Target = target;
#endif

                // A target point whose role ranks below Averaged becomes Measured. Points at
                // Averaged or higher keep their role.
                if (tpsMeasurement.Target != null &&
                    tpsMeasurement.Target.TechnicalPoint.PointRole.IsLessThan(PointRole.Averaged))
                {
                    tpsMeasurement.Target.TechnicalPoint.PointRole = PointRole.Measured;
                }

                if (observation.horizAngleSpecified)
                    tpsMeasurement.HorizontalAngle = observation.horizAngle.ToAngle(AngularUnit);
                if (observation.zenithAngleSpecified)
                    tpsMeasurement.VerticalAngle = observation.zenithAngle.ToVerticalAngle(AngularUnit);
                if (observation.slopeDistanceSpecified)
                    tpsMeasurement.SlopeDistance = observation.slopeDistance.ToDistance(LinearUnit);

                if (observation.directFaceSpecified)
                {
                    tpsMeasurement.FaceKind = observation.directFace
                                                  ? FaceKind.Face_1
                                                  : FaceKind.Face_2;
                }

                // The first timestamped observation of a target sets the date of both the target
                // and its point, if those are still DateTime.MinValue. Later observations do not
                // overwrite it.
                if (observation.timeStampSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    tpsMeasurement.DateTime = observation.timeStamp.ToUniversalDateTimeKind(DateTimeKind.Local);
#endif

#if OTHER_DOMAIN_VERSION
                    if (target != null && target.DateTime == DateTime.MinValue)
                    {
                        target.DateTime = tpsMeasurement.DateTime;

                        if (target.TechnicalPoint != null && target.TechnicalPoint.DateTime == DateTime.MinValue)
                        {
                            target.TechnicalPoint.DateTime = tpsMeasurement.DateTime;
                        }
                    }
#endif
                }

#if OTHER_DOMAIN_VERSION
                if (observation.Feature != null)
                {
                    ProcessObservationInfoCodes(tpsMeasurement,
                        observation.Feature.OfType<Feature>().FirstOrDefault(_ => _.type == "TPS_Observation").ToDictionary());
                }
#endif

                if (observation.horizDistanceSpecified)
                    tpsMeasurement.HorizontalDistance = observation.horizDistance.ToDistance(LinearUnit);

                if (observation.vertDistanceSpecified)
                {
                    // In HeightDifference mode the file gives the difference between the ground
                    // points, and subtracting the instrument height and adding the target height
                    // gives the instrument-to-target difference. For example, 2.000 - 1.500 +
                    // 1.800 = 2.300.
                    if (VerticalDistanceKind != VerticalDistanceKind.HeightDifference)
                    {
                        tpsMeasurement.VerticalDistance = observation.vertDistance.ToDistance(HeightUnit);
                    }
                    else
                    {
#if OTHER_DOMAIN_VERSION
                        tpsMeasurement.VerticalDistance = observation.vertDistance.ToDistance(HeightUnit) -
                                                          source.InstrumentHeight + target.ReflectorHeight;
#endif
                    }
                }

                double horizontalDistance = 0.0;
                double verticalDistance = 0.0;
                // Distances worked out from the angles and slope distance only fill values that
                // are still NaN, so a horizontal or vertical distance read from the file takes
                // precedence.
#if OTHER_DOMAIN_VERSION
                if (tpsMeasurement.CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
                {
                    if (!double.IsNaN(horizontalDistance) && double.IsNaN(tpsMeasurement.HorizontalDistance))
                    {
                        tpsMeasurement.HorizontalDistance = horizontalDistance;
                    }

                    if (!double.IsNaN(verticalDistance) && double.IsNaN(tpsMeasurement.VerticalDistance))
                    {
                        tpsMeasurement.VerticalDistance = verticalDistance;
                    }
                }
#endif

                if (observation.OffsetVals != null)
                {
                    tpsMeasurement.Offset = new Offset();

#if OTHER_DOMAIN_VERSION
                    if (observation.OffsetVals.offsetInOutSpecified)
                        tpsMeasurement.Offset.Forward = observation.OffsetVals.offsetInOut.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                    if (observation.OffsetVals.offsetLeftRightSpecified)
                        tpsMeasurement.Offset.Left = observation.OffsetVals.offsetLeftRight.ToDistance(LinearUnit);
#endif
                    if (observation.OffsetVals.offsetUpDownSpecified)
                        tpsMeasurement.Offset.Up = observation.OffsetVals.offsetUpDown.ToDistance(LinearUnit);

                    // Older Alrinor exports store offsets differently and need correcting. Only
                    // files from the latest exporter are taken as they stand.
                    if (IsAlrinorExport && !IsLatestAlrinorExport)
                    {
#if OTHER_DOMAIN_VERSION
                        CorrectLegacyAlrinorOffset(tpsMeasurement);
#endif
                    }
                }

                LandXmlFileExtensions.AddChecked(Measurements, DataSource, tpsMeasurement);

                // The resection flag does not depend on resectionExists, so resection observations
                // always orient the setup, while backsight ones do so only when there is no
                // resection.
                var isBacksight = observation.purposeSpecified && !resectionExists &&
                                  observation.purpose == purposeType.backsight;
                var isResection = observation.purposeSpecified && observation.purpose == purposeType.resection;

                if (isBacksight || isResection)
                {
                    if (isBacksight)
                    {
                        if (source.SetupApplication == null)
                        {
                            source.SetupApplication = new TPSSetupApplication();
                        }

                        // A backsight observation supplies the horizontal circle only when no
                        // azimuth was entered. An azimuth from the Backsight element makes it an
                        // eccentric station setup, and that setup is left as it is.
                        if (double.IsNaN(source.SetupApplication.UserEnteredAzimuth) &&
                            !double.IsNaN(tpsMeasurement.HorizontalAngle))
                        {
#if OTHER_DOMAIN_VERSION
                            source.SetupApplication.UserEnteredHorizontalCircle = tpsMeasurement.HorizontalAngle;
#endif
                        }
                    }

                    var measuringSetupPoint = setupPoint;
                    // In FlexLine files, if the backsight point is unknown or has a different name
                    // from this observation's target, the setup point is looked up by the target's
                    // name.
#if OTHER_DOMAIN_VERSION
                    if ((measuringSetupPoint == null ||
                         !string.Equals(measuringSetupPoint.Name, tpsMeasurement.Target.TechnicalPoint.Name)) &&
                        IsFlexLineExport)
                    {
                        measuringSetupPoint = TechnicalPoints.Values.FirstOrDefault(
                            p => p.Name == tpsMeasurement.Target.TechnicalPoint.Name);
                    }
#endif

#if OTHER_DOMAIN_VERSION
                    ApplySetupObservation(source, tpsMeasurement, measuringSetupPoint,
                        observation.purpose == purposeType.backsight, IsFlexLineExport);
#endif
                }
                else if (backsight != null && observation.TargetPoint != null && observation.horizAngleSpecified)
                {
                    // pntRef is preferred over name when identifying the target point to compare
                    // against the backsight.
                    string targetPointName = null;
                    if (!string.IsNullOrEmpty(observation.TargetPoint.pntRef))
                    {
                        targetPointName = observation.TargetPoint.pntRef;
                    }
                    else if (!string.IsNullOrEmpty(observation.TargetPoint.name))
                    {
                        targetPointName = observation.TargetPoint.name;
                    }

                    // An ordinary observation counts as the backsight only if it matches the
                    // backsight point and circle and may be added to this setup. Matching it stops
                    // the built backsight measurement further on.
#if OTHER_DOMAIN_VERSION
                    if (IsTPSBacksightMeasurement(targetPointName, observation.horizAngle.ToAngle(AngularUnit),
                            setupPoint, backsight.circle.ToAngle(AngularUnit)) &&
                        LandXmlFileImport.CanAddAsTpsSetupObservation(source, tpsMeasurement))
                    {
                        setupObservationAdded = true;
#if OTHER_DOMAIN_VERSION
                        ApplySetupObservation(source, tpsMeasurement, setupPoint, true, IsFlexLineExport);
#endif
                    }
#endif
                }
            }

            // No setup application and no matched backsight observation, but a known backsight
            // point: the orientation comes from a measurement built from the backsight circle
            // alone. setupPoint is only non-null when a Backsight element exists, so backsight
            // cannot be null here.
            if (source.SetupApplication == null && !setupObservationAdded && setupPoint != null)
            {
                var backsightMeasurement = new TPSInstrumentMeasurement();
                backsightMeasurement.HorizontalAngle = backsight.circle.ToAngle(AngularUnit);
#if OTHER_DOMAIN_VERSION
                backsightMeasurement.Calibration = tpsInstrumentDetail.Calibration;
#endif
                backsightMeasurement.Correction = tpsInstrumentDetail.TPSCorrection;
#if OTHER_DOMAIN_VERSION
                backsightMeasurement.InstrumentSetup = source;
#endif

                // The built measurement has only a horizontal angle, so its target gets the
                // reflectorless reflector and the backsight target height, or 0 when that is
                // absent.
                var backsightTarget = new TPSTarget
                                      {
#if OTHER_DOMAIN_VERSION
                                          Reflector = GetOrCreateTPSReflector(TPSReflector.Reflectorless.Name, TPSReflector.Reflectorless)
#endif
                                      };
                backsightTarget.ReflectorHeight = backsight.targetHeightSpecified ? backsight.targetHeight.ToDistance(HeightUnit) : 0.0;
                backsightTarget.TechnicalPoint = setupPoint;
                backsightMeasurement.Target = backsightTarget;
                backsightMeasurement.DataSource = DataSource;

#if OTHER_DOMAIN_VERSION
                ApplySetupObservation(source, backsightMeasurement, null, true, IsFlexLineExport);
#endif
            }

            Alrinor.Sprout.Data.LandXml.Conversion.ProcessTPSSetupCodes(source,
                                            items.OfType<Feature>().FirstOrDefault(_ => _.type == "TPS_Setup").ToDictionary());

            // Only an eccentric station setup, which the backsight azimuth sets, keeps a
            // user-entered horizontal circle, so any circle taken from a backsight observation is
            // cleared for every other setup method.
            if (source.SetupApplication != null &&
                source.SetupApplication.SetupMethod != TPSSetupMethod.Eccentric_Station)
            {
#if OTHER_DOMAIN_VERSION
                source.SetupApplication.UserEnteredHorizontalCircle = double.NaN;
#endif
            }
        }
    }
}
