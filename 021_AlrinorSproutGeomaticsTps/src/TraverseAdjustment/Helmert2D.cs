/*
 * Fits a two-dimensional similarity transformation that carries the measured traverse coordinates
 * onto control positions, rewrites every traverse point with it, and then chains heights along the
 * traverse from the start control height. All of the work happens during construction. The
 * constructor runs Calculate, which runs ComputeCoordinates. That first calls
 * GetTransformationParameters to build control pairs and the scale-rotation terms, transforms each
 * point, and then calls AdjustHeightDifferences, which uses GetHightDifferences to derive leg
 * lengths, leg height differences and the height misclosure before balancing them. The instance
 * fields carry intermediate lists and parameters between these steps, so the steps depend on that
 * order, and results land in TraverseResult and in TraverseBase's coordinate and delta lists.
 */
namespace Alrinor.Sprout.Geomatics.Tps.TraverseAdjustment
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math;

    internal sealed class Helmert2D : NoAdjustment
    {
        /// <summary>
        /// Transformed X of each traverse point, in the order of TraverseBase.CoordinatesX; it
        /// replaces that list at the end of ComputeCoordinates.
        /// </summary>
        private readonly IList<double> coordinatesX;

        private readonly IList<double> coordinatesY;

        private readonly IList<double> coordinatesZ;

        /// <summary>
        /// Horizontal leg lengths between consecutive transformed points, plus any leg to a remote
        /// start or end point added by GetHightDifferences.
        /// </summary>
        private readonly IList<double> legsAdjusted;

        private double alpha;

        private IList<double> heightDiffAdjusted;

        private IList<double> heightDiffCorrections;

        /// <summary>
        /// Scale times cosine and scale times sine of the rotation, solved in
        /// GetTransformationParameters and applied to every point in ComputeCoordinates.
        /// </summary>
        private double scaleCosAlpha;

        private double scaleSinAlpha;

        private double shiftX;

        private double shiftY;

        /// <summary>
        /// Destination position of the first control pair, used as the origin that transformed
        /// offsets are added to.
        /// </summary>
        private double x0;

        private double y0;

        /// <summary>
        /// Initializes a new instance of the <see cref="Helmert2D"/> class.
        /// </summary>
        /// <param name="traverseBase">
        /// The traverseBase.
        /// </param>
        public Helmert2D(Traverse traverseBase)
            : base(traverseBase)
        {
            // These lists start empty and are filled by appending during the single Calculate run
            // made below; the index arithmetic in ComputeCoordinates assumes they held nothing
            // before.
            this.coordinatesX = new List<double>();
            this.coordinatesY = new List<double>();
            this.coordinatesZ = new List<double>();
            this.legsAdjusted = new List<double>();
            this.heightDiffAdjusted = new List<double>();
            this.heightDiffCorrections = new List<double>();

            this.TraverseBase.Application.Parameter.AdjustmentMethod = TPSTraverseAdjustmentMethod.Helmert2D;

            if (this.TraverseBase.Application.Result == null)
            {
                // Initialize TraverseResult, new results are calculated
                this.TraverseBase.Application.Result = new TPSTraverseResult();
            }

            // Application.Result ends up as the object Calculate returns, which is TraverseResult
            // after the coordinates and heights are computed.
            this.TraverseBase.Application.Result = this.Calculate();
        }

        /// <summary>
        /// Calculates the helmert transformation.
        /// </summary>
        /// <param name="traverseBase">
        /// The traverse base.
        /// </param>
        /// <returns>
        /// a helmert 2D
        /// </returns>
        public static Helmert2D Calculate(Traverse traverseBase)
        {
            // The returned instance already holds its results, because the constructor does the
            // whole calculation.
            return new Helmert2D(traverseBase);
        }

        /// <summary>
        /// Adjust height differences by different methods.
        /// </summary>
        private void AdjustHeightDifferences()
        {
            // GetHightDifferences must come first: it fills HeightDiff, legsAdjusted,
            // TraverseBase.Length and TraverseResult.HeightError, all of which the balancing below
            // reads.
            this.GetHightDifferences();

            Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod heightBalanceMethod =
                this.TraverseBase.HeightBalanceMethod;

            switch (heightBalanceMethod)
            {
                case Dom.Tps.Applications.TPSTraverseBalanceMethod.Equally:
                    {
                        // The out argument replaces the heightDiffCorrections list with the one
                        // returned by the balancing routine.
                        this.heightDiffAdjusted =
                            TPSTraverseNumerics.BalanceHeightsEqually(
                                this.TraverseResult.HeightError,
                                this.HeightDiff,
                                out this.heightDiffCorrections);

                        // The largest correction by magnitude is reported; Enumerable.Max needs at
                        // least one correction, so at least one height difference is needed here.
                        this.TraverseBase.TraverseResult.MaxHeightCorrection =
                            this.heightDiffCorrections.Select(System.Math.Abs).Max();
                        break;
                    }
                case Dom.Tps.Applications.TPSTraverseBalanceMethod.ByDistance:
                    {
                        // The leg lengths passed here include any remote start or end leg, and
                        // Length has already been reset to their sum when such legs were added.
                        this.heightDiffAdjusted =
                            TPSTraverseNumerics.BalanceHeightsByDistance(
                                this.TraverseResult.HeightError,
                                this.HeightDiff,
                                this.legsAdjusted,
                                this.TraverseBase.Length,
                                out this.heightDiffCorrections);

                        this.TraverseBase.TraverseResult.MaxHeightCorrection =
                            this.heightDiffCorrections.Select(System.Math.Abs).Max();
                        break;
                    }
                default:
                    // Without a known balance method no correction is applied: each correction is
                    // zero and each adjusted difference equals the raw one. Appending relies on
                    // both lists still being empty.
                    for (int i = 0; i < this.HeightDiff.Count; i++)
                    {
                        this.heightDiffCorrections.Add(0.0);
                        this.heightDiffAdjusted.Add(this.HeightDiff[i] + this.heightDiffCorrections[i]);
                    }

                    // NaN marks that no balancing was done.
                    this.TraverseBase.TraverseResult.MaxHeightCorrection = double.NaN;
                    break;
            }
        }

        /// <summary>
        /// Calculates the transformation parameters.
        /// </summary>
        /// <returns>
        /// a ITPSTraverseResult
        /// </returns>
        private ITPSTraverseResult Calculate()
        {
            if (this.TraverseResult == null)
            {
                // Initialize TraverseResult
                this.TraverseResult = new TPSTraverseResult();
            }

            // ComputeCoordinates fills the transformation, scale, control pairs, height error and
            // Accuracy1D on TraverseResult.
            this.ComputeCoordinates();

            // The planimetric misclosure figures are not produced by this method and are set to
            // NaN after the computation, so earlier values never survive.
            this.TraverseResult.Accuracy2D = double.NaN;
            this.TraverseResult.AngularMisclosure = double.NaN;
            this.TraverseResult.CrossError = double.NaN;
            this.TraverseResult.LengthError = double.NaN;
            this.TraverseResult.LengthOfError = double.NaN;
            this.TraverseResult.DirectionOfError = double.NaN;

            return this.TraverseResult;
        }

        /// <summary>
        /// Computes a new north-/east-coordinate for each point in the traverse.
        /// </summary>
        private void ComputeCoordinates()
        {
            // part I - simple transformation on local grid
            this.GetTransformationParameters();

            // Each point's offset from the first pair's source point is scaled and rotated and
            // then added to the destination origin. For example, with c = 0, s = -1, x0 = y0 = 0
            // and source origin (0,0), the point (100,0) becomes x = 0 and y = 100.
            for (int i = 0; i < this.TraverseBase.CoordinatesX.Count; i++)
            {
                double x = this.x0
                    + (this.scaleCosAlpha * (this.TraverseBase.CoordinatesX[i]
                    - this.TraverseResult.ControlPointPairs[0].SourcePoint.GetX()))
                    + (this.scaleSinAlpha * (this.TraverseBase.CoordinatesY[i]
                    - this.TraverseResult.ControlPointPairs[0].SourcePoint.GetY()));

                this.coordinatesX.Add(x);

                // DeltaNorthing is written by index, so it must already have a slot for each
                // point; X is treated as northing and Y as easting here.
                this.TraverseBase.DeltaNorthing[i] = this.coordinatesX[i] - this.TraverseBase.CoordinatesX[i];

                double y = this.y0
                    + (this.scaleCosAlpha * (this.TraverseBase.CoordinatesY[i]
                    - this.TraverseResult.ControlPointPairs[0].SourcePoint.GetY()))
                    - (this.scaleSinAlpha * (this.TraverseBase.CoordinatesX[i]
                    - this.TraverseResult.ControlPointPairs[0].SourcePoint.GetX()));

                this.coordinatesY.Add(y);

                this.TraverseBase.DeltaEasting[i] = this.coordinatesY[i] - this.TraverseBase.CoordinatesY[i];
            }

            // Adjust height differences
            this.AdjustHeightDifferences();

            // Heights are chained from the first control pair's destination height through the
            // adjusted height differences; a non-orthometric start height makes every chained
            // height NaN.
            ITechnicalPoint firstContributor = this.TraverseBase.NewContributors.First();
            ITechnicalPoint lastContributor = this.TraverseBase.NewContributors.Last();
            IPosition startPosition = this.TraverseResult.ControlPointPairs.First().DestinationPoint.Position;

            int startIndex = 0;
            if (this.TraverseBase.IsStartTraverseSetup(firstContributor.PointId()))
            {
                // at first traverse point initialize height from control point height
                this.coordinatesZ.Add(
                    startPosition.IsHeightOrthometric()
                        ? startPosition.GetZ()
                        : double.NaN);
            }
            else
            {
                // When the first contributor is a remote start point, heightDiffAdjusted[0] is the
                // leg from that point to the first setup, so the first setup's height is the
                // control height plus it, and startIndex skips that entry in the loop.
                this.coordinatesZ.Add(
                    startPosition.IsHeightOrthometric()
                        ? startPosition.GetZ() + this.heightDiffAdjusted[0]
                        : double.NaN);
                startIndex++;
            }

            // When the last contributor is a remote end point, the appended leg to it is left out
            // of the chain by endOffset.
            int endOffset = 0;
            if (!this.TraverseBase.IsEndTraverseSetup(lastContributor.PointId()))
            {
                endOffset++;
            }

            this.TraverseBase.DeltaHeight[0] = this.coordinatesZ[0] - this.TraverseBase.CoordinatesZ[0];

            // For example, with one remote leg at each end and three setup legs,
            // heightDiffAdjusted has 5 entries, startIndex = 1 and endOffset = 1. The loop runs
            // iHeight = 1..3 and builds Z[1] = hd[1] + Z[0] through Z[3] = hd[3] + Z[2].
            for (int iHeight = startIndex; iHeight < this.heightDiffAdjusted.Count - endOffset; iHeight++)
            {
                this.coordinatesZ.Add(this.heightDiffAdjusted[iHeight] + this.coordinatesZ[iHeight - startIndex]);

                // heightIndex is the index of the coordinate just added, so DeltaHeight lines up
                // with coordinatesZ regardless of startIndex.
                int heightIndex = iHeight + 1 - startIndex;
                this.TraverseBase.DeltaHeight[heightIndex] =
                    this.coordinatesZ[heightIndex] - this.TraverseBase.CoordinatesZ[heightIndex];
            }

            // TraverseBase now points at this instance's lists, so later reads see the transformed
            // coordinates.
            this.TraverseBase.CoordinatesX = this.coordinatesX;
            this.TraverseBase.CoordinatesY = this.coordinatesY;
            this.TraverseBase.CoordinatesZ = this.coordinatesZ;
        }

        /// <summary>
        /// Gets the adjusted distances.
        /// </summary>
        private void GetAdjustedDistances()
        {
            // Point count n gives n - 1 legs, each a horizontal distance between consecutive
            // transformed points.
            for (int i = 0; i < this.coordinatesX.Count - 1; i++)
            {
                double distance = Alrinor.Sprout.Geomatics.Math.Numerics.ComputeDistance(
                    this.coordinatesX[i],
                    this.coordinatesY[i],
                    this.coordinatesX[i + 1],
                    this.coordinatesY[i + 1]);
                this.legsAdjusted.Add(distance);
            }
        }

        /// <summary>
        /// Compute Height Differences.</summary>
        private void GetHightDifferences()
        {
            // Leg lengths come from the transformed coordinates, so this needs the point loop of
            // ComputeCoordinates to have finished.
            this.GetAdjustedDistances();

            // over all the legs calculate the height differences between the two instrument stations
            IList<double> heightDifferences = TPSTraverseNumerics.ComputeHeightDifferences(
                this.legsAdjusted,
                this.TraverseBase.Application,
                this.TraverseBase.IsClosedLoopOnConstrains);

            this.HeightDiff = new List<double>();
            // The computed differences come two per leg. With distance balance the second is
            // subtracted from the first and the result halved, so for example 1.20 and -1.22 give
            // 1.21. Otherwise only the first of each pair is used.
            for (int legIndex = 0; legIndex < heightDifferences.Count; legIndex += 2)
            {
                this.HeightDiff.Add(
                    this.TraverseBase.ApplyDistanceBalance
                    ? (heightDifferences[legIndex] - heightDifferences[legIndex + 1]) / 2
                    : heightDifferences[legIndex]);
            }

            ITechnicalPoint firstContributor = this.TraverseBase.NewContributors.First();
            ITechnicalPoint lastContributor = this.TraverseBase.NewContributors.Last();
            bool legsChanged = false;

            if (!this.TraverseBase.IsStartTraverseSetup(firstContributor.PointId()))
            {
                // remote start point measured from the first setup
                IPosition starting = Numerics.ToLocalGrid(this.TraverseBase?.TransformationSetProvider, firstContributor);
                // Horizontal distance on the local grid from the first transformed point to the
                // control position of the remote start point.
                double startDistance = Alrinor.Sprout.Geomatics.Math.Numerics.ComputeDistance(
                    this.coordinatesX[0],
                    this.coordinatesY[0],
                    starting.GetX(),
                    starting.GetY());

                ITPSTraverseSetup setupFirst = this.TraverseBase.Application.TraverseSetups.First();
                ITPSMeasurement meas = setupFirst.Backsight;
                double startExtra = Numerics.TrigonometricHeight(
                    0,
                    startDistance,
                    meas.VerticalAngle,
                    setupFirst.InstrumentSetup.InstrumentHeight,
                    meas.ReflectorHeight());

                // The trigonometric height uses the first setup's backsight, so it runs from the
                // setup to the start point; negating it and putting it first gives the difference
                // from the start point to the setup, in traverse order.
                this.HeightDiff.Insert(0, -startExtra);
                this.legsAdjusted.Insert(0, startDistance);
                legsChanged = true;
            }

            if (!this.TraverseBase.IsEndTraverseSetup(lastContributor.PointId()))
            {
                // remote end point measured from the last setup
                IPosition ending = Numerics.ToLocalGrid(this.TraverseBase?.TransformationSetProvider, lastContributor);
                double endDistance = Alrinor.Sprout.Geomatics.Math.Numerics.ComputeDistance(
                    this.coordinatesX.Last(),
                    this.coordinatesY.Last(),
                    ending.GetX(),
                    ending.GetY());

                ITPSTraverseSetup setupLast = this.TraverseBase.Application.TraverseSetups.Last();
                ITPSMeasurement meas1 = setupLast.Foresight;
                double endExtra = Numerics.TrigonometricHeight(
                    0,
                    endDistance,
                    meas1.VerticalAngle,
                    setupLast.InstrumentSetup.InstrumentHeight,
                    meas1.ReflectorHeight());

                // The foresight height runs from the last setup to the end point, which is already
                // the traverse direction, so it is appended unchanged.
                this.HeightDiff.Add(endExtra);
                this.legsAdjusted.Add(endDistance);
                legsChanged = true;
            }

            if (legsChanged)
            {
                // Length is only overwritten when a remote leg was added; otherwise the value
                // already on TraverseBase is kept.
                this.TraverseBase.Length = this.legsAdjusted.Sum();
            }

            // For an open traverse, or a loop closed on constraints, the misclosure is the control
            // height difference minus the measured sum. For example, with start 100.00, end 102.50
            // and a sum of 2.47, the error is 0.03. If either height is not orthometric,
            // HeightError is not assigned here.
            if (!this.TraverseBase.IsTraverseClosed || this.TraverseBase.IsClosedLoopOnConstrains)
            {
                IPosition startPosition = this.TraverseResult.ControlPointPairs.First().DestinationPoint.Position;
                IPosition endPosition = this.TraverseResult.ControlPointPairs.Last().DestinationPoint.Position;

                if (startPosition.IsHeightOrthometric() && endPosition.IsHeightOrthometric())
                {
                    this.TraverseResult.HeightError =
                        endPosition.GetZ() - startPosition.GetZ() - this.HeightDiff.Sum();
                }
            }
            else
            {
                // A closed loop should sum to zero, so the error is the negated sum: a sum of 0.04
                // gives -0.04.
                this.TraverseResult.HeightError = -this.HeightDiff.Sum();
            }

            this.TraverseResult.Accuracy1D =
                TPSTraverseNumerics.ComputeAccuracyRatio(
                    this.TraverseResult.HeightError, this.TraverseBase.Length);
        }

        /// <summary>
        /// Gets the transformation parameters.
        /// </summary>
        private void GetTransformationParameters()
        {
            // a and b accumulate destination coordinate differences between consecutive pairs; e
            // and h do the same for source coordinates below.
            double a = 0.0;
            double b = 0.0;

            // This is the number of legs between consecutive contributors. The loops below index
            // positions[i + 1], so it is reduced to the number of pairs actually built.
            int contributorCount = ((System.Collections.Generic.ICollection<ITechnicalPoint>)this.TraverseBase.NewContributors).Count - 1;

            List<IControlPointPair> positions = new List<IControlPointPair>(contributorCount);

            using (IEnumerator<ITechnicalPoint> newContributorsEnumerator = this.TraverseBase.NewContributors.GetEnumerator())
            {
                while (newContributorsEnumerator.MoveNext())
                {
                    ITechnicalPoint newContributor = newContributorsEnumerator.Current;
                    // The source is the traverse's own position for the point, which
                    // GetTraverseSelectedPoint finds only for the first and last setups and their
                    // backsight or foresight targets. The destination is the point's control
                    // position on the local grid.
                    IPosition sourcePosition = this.GetTraverseSelectedPoint(newContributor.PointId());
                    IPosition destinationPosition = Numerics.ToLocalGrid(this.TraverseBase?.TransformationSetProvider, newContributor);

                    // A contributor without both a traverse position and a control position is
                    // left out of the pairs, before a control point refuses the null position.
                    if (sourcePosition == null || destinationPosition == null)
                    {
                        continue;
                    }

                    ControlPointPair pair = new ControlPointPair();
                    ControlPoint controlPoint = new ControlPoint()
                    {
                        PointId = newContributor.PointId(),
                    };
                    controlPoint.PointRole = newContributor.PointRole;
                    controlPoint.Position = sourcePosition;
                    ControlPoint item = new ControlPoint()
                    {
                        PointId = newContributor.PointId(),
                    };
                    item.PointRole = newContributor.PointRole;
                    item.Position = destinationPosition;

                    pair.SourcePoint = controlPoint;
                    pair.DestinationPoint = item;
                    pair.ControlPointUsage = ControlPointUsage.Position;
                    positions.Add(pair);
                }
            }

            // The count is recomputed from the pairs actually built, because skipped contributors
            // shorten the list.
            contributorCount = positions.Count - 1;

            // These sums telescope to last minus first, so a and b become (last - first) / count.
            // The count cancels in the ratios below, so only the first and last pairs fix scale
            // and rotation.
            for (int i = 0; i < contributorCount; i++)
            {
                a += positions[i + 1].DestinationPoint.GetX() - positions[i].DestinationPoint.GetX();
                b += positions[i + 1].DestinationPoint.GetY() - positions[i].DestinationPoint.GetY();
            }

            a /= contributorCount;
            b /= contributorCount;

            double e = 0.0, h = 0.0;
            for (int i = 0; i < contributorCount; i++)
            {
                e += positions[i + 1].SourcePoint.GetX() - positions[i].SourcePoint.GetX();
                h += positions[i + 1].SourcePoint.GetY() - positions[i].SourcePoint.GetY();
            }

            e /= contributorCount;
            h /= contributorCount;

            // These terms make the scale-rotation map the source vector (e,h) exactly onto the
            // destination vector (a,b). For example, e = 100, h = 0, a = 0 and b = 100 give i1 =
            // -10000, i2 = 0 and l = 10000.
            double i1 = (a * h) - (b * e);
            double i2 = (a * e) + (b * h);
            double l = (e * e) + (h * h);

            // Continuing the example, s = -1 and c = 0. l is nonzero only when the first and last
            // source points differ, which needs at least two pairs.
            this.scaleSinAlpha = i1 / l;
            this.scaleCosAlpha = i2 / l;

            this.TraverseResult.Transformation = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2D();

            // Scale is the ratio of destination to source vector length, which is 1 in the example
            // above.
            double scale = System.Math.Sqrt((this.scaleSinAlpha * this.scaleSinAlpha) + (this.scaleCosAlpha * this.scaleCosAlpha));
            this.TraverseResult.ScaleFactor = scale;
            this.TraverseResult.Transformation.Scale = scale;

            // Atan2 of the two terms yields an angle in the full range -π..π.
            this.alpha = System.Math.Atan2(this.scaleSinAlpha, this.scaleCosAlpha);
            this.TraverseResult.Transformation.Rotation = this.alpha;

            // The shift is stored on the result only; the point loop uses the rotation origin and
            // the first pair's source point instead.
            this.shiftX = positions[0].DestinationPoint.GetX() - positions[0].SourcePoint.GetX();
            this.shiftY = positions[0].DestinationPoint.GetY() - positions[0].SourcePoint.GetY();
            this.TraverseResult.Transformation.Shift = new Vector2D(this.shiftX, this.shiftY);

            this.x0 = positions[0].DestinationPoint.GetX();
            this.y0 = positions[0].DestinationPoint.GetY();
            this.TraverseResult.Transformation.RotationOrigin = new Vector2D(this.x0, this.y0);

            // ComputeCoordinates and GetHightDifferences later read the first and last of these
            // pairs.
            this.TraverseResult.ControlPointPairs = positions;
        }

        /// <summary>
        /// Gets the selected point of the traverse.
        /// </summary>
        /// <param name="pointId">The point id of traverse point to find..</param>
        /// <returns>the ToLocalGrid position or null</returns>
        private IPosition GetTraverseSelectedPoint(string pointId)
        {
            // first traverse point
            ITPSTraverseSetup setupReference = this.TraverseBase.Application.TraverseSetups.First();
            // A match on the first setup's instrument point returns the first entries of
            // CoordinatesX/Y/Z as a LocalGrid position.
            if (setupReference != null)
            {
                if (string.Equals(pointId, setupReference.InstrumentSetup.PointId()))
                {
                    Position t = new Position(this.CoordinatesX.First(), this.CoordinatesY.First(), this.CoordinatesZ.First(), Geometry.Contracts.DimensionKind.XYZ);
                    t.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);
                    return t;
                }

                // The first setup's backsight target is returned at its control position on the
                // local grid, so its pair has equal source and destination.
                ITechnicalPoint backSightPoint = setupReference.Backsight.TargetTechnicalPoint();
                if (backSightPoint != null && string.Equals(pointId, backSightPoint.PointId()))
                {
                    return Numerics.ToLocalGrid(this.TraverseBase?.TransformationSetProvider, backSightPoint);
                }
            }

            // last traverse point
            setupReference = this.TraverseBase.Application.TraverseSetups.Last();
            // In a closed traverse the end is not looked up, so any id not matched at the start
            // gives null.
            if (this.TraverseBase.IsTraverseClosed || setupReference == null)
            {
                return null;
            }

            // This is the last station's position; it serves both as a direct match and as the
            // station from which the foresight target is computed.
            Position currentFoundedPosition = new Position(this.CoordinatesX.Last(), this.CoordinatesY.Last(), this.CoordinatesZ.Last(), Geometry.Contracts.DimensionKind.XYZ)
            {
                CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
            };

            if (string.Equals(pointId, setupReference.InstrumentSetup.PointId()))
            {
                return currentFoundedPosition;
            }

            ITPSMeasurement foreSightMeasure = setupReference.Foresight;
            // Only the last foresight's target is resolved from here; any other id gives null.
            if (foreSightMeasure == null || !string.Equals(pointId, foreSightMeasure.TargetPointId()))
            {
                return null;
            }

            IPosition measuredTp = null;
            // The target position is computed from the foresight measurement taken at the last
            // station; if that computation fails, null is returned.
            if (TPSMeasurementExtensions.CalculateTargetPosition(foreSightMeasure, currentFoundedPosition, out measuredTp))
            {
                return measuredTp;
            }

            return null;
        }
    }
}
