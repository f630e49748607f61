using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Dom;
    using Dom.Level;
    using Dom.Level.Applications;
    using Dom.Tps;
    using Extensions;
    using HeXml.V19;
    using Math.Units;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;
    using Utility.Comparer;
    using V12;
    using ApplicationEntity = Dom.ApplicationEntity;

    /// <summary>
    /// Handles exports of pure Hexagon LandXML files.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates Hexagon LandXML 1.2 raw observations.
        /// </summary>
        /// <param name="instrumentDetailsId">Id of instrument so the connection of corrections to observations can be established.</param>
        /// <param name="levelMeasurement">The measurement to create the raw observation.</param>
        /// <returns>The raw observation or null.</returns>
        private HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation CreateHexagonLevelRawObservation(string instrumentDetailsId, ILevelMeasurement levelMeasurement, ILevelStaffCorrection levelLineApplicationLevelStaffCorrection, IDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection> hexagonLevelCorrections, ref HexagonLandXMLSurveyLevelCorrection levelLineApplicationHexagonLevelCorrection)
        {
            // A null measurement yields null, and callers drop it with AddIfNotNull.
            if (null == levelMeasurement)
            {
                return null;
            }

            var levelRawObservation = new HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation();
            // The reduced flag is always written. It is true only for measurements of the reduced
            // kind.
            levelRawObservation.bReducedSpecified = true;
            levelRawObservation.bReduced = levelMeasurement is ILevelReducedMeasurement;
            levelRawObservation.purpose = ToPurposeType(levelMeasurement.Kind);
            levelRawObservation.timeStamp = levelMeasurement.DateTime;

            // The manual flag is omitted for automatic measurements. For any other source that is
            // not Manual, it is written as false.
            if (levelMeasurement.SourceKind != LevelMeasurementSourceKind.Auto)
            {
                levelRawObservation.manualEnteredSpecified = true;
                levelRawObservation.manualEntered = levelMeasurement.SourceKind == LevelMeasurementSourceKind.Manual;
            }

            if (levelMeasurement.Mode != LevelMeasureMode.Undefined)
            {
                levelRawObservation.measuredModeSpecified = true;
                levelRawObservation.measuredMode = ToLevelMeasModeType(levelMeasurement.Mode);
            }

            // NaN marks a missing value. In that case both the value and its Specified flag are
            // left unset, so the attribute does not appear in the output.
            if (!double.IsNaN(levelMeasurement.StaffReading))
            {
                levelRawObservation.staffReadingSpecified = true;
                levelRawObservation.staffReading = levelMeasurement.StaffReading.ToDistanceInUnit(this.HeightUnit);
            }

            if (!double.IsNaN(levelMeasurement.HorizontalDistance))
            {
                levelRawObservation.horizDistanceSpecified = true;
                levelRawObservation.horizDistance = levelMeasurement.HorizontalDistance.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(levelMeasurement.StandardDeviation))
            {
                levelRawObservation.stdDevObsSpecified = true;
                levelRawObservation.stdDevObs = levelMeasurement.StandardDeviation.ToDistanceInUnit(this.HeightUnit);
            }

            if (!double.IsNaN(levelMeasurement.MeanStandardDeviation))
            {
                levelRawObservation.stdDevMeanSpecified = true;
                levelRawObservation.stdDevMean = levelMeasurement.MeanStandardDeviation.ToDistanceInUnit(this.HeightUnit);
            }

            if (!double.IsNaN(levelMeasurement.HeightSpread))
            {
                levelRawObservation.spreadSpecified = true;
                levelRawObservation.spread = levelMeasurement.HeightSpread.ToDistanceInUnit(this.HeightUnit);
            }

            // A count of zero or less leaves the number of repeated measurements out of the
            // output.
            if (levelMeasurement.NumberOfMeasurements > 0)
            {
                levelRawObservation.numRepMeasurementsSpecified = true;
                levelRawObservation.numRepMeasurements = levelMeasurement.NumberOfMeasurements;
            }

            if (!double.IsNaN(levelMeasurement.Azimuth))
            {
                levelRawObservation.azimuthSpecified = true;
                levelRawObservation.azimuth = levelMeasurement.Azimuth.ToAngleInUnit(this.AngularUnit);
            }

            HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection = null;

            // Only output a correction for each level staff correction.
            // Avoid duplicate corrections in output, when more than one measurement referes to the same staff correction.
            var levelStaffCorrection = levelMeasurement.StaffCorrection;
            if (levelStaffCorrection != null)
            {
                // The dictionary is shared across setups and lines, so a staff correction gets one
                // output element however many measurements use it. A correction that could not be
                // created is not stored, so the next measurement that refers to it tries again.
                if (!hexagonLevelCorrections.TryGetValue(levelStaffCorrection, out hexagonLevelCorrection))
                {
                    hexagonLevelCorrection = this.CreateHexagonLevelCorrection(instrumentDetailsId, levelStaffCorrection);
                    if (hexagonLevelCorrection != null)
                    {
                        hexagonLevelCorrections.Add(levelStaffCorrection, hexagonLevelCorrection);
                    }
                }
            }
            else
            {
                // A measurement without its own staff correction falls back to the correction of
                // the whole level line, if one was created. The line's staff correction is taken
                // with it so the temperature below still has a source.
                if (levelLineApplicationHexagonLevelCorrection != null)
                {
                    hexagonLevelCorrection = levelLineApplicationHexagonLevelCorrection;
                    levelStaffCorrection = levelLineApplicationLevelStaffCorrection;
                }
            }

            // Currenty we only refer to a level correction if we also defined one.
            if (hexagonLevelCorrection != null)
            {
                levelRawObservation.levelCorrectionRef = hexagonLevelCorrection.uniqueID;

                // The earth curvature flag is written onto the shared correction element. When
                // several measurements point to it, the last measurement processed decides the
                // exported value.
                hexagonLevelCorrection.earthCurvatureSpecified = true;
                hexagonLevelCorrection.earthCurvature = levelMeasurement.ApplyEarthCurvatureCorrection;

                if (levelStaffCorrection != null && !double.IsNaN(levelStaffCorrection.Temperature))
                {
                    levelRawObservation.instTemperatureSpecified = true;
                    levelRawObservation.instTemperature = levelStaffCorrection.Temperature.ToTemperatureInUnit(this.TemperatureUnit);
                }
            }

            levelRawObservation.bStaffUpsideDownSpecified = true;
            levelRawObservation.bStaffUpsideDown = levelMeasurement.UpsideDownStaff;

            if (levelMeasurement.Offset is IOffset offset)
            {
                var offsetVals = new OffsetVals();
                if (!double.IsNaN(offset.Length))
                {
                    offsetVals.offsetInOutSpecified = true;
                    offsetVals.offsetInOut = offset.Length.ToDistanceInUnit(this.LinearUnit);
                }
                if (!double.IsNaN(offset.Right))
                {
                    offsetVals.offsetLeftRightSpecified = true;
                    offsetVals.offsetLeftRight = offset.Right.ToDistanceInUnit(this.LinearUnit);
                }
                if (!double.IsNaN(offset.Up))
                {
                    offsetVals.offsetUpDownSpecified = true;
                    offsetVals.offsetUpDown = offset.Up.ToDistanceInUnit(this.HeightUnit);
                }

                levelRawObservation.OffsetVals = offsetVals;
            }

            var description = levelMeasurement.Description?.Trim();
            if (!string.IsNullOrEmpty(description))
            {
                levelRawObservation.FieldNote = new FieldNote { Text = new[] { description } };
            }

            if (levelMeasurement.TargetTechnicalPoint() is ITechnicalPoint targetTechnicalPoint)
            {
                var targetPointType = this.CreatePointType(targetTechnicalPoint);

                if (targetPointType != null)
                {
                    levelRawObservation.TargetPoint = targetPointType;
                    // A target with no point name gets a virtual COGO point, and its name becomes
                    // the reference. If none can be created, pntRef stays empty and no point is
                    // collected.
                    if (string.IsNullOrEmpty(targetPointType.pntRef))
                    {
                        var cgPoint = this.TryCreateVirtualCgPoint(targetTechnicalPoint);
                        if (cgPoint != null)
                        {
                            targetPointType.pntRef = cgPoint.name;
                            this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(targetTechnicalPoint, targetPointType.pntRef));
                        }
                    }
                    else if (!this.hexagonXmlPoints.Any(item => item.ptNumRef == targetPointType.pntRef))
                    {
                        this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(targetTechnicalPoint, targetPointType.pntRef));
                    }
                }
            }

            return levelRawObservation;
        }

        /// <summary>
        /// Creates Hexagon LandXML 1.2 level setups.
        /// </summary>
        /// <param name="levelSetup">The level setup to create the Hexagon level setup from.</param>
        /// <returns>The Hexagon level setup or null.</returns>
        private HexagonLandXMLSurveyLevelSetupsLevelSetup CreateHexagonLevelSetup(string instrumentDetailsId, ILevelSetup levelSetup, ILevelStaffCorrection levelLineApplicationLevelStaffCorrection, IDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection> hexagonLevelCorrections, ref HexagonLandXMLSurveyLevelCorrection levelLineApplicationHexagonLevelCorrection)
        {
            if (null == levelSetup)
            {
                return null;
            }

            var hexagonLevelSetup = new HexagonLandXMLSurveyLevelSetupsLevelSetup { uniqueID = this.GetUniqueId() };

            // DateTime.MinValue means there is no setup time, so timeStamp is omitted for it.
            if (levelSetup.DateTime != DateTime.MinValue)
            {
                hexagonLevelSetup.timeStampSpecified = true;
                hexagonLevelSetup.timeStamp = levelSetup.DateTime;
            }

            var levelSetupResult = levelSetup.Result;
            if (levelSetupResult != null)
            {
                if (!double.IsNaN(levelSetupResult.InstrumentHorizon))
                {
                    hexagonLevelSetup.instrumentHorizonSpecified = true;
                    hexagonLevelSetup.instrumentHorizon = levelSetupResult.InstrumentHorizon.ToDistanceInUnit(this.HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.TotalDistanceBalance))
                {
                    hexagonLevelSetup.distanceBalanceSpecified = true;
                    hexagonLevelSetup.distanceBalance = levelSetupResult.TotalDistanceBalance.ToDistanceInUnit(this.LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationDistance))
                {
                    hexagonLevelSetup.distanceStationSpecified = true;
                    hexagonLevelSetup.distanceStation = levelSetupResult.StationDistance.ToDistanceInUnit(this.LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.TotalDistance))
                {
                    hexagonLevelSetup.distanceTotalSpecified = true;
                    hexagonLevelSetup.distanceTotal = levelSetupResult.TotalDistance.ToDistanceInUnit(this.LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationDistanceBalance))
                {
                    hexagonLevelSetup.distanceBalanceStnSpecified = true;
                    hexagonLevelSetup.distanceBalanceStn = levelSetupResult.StationDistanceBalance.ToDistanceInUnit(this.LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationBacksigthsDifference))
                {
                    hexagonLevelSetup.checkB1B2Specified = true;
                    hexagonLevelSetup.checkB1B2 = levelSetupResult.StationBacksigthsDifference.ToDistanceInUnit(this.HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationForesigthsDifference))
                {
                    hexagonLevelSetup.checkF1F2Specified = true;
                    hexagonLevelSetup.checkF1F2 = levelSetupResult.StationForesigthsDifference.ToDistanceInUnit(this.HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationDifference))
                {
                    hexagonLevelSetup.checkStationSpecified = true;
                    hexagonLevelSetup.checkStation = levelSetupResult.StationDifference.ToDistanceInUnit(this.HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.TotalStationDifference))
                {
                    hexagonLevelSetup.checkAllStationsSpecified = true;
                    hexagonLevelSetup.checkAllStations = levelSetupResult.TotalStationDifference.ToDistanceInUnit(this.HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.HeightDifference))
                {
                    hexagonLevelSetup.deltaHeightSpecified = true;
                    hexagonLevelSetup.deltaHeight = levelSetupResult.HeightDifference.ToDistanceInUnit(this.HeightUnit);
                }
            }

            if (levelSetup.TechnicalPoint != null)
            {
                hexagonLevelSetup.InstrumentPoint = this.CreatePointType(levelSetup.TechnicalPoint);
            }

            var rawObservationList = new List<HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation>();
            if (levelSetup.Measurements != null)
            {
                // Measurements are sorted by time only when every one has a timestamp. If any is
                // missing, the source order is kept as is, because sorting around a default date
                // would move those measurements to the front.
                if (levelSetup.Measurements.All(item => item.DateTime != default))
                {
                    foreach (var levelMeasurement in levelSetup.Measurements.OrderBy(item => item.DateTime).ToList())
                    {
                        rawObservationList.AddIfNotNull(this.CreateHexagonLevelRawObservation(instrumentDetailsId, levelMeasurement, levelLineApplicationLevelStaffCorrection, hexagonLevelCorrections, ref levelLineApplicationHexagonLevelCorrection));
                    }
                }
                else
                {
                    foreach (var levelMeasurement in levelSetup.Measurements)
                    {
                        rawObservationList.AddIfNotNull(this.CreateHexagonLevelRawObservation(instrumentDetailsId, levelMeasurement, levelLineApplicationLevelStaffCorrection, hexagonLevelCorrections, ref levelLineApplicationHexagonLevelCorrection));
                    }
                }
            }

            if (rawObservationList.Count > 0)
            {
                hexagonLevelSetup.LevelRawObservation = rawObservationList.ToArray();
            }

            return hexagonLevelSetup;
        }

        /// <summary>
        /// Creates Hexagon LandXML 1.2 level setups.
        /// </summary>
        /// <param name="levelLineApplication">The level line application to create the Hexagon level setups from.</param>
        /// <returns>The Hexagon level setups or null.</returns>
        private HexagonLandXMLSurveyLevelSetups CreateHexagonLevelSetups(string instrumentDetailsId, LevelLineApplication levelLineApplication, IDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection> hexagonLevelCorrections)
        {
            if (null == levelLineApplication)
            {
                return null;
            }

            var hexagonLevelSetups = new HexagonLandXMLSurveyLevelSetups
            {
                uniqueID = this.GetUniqueId(),
                name = levelLineApplication.LineId,
                levelMethod = ToLevelMethod(levelLineApplication.Method),
                staff1 = levelLineApplication.StaffOneId,
                staff2 = levelLineApplication.StaffTwoId
            };

            if (levelLineApplication.DateTime != DateTime.MinValue)
            {
                hexagonLevelSetups.timeStampSpecified = true;
                hexagonLevelSetups.timeStamp = levelLineApplication.DateTime;
            }

            if (!double.IsNaN(levelLineApplication.Distance))
            {
                hexagonLevelSetups.distanceTotalSpecified = true;
                hexagonLevelSetups.distanceTotal = levelLineApplication.Distance.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(levelLineApplication.HeightDifference))
            {
                hexagonLevelSetups.dHeightTotalSpecified = true;
                hexagonLevelSetups.dHeightTotal = levelLineApplication.HeightDifference.ToDistanceInUnit(this.HeightUnit);
            }

            if (levelLineApplication.Result is { } && !double.IsNaN(levelLineApplication.Result.DistanceBalance))
            {
                hexagonLevelSetups.distanceBalanceSpecified = true;
                hexagonLevelSetups.distanceBalance = levelLineApplication.Result.DistanceBalance.ToDistanceInUnit(this.LinearUnit);
            }

            HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection = null;

            if (levelLineApplication.Parameter?.LevelStaffCorrection != null)
            {
                hexagonLevelCorrection = this.CreateHexagonLevelCorrection(instrumentDetailsId, levelLineApplication.Parameter.LevelStaffCorrection);
                if (hexagonLevelCorrection != null)
                {
                    // TryAdd leaves an existing entry alone when the same staff correction was
                    // already exported for another line. In that case the new element is not
                    // stored in the dictionary, but it is still passed to the setups below.
                    hexagonLevelCorrections.TryAdd(levelLineApplication.Parameter?.LevelStaffCorrection, hexagonLevelCorrection);
                }
            }

            var setupElementList = new List<object>();
            var itemsChoiceTypeList = new List<Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType>();

            // Start point, setups and end point go into the output in this order. Each item is
            // paired with its choice type at the same index, so the two lists must be added to in
            // step.
            if (null != levelLineApplication.StartPoint)
            {
                var startPoint = this.CreatePointType(levelLineApplication.StartPoint);
                if (startPoint != null)
                {
                    setupElementList.Add(startPoint);
                    itemsChoiceTypeList.Add(Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType.Start);

                    if (!this.hexagonXmlPoints.Any(item => item.ptNumRef == startPoint.pntRef))
                    {
                        this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(levelLineApplication.StartPoint, startPoint.pntRef));
                    }
                }
            }

            foreach (var levelSetup in levelLineApplication.LevelSetups)
            {
                // The line's correction is passed by reference to every setup and measurement in
                // this line. It serves as the fallback for measurements that have no staff
                // correction of their own.
                var hexagonLevelSetup = this.CreateHexagonLevelSetup(instrumentDetailsId, levelSetup, levelLineApplication.Parameter?.LevelStaffCorrection, hexagonLevelCorrections, ref hexagonLevelCorrection);
                if (hexagonLevelSetup != null)
                {
                    setupElementList.Add(hexagonLevelSetup);
                    itemsChoiceTypeList.Add(Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType.LevelSetup);
                }
            }

            if (null != levelLineApplication.EndPoint)
            {
                var endPoint = this.CreatePointType(levelLineApplication.EndPoint);
                if (endPoint != null)
                {
                    setupElementList.Add(endPoint);
                    itemsChoiceTypeList.Add(Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType.End);

                    if (!this.hexagonXmlPoints.Any(item => item.ptNumRef == endPoint.pntRef))
                    {
                        this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(levelLineApplication.EndPoint, endPoint.pntRef));
                    }
                }
            }

            // Items are assigned only when there is something in the lists, so a line with no
            // points and no setups leaves both arrays null rather than empty.
            if (setupElementList.Count > 0)
            {
                hexagonLevelSetups.Items = setupElementList.ToArray();
                hexagonLevelSetups.ItemsElementName = itemsChoiceTypeList.ToArray();
            }

            return hexagonLevelSetups;
        }

        /// <summary>
        /// Creates general Hexagon LandXML 1.2 TPS corrections.
        /// </summary>
        /// <param name="key">Key of TPS corrections.</param>
        /// <param name="tpsMeasurements">The TPS measurements to create the general TPS corrections from.</param>
        /// <param name="parent">The parent the corrections should be parented under.</param>
        /// <returns>Hexagon LandXML 1.2 TPS corrections or null if the parent is not of the expected type.</returns>
        protected override Corrections CreateCorrections(string key, IEnumerable<TPSMeasurement> tpsMeasurements, object parent)
        {
            var hexagonLandXmlSurvey = parent as HexagonLandXMLSurvey;
            if (null == hexagonLandXmlSurvey)
            {
#if OTHER_DOMAIN_VERSION // HeXml19FileExport.FileVersion
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, $"{nameof(this.FileVersion)} {nameof(this.CreateCorrections)} {Resources.TheParameterIsNotOfExpectedType}", parent);
#endif
                return null;
            }

            var tpsCorrectionList = new List<HexagonLandXMLSurveyTPSCorrection>();

            // Search for distict corrections by exact reference.
            var correctionsCache = tpsMeasurements.Where(item => item.Correction != null).Select(item => item.Correction).Distinct(new IdentityComparer<ITPSCorrection>());
            var correctionIndex = 0;

            // Find last value of all used ids.
            if (this.TPSCorrections.Count > 0)
            {
                // Correction ids are shared across all keys, so numbering continues after the
                // highest id already handed out. If keys A and B used ids 1..3 and 4..5, this call
                // starts at 6. The cached values are sorted, so LastOrDefault yields that maximum.
                correctionIndex = this.TPSCorrections.Values.SelectMany(item => item.Values).OrderBy(item => item).LastOrDefault();
            }

            if (!this.TPSCorrections.TryGetValue(key, out var correctionIndexcache))
            {
                correctionIndexcache = new Dictionary<string, int>();
                this.TPSCorrections.Add(key, correctionIndexcache);
            }

            foreach (var tpsCorrection in correctionsCache.Where(tpsCorrection => tpsCorrection != null))
            {
                correctionIndex++;
                tpsCorrectionList.Add(this.CreateHexagonLandXMLSurveyTPSCorrection(key, correctionIndex, tpsCorrection));
                // Observations find their correction through this cache, keyed by correction id. A
                // second correction with the same id under this key would make Add throw.
                correctionIndexcache.Add(tpsCorrection.Id(), correctionIndex);
            }

            if (tpsCorrectionList.Count > 0)
            {
                hexagonLandXmlSurvey.TPSCorrection = tpsCorrectionList.ToArray();
            }

            // The corrections are attached to the parent survey above. The empty Corrections
            // object only tells the caller that the parent had the expected type, as opposed to
            // null.
            return new Corrections();
        }

        /// <summary>
        /// Creates Hexagon LandXML 1.2 raw observations.
        /// </summary>
        /// <param name="key">Key of the measurements.</param>
        /// <param name="setupId">Id of setup so the connection of observations to setups can be established.</param>
        /// <param name="tpsMeasurement">The measurement to create the raw observation.</param>
        /// <param name="targetSetups">A dictionary to resolve corresponding target setups, keyed by name, target heigth and reflector constant.</param>
        /// <param name="purpose">The purpose of the measurement.</param>
        /// <param name="targetSource">Target technical point.</param>
        /// <returns>The raw observation or null.</returns>
        protected override RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups, purposeType purpose, ITechnicalPoint targetSource)
        {
            if (null == tpsMeasurement)
            {
                return null;
            }

            var rawObservation = new RawObservation();
            rawObservation.setupID = setupId;
            rawObservation.purposeSpecified = true;
            rawObservation.purpose = purpose;

            if (tpsMeasurement.Target is TPSTarget tpsMeasurementTpsTarget && tpsMeasurementTpsTarget.Reflector != null)
            {
                // A reflector with no name uses the default reflector name, so this key lines up
                // with the key under which the target setups were registered. The key is the
                // reflector name, its height and its reflector constant.
#if OTHER_DOMAIN_VERSION // Dom.Resources missing
                var targetSetupKey = new Tuple<string, double, double>(string.IsNullOrEmpty(tpsMeasurementTpsTarget.Reflector.Name) ? Dom.Resources.ReflectorNameDefault : tpsMeasurementTpsTarget.Reflector.Name, tpsMeasurementTpsTarget.ReflectorHeight, tpsMeasurementTpsTarget.ReflectorConstant());
#endif
#if OTHER_DOMAIN_VERSION // targetSetupKey guarded above
                if (targetSetups.TryGetValue(targetSetupKey, out var targetSetup))
                {
                    rawObservation.targetSetupID = targetSetup.id;
                }
#endif
            }

            if (!double.IsNaN(tpsMeasurement.ReflectorHeight()))
            {
                rawObservation.targetHeightSpecified = true;
                rawObservation.targetHeight = tpsMeasurement.ReflectorHeight().ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.HorizontalAngle))
            {
                rawObservation.horizAngleSpecified = true;
                rawObservation.horizAngle = tpsMeasurement.HorizontalAngle.ToAngleInUnit(this.AngularUnit);
            }

            if (!double.IsNaN(tpsMeasurement.VerticalAngle))
            {
                rawObservation.zenithAngleSpecified = true;
                rawObservation.zenithAngle = tpsMeasurement.VerticalAngle.ToAngleInUnit(this.AngularUnit);
            }

            if (!double.IsNaN(tpsMeasurement.SlopeDistance))
            {
                rawObservation.slopeDistanceSpecified = true;
                rawObservation.slopeDistance = tpsMeasurement.SlopeDistance.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.HorizontalDistance))
            {
                rawObservation.horizDistanceSpecified = true;
                rawObservation.horizDistance = tpsMeasurement.HorizontalDistance.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(tpsMeasurement.Azimuth()))
            {
                rawObservation.azimuthSpecified = true;
                rawObservation.azimuth = tpsMeasurement.Azimuth().ToAngleInUnit(this.AngularUnit);
            }

            rawObservation.directFaceSpecified = true;
            // This is always written. Face 1 counts as the direct face.
            rawObservation.directFace = !tpsMeasurement.IsFace2();

            if (tpsMeasurement.DateTime != DateTime.MinValue)
            {
                rawObservation.timeStampSpecified = true;
                rawObservation.timeStamp = tpsMeasurement.DateTime;
            }

            rawObservation.OffsetVals = this.CreateOffsetVals(tpsMeasurement.Offset);
            rawObservation.TargetPoint = this.CreatePointType(targetSource);

            return rawObservation;
        }

        /// <summary>
        /// Creates Hexagon LandXML 1.2 raw observations.
        /// </summary>
        /// <param name="key">Key of the measurements.</param>
        /// <param name="setupId">Id of setup so the connection of observations to setups can be established.</param>
        /// <param name="tpsMeasurement">The measurement to create the raw observation.</param>
        /// <param name="targetSetups">A dictionary to resolve corresponding target setups, keyed by name, target heigth and reflector constant.</param>
        /// <param name="purpose">The purpose of the measurement.</param>
        /// <returns>The raw observation or null.</returns>
        protected override RawObservation CreateRawObservation(string key, string setupId, ITPSMeasurement tpsMeasurement, Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups, purposeType purpose)
        {
            return this.CreateRawObservation(key, setupId, tpsMeasurement, targetSetups, purpose, tpsMeasurement.TargetTechnicalPoint());
        }
    }
}
