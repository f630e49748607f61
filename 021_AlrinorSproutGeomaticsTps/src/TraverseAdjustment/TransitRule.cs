/*
 * Adjusts a total-station traverse by the transit rule and stores the result on the traverse's
 * application. The constructor runs one fixed pipeline: azimuths (optionally from balanced
 * angles), latitudes and departures with their misclosures, proportional transit corrections,
 * height differences and their balancing, accumulated coordinates, and finally transformation
 * parameters. Each step reads lists filled by the step before it, so the call order in Calculate
 * must be kept. Angles, Azimuths, LegsMean, Latitudes, Departures, HeightDiff and TraverseResult
 * come from the NoAdjustment base. The final coordinates replace those held on TraverseBase.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Tps.TraverseAdjustment
{
    /// <summary>
    /// Calculate transit rule.
    /// </summary>
    internal sealed class TransitRule : NoAdjustment
    {
        #region FIELDS

        /// <summary>
        /// Transit-corrected latitudes (northing components), one per leg. The list is readonly and
        /// only appended to, so each instance expects a single calculation run.
        /// </summary>
        private readonly IList<double> latitudesAdjusted = new List<double>();

        private readonly IList<double> departuresAdjusted = new List<double>();

        /// <summary>
        /// Per-leg latitude corrections; each adjusted latitude is the raw latitude plus the entry
        /// at the same index.
        /// </summary>
        private readonly IList<double> latitudesCorrections = new List<double>();

        private readonly IList<double> departuresCorrections = new List<double>();

        /// <summary>
        /// Adjusted coordinate chains (X northing, Y easting, Z height). Each starts with the start
        /// point, so it holds one more entry than there are legs.
        /// </summary>
        private readonly IList<double> coordinatesX = new List<double>();

        private readonly IList<double> coordinatesY = new List<double>();

        private readonly IList<double> coordinatesZ = new List<double>();

        /// <summary>
        /// Null when the angles are not balanced; otherwise filled through the balancing call's out
        /// parameter.
        /// </summary>
        private IList<double> anglesCorrections = new List<double>();

        private IList<double> anglesAjusted = new List<double>();

        private IList<double> azimuthsAjusted = new List<double>();

        private IList<double> legsAdjusted = new List<double>();

        private IList<double> heightDiffAdjusted = new List<double>();

        /// <summary>
        /// Null when no height balance method applies; otherwise filled through the balancing
        /// call's out parameter.
        /// </summary>
        private IList<double> heightDiffCorrections = new List<double>();

        #endregion FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the TransitRule class and calculates the adjustment.
        /// </summary>
        /// <param name="traverseBase">The traverse base</param>
        public TransitRule(
                           Traverse traverseBase)
                : base(traverseBase)
        {
            // The method is recorded on the application's parameters before the calculation runs.
            traverseBase.Application.Parameter.AdjustmentMethod =
                                                 TPSTraverseAdjustmentMethod.TransitRule;

            // Initialize the result
            if (traverseBase.Application.Result == null)
            {
                traverseBase.Application.Result = new TPSTraverseResult();
            }

            // Calculate Traverse Adjustment by Transit Rule
            ((ITPSTraverseApplication)traverseBase.Application).Result = Calculate();
        }

        /// <summary>
        /// Calculates the adjustment.
        /// </summary>
        /// <param name="traverseBase">The traverse base.</param> 
        /// <returns>The TransitRule</returns>
        public static TransitRule Calculate(Traverse traverseBase)
        {
            // All work happens in the constructor, so the returned instance is already calculated
            // and its result is already stored on the application.
            return new TransitRule(traverseBase);
        }

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Calculates this instance.
        /// </summary>
        /// <returns>The Calculate</returns>
        private ITPSTraverseResult Calculate()
        {
            // The steps below write misclosures into TraverseResult, so it must exist before they
            // run.
            if (TraverseResult == null)
            {
                TraverseResult = new TPSTraverseResult();
            }

            // Calculate the azimuths of the traverse
            GetTraverseAzimuths();
            // Latitudes need azimuthsAjusted, the transit corrections need the latitudes, the
            // height balance needs HeightDiff and HeightError, and the coordinates need every
            // adjusted list.
            CalculateLatitudesAndDepartures();
            AdjustLatitudesAndDepartures();
            GetHightDifferences();
            AdjustHeightDifferences();
            ComputeCoordinates();
            // Runs last, after ComputeCoordinates has replaced the traverse coordinates.
            ComputeTransformationParameters();

            return TraverseResult;
        }

        /// <summary>
        /// Calculates the azimuths of the traverse
        /// </summary>        
        private void GetTraverseAzimuths()
        {
            // Get the angles adjusted
            if (TraverseBase.UseAngleBalanceMethod && !double.IsNaN(TraverseResult.AngularMisclosure))
            {
                var method = TraverseBase.AngleBalanceMethod;
                if (method == TPSTraverseBalanceMethod.Equally)
                {
                    // The angular misclosure is negated before it is passed, so the balancing
                    // receives the correction to apply rather than the error.
                    anglesAjusted = TPSTraverseNumerics.BalanceAnglesEqually(
                                                        -TraverseResult.AngularMisclosure,
                                                        Angles, out anglesCorrections);
                }
                else if (method == TPSTraverseBalanceMethod.ByDistance)
                {
                    anglesAjusted = TPSTraverseNumerics.BalanceAnglesByDistance(
                                                        -TraverseResult.AngularMisclosure, Angles,
                                                        (ITPSTraverseApplication)TraverseBase.Application,
                                                        out anglesCorrections);
                }
                else
                {
                    // With any other method the angles stay unbalanced, but the azimuths are still
                    // recomputed from them.
                    anglesCorrections = null;
                    anglesAjusted = Angles;
                }

                // A user-supplied start azimuth takes precedence over the one held on the traverse
                // when UseStartAzimuth is set.
                var traverseStartAzimuth = TraverseBase.UseStartAzimuth ? TraverseBase.UserStartAzimuth : TraverseBase.StartAzimuth;

                azimuthsAjusted = TPSTraverseNumerics.ComputeAzimuths(traverseStartAzimuth,
                                                                      anglesAjusted);
            }
                // No Adjustment
            else
            {
                // Reached when balancing is off or the angular misclosure is NaN; the base
                // azimuths are used unchanged.
                anglesAjusted = Angles;
                anglesCorrections = null;
                azimuthsAjusted = Azimuths;
            }
        }

        /// <summary>
        /// Obtain the legs that are eqaul to the meandistance from the total distance
        /// </summary>
        private void AdjustLegs()
        {
            // The mean leg lengths are used as the adjusted distances; no distance correction is
            // applied here.
            legsAdjusted = LegsMean;
        }

        /// <summary>
        /// Calculates the latitudes, departures and their misclosures
        /// </summary>
        private void CalculateLatitudesAndDepartures()
        {
            AdjustLegs();
            Latitudes = TPSTraverseNumerics.ComputeLatitudes(azimuthsAjusted, legsAdjusted);
            Departures = TPSTraverseNumerics.ComputeDepartures(azimuthsAjusted, legsAdjusted);

            // Misclosures against the closing point
            if (TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position ||
                !TraverseBase.IsTraverseClosed ||
                TraverseBase.IsClosedLoopOnConstrains)
            {
                // The error is the expected difference minus the summed components. For example,
                // if the closing and start eastings differ by 100.00 and the departures sum to
                // 99.95, EastError is 0.05.
                TraverseResult.EastError = TraverseBase.ClosingPoint.GetY() - TraverseBase.StartTraversePoint.GetY() - Departures.Sum();
                TraverseResult.NorthError = TraverseBase.ClosingPoint.GetX() - TraverseBase.StartTraversePoint.GetX() - Latitudes.Sum();
            }
            else
            {
                // A closed loop returns to its start, so the expected sums are zero and each error
                // is the negated sum.
                TraverseResult.EastError = -Departures.Sum();
                TraverseResult.NorthError = -Latitudes.Sum();
            }

            // The helpers receive the negated errors (summed minus expected) together with the
            // total latitude and departure.
            TraverseResult.LengthError = TPSTraverseNumerics.ComputeLengthError(-TraverseResult.NorthError,
                                                                                -TraverseResult.EastError,
                                                                                Latitudes.Sum(), Departures.Sum());
            TraverseResult.CrossError = TPSTraverseNumerics.ComputeCrossError(-TraverseResult.NorthError,
                                                                              -TraverseResult.EastError,
                                                                              Latitudes.Sum(), Departures.Sum());
            TraverseResult.LengthOfError =
                    TPSTraverseNumerics.ComputeLengthOfError(TraverseResult.LengthError,
                                                             TraverseResult.CrossError);
            // The 2D accuracy ratio relates the linear error to TraverseBase.Length.
            TraverseResult.Accuracy2D = TPSTraverseNumerics.ComputeAccuracyRatio(
                                                          TraverseResult.LengthOfError,
                                                          TraverseBase.Length);
            TraverseResult.DirectionOfError = TPSTraverseNumerics.ComputeDirectionOfError(
                                                                  -TraverseResult.NorthError,
                                                                  -TraverseResult.EastError);
        }

        /// <summary>
        /// Calculates the adjusted latitudes and depatures
        /// </summary>
        private void AdjustLatitudesAndDepartures()
        {
            // Transit rule: each leg's correction is its share of the absolute sum times the
            // misclosure. For latitudes 30 and -10, the absolute sum is 40. With
            // NorthingMisclosure 0.08 the corrections are 0.06 and 0.02, giving 30.06 and -9.98.
            // If every value is zero, the division is 0/0 and every correction is NaN.
            var absDepartures = (Departures.Sum(t => System.Math.Abs(t)));
            var absLatitudes = (Latitudes.Sum(t => System.Math.Abs(t)));

            for (var l = 0; l < Latitudes.Count; l++)
            {
                // Corrections use the misclosure held on TraverseBase, not the errors computed
                // into TraverseResult above, and they are added with their sign as is.
                latitudesCorrections.Add(System.Math.Abs(Latitudes[l]) / absLatitudes * TraverseBase.NorthingMisclosure);
                latitudesAdjusted.Add(Latitudes[l] + latitudesCorrections[l]);
            }

            for (var k = 0; k < Departures.Count; k++)
            {
                departuresCorrections.Add(System.Math.Abs(Departures[k]) / absDepartures * TraverseBase.EastingMisclosure);
                departuresAdjusted.Add(Departures[k] + departuresCorrections[k]);
            }
        }

        /// <summary>
        /// Calculates the height misclosure
        /// </summary>
        private void GetHightDifferences()
        {
            // The helper returns two values per leg, and the loop below reads them as consecutive
            // pairs.
            var diff = TPSTraverseNumerics.ComputeHeightDifferences(legsAdjusted, (ITPSTraverseApplication)TraverseBase.Application, TraverseBase.IsClosedLoopOnConstrains);
            var count = 0;

            HeightDiff = new List<double>();
            while (count < diff.Count)
            {
                // With ApplyDistanceBalance the pair is averaged as (a - b) / 2, so the second
                // value carries the opposite sign: 1.20 and -1.18 give 1.19. In that case diff
                // must hold an even count. Otherwise only the first value of each pair is used.
                HeightDiff.Add(TraverseBase.ApplyDistanceBalance ? (diff[count] - diff[count + 1]) / 2 : diff[count]);
                count += 2;
            }

            if (TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position ||
                !TraverseBase.IsTraverseClosed ||
                TraverseBase.IsClosedLoopOnConstrains)
            {
                // The same rule as for the horizontal misclosure: open, position-based or
                // constrained traverses compare against the end height, while closed loops expect
                // a zero sum.
                TraverseResult.HeightError = TraverseBase.EndHeight - TraverseBase.StartHeight - HeightDiff.Sum();
            }
            else
            {
                TraverseResult.HeightError = -HeightDiff.Sum();
            }
            // The 1D accuracy relates the height error to the traverse length.
            TraverseResult.Accuracy1D = TPSTraverseNumerics.ComputeAccuracyRatio(TraverseResult.HeightError, TraverseBase.Length);
        }

        /// <summary>
        /// Adjust the height differences
        /// </summary>
        private void AdjustHeightDifferences()
        {
            var method = TraverseBase.HeightBalanceMethod;

            if (method == TPSTraverseBalanceMethod.Equally)
            {
                // Unlike the angle balancing, the height error is passed without negation.
                heightDiffAdjusted = TPSTraverseNumerics.BalanceHeightsEqually(TraverseResult.HeightError,
                                                                               HeightDiff,
                                                                               out heightDiffCorrections);
                return;
            }

            if (method == TPSTraverseBalanceMethod.ByDistance)
            {
                // Distance balancing weights each correction by its adjusted leg against the total
                // length.
                heightDiffAdjusted = TPSTraverseNumerics.BalanceHeightsByDistance(TraverseResult.HeightError,
                                                                                  HeightDiff, legsAdjusted,
                                                                                  TraverseBase.Length,
                                                                                  out heightDiffCorrections);
                return;
            }

            // With no recognised method the height differences stay uncorrected.
            heightDiffCorrections = null;
            heightDiffAdjusted = HeightDiff;
        }

        /// <summary>
        /// Compute the point coordinates
        /// </summary>
        private void ComputeCoordinates()
        {
            // Start coordinates
            coordinatesY.Add(TraverseBase.StartTraversePoint.GetY());
            coordinatesX.Add(TraverseBase.StartTraversePoint.GetX());
            // Each delta is the new coordinate minus the one previously held on TraverseBase. The
            // deltas are taken before those lists are replaced below, and each Delta list needs
            // one entry more than there are legs.
            TraverseBase.DeltaNorthing[0] = coordinatesX[0] - TraverseBase.CoordinatesX[0];
            TraverseBase.DeltaEasting[0] = coordinatesY[0] - TraverseBase.CoordinatesY[0];

            // Compute x coordinates
            for (var i = 0; i < latitudesAdjusted.Count; i++)
            {
                // Coordinates accumulate leg by leg. For example, a start X of 1000 with adjusted
                // latitudes 30.06 and -9.98 gives 1000, 1030.06 and 1020.08.
                coordinatesX.Add(latitudesAdjusted[i] + coordinatesX[i]);
                TraverseBase.DeltaNorthing[i + 1] = coordinatesX[i + 1] - TraverseBase.CoordinatesX[i + 1];
            }

            // Compute y coordinates
            for (var i = 0; i < departuresAdjusted.Count; i++)
            {
                coordinatesY.Add(departuresAdjusted[i] + coordinatesY[i]);
                TraverseBase.DeltaEasting[i + 1] = coordinatesY[i + 1] - TraverseBase.CoordinatesY[i + 1];
            }
            // TraverseBase now refers to this instance's lists, so later reads see the adjusted
            // coordinates.
            TraverseBase.CoordinatesX = coordinatesX;
            TraverseBase.CoordinatesY = coordinatesY;

            // Compute z coordinates
            coordinatesZ.Add(TraverseBase.StartHeight);
            // Heights chain from StartHeight in the same way, using the balanced height
            // differences.
            TraverseBase.DeltaHeight[0] = coordinatesZ[0] - TraverseBase.CoordinatesZ[0];
            for (var i = 0; i < heightDiffAdjusted.Count; i++)
            {
                coordinatesZ.Add(heightDiffAdjusted[i] + coordinatesZ[i]);
                TraverseBase.DeltaHeight[i + 1] = coordinatesZ[i + 1] - TraverseBase.CoordinatesZ[i + 1];
            }
            TraverseBase.CoordinatesZ = coordinatesZ;
        }

        #endregion METHODS
    }
}
