using System.Globalization;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// HeXml17FileExport.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps the domain EDM mode onto the schema enum. Any mode without a case here is exported
        /// as unknown rather than failing.
        /// </summary>
        private static Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode ToEdmMode(Dom.Tps.EDMMode edmMode)
        {
            switch (edmMode)
            {
                case Dom.Tps.EDMMode.Standard:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.standard;
                case Dom.Tps.EDMMode.Fast:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.fast;
                case Dom.Tps.EDMMode.Tracking:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.tracking;
                case Dom.Tps.EDMMode.RapidTracking:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.rapidtracking;
                case Dom.Tps.EDMMode.Averaging:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.averaging;
                case Dom.Tps.EDMMode.SynchroTrack:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.syncrotrack;
                case Dom.Tps.EDMMode.Precise:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.precise;
                default:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode.unknown;
            }
        }

        /// <summary>
        /// Coded and Unknown both map to unknown, and so does any unlisted kind through the
        /// fallback return.
        /// </summary>
        private static EDMType ToEdmType(Dom.Tps.EDMKind edmKind)
        {
            switch (edmKind)
            {
                case Dom.Tps.EDMKind.Unknown:
                case Dom.Tps.EDMKind.Coded:
                    return EDMType.unknown;

                case Dom.Tps.EDMKind.Reflectorless:
                    return EDMType.reflectorless;

                case Dom.Tps.EDMKind.Reflector:
                    return EDMType.reflector;

                case Dom.Tps.EDMKind.LongRange:
                    return EDMType.longRange;
            }

            return EDMType.unknown;
        }

        /// <summary>
        /// Only the two distance weightings exist in the schema. Any other value falls back to
        /// Item1Distance.
        /// </summary>
        private static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToFreeStationHeightWeightingKind(FreeStationHeightWeightingKind freeStationHeightWeightingKind)
        {
            if (freeStationHeightWeightingKind == FreeStationHeightWeightingKind.Distance)
                return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
            else if (freeStationHeightWeightingKind == FreeStationHeightWeightingKind.SquareDistance)
                return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2;
            return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
        }

        /// <summary>
        /// Solutions other than least squares or robust are exported as LeastSqare.
        /// </summary>
        private static ResectionType ToResectionType(FreeStationSolutionKind freeStationSolutionKind)
        {
            switch (freeStationSolutionKind)
            {

                case FreeStationSolutionKind.LeastSquare:
                    return ResectionType.LeastSqare;

                case FreeStationSolutionKind.Robust:
                    return ResectionType.Robust;
            }
            return ResectionType.LeastSqare;
        }

        /// <summary>
        /// Maps setup methods one to one, and Unknown and unlisted methods become unknown.
        /// </summary>
        private static TPSSetupMethodType ToTpsSetupMethod(Dom.Tps.Applications.TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                case Dom.Tps.Applications.TPSSetupMethod.SetOrientation:
                    return TPSSetupMethodType.setOrientation;
                case Dom.Tps.Applications.TPSSetupMethod.KnownBacksight:
                    return TPSSetupMethodType.knownBacksight;
                case Dom.Tps.Applications.TPSSetupMethod.MultipleBacksights:
                    return TPSSetupMethodType.multipleBacksights;
                case Dom.Tps.Applications.TPSSetupMethod.HeightTransfer:
                    return TPSSetupMethodType.heightTransfer;
                case Dom.Tps.Applications.TPSSetupMethod.Resection:
                    return TPSSetupMethodType.resection;
                case Dom.Tps.Applications.TPSSetupMethod.OrientateLine:
                    return TPSSetupMethodType.orientateLine;
                case Dom.Tps.Applications.TPSSetupMethod.Unknown:
                default:
                    return TPSSetupMethodType.unknown;
            }
        }

        /// <summary>
        /// NotUsed and any unlisted usage are exported as none, meaning the target did not
        /// contribute.
        /// </summary>
        private static UseKind ToUseKind(FreeStationTargetUsage freeStationTargetUsage)
        {
            switch (freeStationTargetUsage)
            {
                case FreeStationTargetUsage.Use1d:
                    return UseKind.Item1d;

                case FreeStationTargetUsage.Use2d:
                    return UseKind.Item2d;

                case FreeStationTargetUsage.Use3d:
                    return UseKind.Item3d;

                case FreeStationTargetUsage.NotUsed:
                default:
                    return UseKind.none;
            }
        }

        /// <summary>
        /// Copies traverse closure figures into the result element, converting angles to
        /// AngularUnit and distances to LinearUnit or HeightUnit. It only sets fields whose source
        /// value is not NaN.
        /// </summary>
        private void AddTraverseResult(ITPSTraverseResult traverseResult, ITPSTraverseParameter tpsTraverseParameter,
                                               HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            // A NaN misclosure means the value is not available. Leaving the Specified flag false
            // makes the XML serializer omit the element instead of writing NaN.
            if (!double.IsNaN(traverseResult.AngularMisclosure))
            {
                hexagonApplicationTraverseResult.TravClosedAngErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedAngError = traverseResult.AngularMisclosure.ToAngleInUnit(AngularUnit);
            }
            if (!double.IsNaN(traverseResult.DirectionOfError))
            {
                hexagonApplicationTraverseResult.TravClosedDircErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedDircError = traverseResult.DirectionOfError.ToAngleInUnit(AngularUnit);
            }
            if (!double.IsNaN(traverseResult.LengthOfError))
            {
                hexagonApplicationTraverseResult.TravClosedLengthError = traverseResult.LengthOfError.ToDistanceInUnit(LinearUnit);
                hexagonApplicationTraverseResult.TravClosedLengthErrorSpecified = true;
            }
            if (!double.IsNaN(traverseResult.EastError))
            {
                hexagonApplicationTraverseResult.TravClosedEastErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedEastError = traverseResult.EastError.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(traverseResult.NorthError))
            {
                hexagonApplicationTraverseResult.TravClosedNorthErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedNorthError = traverseResult.NorthError.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(traverseResult.HeightError))
            {
                hexagonApplicationTraverseResult.TravClosedHeightErrorSpecified = true;
                // Height misclosure uses the project height unit, while east, north and length
                // errors use the linear unit.
                hexagonApplicationTraverseResult.TravClosedHeightError = traverseResult.HeightError.ToDistanceInUnit(HeightUnit);
            }
            if (!double.IsNaN(traverseResult.Accuracy1D) && traverseResult.Accuracy1D != 0.0d)
            {
                // Closure accuracy is written as its reciprocal, so a relative accuracy of 0.0002
                // is stored as 5000, read as 1:5000. The zero check above prevents a division by
                // zero, and NaN means no value was computed. In both cases the element is left
                // unset.
                double travClosed1DAcc = 1 / traverseResult.Accuracy1D;
                // The invariant culture keeps the decimal separator as '.' whatever the server
                // locale is, so the XML parses the same everywhere.
                hexagonApplicationTraverseResult.TravClosed1DAcc = string.Format(CultureInfo.InvariantCulture, "{0}", travClosed1DAcc);
            }
            if (!double.IsNaN(traverseResult.Accuracy2D) && traverseResult.Accuracy2D != 0.0d)
            {
                double travClosed2DAcc = 1 / traverseResult.Accuracy2D;
                hexagonApplicationTraverseResult.TravClosed2DAcc = string.Format(CultureInfo.InvariantCulture, "{0}", travClosed2DAcc);
            }

            // This explicit cast throws InvalidCastException if the transformation is some other
            // type. A null transformation passes through as null and ends the method, after the
            // closure figures above are already written.
            var helmert = (IHelmert2D)traverseResult.Transformation;
            if (helmert == null)
                return;
            if (tpsTraverseParameter == null)
                return;
            // Helmert rotation, shift and scale are only exported for the Transit adjustment. For
            // any other method, or with no parameters, only the misclosure values above appear.
            if (tpsTraverseParameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.TransitRule)
                return;

            hexagonApplicationTraverseResult.TravAdjMthd = "Transit";
            if (!double.IsNaN(helmert.Rotation))
            {
                hexagonApplicationTraverseResult.TravClosedRotnErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedRotnError = helmert.Rotation.ToAngleInUnit(AngularUnit);
            }
            // Shift.X is written as the north shift and Shift.Y as the east shift, so X is taken
            // as the northing axis here.
            if (!double.IsNaN(helmert.Shift.X))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtNrthShftSpecified = true;
                hexagonApplicationTraverseResult.Trav2DHlmrtNrthShft = helmert.Shift.X.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(helmert.Shift.Y))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtEastShftSpecified = true;
                hexagonApplicationTraverseResult.Trav2DHlmrtEastShft = helmert.Shift.Y.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(helmert.Scale))
            {
                hexagonApplicationTraverseResult.TravClosedScaleErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedScaleError = helmert.Scale;
            }
        }

        private BacksightResultsType CreateBacksightResultsType(ITPSSetupObservation tpsSetupObservation)
        {
            // This stays null when the setup has no point or the point has no unique id, and the
            // caller gets null back in that case.
            BacksightResultsType backSightResultType = null;
            // The explicit cast throws if Point is set but does not implement ITechnicalPoint.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Point stands in no part
            var technicalPoint = (ITechnicalPoint)tpsSetupObservation.Point;
#endif
#if OTHER_DOMAIN_VERSION // needs technicalPoint (guarded above)
            if (technicalPoint != null && TryGetUniqueId(technicalPoint, out string pointKey))
            {
                backSightResultType = new BacksightResultsType { id = pointKey };
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Distance stands in no part
                if (!double.IsNaN(tpsSetupObservation.Distance))
                {
                    // Distance is a string attribute in the schema, so it is converted to the
                    // linear unit and formatted with the invariant culture.
                    backSightResultType.distance = tpsSetupObservation.Distance.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
#endif

#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.MeasuredHz stands in no part
                if (!double.IsNaN(tpsSetupObservation.MeasuredHz))
                {
                    // Set hzSpecified before or with hz, otherwise the serializer drops the angle.
                    backSightResultType.hzSpecified = true;
                    backSightResultType.hz = tpsSetupObservation.MeasuredHz.ToAngleInUnit(AngularUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.MeasuredHeight stands in no part
                if (!double.IsNaN(tpsSetupObservation.MeasuredHeight))
                {
                    backSightResultType.deltaHgt = tpsSetupObservation.MeasuredHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
#endif

                // Usage is always written for a resolved point, with NotUsed and unmapped values
                // becoming none.
                backSightResultType.use = ToUseKind(tpsSetupObservation.FreeStationTargetUsage);
            }
#endif

            return backSightResultType;
        }
    }
}
