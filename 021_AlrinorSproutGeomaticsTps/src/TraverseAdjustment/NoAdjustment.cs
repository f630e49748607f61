using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Math;

namespace Alrinor.Sprout.Geomatics.Tps.TraverseAdjustment
{
    /// <summary>
    /// Calculates the results of Traverse applications without applying an adjustment method such as Least Squares.
    /// </summary>
    internal class NoAdjustment
    {
        #region Fields

        private IList<double> angles;
        private IList<double> anglesCorrections;
        private IList<double> azimuths;
        private IList<double> coordinatesX;
        private IList<double> coordinatesY;
        private IList<double> coordinatesZ;
        private IList<double> departures;
        private IList<double> heightDiff;
        private IList<double> latitudes;
        private IList<double> legs;
        private IList<double> legsMean;
        private Traverse traverseBase;

        /// <summary>
        /// Initializes a new instance of the NoAdjustment class.
        /// </summary>
        public NoAdjustment() {
            angles = new List<double>();
            anglesCorrections = new List<double>();
            azimuths = new List<double>();
            coordinatesX = new List<double>();
            coordinatesY = new List<double>();
            coordinatesZ = new List<double>();
            departures = new List<double>();
            heightDiff = new List<double>();
            latitudes = new List<double>();
            legs = new List<double>();
            legsMean = new List<double>();
        }

        /// <summary>
        /// Initializes a new instance of the NoAdjustment class.
        /// </summary>
        /// <param name="traverseBase"></param>
        public NoAdjustment(Traverse traverseBase) {
            angles = new List<double>();
            anglesCorrections = new List<double>(); 
            azimuths = new List<double>();
            coordinatesX = new List<double>();
            coordinatesY = new List<double>();
            coordinatesZ = new List<double>();
            departures = new List<double>();
            heightDiff = new List<double>();
            latitudes = new List<double>();
            legs = new List<double>();
            legsMean = new List<double>();

            TraverseBase = traverseBase;

            // Set the adjustment method
            traverseBase.Application.Parameter.AdjustmentMethod = TPSTraverseAdjustmentMethod.None;

            //// Calculate adjusted values of Traverse and attach it to the TPSTraverseResult for later display.
            if (traverseBase.Application.Result == null) {
                // Calculate() reads and writes results through TraverseResult, which is
                // Application.Result. It must exist before Calculate() runs. The same object is
                // then returned and assigned back.
                traverseBase.Application.Result = new TPSTraverseResult();
            }

            // The constructor runs the whole calculation at once, so constructing this class with
            // a traverse also writes the results back into its Application. This includes setting
            // the adjustment method to None just above.
            traverseBase.Application.Result = Calculate();
        }

        #endregion Fields

        #region Properties

        protected IList<double> Angles
        {
            get { return angles; }
            set { angles = value; }
        }

        protected IList<double> Azimuths
        {
            get { return azimuths; }
            set { azimuths = value; }
        }

        protected IList<double> CoordinatesX
        {
            get { return coordinatesX; }
            set { coordinatesX = value; }
        }

        protected IList<double> CoordinatesY
        {
            get { return coordinatesY; }
            set { coordinatesY = value; }
        }

        protected IList<double> CoordinatesZ
        {
            get { return coordinatesZ; }
            set { coordinatesZ = value; }
        }

        protected IList<double> Departures
        {
            get { return departures; }
            set { departures = value; }
        }

        protected IList<double> HeightDiff
        {
            get { return heightDiff; }
            set { heightDiff = value; }
        }

        protected IList<double> Latitudes
        {
            get { return latitudes; }
            set { latitudes = value; }
        }

        protected IList<double> Legs
        {
            get { return legs; }
            set { legs = value; }
        }

        protected IList<double> LegsMean
        {
            get { return legsMean; }
            set { legsMean = value; }
        }

        protected Traverse TraverseBase
        {
            get { return traverseBase; }
            set { traverseBase = value; }
        }

        protected ITPSTraverseResult TraverseResult
        {
            get
            {
                if (TraverseBase == null || TraverseBase.Application == null) {
                    return null;
                }
                else {
                    return (ITPSTraverseResult)TraverseBase.Application.Result;
                }
            }

            set
            {
                if (TraverseBase != null && TraverseBase.Application != null) {
                    TraverseBase.Application.Result = value;
                }
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Calculates the adjusted values of the Traverse based on none of the adjustment.
        /// </summary>
        /// <param name="traverseBase">The original Traverse that has no adjustments.</param>
        /// <returns>The NoAdjustment instance that performed the calculation.</returns>
        public static NoAdjustment Calculate(Traverse traverseBase)
        {
            return new NoAdjustment(traverseBase);
        }

        /// <summary>
        /// Calculates the adjusted values of traverse with no adjustment enabled.
        /// </summary>
        /// <returns>The adjusted values.</returns>
        internal ITPSTraverseResult Calculate()
        {
            // Initialize the results if they do not exist already.
            if (TraverseResult == null) {
                // The result is created here too because the parameterless constructor can reach
                // Calculate() without going through the constructor's null check.
                TraverseResult = new TPSTraverseResult();
            }

            // Compute the azimuths.
            GetTraverseAzimuths();

            // Compute traverse legs - Legs and Mean Legs.
            GetTraverseLegs();

            // Get the latitudes and departures.
            GetLatitudesAndDepartures();

            // Compute the scale factor.
            GetScaleFactor();

            // Compute the height differences.
            GetHeightDifferences();

            // Calculate the adjusted coordinates.
            ComputeCoordinates();

            // Compute the transformation parameters.
            ComputeTransformationParameters();

            return TraverseResult;
        }

        /// <summary>
        /// Fits a 2D Helmert transformation from two point pairs. The first setup's instrument
        /// point and its backsight target are converted to the local grid and matched with
        /// StartTraversePoint and StartConstraintPoint. If either point is missing, Transformation
        /// keeps its previous value.
        /// </summary>
        protected void ComputeTransformationParameters() {
            // Get the starting coordinates for the traverse.
            ITPSTraverseSetup firstSetup = TraverseBase.Application.TraverseSetups.FirstOrDefault();
            if (firstSetup == null) {
                return;
            }

            // Compute Starting Point.
            object oStartPoint = firstSetup.InstrumentSetup;
            ITechnicalPoint pStart = (oStartPoint != null) ? ((ISetup)oStartPoint).TechnicalPoint : null;

            if (pStart == null) {
                return;
            }

            // Compute Ending Point.
            object oEndPoint = firstSetup.Backsight;
            ITechnicalPoint pEnd = (oEndPoint != null) ? ((IMeasurement)oEndPoint).TargetTechnicalPoint() : null;

            if (pEnd == null) {
                return;
            }

            // Calculate transformation parameters for local grid coordinate system.
            TraverseResult.Transformation = (IHelmert2D)TPSTraverseNumerics.CalculateTransformationParameters(
                (IPoint3)Numerics.ToLocalGrid(TraverseBase.TransformationSetProvider, pStart),
                (IPoint3)TraverseBase.StartTraversePoint,
                (IPoint3)Numerics.ToLocalGrid(TraverseBase.TransformationSetProvider, pEnd),
                (IPoint3)TraverseBase.StartConstraintPoint);

            return;
        }

        /// <summary>
        /// Calculates the adjusted coordinates.
        /// </summary>
        private void ComputeCoordinates()
        {
            // Coordinates accumulate leg by leg, so each list holds one more value than its
            // increments. Example: start X 1000 with latitudes 10 and -4 gives 1000, 1010, 1006. X
            // is seeded from GetX(), which is northing.
            CoordinatesX.Add(((IPoint2)TraverseBase.StartTraversePoint).GetX());

            for (int i = 0; i < Latitudes.Count; i++) {
                CoordinatesX.Add(Latitudes[i] + CoordinatesX[i]);
            }

            CoordinatesY.Add(((IPoint2)TraverseBase.StartTraversePoint).GetY());

            for (int i = 0; i < Departures.Count; i++) {
                CoordinatesY.Add(Departures[i] + CoordinatesY[i]);
            }

            CoordinatesZ.Add(TraverseBase.StartHeight);

            for (int i = 0; i < HeightDiff.Count; i++) {
                CoordinatesZ.Add(HeightDiff[i] + CoordinatesZ[i]);
            }

            TraverseBase.CoordinatesX = CoordinatesX;
            TraverseBase.CoordinatesY = CoordinatesY;
            TraverseBase.CoordinatesZ = CoordinatesZ;

            // No adjustment is applied, so the per point adjustment deltas are all NaN, with one
            // entry per coordinate.
            TraverseBase.DeltaEasting = Enumerable.Repeat(double.NaN, CoordinatesY.Count).ToList();
            TraverseBase.DeltaNorthing = Enumerable.Repeat(double.NaN, CoordinatesX.Count).ToList();
            TraverseBase.DeltaHeight = Enumerable.Repeat(double.NaN, CoordinatesZ.Count).ToList();

            // 2nd loop is to save result for adjusted values of Northings, Eastings and Height.
            for (int i = 0; i < TraverseBase.Application.TraverseSetups.Count; i++) {
                ITPSTraverseSetup tpsSetup = TraverseBase.Application.TraverseSetups[i];
                ITPSTraverseSetupResult setupResult = null;

                if (tpsSetup != null) {
                    object objResult = tpsSetup.Result;
                    if (objResult != null) {
                        setupResult = (ITPSTraverseSetupResult)objResult;
                    }
                    else {
                        setupResult = new TPSTraverseSetupResult();
                        tpsSetup.Result = setupResult;
                    }

                    // Setup i is paired with coordinate i. The coordinate lists must therefore
                    // have at least as many entries as there are setups.
                    setupResult.PreliminaryPosition = new Position(coordinatesX[i], coordinatesY[i], coordinatesZ[i],
                                                                    DimensionKind.XYZ) {
                                                                    CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid) };

                    // anglesCorrections is null when angle balancing is off or the balance method
                    // is not Distance or Equally.
                    setupResult.PreliminaryAngleCorrection = (anglesCorrections != null) ? anglesCorrections[i] : double.NaN;

                    // Save the preliminary latitude and departure of the leg leading to this setup for height adjustments.
                    if (i > 0) {
                        // Leg i-1 ends at setup i, so the first setup gets its leg only in the
                        // closed case below.
                        setupResult.PreliminaryDeparture = departures[i - 1];
                        setupResult.PreliminaryLatitude = latitudes[i - 1];
                    }

                    // In a closed traverse the leg from the last setup leads back to the first setup.
                    if (TraverseBase.IsTraverseClosed
                        && i == TraverseBase.Application.TraverseSetups.Count - 1
                        && i <= departures.Count - 1
                        && i <= latitudes.Count - 1) {
                        // This relies on the first setup's result having been created in an
                        // earlier pass of this loop.
                        ITPSTraverseSetupResult firstResult = (ITPSTraverseSetupResult)TraverseBase.Application.TraverseSetups[0].Result;
                        if (firstResult != null) {
                            firstResult.PreliminaryDeparture = departures[i];
                            firstResult.PreliminaryLatitude = latitudes[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the height differences and errors.
        /// </summary>
        private void GetHeightDifferences()
        {
            // Compute height differences for all the setups.
            IList<double> heightDiffToPoints = TPSTraverseNumerics.ComputeHeightDifferences(LegsMean, TraverseBase.Application, TraverseBase.IsClosedLoopOnConstrains);

            // heightDiffToPoints holds one pair per leg: the forward value at even indices and the
            // back value at odd indices. With distance balance the pair is averaged, and the back
            // value is subtracted because it was observed in the opposite direction. Example:
            // forward 1.20 and back -1.18 give 1.19. Without balance only the forward value is
            // used.
            for (int i = 0; i < heightDiffToPoints.Count; i = i + 2) {
                HeightDiff.Add(TraverseBase.ApplyDistanceBalance ? ((heightDiffToPoints[i] - heightDiffToPoints[i + 1]) / 2.0) : heightDiffToPoints[i]);
            }

            // Compute height error.
            if (TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position
                || !TraverseBase.IsTraverseClosed
                || TraverseBase.IsClosedLoopOnConstrains) {
                TraverseResult.HeightError = TraverseBase.EndHeight - TraverseBase.StartHeight - Enumerable.Sum(HeightDiff);
            }
            else {
                TraverseResult.HeightError = -Enumerable.Sum(HeightDiff);
            }

            // Compute 1D Accuracy
            TraverseResult.Accuracy1D = TPSTraverseNumerics.ComputeAccuracyRatio(TraverseResult.HeightError, TraverseBase.Length);
        }

        /// <summary>
        /// Calculates the latitudes and departures, and errors in height and length.
        /// </summary>
        private void GetLatitudesAndDepartures()
        {
            /// Compute the latitudes and departures for each traverse setup
            Latitudes = TPSTraverseNumerics.ComputeLatitudes(Azimuths, LegsMean);
            Departures = TPSTraverseNumerics.ComputeDepartures(Azimuths, LegsMean);

            // Same closed polygon rule as for heights: latitudes and departures must sum to zero,
            // so the error is their negated sum.
            if (TraverseBase.CalculationMethod != TPSTraverseCalculationMethod.Position
                && TraverseBase.IsTraverseClosed
                && !TraverseBase.IsClosedLoopOnConstrains) {
               TraverseResult.EastError = -Enumerable.Sum(Departures);
               TraverseResult.NorthError = -Enumerable.Sum(Latitudes);
            }
            else {
                // X is northing and Y is easting throughout. Departures are therefore compared
                // with GetY() and latitudes with GetX(). Without both known points the planar
                // errors are NaN, and the ratios derived below become NaN as well.
                if (TraverseBase.ClosingPoint != null && TraverseBase.StartTraversePoint != null) {
                    TraverseResult.EastError = ((IPoint2)TraverseBase.ClosingPoint).GetY() - ((IPoint2)TraverseBase.StartTraversePoint).GetY() - Enumerable.Sum(Departures);
                    TraverseResult.NorthError = ((IPoint2)TraverseBase.ClosingPoint).GetX() - ((IPoint2)TraverseBase.StartTraversePoint).GetX() - Enumerable.Sum(Latitudes);
                }
                else {
                    TraverseResult.EastError = double.NaN;
                    TraverseResult.NorthError = double.NaN;
                }
            }

            // Compute Length Error and Cross Error
            TraverseResult.CrossError = TPSTraverseNumerics.ComputeCrossError(-TraverseResult.NorthError, -TraverseResult.EastError, Enumerable.Sum(Latitudes), Enumerable.Sum(Departures));
            TraverseResult.LengthError = TPSTraverseNumerics.ComputeLengthError(-TraverseResult.NorthError, -TraverseResult.EastError, Enumerable.Sum(Latitudes), Enumerable.Sum(Departures));

            // Compute the length of error from the length error and the cross error.
            TraverseResult.LengthOfError = TPSTraverseNumerics.ComputeLengthOfError(TraverseResult.LengthError, TraverseResult.CrossError);

            // The Accuracy 2D is LengthOfError divided by total length of traverse
            TraverseResult.Accuracy2D = TPSTraverseNumerics.ComputeAccuracyRatio(TraverseResult.LengthOfError, TraverseBase.Length);

            // Compute the direction of error.
            TraverseResult.DirectionOfError = TPSTraverseNumerics.ComputeDirectionOfError(-TraverseResult.NorthError, -TraverseResult.EastError);
        }

        /// <summary>
        /// Calculates the scale factor of the traverse.
        /// </summary>
        private void GetScaleFactor()
        {
            // No scale factor can be formed without both known points, so it is NaN.
            if (TraverseBase.StartTraversePoint == null || TraverseBase.ClosingPoint == null) {
                TraverseResult.ScaleFactor = double.NaN;
                return; // End Here
            }

            //
            // Compute the Scale Factor
            //
            double DistStartToEnd = Geomatics.Math.Numerics.ComputeHorizontalDistance((IPosition)TraverseBase.StartTraversePoint, (IPosition)TraverseBase.ClosingPoint);

            //
            // Compute distance between starting point and ending point
            //
            double easting = ((IPoint2)TraverseBase.StartTraversePoint).GetY() + Enumerable.Sum(Departures);
            // A NaN sum, for example from a NaN azimuth or leg, is replaced by 0. The computed
            // distance is then measured to the grid origin rather than propagating NaN.
            double easting_cal = (!double.IsNaN(easting)) ? easting : 0.0;
            double northing = ((IPoint2)TraverseBase.StartTraversePoint).GetX() + Enumerable.Sum(Latitudes);
            double northing_cal = (!double.IsNaN(northing)) ? northing : 0.0;

            double old_easting = ((IPoint2)TraverseBase.StartTraversePoint).GetY();
            double old_northing = ((IPoint2)TraverseBase.StartTraversePoint).GetX();

            double DistStartToEnd_cal = Geomatics.Math.Numerics.ComputeDistance(old_easting, old_northing, easting_cal, northing_cal);

            // Scale factor is the known start to closing distance divided by the traversed
            // distance. Example: 500.00 known over 499.90 computed gives about 1.0002.
            this.TraverseResult.ScaleFactor = DistStartToEnd / DistStartToEnd_cal;

            // In a closed polygon the start and closing points coincide, so the ratio would be
            // close to 0/0. It is fixed at 1.0 instead.
            if (TraverseBase.IsTraverseClosed && !TraverseBase.IsClosedLoopOnConstrains) {
                TraverseResult.ScaleFactor = 1.0;
            }

            return;
        }

        /// <summary>
        /// Calculates Traverse Azimuths and angles
        /// </summary>
        private void GetTraverseAzimuths()
        {
            double startAzimuth;
            double endAzimuth;

            TraverseResult.AngularMisclosure = double.NaN;

            // Assign starting Azimuth
            startAzimuth = TraverseBase.UseStartAzimuth ? TraverseBase.UserStartAzimuth : TraverseBase.StartAzimuth;

            // Assign ending Azimuth
            if (TraverseBase.CalculationMethod == TPSTraverseCalculationMethod.Position) {
                endAzimuth = double.NaN;
            }
            else {
                endAzimuth = TraverseBase.UseEndAzimuth ? TraverseBase.UserEndAzimuth : TraverseBase.EndAzimuth;
            }

            // A polygon closed by setups or by angles, but not closed with a reference, takes its
            // misclosure from the angle sum alone. No end azimuth is needed.
            bool isClosedPolygon = (TPSTraverseNumerics.IsTraverseClosedBySetups(TraverseBase.Application)
                                    || TPSTraverseNumerics.IsTraverseClosedByAngles(TraverseBase.Application))
                                   && !TPSTraverseNumerics.IsTraverseClosedWithReference(TraverseBase.Application);

            if (isClosedPolygon) {
                // Compute the angular misclosure of the closed polygon from its angles.
                Angles = TPSTraverseNumerics.ComputeAngles(TraverseBase.Application);
                TraverseResult.AngularMisclosure = TPSTraverseNumerics.ComputeAngularMisclosure(Angles);
                Azimuths = TPSTraverseNumerics.ComputeAzimuths(startAzimuth, Angles);
            }
            else if (!double.IsNaN(startAzimuth) && !double.IsNaN(endAzimuth)) {
                // Compute angular misclosure.
                TraverseResult.AngularMisclosure = TPSTraverseNumerics.ComputeAngularMisclosure(startAzimuth, endAzimuth, TraverseBase.Application, out angles, out azimuths);
            }
            else {
                Angles = TPSTraverseNumerics.ComputeAngles(TraverseBase.Application);

                // Without a start azimuth use the azimuth of the first backsight, if known.
                if (double.IsNaN(startAzimuth)) {
                    // If neither a start azimuth nor a backsight azimuth is known, azimuths are
                    // relative to 0, which is an arbitrary orientation.
                    startAzimuth = 0.0;

                    ITPSTraverseSetup firstSetup = TraverseBase.Application.TraverseSetups.First();
                    if (firstSetup != null && firstSetup.Backsight != null) {
                        double backsightAzimuth = ((ITPSMeasurement)firstSetup.Backsight).Azimuth();
                        if (!double.IsNaN(backsightAzimuth)) {
                            startAzimuth = backsightAzimuth;
                        }
                    }
                }

                // Compute azimuths of each traverse setup
                Azimuths = TPSTraverseNumerics.ComputeAzimuths(startAzimuth, Angles);
            }

            // Without angle balancing, corrections are cleared so that each setup reports NaN.
            if (!TraverseBase.UseAngleBalanceMethod) {
                anglesCorrections = null;
                return; // End here
            }

            // Distribute the angular misclossure to horizontal angles using either equal or proportional balancing.

            TPSTraverseBalanceMethod method = TraverseBase.AngleBalanceMethod;

            if (method == TPSTraverseBalanceMethod.ByDistance) {
                // The misclosure is negated so that the distributed corrections cancel it.
                TPSTraverseNumerics.BalanceAnglesByDistance(-TraverseResult.AngularMisclosure, Angles,
                                                            TraverseBase.Application, out anglesCorrections);
            }
            else if (method == TPSTraverseBalanceMethod.Equally) {
                TPSTraverseNumerics.BalanceAnglesEqually(-TraverseResult.AngularMisclosure,
                                                         Angles, out anglesCorrections);
            }
            else {
                anglesCorrections = null;
            }
        }

        /// <summary>
        /// Calculates the traverse legs.
        /// </summary>
        private void GetTraverseLegs()
        {
            // legs is filled through the out argument and, like the field, holds forward and back
            // distances interleaved.
            TraverseBase.Length = TPSTraverseNumerics.TraverseLength(TraverseBase.Application, TraverseBase.IsClosedLoopOnConstrains, false, out legs);

            if (!TraverseBase.ApplyDistanceBalance) {
                // Use every second leg and skip the missing ones.
                LegsMean = Legs.Select((d, i) => (i % 2 == 0) ? d : double.NaN)
                               .Where(d => !double.IsNaN(d))
                               .ToList();
            }
            else {
                // Calculate mean traverse legs.
                IList<double> meanLegsSource;
                LegsMean = TPSTraverseNumerics.GetMeanTraverseLegs(Legs, out meanLegsSource);
            }
        }
        
        #endregion Methods
    }
}
