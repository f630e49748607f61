using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.Properties;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps a sprout LevelMeasureMode to the HeXml measure mode.
        /// </summary>
        /// <param name="levelMeasureMode"></param>
        /// <returns></returns>
        private static LevelMeasModeType ToLevelMeasModeType(LevelMeasureMode levelMeasureMode)
        {
            // Any mode without its own mapping, including future values, is exported as Single.
            switch (levelMeasureMode)
            {
                case LevelMeasureMode.Single:
                    return LevelMeasModeType.Single;
                case LevelMeasureMode.Average:
                    return LevelMeasModeType.Mean;
                case LevelMeasureMode.AverageByTarget:
                    return LevelMeasModeType.Mean_S;
                case LevelMeasureMode.Median:
                    return LevelMeasModeType.Median;
                case LevelMeasureMode.RepetitionSingle:
                    return LevelMeasModeType.RepSingle;
                default:
                    return LevelMeasModeType.Single;
            }
        }

        /// <summary>
        /// Maps a sprout LevelMethod to the HeXml level method.
        /// </summary>
        /// <param name="levelMethod"></param>
        /// <returns></returns>
        private static LevelMethodType ToLevelMethod(LevelMethod levelMethod)
        {
            // Modes the format cannot express, such as Single or a pair of user-defined methods,
            // are exported as UserDefined.
            switch (levelMethod)
            {
                case LevelMethod.BackForward:
                    return LevelMethodType.BF;
                case LevelMethod.BackForward_ForwardBack:
                    return LevelMethodType.BFFB;
                case LevelMethod.BackBackForward_ForwardForwardBack:
                    return LevelMethodType.BBFF;
                case LevelMethod.BackForward_BackForward:
                    return LevelMethodType.BFBF;
                case LevelMethod.AverageBackForward:
                    return LevelMethodType.ABF;
                case LevelMethod.AverageBackForward_ForwardBack:
                    return LevelMethodType.ABFFB;
                case LevelMethod.AverageForwardBack_BackForward:
                    return LevelMethodType.AFBBF;
                case LevelMethod.SimultaneousBackForward:
                    return LevelMethodType.SimBF;
                case LevelMethod.SimultaneousBackForward_ForwardBack:
                    return LevelMethodType.SimBFFB;
                case LevelMethod.UserDefined:
                    return LevelMethodType.UserDefined;
                case LevelMethod.UserDefined_UserDefined:
                case LevelMethod.Single:
                default:
                    return LevelMethodType.UserDefined;
            }
        }

        /// <summary>
        /// Maps a sprout LevelMeasurementKind to the purpose type.
        /// </summary>
        /// <param name="levelMeasurementKind"></param>
        /// <returns></returns>
        private static V12.purposeType ToPurposeType(LevelMeasurementKind levelMeasurementKind)
        {
            // Hub sights count as ordinary back- or foresights, single-station readings as
            // sideshots; every other kind falls back to normal.
            switch (levelMeasurementKind)
            {
                case LevelMeasurementKind.Backsight:
                    return V12.purposeType.backsight;
                case LevelMeasurementKind.BackSightHub:
                    return V12.purposeType.backsight;
                case LevelMeasurementKind.FrontSight:
                    return V12.purposeType.foresight;
                case LevelMeasurementKind.FrontSightHub:
                    return V12.purposeType.foresight;
                case LevelMeasurementKind.SingleStation:
                    return V12.purposeType.sideshot;
                default:
                    return V12.purposeType.normal;
            }
        }

        /// <summary>
        /// Creates the generic application result of the level line application.
        /// </summary>
        /// <param name="levelLineApplication">The level line application.</param>
        /// <param name="hexagonLevelSetups">Mapped level setups.</param>
        /// <returns></returns>        
        private HexagonLandXMLApplicationResultsApplicationGeneric CreateHexagonGenericApplicationResult(
            ILevelLineApplication levelLineApplication, HexagonLandXMLSurveyLevelSetups hexagonLevelSetups)
        {
            // Returns null for a missing application, and also when the setups have no id, because
            // the first result is a reference to that id and would otherwise dangle.
            if (levelLineApplication == null)
                return null;

            string levelSetupsId = hexagonLevelSetups != null ? hexagonLevelSetups.uniqueID : null;

            if (string.IsNullOrEmpty(levelSetupsId))
                return null;

            // The returned object from this method. 
            var applicationsResultsApplicationGeneric = new HexagonLandXMLApplicationResultsApplicationGeneric { ApplicationName = "LevelLineApplication" };

            applicationsResultsApplicationGeneric.ApplicationNumber = GetApplicationNumber(levelLineApplication);

            // DateTime.MinValue stands for an unset start time; the attribute is only written for
            // a real time.
#if OTHER_DOMAIN_VERSION
            if (levelLineApplication.ApplicationStartDateTime != DateTime.MinValue)
            {
                applicationsResultsApplicationGeneric.ApplicationStartDateTime = levelLineApplication.ApplicationStartDateTime;
                applicationsResultsApplicationGeneric.ApplicationStartDateTimeSpecified = true;
            }
#endif

            var genericApplResults = new List<HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult>();

            genericApplResults.Add(new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
            {
                name = Resources.LS_004_211_LevelApplicationParametr_LevelApproximation,
                isStandard = true,
                physicalQuantityType = GenAppPhysicalQuantityTypes.None,
                valueType = GenAppValueTypes.Reference,
                value = hexagonLevelSetups.uniqueID
            });

            ILevelLineParameter levelLineParameter = levelLineApplication as ILevelLineParameter;

            if (levelLineParameter != null)
            {
                string defaultHeight = null;
#if OTHER_DOMAIN_VERSION
                LevelLineBalanceMethod method = LevelLineBalanceMethodExtensions.ToLevelLineBalanceMethod(levelLineParameter);
#endif

                // Only least-squares and direct balancing have an exported keyword; for any other
                // method the balance result is left out.
#if OTHER_DOMAIN_VERSION
                switch (method)
                {
                    case LevelLineBalanceMethod.LsAdjustment:
                        defaultHeight = "DefHeightFix";
                        break;
                    case LevelLineBalanceMethod.Direct:
                        defaultHeight = "DefHeightFull";
                        break;
                }
#endif

                if (!string.IsNullOrEmpty(defaultHeight))
                {
                    genericApplResults.Add(new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
                                               {
                                                   name = Resources.LS_004_211_LevelApplicationParametr_BalanceMethod,
                                                   isStandard = true,
                                                   physicalQuantityType = GenAppPhysicalQuantityTypes.None,
                                                   valueType = GenAppValueTypes.Text,
                                                   value = defaultHeight
                                               });
                }

                // The tolerance is written only when an estimation is set and the tolerance is a
                // real number; it is converted to the height unit and formatted with the neutral
                // culture so that, for example, 0.0015 keeps a dot as decimal separator.
#if OTHER_DOMAIN_VERSION
                if (LevelEstimation.IsNotNone(levelLineParameter) && !double.IsNaN(levelLineParameter.MaxLevelLineTolerance))
                {
                    genericApplResults.Add(new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
                    {
                        name = Resources.LS_004_211_LevelApplicationParametr_Tolerance,
                        isStandard = true,
                        physicalQuantityType = GenAppPhysicalQuantityTypes.Length,
                        valueType = GenAppValueTypes.Real,
                        value = levelLineParameter.MaxLevelLineTolerance.ToDistanceInUnit(HeightUnit).ToString(LandXml12FileExport.NeutralFormatInfo)
                    });
                }
#endif
            }

            applicationsResultsApplicationGeneric.GenericApplResult = genericApplResults.ToArray();

            return applicationsResultsApplicationGeneric;
        }

        /// <summary>
        /// Creates the level correction.
        /// </summary>
        /// <param name="instrumentDetailsId">The instrument id.</param>
        /// <param name="levelStaffCorrection">The level staff correction.</param>
        /// <returns></returns>
        private HexagonLandXMLSurveyLevelCorrection CreateHexagonLevelCorrection(string instrumentDetailsId, ILevelStaffCorrection levelStaffCorrection)
        {
            // A null correction produces no element, and the caller then stores nothing for it.
            if (levelStaffCorrection == null)
                return null;

            HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection = new HexagonLandXMLSurveyLevelCorrection
                                                                             {
                                                                                 uniqueID = GetUniqueId(),
                                                                                 instrumentDetailsRef = instrumentDetailsId
                                                                             };

            ILevelInstrumentInfo levelInstrument;
            // The collimation error comes from the instrument, not the staff correction, so it is
            // only written when the instrument id is known and its value is not NaN.
            if (LevelInstrumentInfos.TryGetValue(instrumentDetailsId, out levelInstrument) && !double.IsNaN(levelInstrument.CollimationError))
            {
                hexagonLevelCorrection.collimationErrorSpecified = true;
                hexagonLevelCorrection.collimationError = (levelInstrument.CollimationError).ToAngleInUnit(AngularUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(levelStaffCorrection.RefractionCoefficient))
            {
                hexagonLevelCorrection.refractionCoefSpecified = true;
                hexagonLevelCorrection.refractionCoef = levelStaffCorrection.RefractionCoefficient;
            }
#endif

            if (!double.IsNaN(levelStaffCorrection.Temperature))
            {
                hexagonLevelCorrection.calibrationTemperatureSpecified = true;
                hexagonLevelCorrection.calibrationTemperature = levelStaffCorrection.Temperature.ToTemperatureInUnit(TemperatureUnit);
            }

            return hexagonLevelCorrection;
        }

        /// <summary>
        /// Creates the level raw observation.
        /// </summary>
        /// <param name="instrumentDetailsId">The instrument id.</param>
        /// <param name="levelMeasurement">The level measurement.</param>
        /// <param name="levelLineApplicationLevelStaffCorrection">The level line application level staff correction.</param>
        /// <param name="hexagonLevelCorrections">The level corrections.</param>
        /// <param name="levelLineApplicationHexagonLevelCorrection">The level line application level correction.</param>
        /// <returns></returns>
        private HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation CreateHexagonLevelRawObservation(
            string instrumentDetailsId,
            ILevelMeasurement levelMeasurement,
            ILevelStaffCorrection levelLineApplicationLevelStaffCorrection,
            IDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection> hexagonLevelCorrections,
            ref HexagonLandXMLSurveyLevelCorrection levelLineApplicationHexagonLevelCorrection)
        {
            if (levelMeasurement == null)
                return null;

            var hexagonLevelRawObservation = new HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation
            {
                bReducedSpecified = true,
                bReduced = levelMeasurement is ILevelReducedMeasurement,
                purpose = ToPurposeType(levelMeasurement.Kind),
                timeStamp = levelMeasurement.DateTime
            };

            // only export if LevelMeasurementSource is relevant
            if (levelMeasurement.SourceKind != default(LevelMeasurementSourceKind))
            {
                hexagonLevelRawObservation.manualEnteredSpecified = true;
                hexagonLevelRawObservation.manualEntered = (levelMeasurement.SourceKind == LevelMeasurementSourceKind.Manual);
            }

            // As with the source kind, the default mode means "not recorded" and the measuredMode
            // attribute is omitted rather than written as Single.
            if (levelMeasurement.Mode != default(LevelMeasureMode))
            {
                hexagonLevelRawObservation.measuredModeSpecified = true;
                hexagonLevelRawObservation.measuredMode = ToLevelMeasModeType(levelMeasurement.Mode);
            }

            // NaN marks a value that was never recorded; each optional attribute is written only
            // when its value is a real number, and its Specified flag must be set or the
            // serializer drops it.
            if (!double.IsNaN(levelMeasurement.StaffReading))
            {
                hexagonLevelRawObservation.staffReadingSpecified = true;
                hexagonLevelRawObservation.staffReading = levelMeasurement.StaffReading.ToDistanceInUnit(HeightUnit);
            }

            if (!double.IsNaN(levelMeasurement.HorizontalDistance))
            {
                hexagonLevelRawObservation.horizDistanceSpecified = true;
                hexagonLevelRawObservation.horizDistance = levelMeasurement.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(levelMeasurement.StandardDeviation))
            {
                hexagonLevelRawObservation.stdDevObsSpecified = true;
                hexagonLevelRawObservation.stdDevObs = levelMeasurement.StandardDeviation.ToDistanceInUnit(HeightUnit);
            }

            if (!double.IsNaN(levelMeasurement.MeanStandardDeviation))
            {
                hexagonLevelRawObservation.stdDevMeanSpecified = true;
                hexagonLevelRawObservation.stdDevMean = levelMeasurement.MeanStandardDeviation.ToDistanceInUnit(HeightUnit);
            }

            if (!double.IsNaN(levelMeasurement.HeightSpread))
            {
                hexagonLevelRawObservation.spreadSpecified = true;
                hexagonLevelRawObservation.spread = levelMeasurement.HeightSpread.ToDistanceInUnit(HeightUnit);
            }

            // Zero or a negative count means no repetition data, so the attribute is left out.
            if (levelMeasurement.NumberOfMeasurements > 0)
            {
                hexagonLevelRawObservation.numRepMeasurementsSpecified = true;
                hexagonLevelRawObservation.numRepMeasurements = levelMeasurement.NumberOfMeasurements;
            }

            if (!double.IsNaN(levelMeasurement.Azimuth))
            {
                hexagonLevelRawObservation.azimuthSpecified = true;
                hexagonLevelRawObservation.azimuth = levelMeasurement.Azimuth.ToAngleInUnit(AngularUnit);
            }

            HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection = null;
            ILevelStaffCorrection levelStaffCorrection = levelMeasurement.StaffCorrection;

            // A staff correction object is turned into at most one correction element; the
            // dictionary is shared across calls so every measurement that uses the same correction
            // points at the same uniqueID instead of producing duplicates.
            if (levelStaffCorrection != null)
            {
                if (!hexagonLevelCorrections.TryGetValue(levelStaffCorrection, out hexagonLevelCorrection))
                {
                    hexagonLevelCorrection = CreateHexagonLevelCorrection(instrumentDetailsId, levelStaffCorrection);

                    if (hexagonLevelCorrection != null)
                    {
                        hexagonLevelCorrections.Add(levelStaffCorrection, hexagonLevelCorrection);
                    }
                }
            }
            else if (levelLineApplicationHexagonLevelCorrection != null)
            {
                hexagonLevelCorrection = levelLineApplicationHexagonLevelCorrection;
                levelStaffCorrection = levelLineApplicationLevelStaffCorrection;
            }

            // The earth curvature flag is written onto the shared correction element, so with
            // several measurements pointing at one correction, the value from the last processed
            // measurement is the one exported.
            if (hexagonLevelCorrection != null)
            {
                hexagonLevelRawObservation.levelCorrectionRef = hexagonLevelCorrection.uniqueID;
                hexagonLevelCorrection.earthCurvatureSpecified = true;
                hexagonLevelCorrection.earthCurvature = levelMeasurement.ApplyEarthCurvatureCorrection;

                if (levelStaffCorrection != null && !double.IsNaN(levelStaffCorrection.Temperature))
                {
                    hexagonLevelRawObservation.instTemperatureSpecified = true;
                    hexagonLevelRawObservation.instTemperature = levelStaffCorrection.Temperature.ToTemperatureInUnit(TemperatureUnit);
                }
            }

            // The upside-down flag is always written, even when false, unlike the optional values
            // above.
            hexagonLevelRawObservation.bStaffUpsideDownSpecified = true;
            hexagonLevelRawObservation.bStaffUpsideDown = levelMeasurement.UpsideDownStaff;

            IOffset offset = levelMeasurement.Offset;

            if (offset != null)
            {
                var offsetValues = new OffsetVals();

                if (!double.IsNaN(offset.Length))
                {
                    offsetValues.offsetInOutSpecified = true;
                    offsetValues.offsetInOut = offset.Length.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(offset.Right))
                {
                    offsetValues.offsetLeftRightSpecified = true;
                    offsetValues.offsetLeftRight = offset.Right.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(offset.Up))
                {
                    offsetValues.offsetUpDownSpecified = true;
                    offsetValues.offsetUpDown = offset.Up.ToDistanceInUnit(HeightUnit);
                }

                hexagonLevelRawObservation.OffsetVals = offsetValues;
            }

            // The description is trimmed so that one made only of whitespace produces no field
            // note.
            string fieldNoteText = levelMeasurement.Description?.Trim();

            if (!string.IsNullOrEmpty(fieldNoteText))
            {
                hexagonLevelRawObservation.FieldNote = new V12.FieldNote { Text = new[] { fieldNoteText } };
            }

            var targetTechPoint = levelMeasurement.TargetTechnicalPoint();

            if (targetTechPoint != null)
            {
                var pointType = CreatePointType(targetTechPoint);

                if (pointType != null)
                {
                    hexagonLevelRawObservation.TargetPoint = pointType;

                    // An empty pntRef means the target point is not a point of the job, so a
                    // virtual point is created to give the observation something to reference; if
                    // that fails, the target point stays without a reference.
                    if (string.IsNullOrEmpty(pointType.pntRef))
                    {
                        // If the available tech point does not belong to the job, then a virtual cg point is needed.
                        var cgPoint = TryCreateVirtualCgPoint(targetTechPoint);

                        if (cgPoint != null)
                        {
                            pointType.pntRef = cgPoint.name;
                            hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(targetTechPoint, pointType.pntRef));
                        }
                    }
                    else if (!hexagonXmlPoints.Any(hp => hp.name == pointType.pntRef))
                    {
                        hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(targetTechPoint, pointType.pntRef));
                    }
                }
            }

            return hexagonLevelRawObservation;
        }
    }
}
