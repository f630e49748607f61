using System;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Defines the <see cref="HeXml16FileImport" />.
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Fills a missing backsight from the measurements grouped under the setup, aiming at the
        /// previous station, and a missing foresight aiming at the next station. The first setup
        /// gets no backsight and the last gets no foresight. Existing sights are never replaced.
        /// </summary>
        private void VerifyAndFillGaps(ITPSTraverseApplication traverseApplication)
        {
            if (traverseApplication == null || !traverseApplication.TraverseSetups.Any())
            {
                return;
            }

            for (var index = 0; index < traverseApplication.TraverseSetups.Count; index++)
            {
                var traverseSetup = traverseApplication.TraverseSetups[index];

                var lastSetup = index > 0
                    ? traverseApplication.TraverseSetups[index - 1]
                    : null;
                var nextSetup = index < traverseApplication.TraverseSetups.Count - 1
                    ? traverseApplication.TraverseSetups[index + 1]
                    : null;

                if (traverseSetup.Backsight == null && lastSetup != null)
                {
                    if (groupedMeasurements.TryGetValue(traverseSetup.InstrumentSetup, out var tpsMeasurements) && tpsMeasurements.Any())
                    {
                        // With several measurements only those to the neighbouring station are
                        // reduced into one. A single measurement is taken as it stands, whatever
                        // station it points at.
                        if (tpsMeasurements.Count > 1)
                        {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                            var backsight = tpsMeasurements.Where(m => m.ItemName == lastSetup.StationName);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                            traverseSetup.Backsight = (ITPSMeasurement)TPSReducedNumerics.ReduceMeasurements(backsight.ToList());
#endif
                        }
                        else
                        {
                            // The cast gives null when the only measurement is not an
                            // ITPSMeasurement, so the sight stays empty.
                            traverseSetup.Backsight = tpsMeasurements.FirstOrDefault() as ITPSMeasurement;
                        }
                    }
                }

                if (traverseSetup.Foresight == null && nextSetup != null)
                {
                    if (groupedMeasurements.TryGetValue(traverseSetup.InstrumentSetup, out var tpsMeasurements) && tpsMeasurements.Any())
                    {
                        if (tpsMeasurements.Count > 1)
                        {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                            var foresightMeasurements = tpsMeasurements.Where(m => m.ItemName == nextSetup.StationName);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                            traverseSetup.Foresight = (ITPSMeasurement)TPSReducedNumerics.ReduceMeasurements(foresightMeasurements.ToList());
#endif
                        }
                        else
                        {
                            traverseSetup.Foresight = tpsMeasurements.FirstOrDefault() as ITPSMeasurement;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a traverse parameter from a hidden-point record; isBackward turns the recorded
        /// bearing by half a turn and negates the zenith angle, height difference and antenna
        /// height difference. Returns null when the record or its from-point cannot be resolved.
        /// </summary>
        private ICogoParameter CreateBearingAndDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, bool isBackward)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            var fromTechnicalPoint = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointFromPointRef);
            if (fromTechnicalPoint == null)
            {
                return null;
            }

            var traverseParameter = new CogoTraverseParameter()
            {
#if OTHER_DOMAIN_VERSION
                StationPoint = fromTechnicalPoint,
#endif
                DistanceKind = CogoDistanceKind.Slope,
#if OTHER_DOMAIN_VERSION
                IsImported = true
#endif
            };

            var toTechnicalPoint = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointPointRef);

            // When the target point resolves, the parameter is taken as a direction towards that
            // point, so the recorded bearing is not used and the angle is zero.
            if (toTechnicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                traverseParameter.ToPoint = toTechnicalPoint;
#endif
                traverseParameter.Method = CogoTraverseMethod.Direction;
                traverseParameter.Angle = 0d;
            }
            else
            {
                traverseParameter.Method = CogoTraverseMethod.Bearing;
                traverseParameter.Angle = applicationGPSHiddenPoint.GPSHiddenPointBearing.ToAngle(AngularUnit);

                if (isBackward)
                {
                    // Reverses the bearing by adding pi radians, then wraps once into [0, 2*pi);
                    // for example 4.0 rad becomes 7.14 and wraps to about 0.858. A single
                    // subtraction is enough only while the converted bearing is below 2*pi.
                    traverseParameter.Angle = traverseParameter.Angle + System.Math.PI;

                    if (traverseParameter.Angle >= System.Math.PI * 2)
                    {
                        traverseParameter.Angle = traverseParameter.Angle - (System.Math.PI * 2);
                    }
                }
            }

            traverseParameter.Distance = applicationGPSHiddenPoint.GPSHiddenPointDistance.ToDistance(LinearUnit);

            // A missing or zero horizontal distance is rebuilt from slope distance and zenith
            // angle. Elevation is pi/2 minus zenith, so a 100 m slope at zenith pi/3 gives
            // elevation pi/6 and 100 * cos(pi/6) = about 86.6 m.
            if ((traverseParameter.Distance == 0d || double.IsNaN(traverseParameter.Distance)) &&
                string.Equals(applicationGPSHiddenPoint.GPSHiddenPointDistanceType, "") &&
                HasGPSHiddenPointSlopedDistance(applicationGPSHiddenPoint) &&
                HasGPSHiddenPointZenithAngle(applicationGPSHiddenPoint))
            {
                var slopedDistance = applicationGPSHiddenPoint.GPSHiddenPointSlopedDistance.ToDistance(LinearUnit);
                var elevation = (System.Math.PI / 2) - applicationGPSHiddenPoint.GPSHiddenPointZenithAngle.ToAngle(AngularUnit);
                traverseParameter.Distance = slopedDistance * System.Math.Cos(elevation);
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            traverseParameter.HeightCalculationKind = applicationGPSHiddenPoint.GPSHiddenPointHeightKind.FromLandXmlGPSHeightKindType();
#endif

            var startTechnicalPoint = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointFromPointRef);
            if (startTechnicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                traverseParameter.FromPoint = startTechnicalPoint;
#endif
            }

            // Slope distance with inclination takes precedence; the height difference is read only
            // when that pair is not used.
            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointDistanceType, "") &&
                HasGPSHiddenPointInclination(applicationGPSHiddenPoint) &&
                HasGPSHiddenPointSlopeDistance(applicationGPSHiddenPoint))
            {
#if OTHER_DOMAIN_VERSION
                traverseParameter.SlopeDistance = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                traverseParameter.ZenithAngle = applicationGPSHiddenPoint.GPSHiddenPointInclination.ToAngle(AngularUnit);
#endif

                if (isBackward)
                {
#if OTHER_DOMAIN_VERSION
                    traverseParameter.ZenithAngle = traverseParameter.ZenithAngle * -1d;
#endif
                }
            }
            else if (HasGPSHiddenPointHeightDifference(applicationGPSHiddenPoint))
            {
#if OTHER_DOMAIN_VERSION
                traverseParameter.HeightDifference = applicationGPSHiddenPoint.GPSHiddenPointHeightDifference.ToDistance(LinearUnit);
#endif

                if (isBackward)
                {
#if OTHER_DOMAIN_VERSION
                    traverseParameter.HeightDifference = traverseParameter.HeightDifference * -1d;
#endif
                }
            }

            // With this height type, no antenna height difference is set, and the parameter
            // returns before the antenna heights are read.
            if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightType, ""))
            {
                return traverseParameter;
            }

            // A missing antenna height counts as zero, so the difference is end minus start; for
            // example end 1.8 m and start 1.5 m gives 0.3 m.
            var endHeight = HasGPSHiddenPointEndAntennaHeight(applicationGPSHiddenPoint)
                ? applicationGPSHiddenPoint.GPSHiddenPointEndAntennaHeight.ToDistance(LinearUnit)
                : 0d;
            var startHeight = HasGPSHiddenPointStartAntennaHeight(applicationGPSHiddenPoint)
                ? applicationGPSHiddenPoint.GPSHiddenPointStartAntennaHeight.ToDistance(LinearUnit)
                : 0d;

#if OTHER_DOMAIN_VERSION
            traverseParameter.AntennaHeightDifference = endHeight - startHeight;
#endif

            if (isBackward)
            {
#if OTHER_DOMAIN_VERSION
                traverseParameter.AntennaHeightDifference = traverseParameter.AntennaHeightDifference * -1d;
#endif
            }

            return traverseParameter;
        }

        /// <summary>
        /// Builds a chainage-and-offset parameter on the straight line between the two auxiliary
        /// points. Returns null when the record or either point cannot be resolved.
        /// </summary>
        private ICogoParameter CreateChainageAndOffsetCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            var start = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint1);

            if (start == null)
            {
                return null;
            }

            var end = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint2);

            if (end == null)
            {
                return null;
            }

            // get curve from two points
            var curve = new CogoLineSegmentCalculationParameter()
            {
                DistanceKind = CogoDistanceKind.Slope,
                Curve = new LineSegment(start, end, DimensionKind.Three),
                LineSegmentConstructionKind = CogoLineSegmentConstructionKind.Chord,
#if OTHER_DOMAIN_VERSION
                CalculationMethod = CogoCurveCalculationMethod.ChainageAndOffset,
#endif
#if OTHER_DOMAIN_VERSION
                IsImported = true
#endif
            };

            // add in curve point calculation parameters
            if (HasGPSChainageAndOffsetCurvePoint(applicationGPSHiddenPoint))
            {
                curve.Distance = applicationGPSHiddenPoint.GPSHiddenPointChainage.ToDistance(LinearUnit);

                // For this direction value the chainage is measured the other way along the line,
                // so its sign is flipped.
                if (applicationGPSHiddenPoint.GPSHiddenPointChainageDirection == "")
                {
                    curve.Distance = -curve.Distance;
                }
            }

            if (HasGPSHiddenPointOffset(applicationGPSHiddenPoint))
            {
                curve.Offset = applicationGPSHiddenPoint.GPSHiddenPointOffset.ToDistance(LinearUnit);

                // For this side value the offset is always made negative, whatever sign it was
                // recorded with; Abs keeps an already negative value from turning positive.
                if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointOffsetSide, ""))
                {
                    curve.Offset = -System.Math.Abs(curve.Offset);
                }
            }

            // add in heigh calculation parameters
            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, curve);

            // return parameters
            return curve;
        }

        /// <summary>
        /// Runs every hidden-point record through the shared COGO processing. Nothing happens when
        /// the file has no application results or no hidden points.
        /// </summary>
        private void CreateCogoApplications()
        {
            var results = rawHexagonLandXml.ApplicationResults;

            if (results == null)
            {
                return;
            }
            var applicationPoints = results.ApplicationGPSHiddenPoint;

            if (applicationPoints != null)
            {
                for (var i = 0; i < applicationPoints.Length; i++)
                {
                    var applicationGPSHiddenPoint = applicationPoints[i];
                    var input = new Func<ApplicationType, ICogoParameter>(this.CreateCogoParameter);
                    var func = new Func<ApplicationType, ICogoResult>(this.CreateCogoResults);
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    this.GetAndProcessCogoApplication<HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint, ICogoParameter, ICogoResult>(applicationGPSHiddenPoint, input, func);
#endif
                }
            }
        }

        private ICogoParameter CreateCogoParameter(ApplicationType applicationType)
        {
            if (applicationType is HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
            {
                return this.CreateCogoParameter(applicationGPSHiddenPoint);
            }

            return null;
        }

        /// <summary>
        /// Dispatches on the hidden-point method; any other method, or a null record, yields null.
        /// </summary>
        private ICogoParameter CreateCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint != null)
            {
                var type = GetGPSHiddenPointMethod(applicationGPSHiddenPoint);
                switch (type)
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
                }
            }

            return null;
        }
    }
}
