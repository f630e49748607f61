/*
 * Wraps a total-station traverse application and prepares the data that adjustment routines need:
 * start and end positions, backsight and foresight constraint points, start and end azimuths, and
 * start and end heights. It then passes this instance to the selected routine, which writes
 * coordinate lists and results back into it. Settings and tolerances are not stored locally; they
 * are read from and written to the application's parameter object, and misclosure figures come
 * from the application's result. The constructors and UpdateTraverse run the same order: points
 * first, then azimuths and closure, then heights. CanCalculate both checks inputs and fills in
 * missing start data, so calling it can change state.
 */
namespace Alrinor.Sprout.Geomatics.Tps
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.Tps;
    using Alrinor.Sprout.Geometry.Contracts;
    using Math = Alrinor.Sprout.Geomatics.Math.Numerics;

    /// <summary>
    /// Defines the <see cref="Traverse" />.
    /// </summary>
    public sealed class Traverse : ITraverse
    {
        #region Fields

        /// <summary>
        /// Defines the Application.
        /// </summary>
        private readonly ITPSTraverseApplication application;

        /// <summary>
        /// Defines the Reports.
        /// </summary>
        private Dictionary<DateTime, string> reports;

        /// <summary>
        /// Defines the AdjustmentErrors.
        /// </summary>
        private readonly List<IAdjustmentError> adjustmentErrors;

        /// <summary>
        /// Defines the AdjustmentKernelResult.
        /// </summary>
        private AdjustmentKernelResult adjustmentKernelResult;

        /// <summary>
        /// Defines the AdjustmentResult.
        /// </summary>
        private AdjustmentResult adjustmentResult;

        /// <summary>
        /// Defines the DeltaEasting.
        /// </summary>
        private IList<double> deltaEasting;

        /// <summary>
        /// Defines the DeltaHeight.
        /// </summary>
        private IList<double> deltaHeight;

        /// <summary>
        /// Defines the DeltaNorthing.
        /// </summary>
        private IList<double> deltaNorthing;

        /// <summary>
        /// Defines the EndAzimuth.
        /// </summary>
        private double endAzimuth;

        /// <summary>
        /// Defines the IsClosedLoopOnConstrains.
        /// </summary>
        private bool isClosedLoopOnConstrains;

        /// <summary>
        /// Defines the IsTraverseClosed.
        /// </summary>
        private bool isTraverseClosed;

        /// <summary>
        /// Defines the NoAdjustmentCoordinatesX.
        /// </summary>
        private IList<double> noAdjustmentCoordinatesX;

        /// <summary>
        /// Defines the NoAdjustmentCoordinatesY.
        /// </summary>
        private IList<double> noAdjustmentCoordinatesY;

        /// <summary>
        /// Defines the NoAdjustmentCoordinatesZ.
        /// </summary>
        private IList<double> noAdjustmentCoordinatesZ;

        /// <summary>
        /// Defines the StartAzimuth.
        /// </summary>
        private double startAzimuth;

        /// <summary>
        /// Defines the UseAngleBalanceMethod.
        /// </summary>
        private bool useAngleBalanceMethod;

        /// <summary>
        /// Defines the UseHeightBalanceMethod.
        /// </summary>
        private bool useHeightBalanceMethod;

        /// <summary>
        /// Defines the CoordinateQuality.
        /// </summary>
        private IList<IQuality> coordinateQuality;

        /// <summary>
        /// Defines the CoordinatesX.
        /// </summary>
        private IList<double> coordinatesX;

        /// <summary>
        /// Defines the CoordinatesY.
        /// </summary>
        private IList<double> coordinatesY;

        /// <summary>
        /// Defines the CoordinatesZ.
        /// </summary>
        private IList<double> coordinatesZ;

        /// <summary>
        /// Defines the EndConstraintPoint.
        /// </summary>
        private IPosition endConstraintPoint;

        /// <summary>
        /// Defines the EndHeight.
        /// </summary>
        private double endHeight;

        /// <summary>
        /// Defines the EndTraversePoint.
        /// </summary>
        private IPosition endTraversePoint;

        /// <summary>
        /// Defines the NewContributors.
        /// </summary>
        private IList<ITechnicalPoint> newContributors;

        /// <summary>
        /// Defines the StartConstraintPoint.
        /// </summary>
        private IPosition startConstraintPoint;

        /// <summary>
        /// Defines the StartHeight.
        /// </summary>
        private double startHeight;

        /// <summary>
        /// Defines the StartTraversePoint.
        /// </summary>
        private IPosition startTraversePoint;

        /// <summary>
        /// Defines the TransformationSetProvider.
        /// </summary>
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Traverse"/> class.
        /// </summary>
        /// <param name="transformationSetProvider">The transformationSetProvider<see cref="Lazy{ITransformationSetProvider}"/>.</param>
        /// <param name="traverse">The traverse<see cref="ITPSTraverseApplication"/>.</param>
        /// <param name="startPoint">The startPoint<see cref="IPosition"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="IPosition"/>.</param>
        /// <param name="startConstraint">The startConstraint<see cref="IPosition"/>.</param>
        /// <param name="endConstraint">The endConstraint<see cref="IPosition"/>.</param>
        public Traverse(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSTraverseApplication traverse, IPosition startPoint, IPosition endPoint, IPosition startConstraint, IPosition endConstraint)
        {
            // The error list is created before any argument check, so AdjustmentErrors never
            // returns null and always hands out this same list.
            adjustmentErrors = new List<IAdjustmentError>();

            if (traverse == null)
            {
                throw new ArgumentNullException(nameof(traverse));
            }

            // Parameters are required here. The property getters below still guard with
            // null-conditional access and fall back to NaN, None or default values.
            if (traverse.Parameter == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Reports_Messages.UnableToGetTraverseParameter, traverse.Parameter));
            }

            this.transformationSetProvider = transformationSetProvider;
            application = traverse;

            // A new result is attached only when none exists, so an existing result is kept.
            // Result-based properties such as AngularMisclosure read from it instead of returning
            // NaN.
            if (traverse.Result == null)
            {
                traverse.Result = new TPSTraverseResult();
            }

            // The order matters. The azimuths computed next need the points and constraints stored
            // here. The height step reads ClosingPoint, which is EndConstraintPoint when
            // CalculationMethod is Position and EndTraversePoint otherwise.
            SetTraversePointsConstraints(startPoint, endPoint, startConstraint, endConstraint);
            GetTraverseAngularConstraints();
            GetTraverseHeightConstraints(StartTraversePoint, ClosingPoint);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Traverse"/> class.
        /// </summary>
        /// <param name="transformationSetProvider">The transformationSetProvider<see cref="Lazy{ITransformationSetProvider}"/>.</param>
        /// <param name="traverse">The traverse<see cref="ITPSTraverseApplication"/>.</param>
        /// <param name="startPoint">The startPoint<see cref="IPosition"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="IPosition"/>.</param>
        public Traverse(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSTraverseApplication traverse, IPosition startPoint, IPosition endPoint)
        {
            adjustmentErrors = new List<IAdjustmentError>();
            if (traverse == null)
            {
                throw new ArgumentNullException(nameof(traverse));
            }

            if (traverse.Parameter == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Reports_Messages.UnableToGetTraverseParameter, traverse.Parameter));
            }

            this.transformationSetProvider = transformationSetProvider;
            application = traverse;

            // This overload takes no constraints, so both constraint points are cleared. Unless
            // the application has user azimuths enabled, the computed start and end azimuths
            // therefore become NaN.
            SetTraversePointsConstraints(startPoint, endPoint);
            GetTraverseAngularConstraints();
            // The end height comes from the given end point directly, not through ClosingPoint.
            // With the Position method, ClosingPoint would point at the cleared end constraint and
            // give a NaN end height. This constructor also leaves a missing application result as
            // null, so result-based properties return NaN.
            GetTraverseHeightConstraints(startPoint, endPoint);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Traverse"/> class.
        /// </summary>
        /// <param name="transformationSetProvider">The transformationSetProvider<see cref="Lazy{ITransformationSetProvider}"/>.</param>
        /// <param name="traverse">The traverse<see cref="ITPSTraverseApplication"/>.</param>
        internal Traverse(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSTraverseApplication traverse)
        {
            adjustmentErrors = new List<IAdjustmentError>();

            if (traverse == null)
            {
                throw new ArgumentNullException(nameof(traverse));
            }

            if (traverse.Parameter == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Reports_Messages.UnableToGetTraverseParameter, traverse.Parameter));
            }

            // Unlike the other constructors, this one derives every point from the setups, so an
            // empty setup list is rejected. GetTraversePointsConstraints calls First and Last,
            // which throw on an empty sequence.
            if (traverse.TraverseSetups.Count == 0)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Reports_Messages.UnableToGetTraverseSetups, traverse.Parameter));
            }

            this.transformationSetProvider = transformationSetProvider;
            application = traverse;

            // The start and end points come from the first and last instrument setups. The
            // constraints come from the first backsight target and the last foresight target.
            GetTraversePointsConstraints();
            GetTraverseAngularConstraints();
            GetTraverseHeightConstraints(StartTraversePoint, ClosingPoint);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the Accuracy1D.
        /// </summary>
        public double Accuracy1D => TraverseResult?.Accuracy1D ?? double.NaN;

        /// <summary>
        /// Gets the Accuracy2D.
        /// </summary>
        public double Accuracy2D => TraverseResult?.Accuracy2D ?? double.NaN;

        /// <summary>
        /// Gets the AdjustmentErrors.
        /// </summary>
        public List<IAdjustmentError> AdjustmentErrors => adjustmentErrors;

        /// <summary>
        /// Gets or sets the AdjustmentKernelResult.
        /// </summary>
        public AdjustmentKernelResult AdjustmentKernelResult
        {
            get
            {
                // TryCalculateLeastSquare reads this value and AdjustmentResult after the
                // least-squares run, and reports failure when either is still null.
                return adjustmentKernelResult;
            }

            set
            {
                adjustmentKernelResult = value;
            }
        }

        /// <summary>
        /// Gets or sets the AdjustmentMethod.
        /// </summary>
        public TPSTraverseAdjustmentMethod AdjustmentMethod
        {
            // Read and written through the application's parameter object. With no application or
            // parameter, the getter returns the enum's default value. The setter then does
            // nothing, because the type test also fails on null.
            get => application?.Parameter?.AdjustmentMethod ?? default(TPSTraverseAdjustmentMethod);
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.AdjustmentMethod = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the AdjustmentResult.
        /// </summary>
        public AdjustmentResult AdjustmentResult
        {
            get
            {
                return adjustmentResult;
            }

            set
            {
                adjustmentResult = value;
            }
        }

        /// <summary>
        /// Gets or sets the AngleBalanceMethod.
        /// </summary>
        public TPSTraverseBalanceMethod AngleBalanceMethod
        {
            // With no parameter this falls back to None, not to the enum default. The setter
            // follows the same parameter-only write rule as AdjustmentMethod.
            get => application?.Parameter?.AngleBalanceMethod ?? TPSTraverseBalanceMethod.None;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.AngleBalanceMethod = value;
                }
            }
        }

        /// <summary>
        /// Gets the AngularMisclosure.
        /// </summary>
        public double AngularMisclosure => TraverseResult?.AngularMisclosure ?? double.NaN;

        /// <summary>
        /// Gets the Application.
        /// </summary>
        public ITPSTraverseApplication Application => application;

        /// <summary>
        /// Gets or sets a value indicating whether ApplyComputedScale.
        /// </summary>
        public bool ApplyComputedScale
        {
            // With no parameter this reports false, so the computed scale counts as not applied.
            get => application?.Parameter is ITPSTraverseParameter parameter
                        ? parameter.ApplyComputedScale
                        : false;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.ApplyComputedScale = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ApplyDistanceBalance.
        /// </summary>
        public bool ApplyDistanceBalance
        {
            // With no parameter this reports true, the opposite fallback to ApplyComputedScale, so
            // distance balancing counts as on.
            get => application?.Parameter is ITPSTraverseParameter parameter
                        ? parameter.ApplyDistanceBalance
                        : true;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.ApplyDistanceBalance = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the CalculationMethod.
        /// </summary>
        public TPSTraverseCalculationMethod CalculationMethod
        {
            get
            {
                // This value also drives ClosingPoint: Position selects the end constraint as the
                // closing point used for the end height.
                return application?.Parameter?.CalculationMethod ?? default(TPSTraverseCalculationMethod);
            }

            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.CalculationMethod = value;
                }
            }
        }

        /// <summary>
        /// Gets the CrossError.
        /// </summary>
        public double CrossError => TraverseResult?.CrossError ?? double.NaN;

        /// <summary>
        /// Gets or sets the DeltaEasting.
        /// </summary>
        public IList<double> DeltaEasting
        {
            // The delta lists and the unadjusted coordinate lists have internal setters. Nothing
            // in this class assigns them, so they stay null until they are assigned internally.
            get => deltaEasting;
            internal set => deltaEasting = value;
        }

        /// <summary>
        /// Gets or sets the DeltaHeight.
        /// </summary>
        public IList<double> DeltaHeight
        {
            get => deltaHeight;
            internal set => deltaHeight = value;
        }

        /// <summary>
        /// Gets or sets the DeltaNorthing.
        /// </summary>
        public IList<double> DeltaNorthing
        {
            get => deltaNorthing;
            internal set => deltaNorthing = value;
        }

        /// <summary>
        /// Gets the DirectionOfError.
        /// </summary>
        public double DirectionOfError => TraverseResult?.DirectionOfError ?? double.NaN;

        /// <summary>
        /// Gets the EastingMisclosure.
        /// </summary>
        public double EastingMisclosure => TraverseResult?.EastError ?? double.NaN;

        /// <summary>
        /// Gets or sets the EndAzimuth.
        /// </summary>
        public double EndAzimuth
        {
            // Holds either the user end azimuth or the azimuth computed from EndTraversePoint
            // towards EndConstraintPoint, as chosen by UpdateEndAzimuth. NaN means neither was
            // available.
            get => endAzimuth;
            internal set => endAzimuth = value;
        }

        /// <summary>
        /// Gets or sets the HeightBalanceMethod.
        /// </summary>
        public TPSTraverseBalanceMethod HeightBalanceMethod
        {
            // With no parameter this falls back to None, like AngleBalanceMethod. Writes reach the
            // parameter only when it exists.
            get => application?.Parameter?.HeightBalanceMethod ?? TPSTraverseBalanceMethod.None;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.HeightBalanceMethod = value;
                }
            }
        }

        /// <summary>
        /// Gets the HeightMisclosure.
        /// </summary>
        public double HeightMisclosure => TraverseResult?.HeightError ?? double.NaN;

        /// <summary>
        /// Gets or sets a value indicating whether IsClosedLoopOnConstrains.
        /// </summary>
        public bool IsClosedLoopOnConstrains
        {
            // Defaults to false and is read only inside GetTraverseAngularConstraints. A change
            // therefore affects IsTraverseClosed only after the next UpdateTraverse or Helmert2D
            // calculation re-derives the constraints.
            get => isClosedLoopOnConstrains;
            set => isClosedLoopOnConstrains = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsTraverseClosed.
        /// </summary>
        public bool IsTraverseClosed
        {
            // GetTraverseAngularConstraints sets this from the numerics' closure test, cleared
            // when IsClosedLoopOnConstrains is true. It selects the closed or open branch in
            // CanCalculate, and when true it stops IsTraverseConstrainPoint from matching end
            // points.
            get => isTraverseClosed;
            set => isTraverseClosed = value;
        }

        /// <summary>
        /// Gets or sets the Length.
        /// </summary>
        public double Length
        {
            // The length lives on the application. It reads as NaN without one, and a write is
            // dropped when there is no application.
            get => application?.TotalDistance ?? double.NaN;
            internal set
            {
                if (application != null)
                {
                    application.TotalDistance = value;
                }
            }
        }

        /// <summary>
        /// Gets the LengthError.
        /// </summary>
        public double LengthError => TraverseResult?.LengthError ?? double.NaN;

        /// <summary>
        /// Gets the LengthOfError.
        /// </summary>
        public double LengthOfError => TraverseResult?.LengthOfError ?? double.NaN;

        /// <summary>
        /// Gets or sets the MaxAngularError.
        /// </summary>
        public double MaxAngularError
        {
            // This and the other tolerance properties map to differently named parameter members:
            // MaxAngularError to MaxAngleError, MaxLinearError to MaxDistanceError, and so on.
            // Each returns NaN when no parameter is present.
            get => application?.Parameter?.MaxAngleError ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.MaxAngleError = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxEastDifference.
        /// </summary>
        public double MaxEastDifference
        {
            // MaxEastDifference and MaxNorthDifference map to the parameter's easting and northing
            // residual limits, with the same NaN fallback.
            get => application?.Parameter?.EastingResidual ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.EastingResidual = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxHeightDifference.
        /// </summary>
        public double MaxHeightDifference
        {
            get => application?.Parameter?.HeightResidual ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.HeightResidual = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxHeightError.
        /// </summary>
        public double MaxHeightError
        {
            get => application?.Parameter?.MaxHeightError ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.MaxHeightError = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxLinearError.
        /// </summary>
        public double MaxLinearError
        {
            get => application?.Parameter?.MaxDistanceError ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.MaxDistanceError = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxNorthDifference.
        /// </summary>
        public double MaxNorthDifference
        {
            get => application?.Parameter?.NorthingResidual ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.NorthingResidual = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the NoAdjustmentCoordinatesX.
        /// </summary>
        public IList<double> NoAdjustmentCoordinatesX
        {
            get => noAdjustmentCoordinatesX;
            internal set => noAdjustmentCoordinatesX = value;
        }

        /// <summary>
        /// Gets or sets the NoAdjustmentCoordinatesY.
        /// </summary>
        public IList<double> NoAdjustmentCoordinatesY
        {
            get => noAdjustmentCoordinatesY;
            internal set => noAdjustmentCoordinatesY = value;
        }

        /// <summary>
        /// Gets or sets the NoAdjustmentCoordinatesZ.
        /// </summary>
        public IList<double> NoAdjustmentCoordinatesZ
        {
            get => noAdjustmentCoordinatesZ;
            internal set => noAdjustmentCoordinatesZ = value;
        }

        /// <summary>
        /// Gets the NorthingMisclosure.
        /// </summary>
        public double NorthingMisclosure => TraverseResult?.NorthError ?? double.NaN;

        /// <summary>
        /// Gets the Reports.
        /// </summary>
        public Dictionary<DateTime, string> Reports => reports ?? (reports = new Dictionary<DateTime, string>());

        /// <summary>
        /// Gets the ResultPoints.
        /// </summary>
        public IList<IPosition> ResultPoints => CoordinatesX.Select((t, i) =>
            {
                // A new list is built on every access by pairing the X, Y and Z lists by index.
                // CoordinatesX must be set, because Select throws on a null source. CoordinatesY,
                // CoordinatesZ and, when present, CoordinateQuality must be at least as long as
                // it. For example, X = [10, 20], Y = [5, 6], Z = [1, 2] gives two local-grid XYZ
                // positions, (10, 5, 1) and (20, 6, 2).
                var position = new Position(t, CoordinatesY[i], CoordinatesZ[i], DimensionKind.XYZ)
                {
                    CRS = CoordinateReferenceSystem.LocalGrid,
                    Quality = CoordinateQuality?[i]
                };

                return position;
            }).Cast<IPosition>().ToList();

        /// <summary>
        /// Gets the ScaleFactor.
        /// </summary>
        public double ScaleFactor => TraverseResult?.ScaleFactor ?? double.NaN;

        /// <summary>
        /// Gets or sets the StartAzimuth.
        /// </summary>
        public double StartAzimuth
        {
            // Filled by UpdateStartAzimuth. CanCalculate(None) also fills it from the first
            // backsight's azimuth when it is still NaN.
            get => startAzimuth;
            internal set => startAzimuth = value;
        }

        /// <summary>
        /// Gets or sets the ToleranceResidualsDistance.
        /// </summary>
        public double ToleranceResidualsDistance
        {
            // The three residual tolerances map to the parameter's slope-distance,
            // horizontal-angle and vertical-angle residuals, with a NaN fallback.
            get => application?.Parameter?.SlopeDistanceResidual ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.SlopeDistanceResidual = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ToleranceResidualsHorizontalAngle.
        /// </summary>
        public double ToleranceResidualsHorizontalAngle
        {
            get => application?.Parameter?.HorizontalAngleResidual ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.HorizontalAngleResidual = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ToleranceResidualsVerticalAngle.
        /// </summary>
        public double ToleranceResidualsVerticalAngle
        {
            get => application?.Parameter?.VerticalAngleResidual ?? double.NaN;
            set
            {
                if (application?.Parameter is ITPSTraverseParameter)
                {
                    application.Parameter.VerticalAngleResidual = value;
                }
            }
        }

        /// <summary>
        /// Gets the TraverseResult.
        /// </summary>
        public ITPSTraverseResult TraverseResult => application is ITPSTraverseApplication ? application.Result as ITPSTraverseResult : null;

        /// <summary>
        /// Gets or sets a value indicating whether UseAngleBalanceMethod.
        /// </summary>
        public bool UseAngleBalanceMethod
        {
            // Stored only on this instance, unlike AngleBalanceMethod, which lives in the
            // parameter object.
            get => useAngleBalanceMethod;
            set => useAngleBalanceMethod = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether UseEndAzimuth.
        /// </summary>
        public bool UseEndAzimuth
        {
            // The flag is stored on the application. Setting it at once re-runs UpdateEndAzimuth,
            // so EndAzimuth switches between the user value and the computed one without waiting
            // for UpdateTraverse. For example, turning it off with no end constraint makes
            // EndAzimuth NaN.
            get => application?.UseEndAzimuth == true;
            set
            {
                if (application != null)
                {
                    application.UseEndAzimuth = value;
                    UpdateEndAzimuth();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether UseHeightBalanceMethod.
        /// </summary>
        public bool UseHeightBalanceMethod
        {
            get => useHeightBalanceMethod;
            set => useHeightBalanceMethod = value;
        }

        /// <summary>
        /// Gets or sets the UserEndAzimuth.
        /// </summary>
        public double UserEndAzimuth
        {
            // The user end azimuth is always stored on the application, but is copied into
            // EndAzimuth only while UseEndAzimuth is on. Otherwise it waits until the
            // UseEndAzimuth setter picks it up.
            get => application?.EndAzimuth ?? double.NaN;
            set
            {
                if (application != null)
                {
                    application.EndAzimuth = value;

                    if (application.UseEndAzimuth)
                    {
                        EndAzimuth = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the UserStartAzimuth.
        /// </summary>
        public double UserStartAzimuth
        {
            // The start azimuth follows the same rule as the end azimuth: it is always stored, and
            // mirrored into StartAzimuth only while UseStartAzimuth is on.
            get => application?.StartAzimuth ?? double.NaN;
            set
            {
                if (application == null)
                {
                    return;
                }

                application.StartAzimuth = value;

                if (application.UseStartAzimuth)
                {
                    StartAzimuth = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether UseStartAzimuth.
        /// </summary>
        public bool UseStartAzimuth
        {
            // Setting the flag at once re-runs UpdateStartAzimuth, so StartAzimuth reflects the
            // new choice immediately.
            get => application?.UseStartAzimuth == true;
            set
            {
                if (application == null)
                {
                    return;
                }

                application.UseStartAzimuth = value;
                UpdateStartAzimuth();
            }
        }

        /// <summary>
        /// Gets the ClosingPoint.
        /// </summary>
        internal IPosition ClosingPoint => CalculationMethod == TPSTraverseCalculationMethod.Position ? EndConstraintPoint : EndTraversePoint;

        /// <summary>
        /// Gets or sets the CoordinateQuality.
        /// </summary>
        internal IList<IQuality> CoordinateQuality
        {
            // Optional: ResultPoints uses null-conditional access on this list and leaves Quality
            // null when it is absent.
            get => coordinateQuality;
            set => coordinateQuality = value;
        }

        /// <summary>
        /// Gets or sets the CoordinatesX.
        /// </summary>
        internal IList<double> CoordinatesX
        {
            get => coordinatesX;
            set => coordinatesX = value;
        }

        /// <summary>
        /// Gets or sets the CoordinatesY.
        /// </summary>
        internal IList<double> CoordinatesY
        {
            get => coordinatesY;
            set => coordinatesY = value;
        }

        /// <summary>
        /// Gets or sets the CoordinatesZ.
        /// </summary>
        internal IList<double> CoordinatesZ
        {
            get => coordinatesZ;
            set => coordinatesZ = value;
        }

        /// <summary>
        /// Gets or sets the EndConstraintPoint.
        /// </summary>
        internal IPosition EndConstraintPoint
        {
            get => endConstraintPoint;
            set => endConstraintPoint = value;
        }

        /// <summary>
        /// Gets or sets the EndHeight.
        /// </summary>
        internal double EndHeight
        {
            get => endHeight;
            set => endHeight = value;
        }

        /// <summary>
        /// Gets or sets the EndTraversePoint.
        /// </summary>
        internal IPosition EndTraversePoint
        {
            get => endTraversePoint;
            set => endTraversePoint = value;
        }

        /// <summary>
        /// Gets or sets the NewContributors.
        /// </summary>
        internal IList<ITechnicalPoint> NewContributors
        {
            // Replaced through TryUpdateHelmert2DTraverse. CanCalculate(Helmert2D) checks its
            // first and last entries.
            get => newContributors;
            private set => newContributors = value;
        }

        /// <summary>
        /// Gets or sets the StartConstraintPoint.
        /// </summary>
        internal IPosition StartConstraintPoint
        {
            get => startConstraintPoint;
            set => startConstraintPoint = value;
        }

        /// <summary>
        /// Gets or sets the StartHeight.
        /// </summary>
        internal double StartHeight
        {
            get => startHeight;
            set => startHeight = value;
        }

        /// <summary>
        /// Gets or sets the StartTraversePoint.
        /// </summary>
        internal IPosition StartTraversePoint
        {
            get => startTraversePoint;
            set => startTraversePoint = value;
        }

        /// <summary>
        /// Gets the TransformationSetProvider.
        /// </summary>
        internal Lazy<ITransformationSetProvider> TransformationSetProvider => transformationSetProvider;

        #endregion Properties

        #region Methods

        /// <summary>
        /// The CanCalculate.
        /// </summary>
        /// <param name="tpsTraverseAdjustmentMethod">The tpsTraverseAdjustmentMethod<see cref="TPSTraverseAdjustmentMethod"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool CanCalculate(TPSTraverseAdjustmentMethod tpsTraverseAdjustmentMethod)
        {
            // Judges the method passed in, not the configured AdjustmentMethod. Some branches also
            // fill in missing start data.
            switch (tpsTraverseAdjustmentMethod)
            {
                case TPSTraverseAdjustmentMethod.None:
                    // Side effect: a missing start point is taken from the first setup's station
                    // and converted to the local grid. Its height is kept only when it has an
                    // orthometric Z; otherwise it is NaN.
                    if (StartTraversePoint == null && application != null && application.TraverseSetups.Count > 0)
                    {
                        var firstSetup = application.TraverseSetups.FirstOrDefault();

                        if (firstSetup?.InstrumentSetup != null)
                        {
                            StartTraversePoint = Numerics.ToLocalGrid(TransformationSetProvider, firstSetup.InstrumentSetup.TechnicalPoint);
                            StartHeight = StartTraversePoint.HasZ() && StartTraversePoint.IsHeightOrthometric()
                                ? StartTraversePoint.GetZ()
                                : double.NaN;
                        }
                    }

                    // A still-missing start azimuth is taken from the first setup's backsight
                    // measurement.
                    if (double.IsNaN(StartAzimuth) && application != null && application.TraverseSetups.Count > 0)
                    {
                        var backsightSetup = application.TraverseSetups.FirstOrDefault();

                        if (backsightSetup?.Backsight != null)
                        {
                            StartAzimuth = backsightSetup.Backsight.Azimuth();
                        }
                    }

                    // No adjustment needs only a start point, so a NaN start azimuth still passes.
                    return StartTraversePoint != null;

                case TPSTraverseAdjustmentMethod.CompassRule:
                case TPSTraverseAdjustmentMethod.TransitRule:
                case TPSTraverseAdjustmentMethod.CrandallRule:
                    // Closed traverses are tested from the most specific kind of closure. Closing
                    // on the setups needs only a start point and a start azimuth. Closing by
                    // angles also accepts a start constraint point in place of a user azimuth. Any
                    // other closed case also needs an end reference.
                    if (IsTraverseClosed)
                    {
                        if (TPSTraverseNumerics.IsTraverseClosedBySetups(Application))
                        {
                            return StartTraversePoint != null && !double.IsNaN(StartAzimuth);
                        }

                        if (TPSTraverseNumerics.IsTraverseClosedByAngles(Application))
                        {
                            if (StartTraversePoint == null)
                            {
                                return false;
                            }

                            if (StartConstraintPoint != null)
                            {
                                return true;
                            }

                            // Without a start constraint, the start azimuth must be an enabled
                            // user value, not just any azimuth that is a number.
                            return !double.IsNaN(StartAzimuth) && UseStartAzimuth;
                        }

                        if (StartTraversePoint == null)
                        {
                            return false;
                        }

                        // Example: a start point, no start constraint and UseStartAzimuth off
                        // leaves nothing to orient the traverse, so the result is false.
                        if (StartConstraintPoint == null && (double.IsNaN(StartAzimuth) || !UseStartAzimuth))
                        {
                            return false;
                        }

                        // The end is fixed either by both the end point and the end constraint, or
                        // by an enabled user end azimuth that is not NaN.
                        if (EndTraversePoint != null && EndConstraintPoint != null)
                        {
                            return true;
                        }

                        return !double.IsNaN(EndAzimuth) && UseEndAzimuth;
                    }

                    // An open traverse needs both ends and two azimuths that are numbers, each
                    // backed by a constraint point or an enabled user value. Example: both points,
                    // a start constraint, no end constraint, and UseEndAzimuth on with a stored
                    // azimuth gives true. With UseEndAzimuth off, EndAzimuth is NaN and the check
                    // fails.
                    if (StartTraversePoint == null || EndTraversePoint == null)
                    {
                        return false;
                    }

                    if (double.IsNaN(StartAzimuth) || double.IsNaN(EndAzimuth))
                    {
                        return false;
                    }

                    if (StartConstraintPoint == null && !UseStartAzimuth)
                    {
                        return false;
                    }

                    return EndConstraintPoint != null || UseEndAzimuth;

                case TPSTraverseAdjustmentMethod.Helmert2D:
                    // Needs at least two contributors whose first and last identifiers are
                    // traverse constraint points. A null list or a single point returns false.
                    return NewContributors != null
                        && NewContributors.Count >= 2
                        && IsTraverseConstrainPoint(NewContributors.First().PointId())
                        && IsTraverseConstrainPoint(NewContributors.Last().PointId());

                case TPSTraverseAdjustmentMethod.LeastSquares:
                    // Least squares is always reported as possible. Its actual success is judged
                    // after the run, in TryCalculateLeastSquare.
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The TryCalculate.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool TryCalculate()
        {
            // Dispatches on the configured AdjustmentMethod and returns false when the inputs are
            // missing. LeastSquares has no case here, so it falls to default and returns false.
            switch (AdjustmentMethod)
            {
                case TPSTraverseAdjustmentMethod.None:
                    if (CanCalculate(TPSTraverseAdjustmentMethod.None))
                    {
                        TraverseAdjustment.NoAdjustment.Calculate(this);
                    }
                    else
                    {
                        return false;
                    }

                    break;

                case TPSTraverseAdjustmentMethod.CompassRule:
                    if (CanCalculate(TPSTraverseAdjustmentMethod.CompassRule))
                    {
                        TraverseAdjustment.CompassRule.Calculate(this);
                    }
                    else
                    {
                        return false;
                    }

                    break;

                case TPSTraverseAdjustmentMethod.TransitRule:
                    if (CanCalculate(TPSTraverseAdjustmentMethod.TransitRule))
                    {
                        TraverseAdjustment.TransitRule.Calculate(this);
                    }
                    else
                    {
                        return false;
                    }

                    break;

                case TPSTraverseAdjustmentMethod.CrandallRule:
                    // The check passes the CompassRule value, which CanCalculate evaluates in the
                    // same branch as CrandallRule, so the outcome is the same.
                    if (CanCalculate(TPSTraverseAdjustmentMethod.CompassRule))
                    {
                        TraverseAdjustment.CrandallMethod.Calculate(this);
                    }
                    else
                    {
                        return false;
                    }

                    break;

                case TPSTraverseAdjustmentMethod.Helmert2D:
                    if (CanCalculate(TPSTraverseAdjustmentMethod.Helmert2D))
                    {
                        if (NewContributors == null)
                        {
                            NewContributors = new List<ITechnicalPoint>
                            {
                                Application.TraverseSetups.First().InstrumentSetup.TechnicalPoint,
                                Application.TraverseSetups.Last().InstrumentSetup.TechnicalPoint
                            };
                        }

                        // Before the Helmert run, points and constraints are re-derived from the
                        // setups, replacing any points given to a constructor or UpdateTraverse.
                        // Heights come from the first and last setup stations converted to the
                        // local grid, not from ClosingPoint.
                        GetTraversePointsConstraints();
                        GetTraverseAngularConstraints();
                        GetTraverseHeightConstraints(
                            Numerics.ToLocalGrid(TransformationSetProvider, Application.TraverseSetups.First().InstrumentSetup.TechnicalPoint),
                            Numerics.ToLocalGrid(TransformationSetProvider, Application.TraverseSetups.Last().InstrumentSetup.TechnicalPoint));
                        TraverseAdjustment.Helmert2D.Calculate(this);
                    }
                    else
                    {
                        return false;
                    }

                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The TryCalculate.
        /// </summary>
        /// <param name="method">The method<see cref="TPSTraverseAdjustmentMethod"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool TryCalculate(TPSTraverseAdjustmentMethod method)
        {
            // Unlike the parameterless overload, this one stores the requested method as
            // AdjustmentMethod after a run, so a later TryCalculate() repeats it. A failed check
            // leaves the stored method unchanged.
            if (!CanCalculate(method))
            {
                return false;
            }

            switch (method)
            {
                case TPSTraverseAdjustmentMethod.None:
                    TraverseAdjustment.NoAdjustment.Calculate(this);
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.None;
                    break;

                case TPSTraverseAdjustmentMethod.CompassRule:
                    TraverseAdjustment.CompassRule.Calculate(this);
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.CompassRule;
                    break;

                case TPSTraverseAdjustmentMethod.TransitRule:
                    TraverseAdjustment.TransitRule.Calculate(this);
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.TransitRule;
                    break;

                case TPSTraverseAdjustmentMethod.CrandallRule:
                    TraverseAdjustment.CrandallMethod.Calculate(this);
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.CrandallRule;
                    break;

                case TPSTraverseAdjustmentMethod.Helmert2D:
                    if (NewContributors == null)
                    {
                        NewContributors = new List<ITechnicalPoint>
                        {
                            Application.TraverseSetups.First().InstrumentSetup.TechnicalPoint,
                            Application.TraverseSetups.Last().InstrumentSetup.TechnicalPoint
                        };
                    }

                    GetTraversePointsConstraints();
                    GetTraverseAngularConstraints();
                    GetTraverseHeightConstraints(
                        Numerics.ToLocalGrid(TransformationSetProvider, Application.TraverseSetups.First().InstrumentSetup.TechnicalPoint),
                        Numerics.ToLocalGrid(TransformationSetProvider, Application.TraverseSetups.Last().InstrumentSetup.TechnicalPoint));
                    TraverseAdjustment.Helmert2D.Calculate(this);
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.Helmert2D;
                    break;

                case TPSTraverseAdjustmentMethod.LeastSquares:
                    // Only the method is recorded here and no calculation runs. The least-squares
                    // computation is done by TryCalculateLeastSquare, which takes an adjustment
                    // parameter and technical points.
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.LeastSquares;
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The TryCalculateLeastSquare.
        /// </summary>
        /// <param name="adjustmentParameter">The adjustmentParameter<see cref="IAdjustmentParameter"/>.</param>
        /// <param name="startTechnicalPoint">The startTechnicalPoint<see cref="ITechnicalPoint"/>.</param>
        /// <param name="endTechnicalPoint">The endTechnicalPoint<see cref="ITechnicalPoint"/>.</param>
        /// <param name="startConstraintTechnicalPoint">The startConstraintTechnicalPoint<see cref="ITechnicalPoint"/>.</param>
        /// <param name="endConstraintTechnicalPoint">The endConstraintTechnicalPoint<see cref="ITechnicalPoint"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool TryCalculateLeastSquare(IAdjustmentParameter adjustmentParameter, ITechnicalPoint startTechnicalPoint, ITechnicalPoint endTechnicalPoint, ITechnicalPoint startConstraintTechnicalPoint, ITechnicalPoint endConstraintTechnicalPoint)
        {
            if (adjustmentParameter == null)
            {
                throw new ArgumentNullException(Reports_Messages.ParameterKernelResultNull);
            }

            // The routine receives the technical points passed in, not the positions stored on
            // this instance. The method is recorded even if the run then fails.
            TraverseAdjustment.LeastSquares.Calculate(this, adjustmentParameter, startTechnicalPoint, endTechnicalPoint, startConstraintTechnicalPoint, endConstraintTechnicalPoint);

            AdjustmentMethod = TPSTraverseAdjustmentMethod.LeastSquares;

            if (AdjustmentResult == null || AdjustmentKernelResult == null)
            {
                return false;
            }

            // Success also needs at least one result point per setup. For example, 5 setups with 6
            // result points gives true, and with 4 gives false. ResultPoints throws if
            // CoordinatesX was never filled.
            return application.TraverseSetups.Count <= ResultPoints.Count;
        }

        /// <summary>
        /// The TryUpdateHelmert2DTraverse.
        /// </summary>
        /// <param name="newContributors">The newContributors<see cref="IList{ITechnicalPoint}"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool TryUpdateHelmert2DTraverse(IList<ITechnicalPoint> newContributors)
        {
            // Valid only once Helmert2D is the configured method; otherwise this throws instead of
            // returning false.
            if (AdjustmentMethod != TPSTraverseAdjustmentMethod.Helmert2D)
            {
                throw new InvalidOperationException(Reports_Messages.NotHelmertTraverseMethod);
            }

            // The new contributors are stored before recalculating, so they stay in place even
            // when the following check fails.
            NewContributors = newContributors ?? throw new ArgumentNullException(nameof(newContributors));

            return TryCalculate(TPSTraverseAdjustmentMethod.Helmert2D);
        }

        /// <summary>
        /// The UpdateTraverse.
        /// </summary>
        /// <param name="startPoint">The startPoint<see cref="IPosition"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="IPosition"/>.</param>
        /// <param name="startConstraint">The startConstraint<see cref="IPosition"/>.</param>
        /// <param name="endConstraint">The endConstraint<see cref="IPosition"/>.</param>
        public void UpdateTraverse(IPosition startPoint, IPosition endPoint, IPosition startConstraint, IPosition endConstraint)
        {
            // Re-applies all four points and re-derives azimuths, closure and heights in the same
            // order as the four-point constructor. IsClosedLoopOnConstrains takes effect here.
            SetTraversePointsConstraints(startPoint, endPoint, startConstraint, endConstraint);
            GetTraverseAngularConstraints();
            GetTraverseHeightConstraints(StartTraversePoint, ClosingPoint);
        }

        /// <summary>
        /// The IsEndTraverseSetup.
        /// </summary>
        /// <param name="pointId">The pointId<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        internal bool IsEndTraverseSetup(string pointId)
        {
            // Requires at least one setup: Last throws on an empty list, and the null check covers
            // only a null entry. Identifiers are compared ordinally, and two null identifiers
            // count as equal.
            var lastSetup = Application.TraverseSetups.Last();

            if (lastSetup == null)
            {
                return false;
            }

            return string.Equals(pointId, lastSetup.InstrumentSetup.PointId()) ? true : false;
        }

        /// <summary>
        /// The IsStartTraverseSetup.
        /// </summary>
        /// <param name="pointId">The pointId<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        internal bool IsStartTraverseSetup(string pointId)
        {
            // Uses the same rules as IsEndTraverseSetup, applied to the first setup's station.
            var firstSetup = Application.TraverseSetups.First();

            if (firstSetup == null)
            {
                return false;
            }

            return string.Equals(pointId, firstSetup.InstrumentSetup.PointId()) ? true : false;
        }

        /// <summary>
        /// The IsTraverseConstrainPoint.
        /// </summary>
        /// <param name="pointId">The pointId<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        internal bool IsTraverseConstrainPoint(string pointId)
        {
            // A point is a constraint when it is the first station or that setup's backsight
            // target. For an open traverse, the last station and the last foresight target also
            // count.
            var firstSetup = Application.TraverseSetups.First();

            if (firstSetup != null)
            {
                if (string.Equals(pointId, firstSetup.InstrumentSetup.PointId()))
                {
                    return true;
                }

                var technicalPoint = firstSetup.Backsight.TargetTechnicalPoint();

                if (technicalPoint != null && string.Equals(pointId, technicalPoint.PointId()))
                {
                    return true;
                }
            }

            var lastSetup = Application.TraverseSetups.Last();

            // Closed traverses accept only the start-side points checked above.
            if (IsTraverseClosed || lastSetup == null)
            {
                return false;
            }

            if (string.Equals(pointId, lastSetup.InstrumentSetup.PointId()))
            {
                return true;
            }

            var measurement = lastSetup.Foresight;

            if (measurement == null)
            {
                return false;
            }

            return string.Equals(pointId, measurement.TargetPointId());
        }

        /// <summary>
        /// The GetTraverseAngularConstraints.
        /// </summary>
        private void GetTraverseAngularConstraints()
        {
            // Azimuths are refreshed first from the current points or user values. Closure is then
            // taken from the numerics and cleared when IsClosedLoopOnConstrains is set. For
            // example, setups the numerics report as closed, with IsClosedLoopOnConstrains true,
            // give IsTraverseClosed false and send CanCalculate down the open branch.
            UpdateStartAzimuth();
            UpdateEndAzimuth();

            var isTraverseClosedByAngles = TPSTraverseNumerics.IsTraverseClosed(Application);
            IsTraverseClosed = isTraverseClosedByAngles && !IsClosedLoopOnConstrains;
        }

        /// <summary>
        /// The GetTraverseHeightConstraints.
        /// </summary>
        /// <param name="startPoint">The startPoint<see cref="IPosition"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="IPosition"/>.</param>
        private void GetTraverseHeightConstraints(IPosition startPoint, IPosition endPoint)
        {
            // A height is kept only when the point is XY, XYZ or XYH and its height is
            // orthometric. Any other dimension, a non-orthometric height or a null point gives
            // NaN.
            if (startPoint != null)
            {
                switch (startPoint.GetDimension())
                {
                    case DimensionKind.XY:
                    case DimensionKind.XYZ:
                    case DimensionKind.XYH:
                        StartHeight = startPoint.IsHeightOrthometric()
                            ? startPoint.GetZ()
                            : double.NaN;
                        break;
                    default:
                        StartHeight = double.NaN;
                        break;
                }
            }
            else
            {
                StartHeight = double.NaN;
            }

            // The end uses the same rules. Callers usually pass ClosingPoint here, so with the
            // Position method this is the end constraint's height.
            if (endPoint != null)
            {
                switch (endPoint.GetDimension())
                {
                    case DimensionKind.XY:
                    case DimensionKind.XYZ:
                    case DimensionKind.XYH:
                        EndHeight = endPoint.IsHeightOrthometric() ? endPoint.GetZ() : double.NaN;
                        break;
                    default:
                        EndHeight = double.NaN;
                        break;
                }
            }
            else
            {
                EndHeight = double.NaN;
            }
        }

        /// <summary>
        /// The GetTraversePointsConstraints.
        /// </summary>
        private void GetTraversePointsConstraints()
        {
            // First and Last throw on an empty setup list, which the setup-only constructor
            // rejects beforehand. Each point is overwritten only when its source exists, so a
            // missing backsight or foresight keeps the constraint stored before.
            var firstTraverseSetup = application.TraverseSetups.First();
            var lastTraverseSetup = application.TraverseSetups.Last();

            if (firstTraverseSetup?.InstrumentSetup != null)
            {
                StartTraversePoint = firstTraverseSetup.InstrumentSetup.Position();
            }

            if (firstTraverseSetup?.Backsight != null)
            {
                StartConstraintPoint = firstTraverseSetup.Backsight.TargetPosition();
            }

            // The end station also requires a technical point, a stricter test than the one for
            // the start station.
            if (lastTraverseSetup?.InstrumentSetup?.TechnicalPoint != null)
            {
                EndTraversePoint = lastTraverseSetup.InstrumentSetup.Position();
            }

            if (lastTraverseSetup?.Foresight != null)
            {
                EndConstraintPoint = lastTraverseSetup.Foresight.TargetPosition();
            }
        }

        /// <summary>
        /// The SetTraversePointsConstraints.
        /// </summary>
        /// <param name="startPoint">The startPoint<see cref="IPosition"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="IPosition"/>.</param>
        private void SetTraversePointsConstraints(IPosition startPoint, IPosition endPoint)
        {
            // With both constraints cleared, the computed azimuths become NaN unless user azimuths
            // are enabled.
            StartTraversePoint = startPoint;
            EndTraversePoint = endPoint;
            StartConstraintPoint = null;
            EndConstraintPoint = null;
        }

        /// <summary>
        /// The SetTraversePointsConstraints.
        /// </summary>
        /// <param name="startPoint">The startPoint<see cref="IPosition"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="IPosition"/>.</param>
        /// <param name="startConstraint">The startConstraint<see cref="IPosition"/>.</param>
        /// <param name="endConstraints">The endConstraints<see cref="IPosition"/>.</param>
        private void SetTraversePointsConstraints(IPosition startPoint, IPosition endPoint, IPosition startConstraint, IPosition endConstraints)
        {
            // Stores the four points as given, nulls included. No conversion to the local grid
            // happens here, unlike in CanCalculate's None branch.
            StartTraversePoint = startPoint;
            EndTraversePoint = endPoint;
            StartConstraintPoint = startConstraint;
            EndConstraintPoint = endConstraints;
        }

        /// <summary>
        /// The UpdateEndAzimuth.
        /// </summary>
        private void UpdateEndAzimuth()
        {
            // An enabled user end azimuth wins even when it is NaN. Otherwise the azimuth is
            // computed from EndTraversePoint towards EndConstraintPoint, and it is NaN if either
            // point is missing.
            if (application.UseEndAzimuth)
            {
                EndAzimuth = application.EndAzimuth;
                return;
            }

            EndAzimuth = EndTraversePoint == null || EndConstraintPoint == null
                ? double.NaN
                : Math.ComputeAzimuth(EndTraversePoint, EndConstraintPoint);
        }

        /// <summary>
        /// The UpdateStartAzimuth.
        /// </summary>
        private void UpdateStartAzimuth()
        {
            // Follows the same rule as the end: an enabled user start azimuth wins. Otherwise the
            // azimuth is computed from StartTraversePoint towards StartConstraintPoint, and it is
            // NaN when either point is missing.
            if (application.UseStartAzimuth)
            {
                StartAzimuth = application.StartAzimuth;
                return;
            }

            StartAzimuth = StartTraversePoint == null || StartConstraintPoint == null
                ? double.NaN
                : Math.ComputeAzimuth(StartTraversePoint, StartConstraintPoint);
        }

        #endregion Methods
    }
}
