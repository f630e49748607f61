/*
 * Computes the numbers behind a total-station traverse. It derives leg lengths, station angles,
 * azimuths and height differences from each setup's backsight and foresight, classifies how the
 * traverse closes, spreads angular and height misclosures over the stations, and gives error
 * tolerances. Paired lists are central: for every leg, the foresight of setup j and the backsight
 * of setup j+1 are stored next to each other. TraverseLength, GetTraverseVerticalAngles and
 * GetTraverseTargetHeights each build such pairs. GetMeanTraverseLegs and ComputeHeightDifferences
 * then consume them. The closure tests (IsTraverseClosed, IsTraverseClosedBySetups,
 * IsTraverseClosedByAngles, IsTraverseClosedWithReference) decide whether a closing leg is
 * appended after the regular legs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Tps
{
    public abstract class TPSTraverseNumerics
    {
        /// <summary>
        /// Builds a 2D Helmert transform plus height shift that maps the source start point onto
        /// the destination start point. It starts from identity values (zero shift, zero rotation,
        /// scale 1, NaN rotation origin), which are returned unchanged if any point is null.
        /// Rotation is the signed difference between the start-to-backsight directions in both
        /// frames. Scale is the ratio of those distances, e.g. 200.1 over 200.0 gives 1.0005.
        /// </summary>
        public static IHelmertXYH CalculateTransformationParameters(Geometry.Contracts.IPoint3 sourceStartPoint, Geometry.Contracts.IPoint3 destinationStartPoint, Geometry.Contracts.IPoint3 sourceBacksightPoint, Geometry.Contracts.IPoint3 destinationBacksightPoint)
        {
            var transformation = new HelmertXYH
            {
                Shift = Vector2D.Zero,
                HeightShift = 0,
                Rotation = 0,
                RotationOrigin = Vector2D.NaN,
                Scale = 1
            };

            if (sourceStartPoint != null && destinationStartPoint != null && sourceBacksightPoint != null && destinationBacksightPoint != null)
            {
                double deltaX = destinationStartPoint.GetX() - sourceStartPoint.GetX();
                double deltaY = destinationStartPoint.GetY() - sourceStartPoint.GetY();
                double deltaZ = destinationStartPoint.GetZ() - sourceStartPoint.GetZ();
                transformation.Shift = new Vector2D(deltaX, deltaY);
                transformation.HeightShift = deltaZ;

                // Rotation and scale are only set when both direction computations succeed;
                // otherwise the shift alone is returned.
                if (Geomatics.Math.Numerics.ComputeAzimuthDistanceZenith(new Position(CoordinateReferenceSystem.LocalGrid, sourceStartPoint),
                    new Position(CoordinateReferenceSystem.LocalGrid, sourceBacksightPoint), out double sourceDistance, out double sourceAngle, out _))
                {
                    if (Geomatics.Math.Numerics.ComputeAzimuthDistanceZenith(new Position(CoordinateReferenceSystem.LocalGrid, destinationStartPoint),
                        new Position(CoordinateReferenceSystem.LocalGrid, destinationBacksightPoint), out double destinationDistance, out double destinationAngle, out _))
                    {
                        transformation.Rotation = Angle.RelativeDifferenceWithSign(sourceAngle, destinationAngle);

                        // A near-zero distance on either side would give an infinite or zero
                        // scale, so scale then stays 1.
                        if (!MathPrecision.AlmostZero(destinationDistance) && !MathPrecision.AlmostZero(sourceDistance))
                        {
                            transformation.Scale = destinationDistance / sourceDistance;
                        }
                    }
                }
            }
            return transformation;
        }
        
        /// <summary>
        /// Lines up instrument heights and distances with the paired vertical angles and target
        /// heights before computing. For leg i, the foresight from station i uses that station's
        /// height and the backsight from station i+1 uses the height of i+1, which is why both
        /// heights and the same distance are added twice per leg. The distances list must follow
        /// the pair layout of GetTraverseLegs.
        /// </summary>
        public static IList<double> ComputeHeightDifferences(IList<double> distances, ITPSTraverseApplication traverse, bool closedOnConstrains)
        {
            IList<double> verticalAngles = GetTraverseVerticalAngles(traverse);
            var traverseInstrumentsHeights = GetTraverseInstrumentsHeights(traverse);
            IList<double> traverseTargetHeights = GetTraverseTargetHeights(traverse);

            var instrumentsHeights = new List<double>();
            var distancesDouble = new List<double>();
            for (var i = 0; i < traverseInstrumentsHeights.Count - 1; i++)
            {
                instrumentsHeights.Add(traverseInstrumentsHeights[i]);
                instrumentsHeights.Add(traverseInstrumentsHeights[i + 1]);
                distancesDouble.Add(distances[i]);
                distancesDouble.Add(distances[i]);
            }

            // In Position mode the last foresight gets a pair of entries whose second distance is
            // negated. This matches the doubled foresight angle and target height from the helper
            // methods.
            if (traverse.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Position)
            {
                instrumentsHeights.Add(traverseInstrumentsHeights.Last());
                instrumentsHeights.Add(traverseInstrumentsHeights.Last());
                distancesDouble.Add(distances.Last());
                distancesDouble.Add(-distances.Last());
            }
            else if (IsTraverseClosed(traverse) && !closedOnConstrains && !IsTraverseClosedWithReference(traverse))
            {
                instrumentsHeights.Add(traverseInstrumentsHeights.Last());
                bool same = traverse.TraverseSetups.Last().PointId().Equals(traverse.TraverseSetups.First().Backsight.TargetPointId());
                instrumentsHeights.Add(same ? traverseInstrumentsHeights.First() : ((ITPSTarget)traverse.TraverseSetups.Last().Foresight.Target).ReflectorHeight);
                distancesDouble.Add(distances.Last());
                distancesDouble.Add(distances.Last());
            }

            return ComputeHeightDifferences(distancesDouble, verticalAngles, instrumentsHeights, traverseTargetHeights);
        }

        /// <summary>
        /// Divides the allowed angular error by √n, the inverse of MaxAngularError(n, k). For
        /// example, 0.004 rad over 4 setups gives 0.002 rad per angle.
        /// </summary>
        public static double DefaultErrorPerAngle(ITPSTraverseApplication traverse, double maxAngularError)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            return maxAngularError / System.Math.Sqrt(traverse.TraverseSetups.Count);
        }

        /// <summary>
        /// Inverse of MaxLengthError(traverse, k): dividing by √length recovers the per-unit
        /// factor. For example, 0.2 m over 400 m gives 0.01.
        /// </summary>
        public static double DefaultErrorPerDistance(ITPSTraverseApplication traverse, double maxLinearError, bool closedOnConstrains)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            return maxLinearError / System.Math.Sqrt(TraverseLength(traverse, closedOnConstrains));
        }

        /// <summary>
        /// Reads distances as (foresight, backsight) pairs and returns one mean per pair. It also
        /// returns backsight minus foresight as the leg difference. A NaN member is replaced by the
        /// other value, so one-sided closing legs keep their only measurement. Example: (100.02,
        /// 99.98) gives mean 100.00 and difference −0.04.
        /// </summary>
        public static IList<double> GetMeanTraverseLegs(IList<double> distances, out IList<double> legsDifferences)
        {
            if (distances == null)
            {
                throw new ArgumentNullException("distances");
            }

            var meanDist = new List<double>();
            legsDifferences = new List<double>();

            int count = distances.Count;

            if (count == 0)
            {
                return meanDist;
            }

            for (var i = 0; i < count; i += 2)
            {
                double d1 = distances[i];
                double d2 = distances[i + 1];
                legsDifferences.Add(d2 - d1);
                if (double.IsNaN(d1))
                {
                    meanDist.Add(d2);
                }
                else if (double.IsNaN(d2))
                {
                    meanDist.Add(d1);
                }
                else
                {
                    meanDist.Add((d1 + d2) / 2);
                }
            }

            return meanDist;
        }

        /// <summary>
        /// Returns only the paired distance list from TraverseLength and discards the length.
        /// allowClosedByReferences lets a closing leg be appended even when the traverse is closed
        /// with a reference.
        /// </summary>
        public static IList<double> GetTraverseLegs(ITPSTraverseApplication traverse,
            bool isClosedOnConstraints, bool allowClosedByReferences)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            IList<double> distances;
            TraverseLength(traverse, isClosedOnConstraints, allowClosedByReferences,out distances);
            return distances;
        }

        /// <summary>
        /// A traverse needs at least two setups to be closed. It is closed either when the first
        /// and last setups stand on the same point, or when the last foresight aims at the first
        /// station.
        /// </summary>
        public static bool IsTraverseClosed(ITPSTraverseApplication traverse)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            if (traverse.TraverseSetups.Count < 2)
            {
                return false;
            }

            if (IsTraverseClosedBySetups(traverse))
            {
                return true;
            }

            string firstStationId = traverse.TraverseSetups.First().InstrumentSetup.PointId();
            string lastForesightId = traverse.TraverseSetups.Last().Foresight.TargetPointId();

            // Missing ids never count as a match, so two empty ids cannot make a traverse look
            // closed.
            if (string.IsNullOrEmpty(firstStationId) || string.IsNullOrEmpty(lastForesightId))
            {
                return false;
            }

            return string.Equals(firstStationId, lastForesightId);
        }
        
        /// <summary>
        /// True only for a closed traverse whose first and last stations differ, where the last
        /// foresight aims at the first station and the first backsight aims at the last station. In
        /// that case the final leg was observed from both ends.
        /// </summary>
        public static bool IsTraverseClosedByAngles(ITPSTraverseApplication traverse)
        {
            if (!IsTraverseClosed(traverse))
            {
                return false;
            }
            string setup1Id, setup2Id;
            // Empty defaults make a missing backsight or foresight fail the final comparison
            // instead of throwing.
            string backsightId = string.Empty;
            string foresightId = string.Empty;
            var setup1 = traverse.TraverseSetups.First();
            var setup2 = traverse.TraverseSetups.Last();
            if (setup1 == null || setup2 == null)
            {
                return false;
            }

            setup1Id = setup1.InstrumentSetup.PointId();
            setup2Id = setup2.InstrumentSetup.PointId();
            if (setup2.Foresight != null)
            {
                foresightId = setup2.Foresight.TargetPointId();
            }
            if (setup1.Backsight != null)
            {
                backsightId = setup1.Backsight.TargetPointId();
            }

            if (string.Equals(setup1Id, setup2Id))
            {
                return false;
            }

            return string.Equals(setup1Id, foresightId) && string.Equals(setup2Id, backsightId);
        }

        /// <summary>
        /// Compares the instrument point ids of the first and last setups; a missing instrument
        /// setup at either end means not closed.
        /// </summary>
        public static bool IsTraverseClosedBySetups(ITPSTraverseApplication traverse)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            if (traverse.TraverseSetups.Count < 2)
            {
                return false;
            }

            if (traverse.TraverseSetups.First().InstrumentSetup == null)
            {
                return false;
            }

            if (traverse.TraverseSetups.Last().InstrumentSetup == null)
            {
                return false;
            }

            string startInstrument = traverse.TraverseSetups.First().InstrumentSetup.PointId();
            string endInstrument = traverse.TraverseSetups.Last().InstrumentSetup.PointId();

            return string.Equals(startInstrument, endInstrument);
        }
        
        /// <summary>
        /// Treated as unconstrained when there are fewer than two setups, when either end sighting
        /// is missing, or when neither the first backsight target nor the last foresight target has
        /// a control role. One control end is enough to make it constrained.
        /// </summary>
        public static bool IsTraverseUnconstrained(ITPSTraverseApplication traverse)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            if (traverse.TraverseSetups.Count < 2)
            {
                return true;
            }

            if (traverse.TraverseSetups.First().Backsight == null)
            {
                return true;
            }

            if (traverse.TraverseSetups.Last().Foresight == null)
            {
                return true;
            }

            ITechnicalPoint backSightPoint = traverse.TraverseSetups.First().Backsight.TargetTechnicalPoint();
            ITechnicalPoint foreSightPoint = traverse.TraverseSetups.Last().Foresight.TargetTechnicalPoint();
            return !backSightPoint.PointRole.IsControl() && !foreSightPoint.PointRole.IsControl();
        }

        /// <summary>
        /// A sight to a control point needs only a horizontal angle. Any other sight also needs a
        /// vertical angle and a slope distance, because its leg length and height come from it.
        /// </summary>
        public static bool IsValidForTraverseLegs(ITPSMeasurement tpsMeasurement, bool isTargetControl)
        {
            if (tpsMeasurement == null)
            {
                return false;
            }

            if (isTargetControl)
            {
                return tpsMeasurement.HasHorizontalAngle();
            }

            return tpsMeasurement.HasHorizontalAngle() && tpsMeasurement.HasVerticalAngle()
                && tpsMeasurement.HasSlopeDistance();
        }
        
        /// <summary>
        /// Each required quantity may come from a different measurement in the list; null entries
        /// are skipped.
        /// </summary>
        public static bool IsValidForTraverseLegs(IList<ITPSMeasurement> tpsMeasurements, bool isTargetControl)
        {
            if (tpsMeasurements == null || tpsMeasurements.Count == 0)
            {
                return false;
            }

            if (isTargetControl)
            {
                return tpsMeasurements.Any(tpsMeasurement => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle());
            }

            return tpsMeasurements.Any(tpsMeasurement => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle())
                && tpsMeasurements.Any(tpsMeasurement => tpsMeasurement != null && tpsMeasurement.HasVerticalAngle())
                && tpsMeasurements.Any(tpsMeasurement => tpsMeasurement != null && tpsMeasurement.HasSlopeDistance());
        }

        public static double MaxAngularError(ITPSTraverseApplication traverse, double k)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            return MaxAngularError(traverse.TraverseSetups.Count, k);
        }

        /// <summary>
        /// Tolerance grows with the square root of the traverse length as computed by
        /// TraverseLength, e.g. k = 0.01 and 400 m give 0.2.
        /// </summary>
        public static double MaxLengthError(ITPSTraverseApplication traverse, double k, bool closedOnConstrains)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            return k * System.Math.Sqrt(TraverseLength(traverse, closedOnConstrains));
        }
        
        /// <summary>
        /// Weights each station by the sum of its backsight and foresight horizontal distances,
        /// with a missing distance counted as 0. The correction is (2·average − weight) / sum ·
        /// misclosure, so stations with shorter sightings get more correction. Weights 100, 200 and
        /// 300 (sum 600, average 200) give 1/2, 1/3 and 1/6 of the misclosure. With no zero weights
        /// the corrections add up to exactly the misclosure.
        /// </summary>
        internal static IList<double> BalanceAnglesByDistance(double misclosure, IList<double> angles,
            ITPSTraverseApplication traverse, out IList<double> corrections)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            if (traverse.TraverseSetups == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "traverse.TraverseSetups is "), "traverse");
            }

            // Angles and setups are matched by index, so the counts must agree.
            if (angles.Count != traverse.TraverseSetups.Count)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Traverse has {0} angles and {1} setups!", angles.Count,
                        traverse.TraverseSetups.Count));
            }
            var balancedAngles = new List<double>();
            var weights = new List<double>(traverse.TraverseSetups.Count);
            corrections = new List<double>();

            for (int i = 0; i < angles.Count; i++)
            {
                double foreSightDistance = traverse.TraverseSetups[i].Foresight.HasHorizontalDistance()
                    ? traverse.TraverseSetups[i].Foresight.HorizontalDistance : 0;
                double backSightDistance = traverse.TraverseSetups[i].Backsight.HasHorizontalDistance()
                    ? traverse.TraverseSetups[i].Backsight.HorizontalDistance : 0;
                weights.Add(backSightDistance + foreSightDistance);
            }

            if (weights.Count != angles.Count)
            {
                throw new ArgumentOutOfRangeException("traverse", string.Format(CultureInfo.InvariantCulture, "Traverse (Object: {0}) and the balanced angles (Object: {1}) is not equal!", traverse, angles));
            }
            double sum = weights.Sum();
            double average = weights.Average();

            for (int i = 0; i < angles.Count; i++)
            {
                const double factor = 2;

                // A station with no measured distances receives no correction, so the remaining
                // corrections then no longer sum to the full misclosure.
                if (!weights[i].Equals(0))
                {
                    corrections.Add((factor * average - weights[i]) / sum * misclosure);
                }
                else
                {
                    corrections.Add(0);
                }

                balancedAngles.Add((angles[i] + corrections[i]));
            }

            return balancedAngles;
        }

        /// <summary>
        /// Gives every angle the same share misclosure / n, e.g. 0.003 rad over 3 angles adds 0.001
        /// to each.
        /// </summary>
        internal static IList<double> BalanceAnglesEqually(double misclosure, IList<double> angles, out IList<double> corrections)
        {
            int numAngles = angles.Count;
            double correction = misclosure / numAngles;
            corrections = angles.Select(angle => correction).ToList();
            return angles.Select(angle => angle + correction).ToList();
        }

        /// <summary>
        /// Each height gets distances[i] / length of the misclosure. The corrections sum to the
        /// misclosure when the distances add up to length. For example, legs of 100 and 300 over
        /// 400 with misclosure 0.04 get 0.01 and 0.03.
        /// </summary>
        internal static IList<double> BalanceHeightsByDistance(double misclosure, IList<double> heights,
            IList<double> distances, double length, out IList<double> corrections)
        {
            var balancedHeights = new List<double>();
            corrections = new List<double>();

            for (int i = 0; i < heights.Count; i++)
            {
                corrections.Add(distances[i] / length * misclosure);
                balancedHeights.Add(heights[i] + corrections[i]);
            }

            return balancedHeights;
        }

        internal static IList<double> BalanceHeightsEqually(double misclosure, IList<double> heights, out IList<double> corrections)
        {
            int numHeights = heights.Count;
            double correction = misclosure / numHeights;
            corrections = heights.Select(h => correction).ToList();
            return heights.Select(h => h + correction).ToList();
        }

        /// <summary>
        /// Relative error as a positive ratio, e.g. 0.05 m over 500 m gives 0.0001.
        /// </summary>
        internal static double ComputeAccuracyRatio(double error, double length)
        {
            return System.Math.Abs(error / length);
        }

        /// <summary>
        /// The station angle is foresight minus backsight direction. It is taken through Angle, so
        /// the result is the normalised Angle value rather than a raw difference.
        /// </summary>
        internal static double ComputeAngle(double backsight, double foresight)
        {
            if (double.IsNaN(backsight))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.InvalidArgumentNaN),
                    "backsight");
            }
            if (double.IsNaN(foresight))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.InvalidArgumentNaN),
                    "foresight");
            }

            var angleB = new Angle(backsight);
            var angleF = new Angle(foresight);
            return (angleF - angleB).Value;
        }

        internal static double ComputeAngle(ITPSMeasurement backsight, ITPSMeasurement foresight)
        {
            if (backsight == null)
            {
                throw new ArgumentNullException("backsight");
            }
            if (foresight == null)
            {
                throw new ArgumentNullException("foresight");
            }
            return ComputeAngle(backsight.HorizontalAngle, foresight.HorizontalAngle);
        }

        /// <summary>
        /// Requires both sightings to be present; ComputeAngles checks this itself and yields NaN
        /// instead of throwing.
        /// </summary>
        internal static double ComputeAngle(ITPSTraverseSetup station)
        {
            if (station == null)
            {
                throw new ArgumentNullException("station");
            }

            if (station.Backsight == null || station.Foresight == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.NeitherBackSightNorForeSightCanBeNull), "station");
            }

            return ComputeAngle(station.Backsight, station.Foresight);
        }
        
        /// <summary>
        /// Returns one angle per setup in setup order, with NaN where a setup or either of its
        /// sightings is missing.
        /// </summary>
        internal static List<double> ComputeAngles(ITPSTraverseApplication traverse)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            if (traverse.TraverseSetups == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "traverse.TraverseSetups is "), "traverse");
            }

            return traverse.TraverseSetups.Select(traverseSetup =>
                traverseSetup != null && traverseSetup.Backsight != null && traverseSetup.Foresight != null
                    ? ComputeAngle(traverseSetup)
                    : double.NaN).ToList();
        }
        
        /// <summary>
        /// Carries the start azimuth through all station angles and compares the computed final
        /// azimuth with the known end azimuth as a signed angular difference.
        /// </summary>
        internal static double ComputeAngularMisclosure(double startAzimuth, double endAzimuth, ITPSTraverseApplication traverse, out IList<double> angles, out IList<double> azimuths)
        {
            azimuths = ComputeAzimuths(startAzimuth, traverse, out angles);
            return Angle.RelativeDifferenceWithSign(endAzimuth, azimuths[azimuths.Count - 1]);
        }

        /// <summary>
        /// Compares the angle sum with (n + 2)·π, the sum of the exterior angles of an n-sided
        /// polygon. For example, 4 angles are checked against 6π.
        /// </summary>
        internal static double ComputeAngularMisclosure(IList<double> angles)
        {
            return Angle.RelativeDifferenceWithSign((angles.Count + 2) * System.Math.PI, angles.Sum());
        }

        internal static double ComputeAzimuth(double azimuth, double angleL)
        {
            return (new Angle(azimuth) + new Angle(angleL)).Value;
        }
        
        /// <summary>
        /// Each azimuth is the incoming azimuth plus the left angle at that station. Subtracting π
        /// then turns the forward azimuth into the back azimuth the next station starts from.
        /// Example: start 0 with angle π/2 stores π/2, and the next station starts from π/2 − π,
        /// normalised by ToAngle.
        /// </summary>
        internal static IList<double> ComputeAzimuths(double azimuth, IList<double> angles)
        {
            IList<double> azimuths = new List<double>();
            foreach (double angleL in angles)
            {
                azimuth = ComputeAzimuth(azimuth, angleL); // angleL = angle Left
                azimuths.Add(azimuth);
                azimuth = (azimuth - System.Math.PI).ToAngle(AngularUnit.Radians);
            }
            return azimuths;
        }

        internal static IList<double> ComputeAzimuths(double azimuth, ITPSTraverseApplication traverse,
            out IList<double> angles)
        {
            angles = ComputeAngles(traverse);
            return ComputeAzimuths(azimuth, angles);
        }

        /// <summary>
        /// Takes the component of the misclosure (wX, wY) perpendicular to the overall traverse
        /// direction (sumX, sumY). For sums (3, 4) and misclosure (0.03, 0.04) it is (0.04·3 −
        /// 0.03·4)/5 = 0, since the error lies along the traverse.
        /// </summary>
        internal static double ComputeCrossError(double wX, double wY, double sumX, double sumY)
        {
            return (wY * sumX - wX * sumY) / System.Math.Sqrt(sumX * sumX + sumY * sumY);
        }

        /// <summary>
        /// Departure is length · sin(bearing), the east-west part of each leg; bearings and lengths
        /// are matched by index.
        /// </summary>
        internal static IList<double> ComputeDepartures(IList<double> bearings, IList<double> lengthOfCourse)
        {
            var departures = new List<double>();

            int numLengthOfCourse = lengthOfCourse.Count;
            for (int i = 0; i < numLengthOfCourse; i++)
            {
                departures.Add(lengthOfCourse[i] * System.Math.Sin(bearings[i]));
            }

            return departures;
        }

        /// <summary>
        /// Atan2 of departure over latitude gives the error direction as a bearing measured from
        /// the latitude axis.
        /// </summary>
        internal static double ComputeDirectionOfError(double misclosureInLatitude, double misclosureInDeparture)
        {
            return System.Math.Atan2(misclosureInDeparture, misclosureInLatitude);
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Cannot Redefine")]
        internal static IList<double> ComputeHeightDifferences(IList<double> distances, IList<double> verticalAngles, IList<double> i, IList<double> t)
        {
            var differences = new List<double>();
            int count = System.Math.Min(System.Math.Min(distances.Count, verticalAngles.Count), t.Count);

            for (int j = 0; j < count; j++)
            {
                // curvature refraction corrections are neutralized from each other, by applying also
                // to the backsight. but if the value is used for height diff computations, it should
                // be corrected before it is passed to this function.
                differences.Add(Numerics.TrigonometricHeight(0.0, distances[j], verticalAngles[j], i[j], t[j]));
            }

            return differences;
        }

        /// <summary>
        /// Latitude is length · cos(bearing), the north-south part of each leg.
        /// </summary>
        internal static IList<double> ComputeLatitudes(IList<double> bearings, IList<double> lengthOfCourse)
        {
            var latitudes = new List<double>();

            int numLengthOfCourse = lengthOfCourse.Count;
            for (int i = 0; i < numLengthOfCourse; i++)
            {
                latitudes.Add(lengthOfCourse[i] * System.Math.Cos(bearings[i]));
            }
            return latitudes;
        }

        /// <summary>
        /// Takes the component of the misclosure along the traverse direction. For sums (3, 4) and
        /// misclosure (0.03, 0.04) it is (0.04·4 + 0.03·3)/5 = 0.05, the full error length.
        /// </summary>
        internal static double ComputeLengthError(double wX, double wY, double sumX, double sumY)
        {
            return (wY * sumY + wX * sumX) / System.Math.Sqrt(sumX * sumX + sumY * sumY);
        }

        internal static double ComputeLengthOfError(double misclosureInLatitude, double misclosureInDeparture)
        {
            return System.Math.Sqrt(misclosureInLatitude * misclosureInLatitude + misclosureInDeparture * misclosureInDeparture);
        }

        /// <summary>
        /// One instrument height per setup, in setup order; every setup needs an instrument setup.
        /// </summary>
        internal static List<double> GetTraverseInstrumentsHeights(ITPSTraverseApplication traverse)
        {
            return traverse.TraverseSetups.Select(setup => setup.InstrumentSetup.InstrumentHeight).ToList();
        }
        
        /// <summary>
        /// Builds vertical angles in the same pair layout as the distances: the foresight of setup
        /// i, then the backsight of setup i+1. The curvature and refraction correction from
        /// GetVerticalAngle is applied when the parameter asks for it.
        /// </summary>
        internal static IList<double> GetTraverseVerticalAngles(ITPSTraverseApplication traverse)
        {
            int setupsCount = traverse.TraverseSetups.Count;

            var verticalAngles = new List<double>();
            bool doCurvatureRefractionCorrection = traverse.Parameter?.ApplyCurvatureCorrection ?? false;

            for (int i = 0; i < setupsCount - 1; i++)
            {
                double foresight = GetVerticalAngle(traverse.TraverseSetups[i].Foresight, doCurvatureRefractionCorrection);
                double backsight = GetVerticalAngle(traverse.TraverseSetups[i + 1].Backsight, doCurvatureRefractionCorrection);
                verticalAngles.Add(foresight);
                verticalAngles.Add(backsight);
            }

            // Position mode repeats the last foresight angle to fill the final pair.
            if (traverse.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Position)
            {
                double foresight = GetVerticalAngle(traverse.TraverseSetups.Last().Foresight, doCurvatureRefractionCorrection);
                verticalAngles.Add(foresight);
                verticalAngles.Add(foresight);

            }
            else if ( IsTraverseClosed(traverse) )
            {
                double foresight = GetVerticalAngle(traverse.TraverseSetups.Last().Foresight, doCurvatureRefractionCorrection);
                double backsight = traverse.TraverseSetups.Last().PointId().Equals(traverse.TraverseSetups.First().Backsight.TargetPointId())
                    ? GetVerticalAngle(traverse.TraverseSetups.First().Backsight, doCurvatureRefractionCorrection)
                    : System.Math.PI - foresight;

                verticalAngles.Add(foresight);
                verticalAngles.Add(backsight);
            }

            return verticalAngles;
        }

        /// <summary>
        /// Only for a closed traverse whose first and last setups stand on the same point. It is
        /// true when no setup stands on the last foresight target. If one does, it is true only
        /// when no setup stands on the first backsight target either.
        /// </summary>
        internal static bool IsTraverseClosedWithReference(ITPSTraverseApplication traverse)
        {
            if (!IsTraverseClosed(traverse))
            {
                return false;
            }
            
            ITPSTraverseSetup firstTraverseSetup = traverse.TraverseSetups.First();
            ITPSTraverseSetup startingTraverseSetup = traverse.TraverseSetups.Last();
            string lastForesightId = string.Empty;
            string firstBacksightId = string.Empty;

            // We need to check if the last setup has foresight or not
            if (startingTraverseSetup.Foresight != null)
            {
                lastForesightId = startingTraverseSetup.Foresight.TargetPointId();
            }

            // We need to check if the first setup has backsight or not
            if (firstTraverseSetup.Backsight != null)
            {
                firstBacksightId = firstTraverseSetup.Backsight.TargetPointId();
            }

            if (!firstTraverseSetup.PointId().Equals(startingTraverseSetup.PointId()))
            {
                return false;
            }

            // Check if any of the setups is placed on lastForesightId
            if (!traverse.TraverseSetups.Any(traverseSetup => traverseSetup.PointId().Equals(lastForesightId)))
            {
                return true;
            }

            // Check that none of the setups is placed on firstBacksightId
            return !traverse.TraverseSetups.Any(traverseSetup => traverseSetup.PointId().Equals(firstBacksightId));
        }

        /// <summary>
        /// Tolerance (a + b/s·(n−1)·√n)/100, converted from grads. For example, a = 1, b = 150, s =
        /// 300 and n = 4 give (1 + 0.5·3·2)/100 = 0.04 grads.
        /// </summary>
        internal static double MaxAngularError(double a, double b, double s, int n)
        {
            return ((a + b / s * (n - 1) * System.Math.Sqrt(n)) / 100.0).ToAngle(AngularUnit.Grads);
        }

        internal static double MaxAngularError(double s, int n)
        {
            return MaxAngularError(1, 150, s, n);
        }

        /// <summary>
        /// Uses the setup count and the traverse length without a closing-on-constraints shortcut;
        /// an empty traverse gives NaN.
        /// </summary>
        internal static double MaxAngularError(double a, double b, ITPSTraverseApplication traverse)
        {
            int n;
            double s;
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            if (traverse.TraverseSetups.Count != 0)
            {
                n = traverse.TraverseSetups.Count;
                s = TraverseLength(traverse, false);
            }
            else
            {
                return double.NaN;
            }

            return MaxAngularError(a, b, s, n);
        }

        internal static double MaxAngularError(ITPSTraverseApplication traverse)
        {
            if (traverse == null)
            {
                throw new ArgumentNullException("traverse");
            }

            return traverse.TraverseSetups.Count != 0 ? MaxAngularError(1, 150, traverse) : double.NaN;
        }

        /// <summary>
        /// Grows with the square root of the station count, e.g. k = 0.002 rad and 4 stations give
        /// 0.004 rad.
        /// </summary>
        internal static double MaxAngularError(int n, double k)
        {
            return k * System.Math.Sqrt(n);
        }

        /// <summary>
        /// Linear term in length plus an n·√n term in stations. The fixed-coefficient overload
        /// below gives 0.06 + 0.028 + 0.056 = 0.144 for s = 400 and n = 4.
        /// </summary>
        internal static double MaxCrossError(double a, double b, double c, double s, int n)
        {
            return a + b * s + c * (n * System.Math.Sqrt(n));
        }

        internal static double MaxCrossError(double s, int n)
        {
            return 0.06 + 0.00007 * s + 0.007 * (n * System.Math.Sqrt(n));
        }

        internal static double MaxLengthError(double l, double k)
        {
            return k * System.Math.Sqrt(l);
        }

        internal static double MaxLengthError(double a, double b, double c, double s)
        {
            // With the fixed coefficients below, s = 400 gives 0.06 + 0.06 + 0.004·20 = 0.2.
            return a + b * s + c * System.Math.Sqrt(s);
        }

        internal static double MaxLengthError(double s)
        {
            return 0.06 + 0.00015 * s + 0.004 * System.Math.Sqrt(s);
        }

        internal static double TraverseLength(ITPSTraverseApplication traverse, bool closedOnConstrains)
        {
            IList<double> distances;

            return TraverseLength(traverse, closedOnConstrains, false, out distances);
        }

        /// <summary>
        /// Sums the leg lengths and fills distances with (foresight of setup j, backsight of setup
        /// j+1) pairs, one pair per leg. With ApplyDistanceBalance (default true) a leg counts as
        /// the mean of both sightings, otherwise as the foresight only. The closing leg added
        /// afterwards depends on the calculation method and closure type. Where only one end was
        /// observed, NaN fills the missing half so pairs stay aligned.
        /// </summary>
        internal static double TraverseLength(ITPSTraverseApplication traverse, bool closedOnConstrains, bool allowClosedWithReferences, out IList<double> distances)
        {
            double length = 0.0;

            int n = traverse.TraverseSetups.Count;

            distances = new List<double>();

            bool doCorrection = traverse.Parameter?.ApplyDistanceBalance ?? true;

            if (n == 0)
            {
                return length;
            }

            for (int j = 0; j < n - 1; j++)
            {
                double foreSightHorDistance = traverse.TraverseSetups[j].Foresight.GetOrCalculateHorizontalDistance();
                double backSightHorDistance = traverse.TraverseSetups[j + 1].Backsight.GetOrCalculateHorizontalDistance();

                // A leg with both distances zero adds nothing to the length but is still recorded,
                // which keeps the pair layout intact.
                if (foreSightHorDistance + backSightHorDistance != 0)
                {
                    length += doCorrection ? (foreSightHorDistance + backSightHorDistance) / 2 : foreSightHorDistance;
                }

                distances.Add(foreSightHorDistance);
                distances.Add(backSightHorDistance);
            }

            ITPSTraverseSetup firstSetup = traverse.TraverseSetups.First();
            ITPSTraverseSetup currentSetup = traverse.TraverseSetups.Last();

            // Position mode ends with the last foresight as a one-sided leg and skips all closure
            // checks.
            if (traverse.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Position)
            {
                double resectionDistance = currentSetup.Foresight.GetOrCalculateHorizontalDistance();
                distances.Add(resectionDistance);
                distances.Add(double.NaN);
                length += resectionDistance;
                return length;
            }

            if (closedOnConstrains)
            {
                return length;
            }

            if (IsTraverseClosedWithReference(traverse) && !allowClosedWithReferences)
            {
                return length;
            }

            double lastForeSightHorDistance = currentSetup.Foresight.GetOrCalculateHorizontalDistance();
            double firstBackSightHorDistance = firstSetup.Backsight.GetOrCalculateHorizontalDistance();

            // Closed by setups or by angles: the closing leg was measured from both ends and is
            // treated like a regular leg.
            if (IsTraverseClosedBySetups(traverse) || IsTraverseClosedByAngles(traverse))
            {
                if (lastForeSightHorDistance + firstBackSightHorDistance != 0)
                {
                    length += doCorrection ? (lastForeSightHorDistance + firstBackSightHorDistance) / 2 : lastForeSightHorDistance;
                }

                distances.Add(lastForeSightHorDistance);
                distances.Add(firstBackSightHorDistance);
                return length;
            }

            if (!IsTraverseClosed(traverse))
            {
                return length;
            }

            string firstInstrument = firstSetup.InstrumentSetup.PointId();
            string lastInstrument = currentSetup.InstrumentSetup.PointId();
            string firstBacksight = firstSetup.Backsight.TargetPointId();
            string lastForesight = currentSetup.Foresight.TargetPointId();

            // Closed only because the last foresight aims at the first station, so the leg has
            // just its foresight half.
            if (!string.IsNullOrEmpty(firstInstrument) && !string.IsNullOrEmpty(lastForesight) &&
                string.Equals(firstInstrument, lastForesight))
            {
                distances.Add(lastForeSightHorDistance);
                distances.Add(double.NaN);
                length += lastForeSightHorDistance;
                return length;
            }

            // Otherwise, if the last station stands on the first backsight target, only the
            // backsight half is available.
            if (!string.IsNullOrEmpty(lastInstrument) && !string.IsNullOrEmpty(firstBacksight) &&
                string.Equals(lastInstrument, firstBacksight))
            {
                distances.Add(double.NaN);
                distances.Add(firstBackSightHorDistance);
                length += firstBackSightHorDistance;
            }

            return length;
        }

        /// <summary>
        /// Reflector heights in the same pair layout as the vertical angles. Every sighting target
        /// must be an ITPSTarget for the casts to succeed.
        /// </summary>
        private static IList<double> GetTraverseTargetHeights(ITPSTraverseApplication traverse)
        {
            int setupsCount = traverse.TraverseSetups.Count;

            var targetHeights = new List<double>();

            for (var i = 0; i < setupsCount - 1; i++)
            {
                double foreSightHeight = ((ITPSTarget)traverse.TraverseSetups[i].Foresight.Target).ReflectorHeight;
                double backSightHeight = ((ITPSTarget)traverse.TraverseSetups[i + 1].Backsight.Target).ReflectorHeight;
                targetHeights.Add(foreSightHeight);
                targetHeights.Add(backSightHeight);
            }

            if (traverse.Parameter?.CalculationMethod == TPSTraverseCalculationMethod.Position)
            {
                double foreSightHeight = ((ITPSTarget)traverse.TraverseSetups.Last().Foresight.Target).ReflectorHeight;
                targetHeights.Add(foreSightHeight);
                targetHeights.Add(foreSightHeight);
            }
            else if (IsTraverseClosed(traverse))
            {
                double foreSightHeight = ((ITPSTarget)traverse.TraverseSetups.Last().Foresight?.Target)?.ReflectorHeight ?? double.NaN;
                double backSightHeight = traverse.TraverseSetups.Last().PointId().Equals(traverse.TraverseSetups.First().Backsight.TargetPointId())
                    ? ((ITPSTarget)traverse.TraverseSetups.First().Backsight?.Target)?.ReflectorHeight ?? double.NaN
                    : traverse.TraverseSetups.Last().InstrumentSetup.InstrumentHeight;

                targetHeights.Add(foreSightHeight);
                targetHeights.Add(backSightHeight);
            }
            return targetHeights;
        }

        /// <summary>
        /// With a slope distance available and correction requested, it subtracts s·sin(V)·(1 −
        /// k)/(2R) from the vertical angle, using TPSCorrection.Default when the measurement
        /// carries none. For example, s = 1000 m, V = π/2, k = 0.13 and R = 6.4e6 m lower the angle
        /// by about 6.8e-5 rad. A null measurement yields NaN.
        /// </summary>
        private static double GetVerticalAngle(ITPSMeasurement tpsMeasurement, bool applyCurvatureRefractionCorrection)
        {
            if (tpsMeasurement == null)
            {
                return double.NaN;
            }

            if (!double.IsNaN(tpsMeasurement.SlopeDistance) && applyCurvatureRefractionCorrection)
            {
                var correction = tpsMeasurement.Correction ?? TPSCorrection.Default;

                double coefficient = (1.0 - correction.RefractionCoefficient) / (2.0 * correction.ReferenceRadius);

                return tpsMeasurement.VerticalAngle - tpsMeasurement.SlopeDistance * System.Math.Sin(tpsMeasurement.VerticalAngle) * coefficient;
            }

            return tpsMeasurement.VerticalAngle;
        }
    }
}
