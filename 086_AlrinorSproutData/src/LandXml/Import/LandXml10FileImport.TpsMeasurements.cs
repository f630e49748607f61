using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        #region TPS

        private void ProcessTPSInstrumentMeasurements(IList items, ITPSInstrumentSetup source,
            TPSInstrumentDetail tpsInstrumentDetail)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            if (source == null)
                throw new ArgumentNullException("source");

            bool isObservationPerformed = false;

            // Backsight
            Backsight landXmlBacksight = items.OfType<Backsight>().FirstOrDefault();

            #region Process Backsight

            TechnicalPoint backsightTechnicalPoint = null;

            if (landXmlBacksight != null)
            {
                if (landXmlBacksight.azimuthSpecified)
                {
                    if (source.SetupApplication == null)
                        source.SetupApplication = new TPSSetupApplication();

                    // An explicit backsight azimuth makes the orientation-key method the setup
                    // method.
                    source.SetupApplication.SetupMethod = TPSSetupMethod.InstrumentOrientationKey;
                    source.SetupApplication.UserEnteredAzimuth = landXmlBacksight.azimuth.ToAngle(DirectionUnit);
                }

                PointType landXmlBacksightPoint = landXmlBacksight.BacksightPoint;

                if (landXmlBacksightPoint != null)
                {
                    // Flex line exports may name the backsight point without a reference; it is
                    // then looked up by name among existing technical points and stays null when
                    // none matches, rather than being created.
                    if (IsFlexLineExport && string.IsNullOrEmpty(landXmlBacksightPoint.pntRef) &&
                        !string.IsNullOrEmpty(landXmlBacksightPoint.name))
                    {
#if OTHER_DOMAIN_VERSION
                        backsightTechnicalPoint = TechnicalPoints.Values.FirstOrDefault(
                            bpy => bpy.Identifier.StringValue == landXmlBacksightPoint.name);
#endif
                    }
                    else
                    {
#if OTHER_DOMAIN_VERSION
                        backsightTechnicalPoint = GetOrCreateMeasuredTechnicalPoint(landXmlBacksightPoint);
#endif
                    }
                }
            }

            #endregion

            #region Process measurements

            // Materialised once because the list is enumerated twice, for the rotation check and
            // the main loop.
            IEnumerable<RawObservation> rawObservationLandXmlMeasurements = items.OfType<RawObservation>().ToList();

#if OTHER_DOMAIN_VERSION
            IEnumerable<RawObservation> rotatedFinishedObservationPoints = rawObservationLandXmlMeasurements
                .Where(
                    mp =>
                    (from Feature fe in mp.ObservationInfo.Items where fe.@class.ToUpperInvariant() == "ROTATEDPOINT" && fe.objectType.ToUpperInvariant() == "ROTATION" select fe)
                        .Any(
                            fe =>
                            (from Property pr in fe.Property
                                where pr.propName.ToUpperInvariant() == "ROTATIONCODE"
                                select pr.propValue.ToUpperInvariant()).Contains("FINISHED")));
#endif

            // Counts as a processed rotation only when a finished rotated point targets a point
            // other than its own setup station; when true, backsight-purpose observations are no
            // longer treated as setup observations below.
#if OTHER_DOMAIN_VERSION
            bool isRotatedPointProcessed = rotatedFinishedObservationPoints.Any(
                mp =>
                (from Feature fe in mp.ObservationInfo.Items
                    where fe.@class.ToUpperInvariant() == "ROTATEDPOINT" && fe.objectType.ToUpperInvariant() == "ROTATION"
                    select fe)
                    .Any(
                        fe =>
                        (from Property pr in fe.Property
                            where pr.propName.ToUpperInvariant() == "ROTATIONCODE"
                            select pr.propValue.ToUpperInvariant()).Contains("FINISHED"))
                && mp.inputInstrumentSetupStationNumberRef != mp.TargetPointNumberRef);
#endif

            foreach (RawObservation landXmlMeasurement in rawObservationLandXmlMeasurements)
            {
                #region Build instrument specific information

#if OTHER_DOMAIN_VERSION
                TPSTarget target = GetOrCreateTPSTarget(landXmlMeasurement.TargetPointNumberRef,
                    landXmlMeasurement.targetHeightSpecified
                        ? landXmlMeasurement.targetHeight.ToDistance(HeightUnit)
                        : 0.0d, 0.0d, GetOrCreateMeasuredTechnicalPoint(landXmlMeasurement.TargetPoint));
#endif

                #endregion

                var tpsMeasurement = new TPSInstrumentMeasurement
                {
#if OTHER_DOMAIN_VERSION
                    TPSCalibration = tpsInstrumentDetail.Calibration,
#endif
                    Correction = (ITPSCorrection) tpsInstrumentDetail.TPSCorrection,
#if OTHER_DOMAIN_VERSION
                    InstrumentSetup = source,
#endif
#if OTHER_DOMAIN_VERSION
                    Target = target
#endif
                };

                // Raises the target point to Measured only when its role ranks below Averaged, so
                // stronger roles are kept.
                if (tpsMeasurement.Target != null &&
                    tpsMeasurement.Target.TechnicalPoint.PointRole.IsLessThan(PointRole.Averaged))
                {
                    tpsMeasurement.Target.TechnicalPoint.PointRole = PointRole.Measured;
                }

                #region Build tps measurement

                #region Angles

                if (landXmlMeasurement.horizAngleSpecified)
                    tpsMeasurement.HorizontalAngle = landXmlMeasurement.horizAngle.ToAngle(AngularUnit);

                if (landXmlMeasurement.vertAngleSpecified)
                    tpsMeasurement.VerticalAngle = landXmlMeasurement.vertAngle.ToAngle(AngularUnit);

                #endregion

                #region Slope distance

                if (landXmlMeasurement.slopeDistanceSpecified)
                    tpsMeasurement.SlopeDistance = landXmlMeasurement.slopeDistance.ToDistance(LinearUnit);

                #endregion

                // Direct face maps to face left, reverse to face right; without the flag the face
                // stays unset.
#if OTHER_DOMAIN_VERSION
                if (landXmlMeasurement.directFaceSpecified)
                    tpsMeasurement.Face = landXmlMeasurement.directFace ? FaceKind.FaceLeft : FaceKind.FaceRight;
#endif

                #region Date and time

                if (landXmlMeasurement.timeStampSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    tpsMeasurement.DateTime =
                        landXmlMeasurement.timeStamp.ToDateTime(DateTimeKind.Local);
#endif

                    // The first time stamp seen fills the target's time and, if it is also unset,
                    // the point's time; later observations never overwrite it.
#if OTHER_DOMAIN_VERSION
                    if (target != null && target.DateTime == DateTime.MinValue)
                    {
                        target.DateTime = tpsMeasurement.DateTime;

                        if (target.TechnicalPoint != null && target.TechnicalPoint.DateTime == DateTime.MinValue)
                            target.TechnicalPoint.DateTime = tpsMeasurement.DateTime;
                    }
#endif
                }

                #endregion

                if (landXmlMeasurement.Items != null)
                {
                    // Only the first feature of class ObservationCodes is used; the class match is
                    // case-sensitive.
                    ProcessObservationInfoCodes(tpsMeasurement,
                        landXmlMeasurement.Items.OfType<Feature>().FirstOrDefault(f => f.@class == "ObservationCodes").ToDictionary());
                }

                #region Vertical distance

                if (landXmlMeasurement.horizDistanceSpecified)
                    tpsMeasurement.HorizontalDistance = landXmlMeasurement.horizDistance.ToDistance(LinearUnit);

                // Vertical Distance
                if (landXmlMeasurement.vertDistanceSpecified)
                {
                    // In height-difference mode the file value includes instrument and target
                    // heights. Example: 1.20 height difference, instrument 1.50, target 1.80 gives
                    // 1.20 - 1.50 + 1.80 = 1.50.
                    if (VerticalDistanceKind == VerticalDistanceKind.HeightDifference)
                    {
                        // Dereferences target here, unlike the null-checked uses elsewhere in the
                        // loop.
#if OTHER_DOMAIN_VERSION
                        tpsMeasurement.VerticalDistance = landXmlMeasurement.vertDistance.ToDistance(HeightUnit) -
                                                          source.InstrumentHeight + target.ReflectorHeight;
#endif
                    }
                    else
                    {
                        tpsMeasurement.VerticalDistance = landXmlMeasurement.vertDistance.ToDistance(HeightUnit);
                    }
                }

                double horizontalDistance = 0.0d;
                double verticalDistance = 0.0d;

                // Derived distances only fill values still NaN, so distances read from the file
                // always take precedence.
#if OTHER_DOMAIN_VERSION
                if (tpsMeasurement.CalculateHorizontalAndVerticalDistance(ref horizontalDistance,
                    ref verticalDistance))
                {
                    if (!double.IsNaN(horizontalDistance) && double.IsNaN(tpsMeasurement.HorizontalDistance))
                        tpsMeasurement.HorizontalDistance = horizontalDistance;

                    if (!double.IsNaN(verticalDistance) && double.IsNaN(tpsMeasurement.VerticalDistance))
                        tpsMeasurement.VerticalDistance = verticalDistance;
                }
#endif

                #endregion

                #region Offset

                if (landXmlMeasurement.OffsetVals != null)
                {
                    tpsMeasurement.Offset = new Offset();

#if OTHER_DOMAIN_VERSION
                    if (landXmlMeasurement.OffsetVals.offsetLeftRightSpecified)
                        tpsMeasurement.Offset.X = landXmlMeasurement.OffsetVals.offsetLeftRight.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
                    if (landXmlMeasurement.OffsetVals.offsetAheadBackSpecified)
                        tpsMeasurement.Offset.Y = landXmlMeasurement.OffsetVals.offsetAheadBack.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
                    if (landXmlMeasurement.OffsetVals.offsetUpDownSpecified)
                        tpsMeasurement.Offset.Z = landXmlMeasurement.OffsetVals.offsetUpDown.ToDistance(LinearUnit);
#endif

                    // Only files from older exports of this family get their offsets converted;
                    // the latest format is used as read.
#if OTHER_DOMAIN_VERSION
                    if (IsAlrinorExport && !IsLatestAlrinorExport)
                        ConvertLegacyOffset(tpsMeasurement);
#endif
                }

                #endregion

                #endregion

                // Added before the setup handling so that every raw observation becomes a
                // measurement, including those that end the iteration early via continue.
                LandXmlFileExtensions.AddChecked<IMeasurement, TPSInstrumentMeasurement>(Measurements, DataSource, tpsMeasurement);

                #region Target specific TPSTargetRedObservation

                bool isBacksight = landXmlMeasurement.purpose == purposeType.backsight;

                // A setup observation needs an explicit purpose: resection always qualifies,
                // backsight only while no finished rotation to another point was found.
#if OTHER_DOMAIN_VERSION
                bool isSetupObservation = landXmlMeasurement.purposeSpecified &&
                                          ((!isRotatedPointProcessed && isBacksight) ||
                                           landXmlMeasurement.purpose == purposeType.resection);
#endif

#if OTHER_DOMAIN_VERSION
                if (isSetupObservation)
                {
                    if (isBacksight)
                    {
                        if (source.SetupApplication == null)
                            source.SetupApplication = new TPSSetupApplication();

                        // An azimuth from the backsight element wins over the observed horizontal
                        // angle; the angle only fills an azimuth that is still NaN.
                        if (double.IsNaN(source.SetupApplication.UserEnteredAzimuth) &&
                            !double.IsNaN(tpsMeasurement.HorizontalAngle))
                        {
                            source.SetupApplication.UserEnteredAzimuth = tpsMeasurement.HorizontalAngle;
                        }
                    }

                    // Starts from the backsight point; in flex line exports a missing or different
                    // target switches to the point matching the observation's setup station
                    // reference, which may be null.
                    TechnicalPoint previouslyMeasuredTechnicalPoint = backsightTechnicalPoint;

                    if ((previouslyMeasuredTechnicalPoint == null ||
                         previouslyMeasuredTechnicalPoint.Id != tpsMeasurement.TargetPointId()) &&
                        IsFlexLineExport)
                    {
                        #region Rotated point specific instrument setup

#if OTHER_DOMAIN_VERSION
                        previouslyMeasuredTechnicalPoint =
                            TechnicalPoints.Values.FirstOrDefault(
                                bpz => landXmlMeasurement.inputInstrumentSetupStationNumberRef == bpz.Identifier.StringValue);
#endif

                        #endregion
                    }

#if OTHER_DOMAIN_VERSION
                    ProcessTargetRedObservation(source, tpsMeasurement,
                        previouslyMeasuredTechnicalPoint,
                        isBacksight, IsFlexLineExport);
#endif
                    // A setup observation is never also tested as a plain backsight measurement
                    // below.
                    continue;
                }
#endif

                // Matching a plain observation to the backsight needs a backsight element, a
                // target point and a horizontal angle.
                if (landXmlBacksight == null || landXmlMeasurement.TargetPoint == null ||
                    !landXmlMeasurement.horizAngleSpecified)
                    continue;

                string observationCode = null;

                // The point code identifies the observation; the name is used only when the code
                // is empty, and the value stays null when both are empty.
                if (!string.IsNullOrEmpty(landXmlMeasurement.TargetPoint.code))
                    observationCode = landXmlMeasurement.TargetPoint.code;
                else if (!string.IsNullOrEmpty(landXmlMeasurement.TargetPoint.name))
                    observationCode = landXmlMeasurement.TargetPoint.name;

                // Only observations accepted by both checks are linked to the backsight, and each
                // such match prevents the synthetic backsight after the loop.
#if OTHER_DOMAIN_VERSION
                if (IsTPSBacksightMeasurement(observationCode,
                        landXmlMeasurement.horizAngle.ToAngle(AngularUnit), backsightTechnicalPoint,
                        landXmlBacksight.circle.ToAngle(AngularUnit)) &&
                    CanBeBacksightMeasurement(source, tpsMeasurement))
                {
                    isObservationPerformed = true;

                    ProcessTargetRedObservation(source, tpsMeasurement,
                        backsightTechnicalPoint, true, IsFlexLineExport);
                }
#endif

                #endregion
            }

            #endregion

            // Falls back to a synthetic backsight built from the backsight circle reading only
            // when nothing set up the station yet and no raw observation was matched as the
            // backsight.
            if (source.SetupApplication == null && !isObservationPerformed && backsightTechnicalPoint != null)
            {
                // Reached only with a non-null backsightTechnicalPoint, which is assigned only
                // when the backsight element exists, so landXmlBacksight is not null here.
                var backsightMeasurement = new TPSInstrumentMeasurement
                {
                    HorizontalAngle = landXmlBacksight.circle.ToAngle(AngularUnit),
#if OTHER_DOMAIN_VERSION
                    TPSCalibration = tpsInstrumentDetail.Calibration,
#endif
                    Correction = (ITPSCorrection) tpsInstrumentDetail.TPSCorrection,
#if OTHER_DOMAIN_VERSION
                    InstrumentSetup = source
#endif
                };

                // The synthetic target uses the reflectorless reflector and a zero height when the
                // backsight gives no target height.
                var backsightTarget = new TPSTarget
                {
#if OTHER_DOMAIN_VERSION
                    Reflector = GetOrCreateTPSReflector(TPSReflector.Reflectorless.Name,
                        TPSReflector.Reflectorless.AdditiveConstant)
#endif
                };

                backsightTarget.ReflectorHeight = landXmlBacksight.targetHeightSpecified
                    ? landXmlBacksight.targetHeight.ToDistance(HeightUnit)
                    : 0.0d;
                backsightTarget.TechnicalPoint = backsightTechnicalPoint;
                backsightMeasurement.Target = backsightTarget;
                backsightMeasurement.DataSource = DataSource;

#if OTHER_DOMAIN_VERSION
                ProcessTargetRedObservation(source, backsightMeasurement, null, true, IsFlexLineExport);
#endif
            }

            // Only the first feature of class SetupCodes is used; the class match is
            // case-sensitive.
            Alrinor.Sprout.Data.LandXml.Conversion.ProcessTPSSetupCodes(source,
                    items.OfType<Feature>().FirstOrDefault(f => f.@class == "SetupCodes").ToDictionary());

            // A user-entered azimuth survives only for the orientation-key method; any other setup
            // method, including one set by the setup codes above, clears it to NaN, so this must
            // stay after ProcessTPSSetupCodes.
            if (source.SetupApplication != null &&
                source.SetupApplication.SetupMethod != TPSSetupMethod.InstrumentOrientationKey)
            {
                ((ITPSSetupApplication) source.SetupApplication).UserEnteredAzimuth = double.NaN;
            }
        }

        #endregion
    }
}
