using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using ATRMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using EDMMode = Alrinor.Sprout.Dom.Tps.EDMMode;
using Vector2D = Alrinor.Sprout.Math.Vector2D;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// RoleName: Technical Implementation
    /// This is the implementation specific file to import HeXml 1.8 data into persistence elements.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region fields

        private const string TransformationAdjustmentMethod = "<adjustment method>";

        #endregion

        #region Methods

        /// <summary>
        /// Process XML-data to TPSStakeoutRoadParameter
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">TPS setting in the XML</param>
        /// <param name="stakeoutRoadParameter">stakeout road parameter</param>
        private void ProcessStakeoutParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, IStakeoutRoadParameter stakeoutRoadParameter)
        {
            // Either argument may be missing, and then the parameter stays unchanged.
            if (applicationRoadRunnerRoad == null ||
                stakeoutRoadParameter == null)
            {
                return;
            }

            // Stakeout road job name
#if OTHER_DOMAIN_VERSION
            stakeoutRoadParameter.StakeoutRoadJobName = applicationRoadRunnerRoad.RRRoadJobName;
#endif

            // Sickle radius
#if OTHER_DOMAIN_VERSION
            stakeoutRoadParameter.SickleRadius = applicationRoadRunnerRoad.RRSickleRadius;
#endif
        }

        /// <summary>
        /// Convert atr mode.
        /// </summary>
        private static ATRMode ToAtrMode(Data.LandXml.HeXml.V18.ATRMode hexagonAtrMode)
        {
            switch (hexagonAtrMode)
            {
                case Data.LandXml.HeXml.V18.ATRMode.ATRoff:
                    return ATRMode.Off;

                case Data.LandXml.HeXml.V18.ATRMode.ATRon:
                    return ATRMode.On;

                case Data.LandXml.HeXml.V18.ATRMode.ATRlock:
                    return ATRMode.Lock;

                // Any ATR value not listed here maps to Unknown, so a new file value never causes
                // an exception.
                default:
                    return ATRMode.Unknown;
            }
        }

        /// <summary>
        /// Convert EDM kind.
        /// </summary>
        private static EDMKind ToEdmKind(EDMType hexagonEdmKind)
        {
            switch (hexagonEdmKind)
            {
                case EDMType.reflector:
                    return EDMKind.Reflector;

                case EDMType.reflectorless:
                    return EDMKind.Reflectorless;

                case EDMType.longRange:
                    return EDMKind.LongRange;

                case EDMType.unknown:
                    return EDMKind.Unknown;

                case EDMType.none:
                    return EDMKind.None;

                // Values outside the listed EDM types are treated the same as the explicit unknown
                // type.
                default:
                    return EDMKind.Unknown;
            }
        }

        /// <summary>
        /// Convert edm mode.
        /// </summary>
        private static EDMMode ToEdmMode(Data.LandXml.HeXml.V18.EDMMode hexagonEdmMode)
        {
            switch (hexagonEdmMode)
            {
                case Data.LandXml.HeXml.V18.EDMMode.standard:
                    return Dom.Tps.EDMMode.Standard;

                case Data.LandXml.HeXml.V18.EDMMode.fast:
                    return Dom.Tps.EDMMode.Fast;

                case Data.LandXml.HeXml.V18.EDMMode.tracking:
                    return Dom.Tps.EDMMode.Tracking;

                case Data.LandXml.HeXml.V18.EDMMode.rapidtracking:
                    return Dom.Tps.EDMMode.RapidTracking;

                case Data.LandXml.HeXml.V18.EDMMode.averaging:
                    return Dom.Tps.EDMMode.Averaging;

                // The file spells this value "syncrotrack"; it maps to SynchroTrack.
                case Data.LandXml.HeXml.V18.EDMMode.syncrotrack:
                    return Dom.Tps.EDMMode.SynchroTrack;

                case Data.LandXml.HeXml.V18.EDMMode.precise:
                    return Dom.Tps.EDMMode.Precise;

                default:
                    return Dom.Tps.EDMMode.Unknown;
            }
        }

        /// <summary>
        /// Convert free station height weighting kind
        /// </summary>
        private static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            switch (hexagonHelmertHgtMethod)
            {
                case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance:
                    return FreeStationHeightWeightingKind.Distance;
                case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2:
                    return FreeStationHeightWeightingKind.DistanceSquared;
            }

            // Any method not listed falls back to weighting by distance, the same as
            // Item1Distance.
            return FreeStationHeightWeightingKind.Distance;
        }

        /// <summary>
        /// Convert free station solution.
        /// </summary>
        private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
        {
            switch (resectionType)
            {
                case ResectionType.LeastSqare:
                    return FreeStationSolutionKind.LeastSquare;

                case ResectionType.Robust:
                    return FreeStationSolutionKind.Robust;
            }

            // Any resection type not listed falls back to least squares.
            return FreeStationSolutionKind.LeastSquare;
        }

        /// <summary>
        /// Convert free station target usage.
        /// </summary>
        private static FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
        {
            // The file's 1d, 2d and 3d codes map to height only, distance only, and both. Anything
            // else becomes Unknown.
            switch (useKind)
            {
                case UseKind.Item1d:
                    return FreeStationTargetUsage.Height;
                case UseKind.Item2d:
                    return FreeStationTargetUsage.Distance;
                case UseKind.Item3d:
                    return FreeStationTargetUsage.Both;
            }

            return FreeStationTargetUsage.Unknown;
        }

        /// <summary>
        /// Convert tps setup method.
        /// </summary>
        private static TPSSetupMethod ToTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
        {
            switch (hexagonTpsSetupMethod)
            {
                case TPSSetupMethodType.setOrientation:
                    return TPSSetupMethod.SetOrientation;

                case TPSSetupMethodType.knownBacksight:
                    return TPSSetupMethod.KnownBacksight;

                case TPSSetupMethodType.resection:
                    return TPSSetupMethod.Resection;

                case TPSSetupMethodType.multipleBacksights:
                    return TPSSetupMethod.MultipleBacksights;

                case TPSSetupMethodType.heightTransfer:
                    return TPSSetupMethod.HeightTransfer;

                case TPSSetupMethodType.orientateLine:
                    return TPSSetupMethod.OrientateLine;

                case TPSSetupMethodType.orientateObject:
                    return TPSSetupMethod.OrientateObject;

                // The explicit unknown value and any value not listed both map to Unknown.
                case TPSSetupMethodType.unknown:
                default:
                    return TPSSetupMethod.Unknown;
            }
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Create TPS traverse application.
        /// </summary>
        /// <param name="hexagonTraverseResults">LandXML tps traverse</param>
        /// <returns>TPSTraverseApplication</returns>
        private TPSTraverseApplication CreateTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // A missing traverse element gives null, so callers must handle the case where no
            // application is created.
            if (hexagonTraverseResults == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            var tpsTraverse = new TPSTraverseApplication { Name = hexagonTraverseResults.TravID, Description = hexagonTraverseResults.TravDesc, LengthType = hexagonTraverseResults.TravDistType };
#endif

            if (hexagonTraverseResults.ApplicationStartDateTimeSpecified)
            {
                // The file time is marked as Local without any conversion. The clock value stays
                // the same, and only the Kind changes from whatever the parser produced.
#if OTHER_DOMAIN_VERSION
                tpsTraverse.LocalTime = DateTime.SpecifyKind(hexagonTraverseResults.ApplicationStartDateTime, DateTimeKind.Local);
#endif
            }

            if (hexagonTraverseResults.TotalTravCountSpecified)
            {
                // The value is converted with the project's linear unit and stored as the total
                // distance. It is set only when the file specifies it.
                tpsTraverse.TotalDistance = hexagonTraverseResults.TotalTravCount.ToDouble(LinearUnit);
            }

            tpsTraverse.Parameter = CreateTPSTraverseParameter(hexagonTraverseResults);

            tpsTraverse.Result = CreateTPSTraverseResult(hexagonTraverseResults);

            return tpsTraverse;
        }
#endif

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Create TPS traverse parameter.
        /// </summary>
        /// <param name="hexagonTraverseResults">LandXML tps traverse</param>
        /// <returns>TPSTraverseParameter</returns>
        private ITPSTraverseParameter CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // This works on a copy of the current settings, so assigning the imported methods
            // never changes the shared TPSTraverseParameter in tpsSettings. Values that the file
            // does not carry keep the current settings.
#if OTHER_DOMAIN_VERSION
            var tpsTraverseParameter = tpsSettings.TPSTraverseParameter.GetCopy();
#endif

            tpsTraverseParameter.AdjustmentMethod          = ToAdjustmentMethod(hexagonTraverseResults.TravAdjustMethod);
            tpsTraverseParameter.AngleBalanceMethod        = ToTraverseAdjustmentMethod(hexagonTraverseResults.TravAnglAdjustMethod);
            tpsTraverseParameter.HeightBalanceMethod       = ToTraverseAdjustmentMethod(hexagonTraverseResults.TravVertAdjustMethod);

            return tpsTraverseParameter;
        }
#endif

        /// <summary>
        /// Create TPS traverse result.
        /// </summary>
        /// <param name="hexagonTraverseResults">LandXML tps traverse</param>
        /// <returns>Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult</returns>
        private ITPSTraverseResult CreateTPSTraverseResult(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            var tpsTraverseResult = new TPSTraverseResult();

            // An unadjusted traverse is always processed as unadjusted, whether or not it is
            // closed. An adjusted traverse is processed only when it is closed. An adjusted open
            // traverse gets no processing from either branch.
            if (!hexagonTraverseResults.TravAdjusted)
            {
                ProcessUnadjustedTraverse(hexagonTraverseResults, tpsTraverseResult);
            }
            else if (hexagonTraverseResults.TravClosed)
            {
                ProcessClosedTraverse(hexagonTraverseResults, tpsTraverseResult);
            }

            // The length error is the product of the length of error and the cosine of the direction of error,
            // the cross error the product of the length of error and the sine of the direction of error
            if (!double.IsNaN(tpsTraverseResult.LengthOfError) && !double.IsNaN(tpsTraverseResult.DirectionOfError))
            {
                tpsTraverseResult.LengthError = tpsTraverseResult.LengthOfError * System.Math.Cos(tpsTraverseResult.DirectionOfError);
                tpsTraverseResult.CrossError = tpsTraverseResult.LengthOfError * System.Math.Sin(tpsTraverseResult.DirectionOfError);
            }

            // Transformation values are read only when the adjustment method in the file equals
            // this constant. Any other method leaves EffectiveTransformation unset, and Scale
            // keeps whatever value the new result starts with.
            if (hexagonTraverseResults.TravAdjustMethod == TransformationAdjustmentMethod)
            {
                var helmert2D = new Helmert2D();

                //Traverse result transformation
                if (hexagonTraverseResults.Trav2DHlmrtRotAngleSpecified)
                {
                    // The rotation is converted with the project's angular unit. The Cos and Sin
                    // calls further up work in radians, so the unit conversion has to put these
                    // values on that same basis.
#if OTHER_DOMAIN_VERSION
                    helmert2D.RotationAngle = hexagonTraverseResults.Trav2DHlmrtRotAngle.ToRawAngle(AngularUnit);
#endif
                }

                // The shift is set only when both the north and the east component are present. If
                // just one is given, the shift keeps the Helmert2D default rather than taking a
                // half-filled vector.
                if (hexagonTraverseResults.Trav2DHlmrtNorthShftSpecified && hexagonTraverseResults.Trav2DHlmrtEastShftSpecified)
                {
                    // The vector is built with north first and east second. Both values are
                    // converted with the project's linear unit.
                    helmert2D.Shift = new Vector2D(hexagonTraverseResults.Trav2DHlmrtNorthShft.ToDistance(LinearUnit), hexagonTraverseResults.Trav2DHlmrtEastShft.ToDistance(LinearUnit));
                }

                if (hexagonTraverseResults.Trav2DHlmrtScaleFactSpecified)
                {
                    // The scale is copied to the transformation and also to the traverse result,
                    // so both report the same factor. It is taken as stored, with no unit
                    // conversion.
                    helmert2D.Scale = hexagonTraverseResults.Trav2DHlmrtScaleFact;
#if OTHER_DOMAIN_VERSION
                    tpsTraverseResult.Scale = hexagonTraverseResults.Trav2DHlmrtScale;
#endif
                }

#if OTHER_DOMAIN_VERSION
                tpsTraverseResult.EffectiveTransformation = helmert2D;
#endif
            }

            return tpsTraverseResult;
        }

        /// <summary>
        /// Get and process TPS correction.
        /// </summary>
        /// <param name="hexagonTpsCorrection">Links to the TPS correction of Raw Observation in the Instrument Setup tag</param>
        /// <returns>TPSCorrection referenced by uniqueID</returns>
        private TPSCorrection GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            // Without a uniqueID the correction cannot be looked up, so null is returned.
            if (hexagonTpsCorrection.uniqueID == null)
            {
                return null;
            }

            TPSCorrection tpsCorrection;

            // Only corrections already registered under this uniqueID are updated. If none is
            // registered, null is returned and the file data is dropped.
            if (TPSCorrections.TryGetValue(hexagonTpsCorrection.uniqueID, out tpsCorrection))
            {
                ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);
            }

            return tpsCorrection;
        }

        /// <summary>
        /// Get and process TPS instrument measurement.
        /// </summary>
        /// <param name="hexagonRawObservation">LandXML data</param>
        private void GetAndProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // Only observations with a target point reference are processed.
            if (!string.IsNullOrEmpty(hexagonRawObservation.targetPntRef))
            {
                ITPSInstrumentMeasurement tpsMeasurement;
                // A measurement that is already referenced takes priority. Its target technical
                // point replaces any entry for the same pntRef, so later lookups resolve to the
                // measurement's point.
                if (ReferencedMeasurements.TryGetValue(hexagonRawObservation.targetPntRef, out tpsMeasurement))
                {
                    TechnicalPoints[hexagonRawObservation.targetPntRef] = (TechnicalPoint)tpsMeasurement.TargetTechnicalPoint();
                    ProcessTPSInstrumentMeasurement(tpsMeasurement, hexagonRawObservation);
                }
                else if (GetTechnicalPoint(hexagonRawObservation.targetPntRef) != null)
                {
                    LandXmlFileImport.Logger.Info("Include Point Measurement: " + hexagonRawObservation, string.Format(CultureInfo.InvariantCulture, "The point pntRef=\"{0}\" could not be resolved, but found within the project file.", hexagonRawObservation.targetPntRef));
                }
                else
                {
                    // do not add the measurement if target is missing
                    LandXmlFileImport.Logger.Info(string.Format(CultureInfo.InvariantCulture, "The point pntRef=\"{0}\" could not be resolved, and not found within the project file, the measurement is ignored", hexagonRawObservation.targetPntRef));
                }
            }
        }

        /// <summary>
        /// Get and process TPS instrument setup.
        /// </summary>
        /// <param name="hexagonInstrumentSetup">LandXML data</param>
        /// <returns>The Dom representation</returns>
        private TPSInstrumentSetup GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            // The setup is matched by uniqueID, so a setup without one cannot be resolved and null
            // is returned.
            if (hexagonInstrumentSetup.uniqueID == null)
            {
                return null;
            }

            TPSInstrumentSetup tpsInstrumentSetup;

            // Only setups already registered are updated. An unknown uniqueID gives null without
            // creating a setup.
            if (TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.uniqueID, out tpsInstrumentSetup))
            {
                ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup);
            }

            return tpsInstrumentSetup;
        }

        #endregion
    }
}
