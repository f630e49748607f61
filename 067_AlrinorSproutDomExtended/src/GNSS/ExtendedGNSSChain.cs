/*
 * Wraps a GNSS chain with geometry derived from its measurements. At construction, the chain's
 * reference setup is resolved to a WGS84 Cartesian position. Two curves are built lazily by adding
 * each measurement's DX/DY/DZ offsets to that position: a local-grid curve made through the
 * transformation provider, and a WGS84 ellipsoidal curve. Length and Length2D come from the
 * local-grid curve, computed on a background task on first read or eagerly when forceComputation
 * is set, and announced through property change notifications. ComputePosition applies the same
 * offset rule to a single measurement.
 */
namespace Alrinor.Sprout.Dom.Extended.GNSS
{
    using System;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    public sealed class ExtendedGNSSChain : ExtendedDomainObject
    {
        #region Fields

        private readonly IGNSSChain chain;

        private readonly IPerspective perspective;

        /// <summary>
        /// True for Trajectory and SetUp chains. It is only consulted when the chain has no
        /// reference, and it lets ComputePosition treat a measurement's offsets as absolute WGS84
        /// Cartesian coordinates.
        /// </summary>
        private bool containsAbsolutePositions;

        /// <summary>
        /// Null means not computed yet. After computation this can hold NaN when no local-grid
        /// curve could be built, and that NaN is returned as the final value.
        /// </summary>
        private double? length;

        private double? length2d;

        private FastLazy<double> positionsFixedPercentage;

        #endregion

        #region Constructors and Destructors

        public ExtendedGNSSChain(IGNSSChain chain, IPerspective perspective)
            : base(perspective)
        {
            this.chain = chain ?? throw new ArgumentNullException(nameof(chain));

            this.perspective = perspective ?? throw new ArgumentNullException(nameof(perspective));

            this.Initialize();
        }

        /// <summary>
        /// With forceComputation set, both lengths are computed synchronously after Initialize, so
        /// Length and Length2D return values at once instead of NaN.
        /// </summary>
        public ExtendedGNSSChain(IGNSSChain chain, IPerspective perspective, bool forceComputation)
            : this(chain, perspective)
        {
            if (!forceComputation)
            {
                return;
            }

            this.ComputeLength2D();

            this.ComputeLength();
        }

        /// <summary>
        /// This path never assigns the perspective field and passes a null ordinate provider to the
        /// base. The reference and curve transformations still go through
        /// TransformationSetProvider.
        /// </summary>
        public ExtendedGNSSChain(IGNSSChain chain, ITransformationSetProvider transformationSetProvider)
            : base((Alrinor.Sprout.Workspace.Project.OrdinateProvider)null, transformationSetProvider)
        {
            this.chain = chain ?? throw new ArgumentNullException(nameof(chain));

            this.Initialize();
        }

        public ExtendedGNSSChain(IGNSSChain chain, ITransformationSetProvider transformationSetProvider, bool forceComputation)
            : this(chain, transformationSetProvider)
        {
            if (!forceComputation)
            {
                return;
            }

            this.ComputeLength2D();

            this.ComputeLength();
        }

        #endregion

        #region Public Properties

        public IDataSource DataSource { get; private set; }

        /// <summary>
        /// An uncomputed length starts ComputeLength on a thread-pool task, with errors logged, and
        /// returns NaN for now. Callers pick up the real value after the Length change
        /// notification.
        /// </summary>
        public double Length
        {
            get
            {
                if (this.length == null)
                {
                    Alrinor.Sprout.Extensions.TaskExtensions.ContinueWithErrorLogging(Task.Factory.StartNew(this.ComputeLength));

                    return double.NaN;
                }

                return this.length.Value;
            }
        }

        public double Length2D
        {
            get
            {
                if (!this.length2d.HasValue)
                {
                    Alrinor.Sprout.Extensions.TaskExtensions.ContinueWithErrorLogging(Task.Factory.StartNew(this.ComputeLength2D));

                    return double.NaN;
                }

                return this.length2d.Value;
            }
        }

        public Lazy<ICurve> LocalGridShape { get; private set; }

        public double PositionsFixedPercentage => this.positionsFixedPercentage.Value;

        public Lazy<ICurve> WGS84EllipsoidalShape { get; private set; }

        public IPosition WGS84ReferencePosition { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Without a reference, only trajectory and setup chains yield a position, and it is taken
        /// straight from the offsets. With a reference, the result is the resolved reference plus
        /// the offsets, or null if the reference could not be resolved. For example, reference X =
        /// 100 and DX = 2.5 give X = 102.5. The measurement's quality is carried over.
        /// </summary>
        public IPosition ComputePosition(IGNSSMeasurement gnssMeasurement)
        {
            if (this.chain.Reference == null)
            {
                if (this.containsAbsolutePositions == false)
                {
                    return null;
                }

                var absolutePosition = new Position { CRS = CoordinateReferenceSystem.WGS84Cartesian, Quality = gnssMeasurement.Quality };

                absolutePosition.X = gnssMeasurement.DX;
                absolutePosition.Y = gnssMeasurement.DY;
                absolutePosition.Z = gnssMeasurement.DZ;

                return absolutePosition;
            }

            if (this.WGS84ReferencePosition == null)
            {
                return null;
            }

            var position = new Position { CRS = CoordinateReferenceSystem.WGS84Cartesian, Quality = gnssMeasurement.Quality };

            position.X = this.WGS84ReferencePosition.X + gnssMeasurement.DX;

            position.Y = this.WGS84ReferencePosition.Y + gnssMeasurement.DY;

            position.Z = this.WGS84ReferencePosition.Z + gnssMeasurement.DZ;

            return position;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reading LocalGridShape.Value may build the curve on this thread, including one
        /// transformation per measurement. A null curve stores NaN.
        /// </summary>
        private void ComputeLength()
        {
            var localGridShape = this.LocalGridShape.Value;

            this.length = localGridShape?.GetLength(DimensionKind.XYZ) ?? double.NaN;

            this.NotifyOfPropertyChange(nameof(this.Length));
        }

        private void ComputeLength2D()
        {
            var localGridShape = this.LocalGridShape.Value;

            this.length2d = localGridShape?.GetLength(Geometry.Contracts.DimensionKind.XY) ?? double.NaN;

            this.NotifyOfPropertyChange(nameof(this.Length2D));
        }

        /// <summary>
        /// Needs at least two positions, and fails when the chain has a reference that could not be
        /// resolved. If any single measurement fails to convert to the local grid, the whole curve
        /// is discarded and null is returned. Capacity counts null entries, which are skipped.
        /// </summary>
        private ICurve CreateLocalGridShape()
        {
            if (this.chain.Positions.Count <= 1)
            {
                return null;
            }

            if (this.chain.Reference != null && this.WGS84ReferencePosition == null)
            {
                return null;
            }

            var curve = new LineSegmentStrip(DimensionKind.XYZ) { Capacity = this.chain.Positions.Count };

            // One Position object is overwritten for each measurement. Only the LocalGridPosition
            // from the conversion result is added to the curve.
            var position = new Position { CRS = CoordinateReferenceSystem.WGS84Cartesian };

            using (var measurements = this.chain.Positions.WhereNotNull().GetEnumerator())
            {
                while (measurements.MoveNext())
                {
                    var measurement = measurements.Current;

                    // The else branch covers chains without a reference. Here the offsets are used
                    // as absolute WGS84 Cartesian coordinates, matching ComputePosition.
                    if (this.WGS84ReferencePosition != null)
                    {
                        position.X = this.WGS84ReferencePosition.X + measurement.DX;

                        position.Y = this.WGS84ReferencePosition.Y + measurement.DY;

                        position.Z = this.WGS84ReferencePosition.Z + measurement.DZ;
                    }
                    else
                    {
                        position.X = measurement.DX;

                        position.Y = measurement.DY;

                        position.Z = measurement.DZ;
                    }

                    // The conversion is done against this chain's track data source, which
                    // Initialize sets before any lazy curve can be evaluated.
                    var transformRst =
                        this.TransformationSetProvider.Convert(this.DataSource, position);

                    var positionLocal = transformRst.LocalGridPosition;

                    if (positionLocal == null)
                    {
                        return null;
                    }

                    curve.Add(positionLocal);
                }
            }

            return curve;
        }

        /// <summary>
        /// Unlike the local-grid curve, this one requires a resolved reference, so offsets are
        /// always relative to it. A failed conversion of any point yields null for the whole shape.
        /// </summary>
        private ICurve CreateWGS84EllipsoidalShape()
        {
            if (this.chain.Positions.Count <= 1)
            {
                return null;
            }

            if (this.chain.Reference == null)
            {
                return null;
            }

            if (this.WGS84ReferencePosition == null)
            {
                return null;
            }

            var curve = new LineSegmentStrip(DimensionKind.XYZ) { Capacity = this.chain.Positions.Count };

            var position = new Position { CRS = CoordinateReferenceSystem.WGS84Cartesian };

            using (var measurements = this.chain.Positions.WhereNotNull().GetEnumerator())
            {
                while (measurements.MoveNext())
                {
                    var measurement = measurements.Current;

                    if (this.WGS84ReferencePosition != null)
                    {
                        position.X = this.WGS84ReferencePosition.X + measurement.DX;

                        position.Y = this.WGS84ReferencePosition.Y + measurement.DY;

                        position.Z = this.WGS84ReferencePosition.Z + measurement.DZ;
                    }
                    else
                    {
                        position.X = measurement.DX;

                        position.Y = measurement.DY;

                        position.Z = measurement.DZ;
                    }

                    // Each point gets a new Position built from the shared buffer. That new object
                    // is converted and stored, so the buffer itself never enters the curve.
                    var positionEllipsoidal = new Position(position);

                    if (positionEllipsoidal.ConvertWGS84CartesianToEllipsoidal() == false)
                    {
                        return null;
                    }

                    curve.Add(positionEllipsoidal);
                }
            }

            return curve;
        }

        /// <summary>
        /// The reference position is resolved before the Lazy curves are created, and the curve
        /// factories read it when they first run. A failed resolution leaves WGS84ReferencePosition
        /// null, so both curves and relative ComputePosition calls return null.
        /// </summary>
        private void Initialize()
        {
            IPosition absolutePosition;

            if (this.ToWGS84Cartesian(this.chain.Reference, out absolutePosition))
            {
                this.WGS84ReferencePosition = absolutePosition;
            }

            this.LocalGridShape = new Lazy<ICurve>(this.CreateLocalGridShape);

            this.WGS84EllipsoidalShape = new Lazy<ICurve>(this.CreateWGS84EllipsoidalShape);

            // The fixed percentage is not computed here. It is taken from the chain when
            // PositionsFixedPercentage is read.
            this.positionsFixedPercentage = new FastLazy<double>(() => this.chain.PositionsFixedPercentage());

            this.DataSource = (IDataSource)this.chain.Track.DataSource();

            this.containsAbsolutePositions = this.chain.ChainKind() == GNSSChainKind.Trajectory
                                             || this.chain.ChainKind() == GNSSChainKind.SetUp;
        }

        /// <summary>
        /// A null setup returns false. A setup position that is already WGS84 Cartesian is used as
        /// is. Otherwise the setup's technical point is converted through the transformation
        /// provider, and the method succeeds only if that conversion produced a WGS84 Cartesian
        /// position.
        /// </summary>
        private bool ToWGS84Cartesian(ISetup setup, out IPosition wgs84CartesianPosition)
        {
            if (setup == null)
            {
                wgs84CartesianPosition = null;

                return false;
            }

            wgs84CartesianPosition = (IPosition)setup.Position();

            if (wgs84CartesianPosition.IsWGS84Cartesian())
            {
                return true;
            }

            var transformResult = this.TransformationSetProvider.Convert(setup.TechnicalPoint);

            wgs84CartesianPosition = (IPosition)transformResult.WGS84CartesianPosition;

            return wgs84CartesianPosition != null;
        }

        #endregion
    }
}
