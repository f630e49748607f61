/*
 * Copies data from the Sprout setup model into the generated HeXml V19 serialization types. It
 * covers TPS and GPS instrument setups, raw observations, setup results chosen by setup method,
 * application information, traverse results and the ATR mode. The declarations marked `new` hide
 * the LandXml12FileExport members of the same names, so a call through a base-typed reference
 * reaches the base version instead. Most mappers fill a target object the caller passes in.
 * MapTPSSetupApplication builds and returns a fresh result, and MapApplicationInformation only
 * fills the `Application` member of such a result. Many targets pair a value with an `XSpecified`
 * flag, which XmlSerializer uses to decide whether that value is written.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Model;
    using Dom;
    using Dom.Tps;
    using Dom.Tps.Applications;
    using Math.Units;
    using HeXml.V19;

    #endregion

    /// <summary>
    /// class defining the HeXml19FileExport unit.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>Maps sprout radio surveyinstrumentsetup</summary>
        /// <param name="sourceSetup">Source (Sprout) survey instrument setup</param>
        /// <param name="surveyInstrumentSetup">target survey instrument setup</param>
        /// <param name="pntsInEpochByEpoch"> List of survey points</param>
        /// <param name="surveyData"> survey Data</param>
        protected new object MapSurveyInstrumentSetup(
            Dom.Tps.Applications.ITPSSetupApplication sourceSetup,
            HeXml.V19.HexagonLandXMLSurveyInstrumentSetup surveyInstrumentSetup,
            List<List<Dom.SurveyPoint>> pntsInEpochByEpoch,
            DataContext surveyData)
        {
            // The survey type is always written as a radiation survey, whatever the source setup
            // holds.
            surveyInstrumentSetup.surveyType =
                HexagonLandXMLSurveyInstrumentSetupSurveyType.RadiationSurvey;
            surveyInstrumentSetup.setupType = ToSetupType(sourceSetup.SetupMethod);
            surveyInstrumentSetup.inputUnits = ToInputUnits(sourceSetup.MeanObservation.Unit);

            // A target without a specified epoch is matched against hardware units whose Epoch is
            // -1. For example, epochSpecified false gives -1, while epochSpecified true with epoch
            // 2 selects the unit with Epoch 2.
            var epoch = (bool)surveyInstrumentSetup.epochSpecified ? surveyInstrumentSetup.epoch :-1;

            // LINQ First throws InvalidOperationException when no measurement unit has the chosen
            // epoch. The source setup must therefore hold exactly one match, or the first of
            // several is used.
            var hardwareSetup = sourceSetup.InstrumentMeasurementUnits.First(instMeas => instMeas.Epoch == (int)epoch);

            // With no instrument, the target's existing InstrumentSetup is kept, and the
            // atmospheric assignment below needs it to be non-null.
            if (hardwareSetup.Instrument != null)
            {
                surveyInstrumentSetup.InstrumentSetup = this.FromInstrument(hardwareSetup.Instrument);
            }

            // Atmospheric values are copied after InstrumentSetup may have been replaced, so they
            // land on whichever object is current.
            surveyInstrumentSetup.InstrumentSetup.atmosphericConditions =
                ToAtmosphericConditionsCorrectionUsed(
                    sourceSetup.ISDead, sourceSetup.ShortDiff, sourceSetup.LongDiff, sourceSetup.Pressure, sourceSetup.RelativeHumidity, sourceSetup.Temperature);

            // The returned value is a boxed 0 and carries no mapping data; all results are written
            // into surveyInstrumentSetup.
            return 0;
        }

        /// <summary>Maps sprout radio GPSSurveyinstrumentsetup</summary>
        /// <param name="sourceSetup">Source (Sprout) survey instrument setup</param>
        /// <param name="surveyInstrumentSetup">target survey instrument setup</param>
        /// <param name="pntsInEpochByEpoch"> List of survey points</param>
        /// <param name="surveyData"> survey Data</param>
        protected new object MapSurveyInstrumentSetup(
            Dom.Tps.Applications.ITPSSetupApplication sourceSetup,
            HeXml.V19.HexagonLandXMLGPSSurveyInstrumentSetup surveyInstrumentSetup,
            List<List<Dom.SurveyPoint>> pntsInEpochByEpoch,
            DataContext surveyData)
        {
            // The GPS variant follows the same path as the TPS overload, except that its setup
            // type comes from GPSSetupKind.
            surveyInstrumentSetup.surveyType =
                HexagonLandXMLGPSSurveyInstrumentSetupSurveyType.RadiationSurvey;
            surveyInstrumentSetup.setupType = ToGPSSetupKind(sourceSetup.GPSSetupKind);
            // setupTypeSpecified is set so XmlSerializer always emits setupType, even when it
            // holds the enum default.
            surveyInstrumentSetup.setupTypeSpecified = true;
            surveyInstrumentSetup.inputUnits = ToInputUnits(sourceSetup.MeanObservation.Unit);

            // Epoch selection, the First lookup and the null-instrument rule work as in the TPS
            // overload above.
            var epoch = (bool)surveyInstrumentSetup.epochSpecified ? surveyInstrumentSetup.epoch : -1;

            var hardwareSetup = sourceSetup.InstrumentMeasurementUnits.First(instMeas => instMeas.Epoch == (int)epoch);

            if (hardwareSetup.Instrument != null)
            {
                surveyInstrumentSetup.InstrumentSetup = this.FromInstrument(hardwareSetup.Instrument);
            }

            surveyInstrumentSetup.InstrumentSetup.atmosphericConditions =
                ToAtmosphericConditionsCorrectionUsed(
                    sourceSetup.ISDead, sourceSetup.ShortDiff, sourceSetup.LongDiff, sourceSetup.Pressure, sourceSetup.RelativeHumidity, sourceSetup.Temperature);

            return 0;
        }

        /// <summary>
        /// Maps a source instrument measurement to the xml representation
        /// </summary>
        /// <param name="tpsMeasurement">the source prism measurement</param>
        /// <param name="instrumentSetupObservationActual">the target observation</param>
        private new void MapInstrumentSetupRawObservation(
          TPSInstrumentMeasurement tpsMeasurement,
          HexagonLandXMLSurveyInstrumentSetupRawObservation instrumentSetupObservationActual)
        {
            // The ATR mode is derived from the inclination sensor setup through ToXATR, not from a
            // target-tracking setting.
            instrumentSetupObservationActual.atrMode = ToXATR(tpsMeasurement.Inclination);

            // The cross and length inclination values are marked unspecified, so XmlSerializer
            // writes neither; inclinationLength is also zeroed.
            instrumentSetupObservationActual.inclinationCrossSpecified = false;

            instrumentSetupObservationActual.inclinationLength = 0;
            instrumentSetupObservationActual.inclinationLengthSpecified = false;

            // meanFace is true only when the source face kind is FaceSingle; every other face kind
            // gives false. The flag is always emitted.
            instrumentSetupObservationActual.meanFace = ((FaceKind)tpsMeasurement.FaceKind) == FaceKind.FaceSingle;
            instrumentSetupObservationActual.meanFaceSpecified = true;
            // When the target or its reflector is missing, the reflector name, constant and its
            // Specified flag stay unchanged on the target.
            if (tpsMeasurement.Target != null)
            {
                if (tpsMeasurement.Target.Reflector != null)
                {
                    instrumentSetupObservationActual.reflectorName =
                        tpsMeasurement.Target.Reflector.Name;
                    instrumentSetupObservationActual.reflectorConstant =
                        tpsMeasurement.Target.Reflector.Constant;
                    instrumentSetupObservationActual.reflectorConstantSpecified = true;
                }
            }
        }

        /// <summary>Maps sprout radio tpssetupResult</summary>
        /// <param name="applicationResults">target application</param>
        /// <param name="sourceSetup">Source (Sprout) survey instrument setup</param>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult MapTPSSetupApplication(
            ApplicationResults applicationResults,
            ITPSSetupApplication sourceSetup)
        {
            // The result always carries this fixed uniqueID. If the setup method matches none of
            // the four branches, Item stays null and only the ID is set.
            var tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult();
            tpsSetupResult.uniqueID = "tpssetupresult01";

            // Height Transfer
            if (ToSetupMethodKind(sourceSetup.SetupMethod) ==
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultSetupMethodKind.
                    HeightTransfer)
            {
                // Height transfer: the computed height is written as text from SdHeight, followed
                // by one backsight result per observation.
                var itemResult =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults();
                itemResult.HeightResults =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults();
                itemResult.HeightResults.calcHgt =
                    Conversion.ToString(sourceSetup.SdHeight);

                // The array is sized to the observation count and filled in enumeration order; no
                // observations give an empty array.
                var backsightResalt = new BacksightResultsType[
                    sourceSetup.BackSight.Observations.Count];

                int i = 0;
                foreach (var item in sourceSetup.BackSight.Observations)
                {
                    backsightResalt[i] = HeXml19FileExport.MapToBacksightResult(item);
                    i++;
                }

                itemResult.BacksightResults = backsightResalt;

                // Known
                if (ToFreeStationSolutionKind(
                    sourceSetup.FreeStationSolutionKind) ==
                        ResectionType.known)
                {
                    // Known backsight deltas are added only when the free-station solution maps to
                    // ResectionType.known; otherwise itemResult.Item stays null.
                    var knownResult =
                        new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults();

                    knownResult.deltaHzDist =
                        sourceSetup.ScaleDeviation;

                    knownResult.deltaSlopeDist =
                        sourceSetup.DifferenceSlopeDistance;

                    knownResult.deltaSlopeDistSpecified = true;

                    itemResult.Item = knownResult;
                }

                // Each branch replaces tpsSetupResult.Item, so the result holds exactly one
                // method-specific result object.
                tpsSetupResult.Item = itemResult;
            }

            // Multiple Backsight
            else if (ToSetupMethodKind(sourceSetup.SetupMethod) ==
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultSetupMethodKind.
                    MultipleBacksight)
            {
                // Multiple backsight: the scale is always marked specified, and backsights are
                // mapped in the same order as in the height-transfer branch.
                var itemResult =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults();

                itemResult.calcScale =
                    sourceSetup.Scale;
                itemResult.calcScaleSpecified = true;

                var backsightResalt = new BacksightResultsType[
                    sourceSetup.BackSight.Observations.Count];

                int i = 0;
                foreach (var item in sourceSetup.BackSight.Observations)
                {
                    backsightResalt[i] = HeXml19FileExport.MapToBacksightResult(item);
                    i++;
                }

                itemResult.BacksightResults = backsightResalt;

                // The orientation standard deviation comes from SdHorizontalAngle, and the height
                // standard deviation is written as text from SdHeight.
                itemResult.OrientationResults =
                    new OrientationResultsType();
                itemResult.OrientationResults.stdDevHzOrientation =
                    sourceSetup.SdHorizontalAngle;

                // scaleUsed and useHgtTransfer are both derived from one SetupCalculationOptions
                // value, so at most one of them can be true.
                itemResult.scaleUsed =
                    sourceSetup.SetupCalculationOptions ==
                    SetupCalculationOptions.Scale;

                itemResult.useHgtTransfer =
                    sourceSetup.SetupCalculationOptions ==
                    SetupCalculationOptions.HeightTransfer;

                itemResult.HeightResults =
                    new HeightResultsType();
                itemResult.HeightResults.stdDevHgt =
                    Conversion.ToString(sourceSetup.SdHeight);

                tpsSetupResult.Item = itemResult;
            }

            // Orientate Object
            else if (ToSetupMethodKind(sourceSetup.SetupMethod) ==
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultSetupMethodKind.
                    OrientateObject)
            {
                // Orientate object: the transformation fields are copied only when
                // TransformationParam is present.
                var itemResult =
                new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults();

                // Without transformation parameters, the scale, rotation, shift and
                // rotation-origin fields and their deviations keep their default values.
                if (sourceSetup.TransformationParam != null)
                {
                    itemResult.scale =
                        sourceSetup.TransformationParam.Scale;
                    itemResult.stdDevScale =
                        sourceSetup.TransformationParam.StandardDeviationScale;

                    // Rotation
                    itemResult.rotationX =
                        sourceSetup.TransformationParam.Rotation.X;
                    itemResult.rotationY =
                        sourceSetup.TransformationParam.Rotation.Y;
                    itemResult.rotationZ =
                        sourceSetup.TransformationParam.Rotation.Z;

                    itemResult.stdDevRotationX =
                        sourceSetup.TransformationParam.StandardDeviationRotation.X;
                    itemResult.stdDevRotationY =
                        sourceSetup.TransformationParam.StandardDeviationRotation.Y;
                    itemResult.stdDevRotationZ =
                        sourceSetup.TransformationParam.StandardDeviationRotation.Z;

                    // Shift
                    itemResult.shiftdX =
                        sourceSetup.TransformationParam.Shift.X;
                    itemResult.shiftdY =
                        sourceSetup.TransformationParam.Shift.Y;
                    itemResult.shiftdZ =
                        sourceSetup.TransformationParam.Shift.Z;

                    itemResult.stdDevShiftdX =
                        sourceSetup.TransformationParam.StandardDeviationShift.X;
                    itemResult.stdDevShiftdY =
                        sourceSetup.TransformationParam.StandardDeviationShift.Y;
                    itemResult.stdDevShiftdZ =
                        sourceSetup.TransformationParam.StandardDeviationShift.Z;

                    // Rotation Origin
                    itemResult.rotationOriginalX =
                        sourceSetup.TransformationParam.RotationOrigin.X;
                    itemResult.rotationOriginalY =
                        sourceSetup.TransformationParam.RotationOrigin.Y;
                    itemResult.rotationOriginalZ =
                        sourceSetup.TransformationParam.RotationOrigin.Z;

                    itemResult.stdDevRotationOriginalX =
                        sourceSetup.TransformationParam.StandardDeviationRotationOrigin.X;
                    itemResult.stdDevRotationOriginalY =
                        sourceSetup.TransformationParam.StandardDeviationRotationOrigin.Y;
                    itemResult.stdDevRotationOriginalZ =
                        sourceSetup.TransformationParam.StandardDeviationRotationOrigin.Z;
                }

                // scaleUsed, orientation and station standard deviations are written whether or
                // not transformation parameters exist.
                itemResult.scaleUsed =
                    sourceSetup.SetupCalculationOptions ==
                    SetupCalculationOptions.Scale;

                itemResult.OrientationResults
                    = new OrientationResultsType();
                itemResult.OrientationResults.stdDevHzOrientation =
                    sourceSetup.SdHorizontalAngle;

                itemResult.StationResults = new StationResultsType();
                itemResult.StationResults.stdDevNorth = Conversion.ToString(
                        sourceSetup.SdNorthing);
                itemResult.StationResults.stdDevEast = Conversion.ToString(
                        sourceSetup.SdEasting);
                itemResult.StationResults.stdDevHgt = Conversion.ToString(
                        sourceSetup.SdHeight);

                tpsSetupResult.Item = itemResult;
            }

            // Resection
            else if (ToSetupMethodKind(sourceSetup.SetupMethod) ==
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultSetupMethodKind.
                    Resection)
            {
                // Resection: the station deviations for north and east and the height deviation
                // are written as strings through Conversion.ToString.
                var itemResult =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults();
                itemResult.StationResults =
                    new StationResultsType();

                itemResult.StationResults.stdDevNorth = Conversion.ToString(
                    sourceSetup.SdNorthing);

                itemResult.StationResults.stdDevEast = Conversion.ToString(
                    sourceSetup.SdEasting);

                itemResult.HeightResults = new HeightResultsType();
                itemResult.HeightResults.stdDevHgt = Conversion.ToString(sourceSetup.SdHeight);

                itemResult.scaleUsed = sourceSetup.SetupCalculationOptions == SetupCalculationOptions.Scale;

                // resectionType is converted from the same FreeStationSolutionKind that the
                // height-transfer branch tests for known.
                itemResult.resectionType = ToResectionType(sourceSetup.FreeStationSolutionKind);

                // Attention helmertHgtMethodSpecified
                itemResult.helmertHgtMethodSpecified = true;
                // The height weighting method is always emitted, because its Specified flag is set
                // just above.
                itemResult.helmertHgtMethod = ToFreeStationHeightWeightingKind(sourceSetup.FreeStationHeightWeightingKind);

                tpsSetupResult.Item = itemResult;
            }

            // The applicationResults argument is not read; the returned result must still be
            // passed to MapApplicationInformation to get its Application.
            return tpsSetupResult;
        }

        /// <summary>
        /// Map the ApplicationInformation
        /// </summary>
        /// <param name="applicationResults">results</param>
        /// <param name="dataContext">context</param>
        private new void MapApplicationInformation(
           ApplicationResults applicationResults,
           DataContext dataContext)
        {
            // The as-cast yields null for any other ApplicationResults type, and the method then
            // returns without writing anything.
            var surveyresult =
                applicationResults as
                    HexagonLandXMLSurveyInstrumentSetupTPSSetupResult;
            if (surveyresult == null)
            {
                return;
            }

            // When the data context has no ApplicationInformation, the generic product name and
            // version from LandXmlFile are used.
            var applicationInformation =
                dataContext.ApplicationInformation ??
                LandXmlFile.GetGenericApplicationInformation();
            surveyresult.Application =
                new HexagonLandXMLApplicationResultsApplication
                {
                    name = applicationInformation.ProductName,
                    version = applicationInformation.Version
                };
        }

        /// <summary>
        /// Maps a source Traverse Application to the xml representation
        /// </summary>
        /// <param name="sourceTraverse">the source traverse application</param>
        /// <param name="targetTraverse">the target traverse result application</param>
        private new void MapTraverseApplication(
            TPSTraverseApplication sourceTraverse,
            HexagonLandXMLApplicationResultsApplicationTraverse targetTraverse)
        {
            // Traverse ID
            targetTraverse.TravID = sourceTraverse.TraverseId;

            // Traverse description
            targetTraverse.TravDesc = sourceTraverse.Operator;

            // Traverse observer
            targetTraverse.TravObserver = sourceTraverse.Operator;

            // Traverse station setup
            targetTraverse.TravTPSSetupID = "hxlroot";

            // Traverse start station id
            targetTraverse.TravStartStationID = "python_import";

            // Traverse start azimuth (rotate from)
            targetTraverse.TravStartAzimuthPointID = "user1";

            // Traverse end station id
            targetTraverse.TravEndStationID = "python_import";

            // Traverse total distance
            targetTraverse.TravClosedTotalDistSpecified = sourceTraverse.TotalDistance > 0;
            // The total distance is always converted to meters, but it is only emitted when
            // TotalDistance > 0. For example, 0 leaves both the distance and the start azimuth
            // unspecified.
            targetTraverse.TravClosedTotalDist = sourceTraverse.TotalDistance.ToDistance(
               LinearUnit.Meter);

            // Traverse start azimuth (rotate from)
            targetTraverse.TravStartAzimuthSpecified = sourceTraverse.TotalDistance > 0;
            // The start azimuth is always 0.0; TotalDistance decides whether it is written.
            targetTraverse.TravStartAzimuth = 0.0;

            // Traverse adjustment parameter
            targetTraverse.TravAnglAdjustMethod =
               Conversion.ToString(sourceTraverse.Parameter.AngleAdjustmentMethod);

            // Traverse balance method
            targetTraverse.TravEndBalanceMethod =
               Conversion.ToString(sourceTraverse.Parameter.AngleBalanceMethod);

            // Traverse balance method
            targetTraverse.TravEndBalanceMethod =
               Conversion.ToString(sourceTraverse.Parameter.HeightBalanceMethod);

            // Traverse calculation state
            targetTraverse.TravAdjustedSpecified = true;
            // TravAdjusted is true only for TPSTraverseResult.All.
            targetTraverse.TravAdjusted =
                sourceTraverse.Result == TPSTraverseResult.All;

            // Traverse closed
            targetTraverse.TravClosedSpecified = true;
            // TravClosed is true for All and for ClosedOnly, so a closed traverse need not be
            // adjusted. TravEnded is always false.
            targetTraverse.TravClosed =
                sourceTraverse.Result == TPSTraverseResult.All || sourceTraverse.Result == TPSTraverseResult.ClosedOnly;

            // Traverse ended
            targetTraverse.TravEndedSpecified = true;
            targetTraverse.TravEnded = false;

            // Without a TPSTraverse, only the header fields above are filled.
            if (null != sourceTraverse.TPSTraverse)
            {
                // The entries are all written to the same single-valued target fields, so after
                // the loop they hold the last entry's values.
                foreach (var item in sourceTraverse.TPSTraverse.TPSTraverseEntries)
                {
                    targetTraverse.TravPointRole = item.PointRole.ToString();
                    targetTraverse.TravPointID = item.PointId.ToString();
                    // The four Specified flags follow whether the current entry has a measurement.
                    // If the last entry has none, older angle values stay on the target but are
                    // not serialized.
                    targetTraverse.TravAllSetsMeanHzSpecified = item.TPSMeasurement != null;
                    targetTraverse.TravAllSetsMeanVertSpecified = item.TPSMeasurement != null;
                    targetTraverse.TravAllSetsMeanAzimuthSpecified = item.TPSMeasurement != null;
                    targetTraverse.TravHzArcStdDevSpecified = item.TPSMeasurement != null;

                    if (null != item.TPSMeasurement)
                    {
                        var hzRad = item.TPSMeasurement.HorizontalAngle;
                        // These assertions run only in debug builds and expect the horizontal
                        // angle to lie in radians within 0 to 2π inclusive.
                        System.Diagnostics.Debug.Assert(hzRad >= 0);
                        System.Diagnostics.Debug.Assert(hzRad <= System.Math.PI * 2.0);

                        targetTraverse.TravAllSetsMeanHz = hzRad;
                        targetTraverse.TravAllSetsMeanAzimuth =
                            item.TPSMeasurement.Azimuth();

                        targetTraverse.TravAllSetsMeanVert =
                            item.TPSMeasurement.VerticalAngle;
                    }
                }
            }
        }

        /// <summary>
        /// returns the an xml ATRMode from a source InclinationSensorSetup
        /// </summary>
        /// <param name="source">the source inclination sensor</param>
        /// <returns>the xml representation of a radio atr mode</returns>
        private HeXml.V19.ATRMode ToXATR(InclinationSensorSetup source)
        {
            // Each sensor mode maps to one ATR value; for example, LengthSensor gives
            // lengthLessLevelling.
            switch (source.SensorMode)
            {
                case InclinationSensorSetupMode.BothSensorsAndLengthCorrection:
                    return HeXml.V19.ATRMode.both;
                case InclinationSensorSetupMode.CrossSensor:
                    return HeXml.V19.ATRMode.cross;
                case InclinationSensorSetupMode.LengthSensor:
                    return HeXml.V19.ATRMode.lengthLessLevelling;
                case InclinationSensorSetupMode.NoTiltCorrection:
                // NoTiltCorrection and any mode not listed above both map to none.
                default:
                    return HeXml.V19.ATRMode.none;
            }
        }
    }
}
