using static Alrinor.Sprout.Math.Units.UnitExtensions;
using static Alrinor.Sprout.Math.Units.AngleExtensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using TPSTarget = Alrinor.Sprout.Dom.Tps.TPSTarget;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {

        private void ProcessTPSInstrumentMeasurements(IList items, ITPSInstrumentSetup source, TPSInstrumentDetail tpsInstrumentDetail)
        {
            if (items == null) throw new ArgumentNullException("items");
            if (source == null) throw new ArgumentNullException("source");

            var backsightFound = false;
            TechnicalPoint backsightPoint = null;
            // Only the first Backsight element in the items is used.
            var backsight = items.OfType<Backsight>().FirstOrDefault();

            if (backsight != null)
            {
                if (backsight.azimuthSpecified)
                {
                    if (source.SetupApplication == null)
                        source.SetupApplication = new TPSSetupApplication();
                    source.SetupApplication.SetupMethod = TPSSetupMethod.SetAzimuth;
                    source.SetupApplication.UserEnteredAzimuth = backsight.azimuth.ToDirection(DirectionUnit);
                }

                var landXmlBacksightPoint = (PointType)backsight.BacksightPoint;
                if (landXmlBacksightPoint != null)
                {
                    // For FlexLine exports, a name-only backsight point is looked up among
                    // existing points instead of being created. It stays null when no point has
                    // that id.
                    if (IsFlexLineExport && string.IsNullOrEmpty(landXmlBacksightPoint.pntRef) && !string.IsNullOrEmpty(landXmlBacksightPoint.name))
                        backsightPoint = TechnicalPoints.Values.FirstOrDefault(p => string.Equals(p.PointId(), landXmlBacksightPoint.name));
                    else
                        backsightPoint = GetOrCreateMeasuredTechnicalPoint(landXmlBacksightPoint);
                }
            }

            var rawObs = items.OfType<RawObservation>().ToList();
            // When any observation has purpose resection, backsight-purpose observations no longer
            // enter the purpose branch below and can only be matched through the Backsight element
            // comparison.
            var hasResectionObservations = rawObs.Where(p => p.purposeSpecified).Any(p => p.purpose == purposeType.resection);
            // These are passed by ref and shared across iterations, so they can carry values from
            // the previous observation. They are copied only into distances that are still NaN.
            double horizontalDistance = 0;
            double heightDifference = 0;
            foreach (var rawObservation in rawObs)
            {
                // A missing target height defaults to 0.
                var tpsTarget = GetOrCreateTPSTarget(rawObservation.targetSetupID, rawObservation.targetHeightSpecified ? rawObservation.targetHeight.ToDistance(HeightUnit) : 0, 0, GetOrCreateMeasuredTechnicalPoint((PointType)rawObservation.TargetPoint));

                var tpsMeasurement = new TPSInstrumentMeasurement();
                tpsMeasurement.Calibration = tpsInstrumentDetail.TPSCalibration;

#if OTHER_DOMAIN_VERSION
                SetTpsCorrection(tpsMeasurement, tpsInstrumentDetail.TPSCorrection);
#endif

                tpsMeasurement.Source = source;
                tpsMeasurement.Target = tpsTarget;

                // An auxiliary point that is actually observed becomes a measured point.
                if (tpsMeasurement.TargetTechnicalPoint() != null && tpsTarget.TechnicalPoint.PointRole.HasFlag(PointRole.Auxiliary))
                    tpsTarget.TechnicalPoint.PointRole = PointRole.Measured;

                if (rawObservation.horizAngleSpecified)
                    tpsMeasurement.HorizontalAngle = rawObservation.horizAngle.ToAngle(AngularUnit);

#if OTHER_DOMAIN_VERSION
                if (rawObservation.zenithAngleSpecified)
                    SetInstrumentMeasurementVerticalAngle(tpsMeasurement, rawObservation.zenithAngle.ToVerticalAngle(AngularUnit));
#endif

                if (rawObservation.slopeDistanceSpecified)
                    tpsMeasurement.SlopeDistance = rawObservation.slopeDistance.ToDistance(LinearUnit);

                if (rawObservation.directFaceSpecified)
                    tpsMeasurement.FaceKind = rawObservation.directFace ? FaceKind.Face1 : FaceKind.Face2;

                if (rawObservation.timeStampSpecified)
                {
                    // File timestamps carry no zone, so they are marked as local time.
                    tpsMeasurement.DateTime = DateTime.SpecifyKind(rawObservation.timeStamp, DateTimeKind.Local);
                    // Only the first timestamped observation stamps the target and its point;
                    // values already set are not overwritten.
                    if (tpsTarget != null && tpsTarget.DateTime == DateTime.MinValue)
                    {
                        tpsTarget.DateTime = tpsMeasurement.DateTime;
                        if (tpsTarget.TechnicalPoint != null && tpsTarget.TechnicalPoint.DateTime == DateTime.MinValue)
                            tpsTarget.TechnicalPoint.DateTime = tpsMeasurement.DateTime;
                    }
                }

                // Only the first Feature with a non-empty code supplies observation codes.
                if (rawObservation.Items != null)
                    ProcessObservationInfoCodes(tpsMeasurement, LandXmlFileExtensions.ToDictionary(rawObservation.Items.OfType<Feature>().FirstOrDefault(feature => !string.IsNullOrEmpty(feature.code))));

                if (rawObservation.horizDistanceSpecified)
                    tpsMeasurement.HorizontalDistance = rawObservation.horizDistance.ToDistance(LinearUnit);

                if (rawObservation.vertDistanceSpecified)
                {
                    // In HeightDifference mode the file value is adjusted by instrument and
                    // reflector heights. For example, 1.20 - 1.50 + 1.80 gives 1.50.
#if OTHER_DOMAIN_VERSION
                    if (VerticalDistanceKind == VerticalDistanceKind.HeightDifference)
                        tpsMeasurement.HeightDifference = (rawObservation.vertDistance.ToDistance(HeightUnit)) - source.InstrumentHeight + tpsTarget.ReflectorHeight;
                    else
                        tpsMeasurement.HeightDifference = rawObservation.vertDistance.ToDistance(HeightUnit);
#endif
                }

#if OTHER_DOMAIN_VERSION
                if (tpsMeasurement.CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref heightDifference))
                {
                    if (!double.IsNaN(horizontalDistance) && double.IsNaN(tpsMeasurement.HorizontalDistance))
                        tpsMeasurement.HorizontalDistance = horizontalDistance;

                    if (!double.IsNaN(heightDifference) && double.IsNaN(tpsMeasurement.HeightDifference))
                        tpsMeasurement.HeightDifference = heightDifference;
                }
#endif

                if (rawObservation.OffsetVals != null)
                {
                    tpsMeasurement.Offset = new Offset();
#if OTHER_DOMAIN_VERSION
                    if (rawObservation.OffsetVals.offsetInOutSpecified)
                        tpsMeasurement.Offset.Dy = rawObservation.OffsetVals.offsetInOut.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                    if (rawObservation.OffsetVals.offsetLeftRightSpecified)
                        tpsMeasurement.Offset.Dx = rawObservation.OffsetVals.offsetLeftRight.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                    if (rawObservation.OffsetVals.offsetUpDownSpecified)
                        tpsMeasurement.Offset.Dz = rawObservation.OffsetVals.offsetUpDown.ToDistance(LinearUnit);
#endif
                }

                // The legacy correction runs after every field is filled and before the
                // measurement is added.
#if OTHER_DOMAIN_VERSION
                if (IsAlrinorExport && !IsLatestAlrinorExport)
                    tpsMeasurement.CorrectLegacyExport();
#endif

                Measurements.AddChecked(DataSource, tpsMeasurement);

                var targetPointReference = rawObservation.TargetPoint != null ? ((PointType)rawObservation.TargetPoint).pntRef : null;
                if (!string.IsNullOrEmpty(targetPointReference))
                    ReferencedMeasurements.TryAdd(((PointType)rawObservation.TargetPoint).pntRef, tpsMeasurement);

                // Resection observations are always added to the setup. Backsight-purpose
                // observations are added here only when the setup contains no resection.
                if (rawObservation.purposeSpecified &&
                    (rawObservation.purpose == purposeType.resection || (!hasResectionObservations && rawObservation.purpose == purposeType.backsight)))
                {
                    if (rawObservation.purpose == purposeType.backsight)
                    {
                        if (source.SetupApplication == null)
                            source.SetupApplication = new TPSSetupApplication();

                        // The backsight observation's horizontal angle fills the azimuth only if
                        // none was entered, so an azimuth from the Backsight element takes
                        // precedence.
                        if (double.IsNaN(source.SetupApplication.UserEnteredAzimuth) && !double.IsNaN(tpsMeasurement.HorizontalAngle))
                            source.SetupApplication.UserEnteredAzimuth = tpsMeasurement.HorizontalAngle;
                    }

                    var targetPoint = backsightPoint;
                    // For FlexLine exports, when the backsight point does not match this
                    // observation's target, the target is looked up by id among existing points.
                    if ((targetPoint == null || !string.Equals(targetPoint.PointId(), tpsMeasurement.TargetPointId)) && IsFlexLineExport)
                        targetPoint = TechnicalPoints.Values.FirstOrDefault(p => string.Equals(p.PointId(), tpsMeasurement.TargetPointId));

#if OTHER_DOMAIN_VERSION
                    source.AddMeasurement(tpsMeasurement, targetPoint, rawObservation.purpose == purposeType.backsight, IsFlexLineExport);
#endif
                }
                else if (backsight != null && rawObservation.TargetPoint != null && rawObservation.horizAngleSpecified)
                {
                    string pointName = null;
                    var landXmlTargetPoint = (PointType)rawObservation.TargetPoint;
                    // pntRef takes precedence over name when identifying the target point.
                    if (!string.IsNullOrEmpty(landXmlTargetPoint.pntRef))
                        pointName = landXmlTargetPoint.pntRef;
                    else if (!string.IsNullOrEmpty(landXmlTargetPoint.name))
                        pointName = landXmlTargetPoint.name;

                    // Without a purpose, an observation counts as the backsight when its point
                    // name and horizontal angle match the Backsight point and circle reading, and
                    // the setup accepts it.
#if OTHER_DOMAIN_VERSION
                    if (IsTPSBacksightMeasurement(pointName, rawObservation.horizAngle.ToAngle(AngularUnit), backsightPoint, backsight.circle.ToAngle(AngularUnit))
                        && source.AcceptsBacksight(tpsMeasurement))
                    {
                        backsightFound = true;
                        source.AddMeasurement(tpsMeasurement, backsightPoint, true, IsFlexLineExport);
                    }
#endif
                }

                // Builds a reflectorless backsight from the Backsight element's circle reading
                // when the setup has no setup application and no observation has been matched as
                // the backsight. The Backsight element is non-null here because backsightPoint is
                // set only when it exists.
                if (source.SetupApplication == null && !backsightFound && backsightPoint != null)
                {
                    var backsightMeasurement = new TPSInstrumentMeasurement();
                    backsightMeasurement.HorizontalAngle = backsight.circle.ToAngle(AngularUnit);
                    backsightMeasurement.Calibration = tpsInstrumentDetail.TPSCalibration;

#if OTHER_DOMAIN_VERSION
                    SetTpsCorrection(backsightMeasurement, tpsInstrumentDetail.TPSCorrection);
#endif

                    backsightMeasurement.Source = source;

                    var backsightTarget = new TPSTarget();
                    backsightTarget.Reflector = GetOrCreateTPSReflector(TPSReflector.Reflectorless.Name, TPSReflector.Reflectorless.Constant);
                    backsightTarget.ReflectorHeight = backsight.targetHeightSpecified ? backsight.targetHeight.ToDistance(HeightUnit) : 0;
                    backsightTarget.TechnicalPoint = backsightPoint;

                    backsightMeasurement.Target = backsightTarget;
                    backsightMeasurement.DataSource = DataSource;

#if OTHER_DOMAIN_VERSION
                    source.AddMeasurement(backsightMeasurement, null, true, IsFlexLineExport);
#endif
                }
            }

            // Setup codes come from the first setup-level Feature with a non-empty code.
            Alrinor.Sprout.Data.LandXml.Conversion.ProcessTPSSetupCodes(source, LandXmlFileExtensions.ToDictionary(items.OfType<Feature>().FirstOrDefault(feature => !string.IsNullOrEmpty(feature.code))));

            // The azimuth copied from a backsight observation is kept only when the setup method
            // is SetAzimuth, which is set only when the Backsight element carries an azimuth; for
            // any other method it is reset to NaN here.
            if (source.SetupApplication != null && source.SetupApplication.SetupMethod != TPSSetupMethod.SetAzimuth)
                source.SetupApplication.UserEnteredAzimuth = double.NaN;
        }
    }
}
