using System;
using System.Globalization;
using System.Linq;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        #region Methods
        private void ProcessStakeoutParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter stakeoutRoadParameter)
        {
            // Either argument may be null; in that case the road parameter is left unchanged.
            if (applicationRoadRunnerRoad != null)
            {
                if (stakeoutRoadParameter != null)
                {
                    stakeoutRoadParameter.RoadJobName = applicationRoadRunnerRoad.RRRoadJobName;
                    stakeoutRoadParameter.RoadElementName = applicationRoadRunnerRoad.RRLayerName;
                }
            }
        }

        /// <summary>
        /// Each offset is copied only when the file marks it as specified, so absent values keep
        /// whatever the parameter already holds. The height offset uses the height unit, while line
        /// offset and chainage use the linear unit.
        /// </summary>
        private void ProcessStakeoutParameter(RefLineCommon refLineCommon, IStakeoutPointParameter stakeoutParameter)
        {
            if (refLineCommon.RefLineOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION // IStakeoutPointParameter.LineOffset
                stakeoutParameter.LineOffset = refLineCommon.LineOffset.ToDistance(LinearUnit);
#endif
            }
            if (refLineCommon.RefLineHtOffsetSpecified)
            {
                stakeoutParameter.HeightOffset = refLineCommon.RefLineHtOffset.ToDistance(HeightUnit);
            }
            if (refLineCommon.RefLineChainageSpecified)
            {
                stakeoutParameter.Chainage = refLineCommon.RefLineChainage.ToDistance(LinearUnit);
            }
        }
        private static Dom.Tps.ATRMode ToAtrMode(
                    Data.LandXml.HeXml.V19.ATRMode hexagonAtrMode)
        {
            // Values outside the listed cases map to Unknown rather than throwing.
            switch (hexagonAtrMode)
            {
                case Data.LandXml.HeXml.V19.ATRMode.ATRoff :
                    return Dom.Tps.ATRMode.ATRoff;

                case Data.LandXml.HeXml.V19.ATRMode.ATRon :
                    return Dom.Tps.ATRMode.ATRon;

                // The lock mode maps to ATRQuad, not to a value named after locking.
                case Data.LandXml.HeXml.V19.ATRMode.ATRlock:
                    return Dom.Tps.ATRMode.ATRQuad;

                case Data.LandXml.HeXml.V19.ATRMode.unknown:
                default:
                    return Dom.Tps.ATRMode.Unknown;
            }
        }

        private static EDMKind ToEdmKind(
            Alrinor.Sprout.Data.LandXml.HeXml.V19.EDMType hexagonEdmKind)
        {
            // Values outside the listed cases map to Unknown rather than throwing.
            switch (hexagonEdmKind)
            {
                case Data.LandXml.HeXml.V19.EDMType.reflector:
                    return EDMKind.Reflector;

                case Data.LandXml.HeXml.V19.EDMType.reflectorless:
                    return EDMKind.Reflectorless;

                case Data.LandXml.HeXml.V19.EDMType.longRange:
                    return EDMKind.LongRange;
                    
                case Data.LandXml.HeXml.V19.EDMType.none:
                    return EDMKind.None;

                case Data.LandXml.HeXml.V19.EDMType.unknown:
                default:
                    return EDMKind.Unknown;
            }
        }

        /// <summary>
        /// Converts the EDM mode to from Hexagon representation into it's Sprout equivalent
        /// </summary>
        private static Dom.Tps.EDMMode ToEdmMode(Data.LandXml.HeXml.V19.EDMMode hexagonEdmMode)
        {
            switch (hexagonEdmMode)
            {
                case Data.LandXml.HeXml.V19.EDMMode.standard:
                    return Dom.Tps.EDMMode.Normal;

                case Data.LandXml.HeXml.V19.EDMMode.fast:
                    return Dom.Tps.EDMMode.Fast;

                case Data.LandXml.HeXml.V19.EDMMode.tracking:
                    return Dom.Tps.EDMMode.Tracking;

                case Data.LandXml.HeXml.V19.EDMMode.rapidtracking:
                    return Dom.Tps.EDMMode.RapidTracking;

                case Data.LandXml.HeXml.V19.EDMMode.averaging:
                    return Dom.Tps.EDMMode.Averaging;

                // syncrotrack maps to FastTracking.
                case Data.LandXml.HeXml.V19.EDMMode.syncrotrack:
                    return Dom.Tps.EDMMode.FastTracking;

                case Data.LandXml.HeXml.V19.EDMMode.precise:
                    return Dom.Tps.EDMMode.Precise;

                case Data.LandXml.HeXml.V19.EDMMode.unknown:
                default:
                    return Dom.Tps.EDMMode.Unknown;
            }
        }

        /// <summary>
        /// Converts the best fit height adjustment kind from Hexagon representation into it's Sprout equivalent.
        /// </summary>
        private static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            // Every value other than Item1Distance2 is weighted as Item1Distance.
            if (hexagonHelmertHgtMethod == HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2 )
            {
                return FreeStationHeightWeightingKind.Item1Distance2;
            }
            return FreeStationHeightWeightingKind.Item1Distance;
        }

        /// <summary>
        /// Converts the result adjustment kind from Hexagon XML representation to
        /// it's equivalent Sprout representation with the FreeStationSolutionKind enumeration.
        /// </summary>
        private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
        {
            // Every resection type other than Robust is treated as a least-squares solution.
            switch (resectionType)
            {
                case Data.LandXml.HeXml.V19.ResectionType.Robust:
                    return FreeStationSolutionKind.Robust;

                default:
                    return FreeStationSolutionKind.LeastSquares;
            }
        }

        /// <summary>
        /// Converts the targets usage kind from Hexagon XML representation to it's equivalent sprout representation.
        /// </summary>
        private static FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
        {
            // Values outside the listed cases, including none, map to TargetUseUknown.
            switch (useKind)
            {
                case Data.LandXml.HeXml.V19.UseKind.Item1d:
                    return FreeStationTargetUsage.TargetUse1D;

                case Data.LandXml.HeXml.V19.UseKind.Item2d :
                    return FreeStationTargetUsage.TargetUse2D;
                    
                case Data.LandXml.HeXml.V19.UseKind.Item3d:
                    return FreeStationTargetUsage.TargetUse3D;

                case Data.LandXml.HeXml.V19.UseKind.none:
                default:
                    return FreeStationTargetUsage.TargetUseUknown;
            }
        }

        /// <summary>
        /// Converts the setup method kind from Hexagons representation to I'ts sprout representation.
        /// </summary>
        private static TPSSetupMethod ToTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
        {
            // Values outside the listed cases map to Unknown rather than throwing.
            switch (hexagonTpsSetupMethod)
            {
                case Data.LandXml.HeXml.V19.TPSSetupMethodType.setOrientation:
                    return TPSSetupMethod.SetOrientation;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.knownBacksight:
                    return TPSSetupMethod.KnownBacksight;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.multipleBacksights:
                    return TPSSetupMethod.MultiBackSight;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.resection:
                    return TPSSetupMethod.Resection;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.orientateLine:
                    return TPSSetupMethod.OrientateLine;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.orientateObject:
                    return TPSSetupMethod.OrientateObject;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.heightTransfer:
                    return TPSSetupMethod.HeightTransfer;

                case Data.LandXml.HeXml.V19.TPSSetupMethodType.unknown:
                default:
                    return TPSSetupMethod.Unknown;
            }
        }
        private TPSTraverseApplication CreateTPSTraverseApplication(
            HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // A missing traverse block yields no application rather than an empty one.
            if (hexagonTraverseResults == null)
            {
                return null;
            }

            TPSTraverseApplication tpsTraverseApplication = new TPSTraverseApplication();
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Name
            tpsTraverseApplication.Name = hexagonTraverseResults.Name;
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Label
            tpsTraverseApplication.Label = hexagonTraverseResults.Label;
#endif
            tpsTraverseApplication.Operator = hexagonTraverseResults.TravObserver;
            if (hexagonTraverseResults.TravDateSpecified)
            {
                // The traverse date is taken as local time without conversion; only its kind is
                // changed.
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.TimeStamp
                tpsTraverseApplication.TimeStamp = DateTime.SpecifyKind(hexagonTraverseResults.TravDate, DateTimeKind.Local);
#endif
            }
            if (hexagonTraverseResults.TravLengthSpecified)
            {
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.TraverseLength
                tpsTraverseApplication.TraverseLength = hexagonTraverseResults.TravLength.ToDistance(LinearUnit);
#endif
            }
            // Parameter and result are both built from the same traverse element.
#if OTHER_DOMAIN_VERSION // CreateTPSTraverseParameter guarded
            tpsTraverseApplication.Parameter = CreateTPSTraverseParameter(hexagonTraverseResults);
#endif
            tpsTraverseApplication.Result = CreateTPSTraverseResult(hexagonTraverseResults);

            return tpsTraverseApplication;
        }
#if OTHER_DOMAIN_VERSION // CreateTPSTraverseParameter inner guard left no return
        private ITPSTraverseParameter CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'TPSSettings' to 'TPSTraverseParameter, string.ToTraverseAdjustmentMethod
            return new TPSTraverseParameter(tpsSettings)
            {
                AdjustmentMethod = hexagonTraverseResults.TravHzAdjustMethod.ToTraverseAdjustmentMethod(),
#if OTHER_DOMAIN_VERSION // TPSTraverseParameter.BalanceMethod
                BalanceMethod = Conversion.ParseTraverseBalanceMethod(hexagonTraverseResults.TravAdjustMethod),
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseParameter.DistanceError
                DistanceError = hexagonTraverseResults.Trav2DErrClose.ToDistance(HeightUnit),
#endif
            };
#endif
        }
#endif
        private ITPSTraverseResult CreateTPSTraverseResult(
            HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            TPSTraverseResult tpsTraverseResult = new TPSTraverseResult();
            // An adjusted but open traverse is processed by neither branch, so its result keeps
            // the TPSTraverseResult defaults. Only adjusted closed traverses and unadjusted
            // traverses fill the error values.
            if (hexagonTraverseResults.TravAdjusted)
            {
                if (hexagonTraverseResults.TravClosed)
                {
                    ProcessClosedTraverse(hexagonTraverseResults, tpsTraverseResult);
                }
            }
            else
            {
                ProcessUnadjustedTraverse(hexagonTraverseResults, tpsTraverseResult);
            }
            // The error vector is split into components along and across the traverse only when
            // both length and direction are known. Math.Cos and Math.Sin take radians. For
            // example, length 0.05 and direction 0 give a distance error of 0.05 and a lateral
            // error of 0.
            if (double.IsNaN(tpsTraverseResult.LengthOfError) == false && double.IsNaN(tpsTraverseResult.DirectionOfError) == false)
            {
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.DistanceError
                tpsTraverseResult.DistanceError = tpsTraverseResult.LengthOfError * System.Math.Cos(tpsTraverseResult.DirectionOfError);
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.LateralError
                tpsTraverseResult.LateralError = tpsTraverseResult.LengthOfError * System.Math.Sin(tpsTraverseResult.DirectionOfError);
#endif
            }
            // The closure Helmert transformation is only built for the "compass" balance method,
            // compared ordinally and case-sensitively; any other method leaves ClosureError unset.
            // Each part is copied only when the file specifies it, so absent values keep the
            // Helmert2D defaults.
            if (string.Equals(hexagonTraverseResults.TravAdjustMethod, "compass"))
            {
                Helmert2D unadjustedClosureError = new Helmert2D();
                if (hexagonTraverseResults.Trav2DHlmrtRotAngleSpecified)
                {
                    unadjustedClosureError.Rotation = hexagonTraverseResults.Trav2DHlmrtRotAngle.ToAngle(AngularUnit);
                }
                if (hexagonTraverseResults.Trav2DHlmrtEastShftSpecified && hexagonTraverseResults.Trav2DHlmrtNorthShftSpecified)
                {
                    // The shift needs both east and north. With only one of them the shift keeps
                    // its default rather than being half-filled. North is passed as the first
                    // vector component and east as the second.
                    unadjustedClosureError.Shift = new Vector2D(
                        hexagonTraverseResults.Trav2DHlmrtNorthShft.ToDistance(LinearUnit),
                        hexagonTraverseResults.Trav2DHlmrtEastShft.ToDistance(LinearUnit));
                }
                if (hexagonTraverseResults.Trav2DHlmrtScaleFactSpecified)
                {
                    unadjustedClosureError.Scale = hexagonTraverseResults.Trav2DHlmrtScaleFact;
                    // The same Helmert scale is kept both on the closure transformation and as the
                    // result's ScaleFactor.
                    tpsTraverseResult.ScaleFactor = hexagonTraverseResults.Trav2DHlmrtScaleFact;
                }
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.ClosureError
                tpsTraverseResult.ClosureError = unadjustedClosureError;
#endif
            }
            return tpsTraverseResult;
        }

        private TPSCorrection GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            // Without a uniqueID the correction cannot be shared or looked up, so none is
            // returned.
            if (string.IsNullOrEmpty(hexagonTpsCorrection.uniqueID))
            {
                return null;
            }

            TPSCorrection referencedTpsCorrection;
            // Corrections are shared by uniqueID. The first occurrence creates and registers the
            // instance, and later occurrences with the same id update that same instance, so the
            // last values processed win for fields they set.
            if (TPSCorrections.TryGetValue(hexagonTpsCorrection.uniqueID, out referencedTpsCorrection) == false)
            {
                referencedTpsCorrection = new TPSCorrection();
                TPSCorrections.AddChecked(hexagonTpsCorrection.uniqueID, referencedTpsCorrection);
            }
            ProcessTPSCorrection(referencedTpsCorrection, hexagonTpsCorrection);

            return referencedTpsCorrection;
        }

        private void GetAndProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // Observations without a target reference cannot be matched to a measurement and are
            // ignored.
            if (string.IsNullOrEmpty(hexagonRawObservation.targetPntRef))
            {
                return;
            }

            // The technical point must exist before the measurement lookup. Observations whose
            // target is unknown are logged and skipped without touching the measurement table.
            if (GetTechnicalPoint(hexagonRawObservation.targetPntRef) == null)
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, "No technical point found for target point reference: {0}", hexagonRawObservation.targetPntRef);
                return;
            }

            ITPSInstrumentMeasurement referencedTpsInstrumentMeasurement;
            // Only measurements already registered under the target reference are updated; nothing
            // is created here.
            if (ReferencedMeasurements.TryGetValue(hexagonRawObservation.targetPntRef, out referencedTpsInstrumentMeasurement) == false)
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, "Creating missing instrument measurement for unique id: {0}", hexagonRawObservation, hexagonRawObservation.targetPntRef);
                return;
            }

            ProcessTPSInstrumentMeasurement(referencedTpsInstrumentMeasurement, hexagonRawObservation);
            // The technical point entry for this target is replaced with the measurement's own
            // technical point, so both tables refer to the same object.
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.TechnicalPoint
            TechnicalPoints[hexagonRawObservation.targetPntRef] = referencedTpsInstrumentMeasurement.TechnicalPoint;
#endif
        }
        #endregion Methods
    }
}
