using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using SubClassType = Alrinor.Sprout.Data.LandXml.HeXml.V16.SubClassType;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps a point role to the exchange-format subclass by measurement method. Control,
        /// averaged, reference and grid variants share the subclass of their base method. Any role
        /// not listed here is written as none.
        /// </summary>
        private static SubClassType ToSubClassType(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.LevelPoint:
                    return SubClassType.level;
                case PointRole.TpsMeasured:
                    return SubClassType.TPS;
                case PointRole.TpsAveraged:
                    return SubClassType.TPS;
                case PointRole.TpsControl:
                    return SubClassType.TPS;
                case PointRole.TpsReference:
                    return SubClassType.TPS;
                case PointRole.GpsCode:
                    return SubClassType.GPScode;
                case PointRole.GpsCodeControl:
                    return SubClassType.GPScode;
                case PointRole.GpsFloat:
                    return SubClassType.GPSfloat;
                case PointRole.GpsFloatControl:
                    return SubClassType.GPSfloat;
                case PointRole.GpsPhase:
                    return SubClassType.GPSphase;
                case PointRole.GpsPhaseControl:
                    return SubClassType.GPSphase;
                case PointRole.GpsPhasexRTK:
                    return SubClassType.GPSphasexRTK;
                case PointRole.LevelRun:
                    return SubClassType.level;
                case PointRole.BacksightRun:
                    return SubClassType.level;
                case PointRole.TpsSetup:
                    return SubClassType.TPS;
                case PointRole.HeightOnly:
                    return SubClassType.heightOnly;
                case PointRole.PositionOnly:
                    return SubClassType.positionOnly;
                case PointRole.PositionAndHeight:
                    return SubClassType.positionAndHeight;
                case PointRole.GpsGridFloat:
                    return SubClassType.GPSfloat;
                case PointRole.GpsGridPhasexRTK:
                    return SubClassType.GPSphasexRTK;
                case PointRole.GpsGridControlPhasexRTK:
                    return SubClassType.GPSphasexRTK;
                default:
                    return SubClassType.none;
            }
        }
        private static TPSSetupMethodType ToTpsSetupMethod(TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                // Unrecognised setup methods fall through to unknown, so a newly added method is
                // exported as unknown until it gets its own case here.
                case TPSSetupMethod.Unknown:       
                    return TPSSetupMethodType.unknown;
                case TPSSetupMethod.KnownBacksight:       
                    return TPSSetupMethodType.knownBacksight;
                case TPSSetupMethod.SetOrientation:       
                    return TPSSetupMethodType.setOrientation;
                case TPSSetupMethod.Resection:       
                    return TPSSetupMethodType.resection;
                case TPSSetupMethod.OrientateLine:       
                    return TPSSetupMethodType.orientateLine;
                case TPSSetupMethod.HeightTransfer:       
                    return TPSSetupMethodType.heightTransfer;
                case TPSSetupMethod.MultipleBacksights:       
                    return TPSSetupMethodType.multipleBacksights;
                default: 
                    return TPSSetupMethodType.unknown;
            }
            
        }

        /// <summary>
        /// Maps free-station target usage to the dimensions the target contributes: elevation only
        /// is 1D, coordinates only is 2D, coordinates and elevation is 3D.
        /// </summary>
        private static UseKind ToUseKind(FreeStationTargetUsage freeStationTargetUsage)
        {
            switch (freeStationTargetUsage)
            {
                case FreeStationTargetUsage.None:  
                    return UseKind.none;
                case FreeStationTargetUsage.ElevationTarget:  
                    return UseKind.Item1d;
                case FreeStationTargetUsage.CoordinateTarget:  
                    return UseKind.Item2d;
                case FreeStationTargetUsage.CoordinateAndElevationTarget:  
                    return UseKind.Item3d;
                default: 
                    return UseKind.none;
            }
        }

        /// <summary>
        /// Fills the traverse closure block. Each value is written only when it is not NaN, and
        /// numeric values are paired with their Specified flag so that absent results are left out
        /// of the XML instead of being written as zero.
        /// </summary>
        private void AddTraverseResult(ITPSTraverseResult traverseResult, ITPSTraverseParameter tpsTraverseParameter, HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            var transforamtion = traverseResult.Transformation;

            // Helmert values are exported only when a transformation exists and the parameters
            // name Helmert as the adjustment method. With any other method or no parameters, these
            // four values stay unset.
            if (transforamtion != null && tpsTraverseParameter != null &&
                tpsTraverseParameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.HelmertTransformation)
            {
                hexagonApplicationTraverseResult.TravHzAdjustMethod = "Helmert";
#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(transforamtion.HorizontalShift.X))
                {
                    hexagonApplicationTraverseResult.Item1Specified = true;
                    hexagonApplicationTraverseResult.Item1 = transforamtion.HorizontalShift.X.ToDistanceInUnit(LinearUnit);
                }
#endif
#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(transforamtion.HorizontalShift.Y))
                {
                    hexagonApplicationTraverseResult.Item2Specified = true;
                    hexagonApplicationTraverseResult.Item2 = transforamtion.HorizontalShift.Y.ToDistanceInUnit(LinearUnit);
                }
#endif
                // The third value comes from Shift.Y, not from HorizontalShift.
                if (!double.IsNaN(transforamtion.Shift.Y))
                {
                    hexagonApplicationTraverseResult.Item3Specified = true;
                    hexagonApplicationTraverseResult.Item3 = transforamtion.Shift.Y.ToDistanceInUnit(LinearUnit);
                }
                if (!double.IsNaN(transforamtion.Rotation))
                {
                    hexagonApplicationTraverseResult.Item4Specified = true;
                    hexagonApplicationTraverseResult.Item4 = transforamtion.Rotation.ToAngleInUnit(AngularUnit);
                }
            }

            // The accuracy is a ratio of error to traverse length, written as 1:N with N as its
            // reciprocal. For example, 0.0001 gives "1:10000". Zero is skipped because the
            // reciprocal would be infinite. The invariant culture keeps the decimal point
            // independent of the machine locale.
            if (!double.IsNaN(traverseResult.Accuracy1D) && traverseResult.Accuracy1D != default(double))
            {
                var scale1D = 1d/traverseResult.Accuracy1D;
                hexagonApplicationTraverseResult.TravClosed1DAcc = $"1:{scale1D.ToString(CultureInfo.InvariantCulture)}";
            }

            if (!double.IsNaN(traverseResult.Accuracy2D) && traverseResult.Accuracy2D != default(double))
            {
                var scale2D = 1d/traverseResult.Accuracy2D;
                hexagonApplicationTraverseResult.TravClosed2DAcc = $"1:{scale2D.ToString(CultureInfo.InvariantCulture)}";
            }


            // Horizontal closure errors are converted with the project's linear unit, while the
            // elevation error further down uses the height unit.
            var lengthOfError = traverseResult.LengthOfError;
            if (!double.IsNaN(lengthOfError))
            {
                hexagonApplicationTraverseResult.TravClosedLenSpecified = true;
                hexagonApplicationTraverseResult.TravClosedLen = lengthOfError.ToDistanceInUnit(LinearUnit);
            }

            var eastError = traverseResult.EastError;
            if (!double.IsNaN(eastError))
            {
                hexagonApplicationTraverseResult.TravClosedEastErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedEastError = eastError.ToDistanceInUnit(LinearUnit);
            }

            var angularMisclosure = traverseResult.AngularMisclosure;
            if (!double.IsNaN(traverseResult.AngularMisclosure))
            {
                hexagonApplicationTraverseResult.TravClosedAngMiscSpecified = true;
                hexagonApplicationTraverseResult.TravClosedAngMisc = angularMisclosure.ToAngleInUnit(AngularUnit);
            }

            // The absolute balanced angular misclosure is written to the angular tolerance field.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(traverseResult.AbsoluteBalancedAngularMisclosure))
            {
                hexagonApplicationTraverseResult.TravClosedAngToleranceSpecified = true;
                hexagonApplicationTraverseResult.TravClosedAngTolerance = traverseResult.AbsoluteBalancedAngularMisclosure.ToAngleInUnit(AngularUnit);
            }
#endif
            
            var northError = traverseResult.NorthError;
            if(!double.IsNaN(northError))
            {
                hexagonApplicationTraverseResult.TravClosedNorthErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedNorthError = northError.ToDistanceInUnit(LinearUnit);
            }

            var heightError = traverseResult.HeightError;
            if (!double.IsNaN(heightError))
            {
                hexagonApplicationTraverseResult.TravClosedElevErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedElevError = heightError.ToDistanceInUnit(HeightUnit);
            }
            
        }
        
        /// <summary>
        /// Builds the backsight result for one setup observation. Returns null when the target is
        /// not a technical point or has no unique id, because the result cannot be written without
        /// a start point reference.
        /// </summary>
        private BacksightResultsType CreateBacksightResultsType(ITPSSetupObservation tpsSetupObservation)
        {
#if OTHER_DOMAIN_VERSION
            var fromTechnicalPoint = tpsSetupObservation.TargetPoint as ITechnicalPoint;
#endif
            
#if OTHER_DOMAIN_VERSION
            if (fromTechnicalPoint == null ||
                !TryGetUniqueId(fromTechnicalPoint, out var fromPointId))
            {
                return null;
            }
#endif

            var result = new BacksightResultsType
            {
#if OTHER_DOMAIN_VERSION
                startPointRef = fromPointId
#endif
            };

            result.use = ToUseKind(tpsSetupObservation.FreeStationTargetUsage);

            // Delta values are optional. A NaN delta leaves its field unset.
            if (!double.IsNaN(tpsSetupObservation.DeltaAzimuth))
            {
                result.deltaHzSpecified = true;
                result.deltaHz = tpsSetupObservation.DeltaAzimuth.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(tpsSetupObservation.DeltaHorizontalDistance))
            {
                // The distance and height deltas are string fields, so they are formatted with the
                // invariant culture to keep the decimal point regardless of locale. The height
                // delta uses the linear unit, not the height unit.
                result.deltaHd = tpsSetupObservation.DeltaHorizontalDistance.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
            }

            if (!double.IsNaN(tpsSetupObservation.DeltaHeight))
            {
                result.deltaHt = tpsSetupObservation.DeltaHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
            }
            
            return result;
        }
    }
}
