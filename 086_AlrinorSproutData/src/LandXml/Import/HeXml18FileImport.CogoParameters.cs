using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using System;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Class HeXml18FileImport.
    /// Implements the <see cref="LandXml12FileImport" />
    /// </summary>
    /// <seealso cref="LandXml12FileImport" />
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region Private Methods - Cogo Parameter Creation
        /// <summary>
        /// Creates the bearing and distance cogo parameter.
        /// </summary>
        /// <param name="applicationGPSHiddenPoint">The application GPS hidden point.</param>
        /// <param name="isBackward">if set to <c>true</c> [is backward].</param>
        /// <returns>Cogo Parameter.</returns>
        private ICogoParameter CreateBearingAndDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, bool isBackward)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            TechnicalPoint stationPoint = GetTechnicalPoint((string)applicationGPSHiddenPoint.GPSHiddenPointStationPointRef);
            if ((object)stationPoint == null)
            {
                return null;
            }

            // creating CogoTraverseParameter
            CogoTraverseParameter cogoTraverseParameter = new CogoTraverseParameter
            {
#if OTHER_DOMAIN_VERSION
                StationPoint = stationPoint,
#endif
                DistanceKind = CogoDistanceKind.Horizontal,
#if OTHER_DOMAIN_VERSION
                FixElevation = true
#endif
            };

            TechnicalPoint backsightPoint = GetTechnicalPoint((string)applicationGPSHiddenPoint.GPSHiddenPointBackSightPointRef);
            if ((object)backsightPoint == null)
            {
                cogoTraverseParameter.Method = CogoTraverseMethod.Azimuth_Distance;
                // Without a backsight point the bearing is used as an absolute azimuth.
                cogoTraverseParameter.Angle = applicationGPSHiddenPoint.GPSHiddenPointBearing.ToAngle(AngularUnit);
                if (isBackward)
                {
                    // A backward bearing is the reverse direction, so half a turn is added. The
                    // wrap keeps the angle in [0, 2π) when the input bearing was already in that
                    // range; e.g. 270° becomes 450° and then 90°.
                    cogoTraverseParameter.Angle += System.Math.PI;
                    if (cogoTraverseParameter.Angle >= 2 * System.Math.PI)
                    {
                        cogoTraverseParameter.Angle -= 2 * System.Math.PI;
                    }
                }
            }
            else
            {
                cogoTraverseParameter.BacksightPoint = backsightPoint;
                cogoTraverseParameter.Method = CogoTraverseMethod.Angle_Distance;
                // With a backsight the direction is defined by the station-to-backsight line, so
                // the turned angle is zero and the hidden point lies along that line.
                cogoTraverseParameter.Angle = 0d;
            }

            cogoTraverseParameter.Distance = applicationGPSHiddenPoint.GPSHiddenPointHorizontalDistance.ToDistance(LinearUnit);
            // A horizontal distance of zero or NaN is taken as absent; only then is it rebuilt
            // from slope distance and zenith angle, and only when the distance kind is slope and
            // both values are specified. Otherwise the zero or NaN is kept as is.
            if (cogoTraverseParameter.Distance == 0d || double.IsNaN(cogoTraverseParameter.Distance))
            {
                if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointDistKind, SlopeDistanceKind)
                    && applicationGPSHiddenPoint.GPSHiddenPointSlopeDistanceSpecified
                    && applicationGPSHiddenPoint.GPSHiddenPointZenithAngleSpecified)
                {
                    double slopeDistance = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance.ToDistance(LinearUnit);
                    // The zenith angle is measured from straight up, so 90° minus zenith gives the
                    // elevation angle; e.g. zenith 80° gives elevation 10°, and a slope of 50 m
                    // reduces to 50 × cos 10° ≈ 49.24 m horizontal.
                    double elevationAngle = System.Math.PI / 2 - applicationGPSHiddenPoint.GPSHiddenPointZenithAngle.ToAngle(AngularUnit);
                    cogoTraverseParameter.Distance = slopeDistance * System.Math.Cos(System.Math.Abs(elevationAngle));
                }
            }

#if OTHER_DOMAIN_VERSION
            cogoTraverseParameter.Remark = Convert.ToString(applicationGPSHiddenPoint.GPSHiddenPointComment);
#endif

            // The height reference is the same station point looked up again; it is set only when
            // found, which the earlier check already guarantees at this point.
            TechnicalPoint heightReferencePoint = GetTechnicalPoint((string)applicationGPSHiddenPoint.GPSHiddenPointStationPointRef);
            if ((object)heightReferencePoint != null)
            {
#if OTHER_DOMAIN_VERSION
                cogoTraverseParameter.HeightReferencePoint = heightReferencePoint;
#endif
            }

            // A vertical slope measurement takes precedence; the plain height difference is used
            // only when the slope pair is incomplete or the vertical distance kind is not slope.
            if (applicationGPSHiddenPoint.GPSHiddenPointVDistKind1 == SlopeDistanceKind
                && applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1Specified
                && applicationGPSHiddenPoint.GPSHiddenPointVAngle1Specified)
            {
                cogoTraverseParameter.SlopeDistance1 = applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1.ToDistance(LinearUnit);
                cogoTraverseParameter.ElevationAngle1 = applicationGPSHiddenPoint.GPSHiddenPointVAngle1.ToAngle(AngularUnit);
                if (isBackward)
                {
                    // For the backward method the measurement was taken from the hidden point
                    // towards the station, so the vertical sign is flipped to express it from the
                    // station outwards.
                    cogoTraverseParameter.ElevationAngle1 *= -1d;
                }
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointHeightDifferenceSpecified)
            {
#if OTHER_DOMAIN_VERSION
                cogoTraverseParameter.HeightDifference = applicationGPSHiddenPoint.GPSHiddenPointHeightDifference.ToDistance(LinearUnit);
#endif
                if (isBackward)
                {
#if OTHER_DOMAIN_VERSION
                    cogoTraverseParameter.HeightDifference *= -1d;
#endif
                }
            }

            // With no height kind, instrument and target heights are ignored and the parameter is
            // returned without them.
            if (applicationGPSHiddenPoint.GPSHiddenPointHeightKind == NoHeightKind)
            {
                return cogoTraverseParameter;
            }

            double instrumentHeight = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1Specified
                ? applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1.ToDistance(LinearUnit)
                : 0d;
            double targetHeight = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1Specified
                ? applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1.ToDistance(LinearUnit)
                : 0d;

            // Stored as one combined correction: instrument height minus target height, e.g. 1.60
            // m − 2.00 m = −0.40 m. Missing heights count as zero.
#if OTHER_DOMAIN_VERSION
            cogoTraverseParameter.InstrumentHeight = instrumentHeight - targetHeight;
#endif
            if (isBackward)
            {
#if OTHER_DOMAIN_VERSION
                cogoTraverseParameter.InstrumentHeight *= -1d;
#endif
            }

            return cogoTraverseParameter;
        }

        /// <summary>
        /// Creates the chainage and offset cogo parameter.
        /// </summary>
        /// <param name="applicationGPSHiddenPoint">The application GPS hidden point.</param>
        /// <returns>Cogo Parameter.</returns>
        private ICogoParameter CreateChainageAndOffsetCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            // Both reference points must resolve, otherwise no line exists and no parameter is
            // produced.
            TechnicalPoint tangentPoint = GetTechnicalPoint((string)applicationGPSHiddenPoint.GPSHiddenPointTangentPointRef);
            if ((object)tangentPoint == null)
            {
                return null;
            }

            TechnicalPoint deflectionPoint = GetTechnicalPoint((string)applicationGPSHiddenPoint.GPSHiddenPointDeflectionPTRef);
            if ((object)deflectionPoint == null)
            {
                return null;
            }

            CogoLineSegmentCalculationParameter cogoLineSegmentCalculationParameter = new CogoLineSegmentCalculationParameter
            {
                DistanceKind = CogoDistanceKind.Horizontal,
#if OTHER_DOMAIN_VERSION
                LineSegment = new LineSegment(tangentPoint, deflectionPoint, DimensionKind.ThreeDimensional),
                ConstructionKind = CogoLineSegmentConstructionKind.Line,
                CurveCalculationMethod = CogoCurveCalculationMethod.LineRadiusAndArcLength,
                FixElevation = true
#endif
            };

            if (applicationGPSHiddenPoint.GPSHiddenPointChainageSpecified)
            {
                // Chainage and offset stay at their defaults when not specified.
                cogoLineSegmentCalculationParameter.Distance = Convert.ToDouble(applicationGPSHiddenPoint.GPSHiddenPointChainage).ToDistance(LinearUnit);

                if (applicationGPSHiddenPoint.GPSHiddenPointChainageDirection == "cmo_AlignmentLeft")
                {
                    // Left chainage direction forces a negative distance whatever sign the file
                    // stored.
                    cogoLineSegmentCalculationParameter.Distance = -System.Math.Abs(cogoLineSegmentCalculationParameter.Distance);
                }
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                cogoLineSegmentCalculationParameter.CurveOffset = Convert.ToDouble(applicationGPSHiddenPoint.GPSHiddenPointOffset).ToDistance(LinearUnit);
#endif

                if (applicationGPSHiddenPoint.GPSHiddenPointOffsetSide == "cmo_AlignmentRight")
                {
                    // Right offset side forces a negative offset, so left offsets stay positive.
#if OTHER_DOMAIN_VERSION
                    cogoLineSegmentCalculationParameter.CurveOffset = -System.Math.Abs(cogoLineSegmentCalculationParameter.CurveOffset);
#endif
                }
            }

            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, cogoLineSegmentCalculationParameter);

            return cogoLineSegmentCalculationParameter;
        }

        /// <summary>
        /// Creates the Cogo applications.
        /// </summary>
        private void CreateCogoApplications()
        {
            HexagonLandXMLApplicationResults hexagonLandXMLApplicationResults = rawHexagonLandXml.ApplicationResults;
            if (hexagonLandXMLApplicationResults?.ApplicationGPSHiddenPoint != null)
            {
                HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[] applicationGPSHiddenPoints = hexagonLandXMLApplicationResults.ApplicationGPSHiddenPoint;
                // Each hidden point is processed independently; one that yields no parameter or
                // result does not stop the others.
                for (int index = 0; index < applicationGPSHiddenPoints.Length; index++)
                {
                    HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint = applicationGPSHiddenPoints[index];
                    GetAndProcessCogoApplication(applicationGPSHiddenPoint, CreateCogoParameter, CreateCogoResults);
                }
            }
        }
        #endregion

        #region HeXml 18 Specific

        // Create Cogo Parameter 
        private ICogoParameter CreateCogoParameter(ApplicationType applicationType)
        {
            if (applicationType is HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
            {
                return CreateCogoParameter(applicationGPSHiddenPoint);
            }
            return null;
        }

        private ICogoParameter CreateCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            // Without a specified method the record cannot be interpreted, so it is skipped.
            if (applicationGPSHiddenPoint == null || !applicationGPSHiddenPoint.GPSHiddenPointMethodSpecified)
            {
                return null;
            }
            switch (applicationGPSHiddenPoint.GPSHiddenPointMethod)
            {
                case GPSHiddenPointMethodType.BearingAndDistance:
                    return CreateBearingAndDistanceCogoParameter(applicationGPSHiddenPoint, false);
                case GPSHiddenPointMethodType.BackwardBearingAndDistance:
                    return CreateBearingAndDistanceCogoParameter(applicationGPSHiddenPoint, true);
                case GPSHiddenPointMethodType.DoubleBearing:
                    return CreateDoubleBearingCogoParameter(applicationGPSHiddenPoint);
                case GPSHiddenPointMethodType.DoubleDistance:
                    return CreateDoubleDistanceCogoParameter(applicationGPSHiddenPoint);
                case GPSHiddenPointMethodType.ChainageAndOffset:
                    return CreateChainageAndOffsetCogoParameter(applicationGPSHiddenPoint);
                // Unknown methods produce no parameter.
                default:
                    return null;
            }
        }

        // Create Cogo Result 

#if OTHER_DOMAIN_VERSION
        private ICogoResult CreateCogoResults(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }
            // No result is produced when the hidden point's own reference does not resolve to a
            // known point.
            TechnicalPoint technicalPoint = GetTechnicalPoint((string)applicationGPSHiddenPoint.GPSHiddenPointRef);
            if (technicalPoint == null)
            {
                return null;
            }
            // The output point is marked as computed and written back under its own reference,
            // replacing any existing entry for that key.
            technicalPoint.Role = PointRole._Cogo;
            TechnicalPoints[(string)applicationGPSHiddenPoint.GPSHiddenPointRef] = technicalPoint;
            return new CogoPointResult { OutputTechnicalPoint = technicalPoint };
        }
#endif

        private ICogoResult CreateCogoResults(ApplicationType applicationType)
        {
            if (applicationType is HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
            {
                return CreateCogoResults(applicationGPSHiddenPoint);
            }
            return null;
        }
        #endregion
    }
}
