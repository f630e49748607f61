/*
 * Applies the compass rule to a traverse, and it does the whole adjustment during construction. It
 * writes the result to the traverse's application. Calculate runs fixed steps: it balances angles
 * and derives azimuths, then computes latitudes, departures and closure errors from the mean legs.
 * It then spreads the misclosure over the legs by length, derives and balances height differences,
 * and accumulates coordinates from the start point. Each step reads lists filled by earlier steps;
 * for example, legsAdjusted is set while latitudes are computed and is later used for heights. The
 * order of calls must therefore stay as it is.
 */
namespace Alrinor.Sprout.Geomatics.Tps.TraverseAdjustment
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Contracts;

    /// <summary>
    /// Compass rule for traverse adjustment.
    /// </summary>
    internal sealed class CompassRule : NoAdjustment
    {
        #region Fields

        /// <summary>
        /// These per-leg lists are created once and only appended to, so each instance performs
        /// exactly one calculation.
        /// </summary>
        private readonly IList<double> latitudesAdjusted;
        private readonly IList<double> departuresAdjusted;
        private readonly IList<double> latitudesCorrections;
        private readonly IList<double> departuresCorrections;
        private readonly IList<double> coordinatesX;
        private readonly IList<double> coordinatesY;
        private readonly IList<double> coordinatesZ;
        /// <summary>
        /// These are not readonly because balancing replaces them through out parameters or
        /// assignment, and a null correction list marks that no balancing was applied.
        /// </summary>
        private IList<double> anglesCorrections;
        private IList<double> anglesAjusted;
        private IList<double> azimuthsAjusted;
        private IList<double> legsAdjusted;
        private IList<double> heightDiffAdjusted;
        private IList<double> heightDiffCorrections;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CompassRule"/> class.
        /// </summary>
        /// <param name="traverseBase">
        /// The traverse base.
        /// </param>
        public CompassRule(Traverse traverseBase)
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

            // Records the chosen method on the application parameters before calculating, so the
            // stored settings match the result produced below.
            this.TraverseBase.Application.Parameter.AdjustmentMethod = TPSTraverseAdjustmentMethod.CompassRule;

            if (traverseBase.Application.Result == null)
            {
                traverseBase.Application.Result = new TPSTraverseResult();
            }

            // The calculation runs here, so a constructed instance already carries its finished
            // result.
            this.TraverseBase.Application.Result = this.Calculate() as ITPSTraverseResult;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Calculates traverse points using compass rule adjustment.
        /// </summary>
        /// <param name="traverseBase">
        /// The traverse itself.
        /// </param>
        /// <returns>
        /// An instance of itself. 
        /// </returns>
        public static CompassRule Calculate(Traverse traverseBase)
        {
            // A static entry point; since the constructor performs all the work, the returned
            // instance has already written its results back to the traverse.
            return new CompassRule(traverseBase);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Main method that starts the calculations.
        /// </summary>
        private ITPSTraverseResult Calculate()
        {
            if (this.TraverseResult == null)
            {
                this.TraverseResult = new TPSTraverseResult();
            }

            // Order matters: azimuths feed latitudes and departures, their misclosure feeds the
            // corrections, and both the adjusted legs and the heights feed the final coordinates.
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
        /// Gets the azimuths of the traverse with the angle balance applied.
        /// </summary>
        private void GetTraverseAzimuths()
        {
            // angles and azimuths
            TPSTraverseBalanceMethod angleBalanceMethod;

            // When angle balancing is off, the raw angles and azimuths pass through unchanged, and
            // a null correction list means no angular correction exists.
            if (!this.TraverseBase.UseAngleBalanceMethod)
            {
                this.anglesAjusted = this.Angles;
                this.anglesCorrections = null;
                this.azimuthsAjusted = this.Azimuths;
                return;
            }

            // A NaN angular misclosure is treated like disabled balancing, so the unbalanced
            // angles and azimuths are kept.
            if (double.IsNaN(this.TraverseResult.AngularMisclosure))
            {
                this.anglesAjusted = this.Angles;
                this.anglesCorrections = null;
                this.azimuthsAjusted = this.Azimuths;
                return;
            }

            angleBalanceMethod = this.TraverseBase.AngleBalanceMethod;

            // The misclosure is negated before it is distributed, so the corrections oppose the
            // measured error.
            if (angleBalanceMethod == TPSTraverseBalanceMethod.Equally)
            {
                this.anglesAjusted = TPSTraverseNumerics.BalanceAnglesEqually(
                    -this.TraverseResult.AngularMisclosure, this.Angles, out this.anglesCorrections);
            }
            else if (angleBalanceMethod == TPSTraverseBalanceMethod.ByDistance)
            {
                this.anglesAjusted = TPSTraverseNumerics.BalanceAnglesByDistance(
                    -this.TraverseResult.AngularMisclosure,
                    this.Angles,
                    this.TraverseBase.Application as ITPSTraverseApplication,
                    out this.anglesCorrections);
            }
            else
            {
                // For any other balance method the angles stay unbalanced, but the azimuths are
                // still recomputed below from the chosen start azimuth.
                this.anglesCorrections = null;
                this.anglesAjusted = this.Angles;
            }

            // A user-supplied start azimuth, when enabled, overrides the traverse's own start
            // azimuth as the origin of every following azimuth.
            double azimuthStart = this.TraverseBase.UseStartAzimuth
                                ? this.TraverseBase.UserStartAzimuth
                                : this.TraverseBase.StartAzimuth;

            this.azimuthsAjusted = TPSTraverseNumerics.ComputeAzimuths(azimuthStart, this.anglesAjusted);
        }

        /// <summary>
        /// Calculates the sum of latitudes and departures.
        /// </summary>
        private void CalculateLatitudesAndDepartures()
        {
            // adjusted legs
            this.AdjustLegs();

            // latitudes and departures
            this.Latitudes = TPSTraverseNumerics.ComputeLatitudes(this.azimuthsAjusted, this.legsAdjusted);
            this.Departures = TPSTraverseNumerics.ComputeDepartures(this.azimuthsAjusted, this.legsAdjusted);

            // calculate the errors
            if (this.TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position || !this.TraverseBase.IsTraverseClosed || this.TraverseBase.IsClosedLoopOnConstrains)
            {
                // For the position method, open traverses or loops closed on constraints, the
                // expected displacement is closing point minus start point. X pairs with latitudes
                // and Y with departures. Example: start X 1000, closing X 1100 and latitudes
                // summing to 99.95 give NorthError 0.05.
                this.TraverseResult.EastError = this.TraverseBase.ClosingPoint.GetY() - this.TraverseBase.StartTraversePoint.GetY() - this.Departures.Sum();
                this.TraverseResult.NorthError = this.TraverseBase.ClosingPoint.GetX() - this.TraverseBase.StartTraversePoint.GetX() - this.Latitudes.Sum();
            }
            else
            {
                // A closed loop returns to its start, so the components should sum to zero and the
                // error is simply their negated sum.
                this.TraverseResult.EastError = -this.Departures.Sum();
                this.TraverseResult.NorthError = -this.Latitudes.Sum();
            }

            // The errors are negated back here, so these helpers receive the misclosure vector
            // together with the summed latitudes and departures of the whole traverse.
            this.TraverseResult.LengthError = TPSTraverseNumerics.ComputeLengthError(
                -this.TraverseResult.NorthError,
                -this.TraverseResult.EastError,
                this.Latitudes.Sum(),
                this.Departures.Sum());

            this.TraverseResult.CrossError = TPSTraverseNumerics.ComputeCrossError(
                -this.TraverseResult.NorthError,
                -this.TraverseResult.EastError,
                this.Latitudes.Sum(),
                this.Departures.Sum());

            this.TraverseResult.LengthOfError = TPSTraverseNumerics.ComputeLengthOfError(
                this.TraverseResult.LengthError,
                this.TraverseResult.CrossError);

            // The planimetric accuracy ratio compares the length of the error vector with the
            // total traverse length.
            this.TraverseResult.Accuracy2D =
                TPSTraverseNumerics.ComputeAccuracyRatio(this.TraverseResult.LengthOfError, this.TraverseBase.Length);

            this.TraverseResult.DirectionOfError = TPSTraverseNumerics.ComputeDirectionOfError(
                -this.TraverseResult.NorthError, -this.TraverseResult.EastError);
        }

        /// <summary>
        /// Adjusts latitudes and departures.
        /// </summary>
        private void AdjustLatitudesAndDepartures()
        {
            // adjust latitudes and departures
            for (int i = 0; i < this.Latitudes.Count; i++)
            {
                // This is the compass rule: each correction is the leg's share of the total length
                // times the misclosure. Example: a 200 leg of a 1000 traverse with northing
                // misclosure 0.05 receives 0.01. It uses the traverse's NorthingMisclosure, not
                // the NorthError computed above. legsAdjusted needs at least as many entries as
                // Latitudes, and a zero Length gives non-finite corrections.
                this.latitudesCorrections.Add((this.legsAdjusted[i] / this.TraverseBase.Length)
                                             * this.TraverseBase.NorthingMisclosure);

                this.latitudesAdjusted.Add(this.Latitudes[i] + this.latitudesCorrections[i]);
            }

            for (int i = 0; i < this.Departures.Count; i++)
            {
                this.departuresCorrections.Add((this.legsAdjusted[i] / this.TraverseBase.Length)
                                              * this.TraverseBase.EastingMisclosure);

                this.departuresAdjusted.Add(this.Departures[i] + this.departuresCorrections[i]);
            }
        }

        /// <summary>
        /// Calculates height differences between two consecutive points.
        /// </summary>
        private void GetHightDifferences()
        {
            // hd holds two values per leg and is read in steps of two, so one height difference is
            // produced per pair.
            IList<double> hd = TPSTraverseNumerics.ComputeHeightDifferences(
                this.legsAdjusted,
                this.TraverseBase.Application as ITPSTraverseApplication,
                this.TraverseBase.IsClosedLoopOnConstrains);

            this.HeightDiff = new List<double>();

            int index = 0;

            while (index < hd.Count)
            {
                if (this.TraverseBase.ApplyDistanceBalance)
                {
                    // With distance balance on, each pair of opposite-signed readings is averaged.
                    // Example: 2.40 and -2.38 give 2.39. hd must then have an even count, because
                    // index + 1 is read.
                    this.HeightDiff.Add((hd[index] - hd[index + 1]) / 2.0);
                }
                else
                {
                    this.HeightDiff.Add(hd[index]);
                }

                index += 2;
            }

            // The same branch rule as the planimetric error: known end height minus start height,
            // or zero expected change for a closed loop.
            if (this.TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position || !this.TraverseBase.IsTraverseClosed || this.TraverseBase.IsClosedLoopOnConstrains)
            {
                this.TraverseResult.HeightError =
                    this.TraverseBase.EndHeight - this.TraverseBase.StartHeight - this.HeightDiff.Sum();
            }
            else
            {
                this.TraverseResult.HeightError = -this.HeightDiff.Sum();
            }

            // The height accuracy ratio divides the height error by the same total traverse
            // length.
            this.TraverseResult.Accuracy1D = TPSTraverseNumerics.ComputeAccuracyRatio(
                this.TraverseResult.HeightError, this.TraverseBase.Length);
        }

        /// <summary>
        /// Adjusts heights.
        /// </summary>
        private void AdjustHeightDifferences()
        {
            TPSTraverseBalanceMethod heightBalanceMethod = this.TraverseBase.HeightBalanceMethod;
            // Unlike the angular case, the height error is passed without negation.
            if (heightBalanceMethod == TPSTraverseBalanceMethod.Equally)
            {
                this.heightDiffAdjusted = TPSTraverseNumerics.BalanceHeightsEqually(
                                this.TraverseResult.HeightError,
                                this.HeightDiff,
                               out this.heightDiffCorrections);

                return;
            }

            if (heightBalanceMethod == TPSTraverseBalanceMethod.ByDistance)
            {
                this.heightDiffAdjusted = TPSTraverseNumerics.BalanceHeightsByDistance(
                                this.TraverseResult.HeightError,
                                this.HeightDiff,
                                this.legsAdjusted,
                                this.TraverseBase.Length,
                               out this.heightDiffCorrections);

                return;
            }

            // No height balancing applies here, so the differences are used as they are and the
            // null correction list marks that.
            this.heightDiffCorrections = null;
            this.heightDiffAdjusted = this.HeightDiff;
        }

        /// <summary>
        /// Computes final coordinates.
        /// </summary>
        private void ComputeCoordinates()
        {
            // computing final coordinates
            this.coordinatesY.Add(this.TraverseBase.StartTraversePoint.GetY());
            this.coordinatesX.Add(this.TraverseBase.StartTraversePoint.GetX());
            // The delta lists are written by index rather than appended, so the traverse's delta
            // and coordinate lists must already hold at least one entry per point.
            this.TraverseBase.DeltaNorthing[0] = this.coordinatesX[0] - this.TraverseBase.CoordinatesX[0];
            this.TraverseBase.DeltaEasting[0] = this.coordinatesY[0] - this.TraverseBase.CoordinatesY[0];

            for (int i = 0; i < this.latitudesAdjusted.Count; i++)
            {
                this.coordinatesX.Add(this.latitudesAdjusted[i] + this.coordinatesX[i]);
                // Each northing is the previous northing plus the adjusted latitude, and its delta
                // is measured against the traverse's earlier coordinate at the same point.
                this.TraverseBase.DeltaNorthing[i + 1] = this.coordinatesX[i + 1] - this.TraverseBase.CoordinatesX[i + 1];
            }

            for (int i = 0; i < this.departuresAdjusted.Count; i++)
            {
                this.coordinatesY.Add(this.departuresAdjusted[i] + this.coordinatesY[i]);
                this.TraverseBase.DeltaEasting[i + 1] = this.coordinatesY[i + 1] - this.TraverseBase.CoordinatesY[i + 1];
            }

            // The traverse's coordinate lists are replaced only after every delta is taken against
            // the old values; swapping them first would make each delta zero.
            this.TraverseBase.CoordinatesX = this.coordinatesX;
            this.TraverseBase.CoordinatesY = this.coordinatesY;

            // Heights accumulate from the start height in the same way, with one adjusted
            // difference per leg.
            this.coordinatesZ.Add(this.TraverseBase.StartHeight);
            this.TraverseBase.DeltaHeight[0] = this.coordinatesZ[0] - this.TraverseBase.CoordinatesZ[0];

            for (int i = 0; i < this.heightDiffAdjusted.Count; i++)
            {
                this.coordinatesZ.Add(this.heightDiffAdjusted[i] + this.coordinatesZ[i]);
                this.TraverseBase.DeltaHeight[i + 1] = this.coordinatesZ[i + 1] - this.TraverseBase.CoordinatesZ[i + 1];
            }

            this.TraverseBase.CoordinatesZ = this.coordinatesZ;
        }

        /// <summary>
        /// Adjusts legs.
        /// </summary>
        private void AdjustLegs()
        {
            // The mean legs are used unchanged; the latitudes, departures, corrections and height
            // balancing all read this list.
            this.legsAdjusted = this.LegsMean;
        }
        #endregion
    }
}
