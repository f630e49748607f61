/*
 * Adjusts a measured traverse with the Crandall rule and writes the adjusted coordinates back into
 * the traverse. Angles are optionally balanced and azimuths rebuilt. Latitudes and departures come
 * from the mean legs, and their closure errors are measured. Each leg then gets a correction built
 * from two shared parameters, A and B. Heights are balanced separately. The constructor runs the
 * whole chain at once, and each step reads the lists and base-class properties that the previous
 * step left behind.
 */
namespace Alrinor.Sprout.Geomatics.Tps.TraverseAdjustment
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// Calculations using Crandall method.
    /// </summary>
    internal sealed class CrandallMethod : NoAdjustment
    {
        /// <summary>
        /// Each adjusted latitude is the matching entry of Latitudes plus its entry in
        /// latitudesCorrections, with one entry per leg in leg order. The lists stay readonly
        /// because they are only ever appended to.
        /// </summary>
        private readonly IList<double> latitudesAdjusted;

        private readonly IList<double> departuresAdjusted;

        private readonly IList<double> latitudesCorrections;

        private readonly IList<double> departuresCorrections;

        /// <summary>
        /// Built by ComputeCoordinates. It starts with the start point's X (northing) and gets one
        /// more entry per adjusted leg, so it holds Count of latitudesAdjusted + 1 values.
        /// </summary>
        private readonly IList<double> coordinatesX;

        private readonly IList<double> coordinatesY;

        private readonly IList<double> coordinatesZ;

        /// <summary>
        /// Set to null whenever no angle balancing is applied, so readers must allow for null as
        /// well as an empty list.
        /// </summary>
        private IList<double> anglesCorrections;

        private IList<double> anglesAjusted;

        private IList<double> azimuthsAjusted;

        private IList<double> legsAdjusted;

        private IList<double> heightDiffAdjusted;

        private IList<double> heightDiffCorrections;

        /// <summary>
        /// The Crandall parameters A and B. ComputeCrandalParameters sets them once, and
        /// AdjustLatitudesAndDepartures then applies them to every leg.
        /// </summary>
        private double parA;

        private double parB;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrandallMethod" /> class.
        /// </summary>
        /// <param name="traverseBase">Parent class.</param>
        public CrandallMethod(Traverse traverseBase)
            : base(traverseBase)
        {
            this.latitudesAdjusted = new List<double>();
            this.departuresAdjusted = new List<double>();
            this.latitudesCorrections = new List<double>();
            this.departuresCorrections = new List<double>();
            this.coordinatesX = new List<double>();
            this.coordinatesY = new List<double>();
            this.coordinatesZ = new List<double>();
            this.anglesCorrections = new List<double>();
            this.anglesAjusted = new List<double>();
            this.azimuthsAjusted = new List<double>();
            this.legsAdjusted = new List<double>();
            this.heightDiffAdjusted = new List<double>();
            this.heightDiffCorrections = new List<double>();

            // The method is recorded on the application before Calculate runs, so the stored
            // parameters match the result that follows.
            this.TraverseBase.Application.Parameter.AdjustmentMethod = TPSTraverseAdjustmentMethod.CrandallRule;

            if (traverseBase.Application.Result == null)
            {
                traverseBase.Application.Result = new TPSTraverseResult();
            }

            // The whole adjustment runs here, inside the constructor. The returned result replaces
            // whatever Result held.
            traverseBase.Application.Result = this.Calculate();
        }

        /// <summary>
        /// Calculate the adjustment by Crandall Method.
        /// </summary>
        /// <param name="traverseBase">Parameters of the traverse.</param>
        /// <returns>The calculation by Crandall method.</returns>
        public static CrandallMethod Calculate(Traverse traverseBase)
        {
            // Just a factory for the constructor: building the object performs the adjustment and
            // stores the result on the traverse application.
            return new CrandallMethod(traverseBase);
        }

        /// <summary>
        /// Calculate the Adjused traverse.
        /// </summary>
        /// <returns>The result of the traverse.</returns>
        private ITPSTraverseResult Calculate()
        {
            // The steps below write into TraverseResult, so it must exist before the first of them
            // runs.
            if (this.TraverseResult == null)
            {
                this.TraverseResult = new TPSTraverseResult();
            }

            // The order matters. Azimuths feed latitudes and departures. Those and legsAdjusted,
            // which is set inside CalculateLatitudesAndDepartures, feed the A/B parameters and the
            // height step. Coordinates need both the adjusted latitudes/departures and the
            // adjusted heights.
            this.GetTraverseAzimuths();

            this.CalculateLatitudesAndDepartures();

            this.AdjustLatitudesAndDepartures();

            this.GetHightDifferences();

            this.AdjustHeightDifferences();

            this.ComputeCoordinates();

            this.ComputeTransformationParameters();

            return this.TraverseResult;
        }

        /// <summary>
        ///  Calculate the azimuths of the traverse using equal angle balance method or by distance.
        /// </summary>
        private void GetTraverseAzimuths()
        {
            // If UseStartAzimuth is false, the traverse's StartAzimuth is used; otherwise the
            // user-entered value is used. This value only matters when azimuths are recomputed at
            // the end of this method.
            var startAzimuth =
                this.TraverseBase.UseStartAzimuth == false ? this.TraverseBase.StartAzimuth : this.TraverseBase.UserStartAzimuth;

            // If the Angle Balance method is set to Do nothing
            if (!this.TraverseBase.UseAngleBalanceMethod)
            {
                // With no balancing, the observed angles and azimuths pass through unchanged, and
                // the early return skips recomputing azimuths.
                this.anglesAjusted = this.Angles;
                this.anglesCorrections = null;
                this.azimuthsAjusted = this.Azimuths;
                return;
            }
            else
            {
                // if angular mis-closure not NULL.
                if (!double.IsNaN(this.TraverseResult.AngularMisclosure))
                {
                    var angleBalance = this.TraverseBase.AngleBalanceMethod;

                    // Balance the angles based on the adjustment method
                    // by Azimuth
                    if (angleBalance == TPSTraverseBalanceMethod.Equally)
                    {
                        // The misclosure is negated so the corrections oppose the error. The
                        // corrections list comes back through the out parameter straight into the
                        // field.
                        this.anglesAjusted = TPSTraverseNumerics.BalanceAnglesEqually(
                            -this.TraverseResult.AngularMisclosure,
                            this.Angles,
                            out this.anglesCorrections);
                    }

                    // by distance.
                    else if (angleBalance == TPSTraverseBalanceMethod.ByDistance)
                    {
                        this.anglesAjusted = TPSTraverseNumerics.BalanceAnglesByDistance(
                            -this.TraverseResult.AngularMisclosure,
                            this.Angles,
                            this.TraverseBase.Application,
                            out this.anglesCorrections);
                    }
                    else
                    {
                        // An unrecognised balance method keeps the observed angles. Unlike the NaN
                        // branch, it still falls through and recomputes azimuths from
                        // startAzimuth.
                        this.anglesAjusted = this.Angles;
                        this.anglesCorrections = null;
                    }
                }
                else
                {
                    // A NaN angular misclosure means no angular closure is available, so the
                    // observed angles and azimuths are kept as they are.
                    this.anglesAjusted = this.Angles;
                    this.anglesCorrections = null;
                    this.azimuthsAjusted = this.Azimuths;
                    return;
                }
            }

            this.azimuthsAjusted = TPSTraverseNumerics.ComputeAzimuths(startAzimuth, this.anglesAjusted);
        }

        /// <summary>
        /// Use the mean legs as the adjusted legs.
        /// </summary>
        private void AdjustLegs()
        {
            this.legsAdjusted = this.LegsMean;
        }

        /// <summary>
        /// Calculate the Latitudes and Departures based on azimuths and traverse legs.
        /// </summary>
        private void CalculateLatitudesAndDepartures()
        {
            // The adjusted legs must be set first, because latitudes, departures, the Crandall
            // sums and the height step all read legsAdjusted.
            this.AdjustLegs();

            // Calculate latitudes using azimuths and traverse legs.
            this.Latitudes = TPSTraverseNumerics.ComputeLatitudes(this.azimuthsAjusted, this.legsAdjusted);

            // Calculate departures using azimuths and traverse legs.
            this.Departures = TPSTraverseNumerics.ComputeDepartures(this.azimuthsAjusted, this.legsAdjusted);

            double latitudeAxis, departureAxis;

            // Calculate northing and easting errors.
            if (this.TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position ||
                !this.TraverseBase.IsTraverseClosed ||
                this.TraverseBase.IsClosedLoopOnConstrains)
            {
                // In position mode, or for an open or constrained-loop traverse, the error is
                // measured against the known closing point. X is treated as northing and Y as
                // easting. For example, with start X 1000, closing X 1100 and latitudes summing to
                // 99.9, NorthError is 0.1.
                IPoint2 closingPoint = (IPoint2)this.TraverseBase.ClosingPoint;

                latitudeAxis = closingPoint.GetX() - ((IPoint2)this.TraverseBase.StartTraversePoint).GetX() - this.Latitudes.Sum();

                // southing = northing diffs - latitudes
                this.TraverseResult.NorthError = latitudeAxis;

                // westing = easting diffs- departures
                this.TraverseResult.EastError = closingPoint.GetY() - ((IPoint2)this.TraverseBase.StartTraversePoint).GetY() - this.Departures.Sum();
            }
            else
            {
                // A plain closed loop should return to its start, so its latitudes and departures
                // should sum to zero, and the error is simply the negated sum.
                departureAxis = -this.Departures.Sum();

                // southing = northing diffs - latitudes
                this.TraverseResult.NorthError = -this.Latitudes.Sum();

                // westing = easting diffs- departures
                this.TraverseResult.EastError = departureAxis;
            }

            // compute length error
            this.TraverseResult.LengthError = TPSTraverseNumerics.ComputeLengthError(
                -this.TraverseResult.NorthError,
                -this.TraverseResult.EastError,
                this.Latitudes.Sum(),
                this.Departures.Sum());

            // Compute cross error
            this.TraverseResult.CrossError = TPSTraverseNumerics.ComputeCrossError(
                -this.TraverseResult.NorthError,
                -this.TraverseResult.EastError,
                this.Latitudes.Sum(),
                this.Departures.Sum());

            // compute length of error
            this.TraverseResult.LengthOfError = TPSTraverseNumerics.ComputeLengthOfError(
                this.TraverseResult.LengthError, this.TraverseResult.CrossError);

            // Compares the linear closure error with the total traverse length.
            this.TraverseResult.Accuracy2D = TPSTraverseNumerics.ComputeAccuracyRatio(
                this.TraverseResult.LengthOfError, this.TraverseBase.Length);

            // compute direction of error
            this.TraverseResult.DirectionOfError = TPSTraverseNumerics.ComputeDirectionOfError(
                -this.TraverseResult.NorthError, -this.TraverseResult.EastError);
        }

        /// <summary>
        /// Adjust the latitude and departures.
        /// </summary>
        private void AdjustLatitudesAndDepartures()
        {
            // Despite their names, these hold one leg's terms, not running sums. Each is
            // recomputed on every pass of the loop.
            double sumN2l = 0;
            double sumE2l = 0;
            double sumEN2l = 0;

            // compute transformation parameters A and B.
            this.ComputeCrandalParameters();

            // For a leg with latitude 30, departure 40 and length 50, the divisor is 5000. That
            // gives N² term 0.18, NE term 0.24 and E² term 0.32. With A = 0.1 and B = -0.05, the
            // latitude correction is 0.018 - 0.012 = 0.006 and the departure correction is 0.024 -
            // 0.016 = 0.008. A leg length of zero gives an infinite or NaN term rather than an
            // exception.
            for (int i = 0; i < this.Latitudes.Count; i++)
            {
                sumEN2l = (this.Latitudes[i] * this.Departures[i]) / (this.legsAdjusted[i] * 100);
                sumN2l = (this.Latitudes[i] * this.Latitudes[i]) / (this.legsAdjusted[i] * 100);
                sumE2l = (this.Departures[i] * this.Departures[i]) / (this.legsAdjusted[i] * 100);
                this.latitudesCorrections.Add((this.parA * sumN2l) + (this.parB * sumEN2l));
                this.departuresCorrections.Add((this.parA * sumEN2l) + (this.parB * sumE2l));
                this.latitudesAdjusted.Add(this.Latitudes[i] + this.latitudesCorrections[i]);
                this.departuresAdjusted.Add(this.Departures[i] + this.departuresCorrections[i]);
            }
        }

        /// <summary>
        /// Equations 19.6-25a, 19.6-26a, and 19.6-27a give the formulas to compute parameters A and B.
        /// </summary>
        private void ComputeCrandalParameters()
        {
            // sumL and sumD are the negated misclosures taken from the traverse. They are the
            // right-hand sides of the two equations that A and B solve.
            double sumL = -this.TraverseBase.EastingMisclosure;

            double sumD = -this.TraverseBase.NorthingMisclosure;

            // sum2, sum1 and sum3 are the sums over all legs of NE/(100·l), N²/(100·l) and
            // E²/(100·l). These are the same per-leg terms that AdjustLatitudesAndDepartures uses.
            double sum2 = this.Latitudes.Select((s, i) => s * this.Departures[i] / (100 * this.legsAdjusted[i])).Sum();

            double sum1 = this.Latitudes.Select((s, i) => s * s / (this.legsAdjusted[i] * 100)).Sum();

            double sum3 = this.Departures.Select((s, i) => s * s / (100 * this.legsAdjusted[i])).Sum();

            // A and B solve a 2×2 linear system by Cramer's rule and share the denominator
            // sum3·sum1 - sum2². When that denominator is zero, double division yields infinity or
            // NaN, and that value spreads into every correction.
            this.parA = ((sumL * sum2) - (sumD * sum3)) / ((sum3 * sum1) - (sum2 * sum2));

            this.parB = ((sumD * sum2) - (sumL * sum1)) / ((sum3 * sum1) - (sum2 * sum2));
        }

        /// <summary>
        /// Get the height differences along the traverse with equation ensure the sum of the height differences equal to the height misclosure.
        /// </summary>
        private void GetHightDifferences()
        {
            IList<double> hTemp;

            // The returned list is read in pairs, one pair per leg.
            hTemp = TPSTraverseNumerics.ComputeHeightDifferences(
                this.legsAdjusted,
                this.TraverseBase.Application,
                this.TraverseBase.IsClosedLoopOnConstrains);

            this.HeightDiff = new List<double>();

            // When ApplyDistanceBalance is set, each leg's height difference is half the first
            // value minus the second value of its pair. Otherwise only the first value of each
            // pair is used.
            for (int i = 0; i < hTemp.Count; i = i + 2)
            {
                this.HeightDiff.Add(this.TraverseBase.ApplyDistanceBalance ? (hTemp[i] - hTemp[i + 1]) / 2 : hTemp[i]);
            }

            if (this.TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position ||
                !this.TraverseBase.IsTraverseClosed ||
                this.TraverseBase.IsClosedLoopOnConstrains)
            {
                // This mirrors the horizontal error. Against known heights, the error is the
                // end-minus-start height less the summed differences. For a plain closed loop, the
                // differences should sum to zero.
                this.TraverseResult.HeightError = this.TraverseBase.EndHeight - this.TraverseBase.StartHeight - this.HeightDiff.Sum();
            }
            else
            {
                this.TraverseResult.HeightError = -this.HeightDiff.Sum();
            }

            // The height error is related to the same total traverse length used for the 2D ratio.
            this.TraverseResult.Accuracy1D = TPSTraverseNumerics.ComputeAccuracyRatio(
                this.TraverseResult.HeightError, this.TraverseBase.Length);
        }

        /// <summary>
        /// Adjust the height differences in the coordinates.
        /// </summary>
        private void AdjustHeightDifferences()
        {
            // Any balance method other than Equally or ByDistance leaves the height differences
            // unadjusted and sets the corrections to null.
            switch (this.TraverseBase.HeightBalanceMethod)
            {
                case TPSTraverseBalanceMethod.Equally:
                    this.heightDiffAdjusted = TPSTraverseNumerics.BalanceHeightsEqually(
                        this.TraverseResult.HeightError, this.HeightDiff, out this.heightDiffCorrections);
                    break;
                case TPSTraverseBalanceMethod.ByDistance:
                    this.heightDiffAdjusted = TPSTraverseNumerics.BalanceHeightsByDistance(
                        this.TraverseResult.HeightError,
                        this.HeightDiff,
                        this.legsAdjusted,
                        this.TraverseBase.Length,
                        out this.heightDiffCorrections);
                    break;
                default:
                    this.heightDiffCorrections = null;
                    this.heightDiffAdjusted = this.HeightDiff;
                    break;
            }
        }

        /// <summary>
        /// Compute the coordinates after the adjustments have been made.
        /// </summary>
        private void ComputeCoordinates()
        {
            // Computing corrdinates.
            this.coordinatesY.Add(((IPoint2)this.TraverseBase.StartTraversePoint).GetY());
            // Coordinates are built forward from the start point by adding adjusted legs one at a
            // time, so the last computed point may differ from the closing point.
            this.coordinatesX.Add(((IPoint2)this.TraverseBase.StartTraversePoint).GetX());

            // delta northing for traverse points, included starting point
            this.TraverseBase.DeltaNorthing[0] = this.coordinatesX[0] - this.TraverseBase.CoordinatesX[0];

            // delta easting oneach traverse point, included starting point
            this.TraverseBase.DeltaEasting[0] = this.coordinatesY[0] - this.TraverseBase.CoordinatesY[0];

            // Each delta is taken against the traverse's previous coordinate at the same index.
            // This must happen before the replacement below, which overwrites those coordinates.
            // For example, start X 1000 plus an adjusted latitude of 50.006 gives 1050.006 for the
            // next point.
            for (int i = 0; i < this.latitudesAdjusted.Count; i++)
            {
                this.coordinatesX.Add(this.latitudesAdjusted[i] + this.coordinatesX[i]);
                this.TraverseBase.DeltaNorthing[i + 1] = this.coordinatesX[i + 1] - this.TraverseBase.CoordinatesX[i + 1];
            }

            for (int i = 0; i < this.departuresAdjusted.Count; i++)
            {
                this.coordinatesY.Add(this.departuresAdjusted[i] + this.coordinatesY[i]);
                this.TraverseBase.DeltaEasting[i + 1] = this.coordinatesY[i + 1] - this.TraverseBase.CoordinatesY[i + 1];
            }

            // calculated northing and easting coordinates for traverse
            this.TraverseBase.CoordinatesX = this.coordinatesX;
            // From here on, the traverse holds the adjusted horizontal coordinates in place of the
            // previous ones.
            this.TraverseBase.CoordinatesY = this.coordinatesY;

            // Computing corrdinates.
            this.coordinatesZ.Add(this.TraverseBase.StartHeight);

            // delta height for traverse point, included starting point
            this.TraverseBase.DeltaHeight[0] = this.coordinatesZ[0] - this.TraverseBase.CoordinatesZ[0];
            for (int i = 0; i < this.heightDiffAdjusted.Count; i++)
            {
                this.coordinatesZ.Add(this.heightDiffAdjusted[i] + this.coordinatesZ[i]);
                this.TraverseBase.DeltaHeight[i + 1] = this.coordinatesZ[i + 1] - this.TraverseBase.CoordinatesZ[i + 1];
            }

            this.TraverseBase.CoordinatesZ = this.coordinatesZ;
        }
    }
}
