using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Dom.Extended.GNSS
{
	/// <summary>
	/// Extended class for gnss positions based on a domain entity.
	/// </summary>
	public sealed class ExtendedGNSSPosition : ExtendedDomainObject
	{
		private IGNSSPosition position;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtendedGNSSPosition"/> class, which wraps the entity,
		/// but does not implement automatic notification to the GUI.
		/// </summary>
		/// <param name="position">The position that should be wrapped.</param>
		/// <param name="perspective">The perspective that should be notified of changes.</param>
		public ExtendedGNSSPosition(IGNSSPosition position, IPerspective perspective)
			: base(perspective)
		{
			// The position is not checked here, while the other constructor rejects a null
			// position.
			if (perspective == null) throw new ArgumentNullException(nameof(perspective));

			InitializeFields(position);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtendedGNSSPosition"/> class, which wraps the entity,
		/// but does not implement automatic notification to the GUI.
		/// </summary>
		/// <param name="position">The position that should be wrapped.</param>
		/// <param name="ordinateProvider">The ordinate provider containing the ordinates for the points.</param>
		/// <param name="transformationSetProvider">The conversion provider for the points.</param>
		public ExtendedGNSSPosition(IGNSSPosition position, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider)
			: base(ordinateProvider, transformationSetProvider)
		{
			if (position == null) throw new ArgumentNullException(nameof(position));
			if (ordinateProvider == null) throw new ArgumentNullException(nameof(ordinateProvider));
			if (transformationSetProvider == null) throw new ArgumentNullException(nameof(transformationSetProvider));

			InitializeFields(position);
		}

		#region Properties

		#region CountPositions

		private int countPositions;

		/// <summary>
		/// Gets the number of positions within the gnss position.
		/// </summary>
		public int CountPositions
		{
			get { return countPositions; }
			private set
			{
				countPositions = value;
			}
		}

		#endregion

		#region EndTime

		/// <summary>
		/// Gets the end time of the gnss position.
		/// </summary>
		public DateTime? EndTime
		{
			get
			{
				IGNSSInstrumentSetup targetSetup = this.targetSetup.Value;
				// A missing target setup gives a null end time.
				if (targetSetup == null)
					return default(DateTime?);

				// End time is the local start of occupation plus the occupation duration. For
				// example, a start at 10:00 with 00:15 of occupation gives 10:15.
				return targetSetup.StartOfOccupation.ToDateTime(DateTimeKind.Local).Add(this.targetSetup.Value.OccupationTime);
			}
		}

		#endregion

		#region ExtendedPosition

		private FastLazy<ExtendedPosition> extendedPosition;

		/// <summary>
		/// Gets an <see cref="ExtendedPosition"/> that wraps a position calculated for a position group.
		/// </summary>
		public ExtendedPosition ExtendedPosition
		{
			get { return extendedPosition.Value; }
		}

		#endregion

		#region ExtendedSourcePoint

		private FastLazy<ExtendedTechnicalPoint> sourcePoint;

		/// <summary>
		/// Gets an <see cref="ExtendedTechnicalPoint"/> of the source point.
		/// </summary>
		public ExtendedTechnicalPoint ExtendedSourcePoint
		{
			get { return sourcePoint.Value; }
		}

		#endregion

		#region ExtendedTargetPoint

		private FastLazy<ExtendedTechnicalPoint> targetPoint;

		/// <summary>
		/// Gets an <see cref="ExtendedTechnicalPoint"/> of the target point.
		/// </summary>
		public ExtendedTechnicalPoint ExtendedTargetPoint
		{
			get { return targetPoint.Value; }
		}

		#endregion

		#region Length

		private IGNSSKernelResult kernelResult;

		private double? length;

		/// <summary>
		/// Gets the length of gnss position group.
		/// </summary>
		public double Length
		{
			get
			{
				if (!length.HasValue)
				{
					// The first read starts a background computation and returns NaN; once it
					// finishes, the property-change notification makes the bound view read again
					// and get the cached value. Each read made before the value is set starts
					// another computation.
					_ = Task.Factory.StartNew(ComputeLength).ContinueWithErrorLogging();
					return double.NaN;
				}

				return length.Value;
			}
		}

		private void ComputeLength()
		{
			ICurve localGridShape = this.LocalGridShape.Value;
			// Length is measured along the whole strip in three dimensions, so it is the summed
			// length of all segments through the local-grid positions, not the straight distance
			// from the first to the last position.
			this.length = localGridShape != null ? localGridShape.GetLength(DimensionKind.XYZ) : double.NaN;

			this.NotifyOfPropertyChange(nameof(Length));
		}

		#endregion

		#region Length2D

		private double? length2d;

		/// <summary>
		/// Gets the length of gnss position group in XY plane.
		/// </summary>
		public double Length2D
		{
			get
			{
				if (!this.length2d.HasValue)
				{
					_ = Task.Factory.StartNew(this.ComputeLength2D).ContinueWithErrorLogging();
					return double.NaN;
				}

				return this.length2d.Value;
			}
		}

		private void ComputeLength2D()
		{
			ICurve localGridShape = this.LocalGridShape.Value;
			
			// Only X and Y are used here, so the value is the horizontal track length. For a
			// segment from (0,0,0) to (3,4,12), Length2D grows by 5 and Length by 13.
			this.length2d = localGridShape != null ? localGridShape.GetLength(DimensionKind.XY) : double.NaN;

			this.NotifyOfPropertyChange(nameof(this.Length2D));
		}

		#endregion

		#region LocalGridShape

		/// <summary>
		/// Gets the Z-shape in the current local grid system.
		/// </summary>
		public Lazy<ICurve> LocalGridShape { get; private set; }

		#endregion

		#region OccupationTime

		/// <summary>
		/// Gets the occupation time of the target setup.
		/// </summary>
		public TimeSpan? OccupationTime
		{
			get { return this.targetSetup.Value?.OccupationTime; }
		}

		#endregion

		#region PositionsFixedPercentage

		private FastLazy<double> positionsFixedPercentage;

		/// <summary>
		/// Gets the position fixed percentage of the gnss position group.
		/// </summary>
		public double PositionsFixedPercentage
		{
			get { return this.positionsFixedPercentage.Value; }
		}

		#endregion

		#region SlopeDistance

		private FastLazy<double> slopeDistance;

		/// <summary>
		/// Gets the slope distance.
		/// </summary>
		public double SlopeDistance
		{
			get { return this.slopeDistance.Value; }
		}

		#endregion

		#region SourceSetup

		private FastLazy<IGNSSInstrumentSetup> sourceSetup;

		/// <summary>
		/// Gets the <see cref="IGNSSInstrumentSetup"/> of the source setup that belongs to this Position.
		/// </summary>
		public IGNSSInstrumentSetup SourceSetup
		{
			get { return this.sourceSetup.Value; }
		}

		#endregion

		#region StandardDeviationSlopeDistance

		private FastLazy<double> standardDeviationSlopeDistance;

		/// <summary>
		/// Gets the standard deviation of the slope distance.
		/// </summary>
		public double StandardDeviationSlopeDistance
		{
			get { return this.standardDeviationSlopeDistance.Value; }
		}

		#endregion

		#region StartTime

		/// <summary>
		/// Gets the start time of occupation of the target instrument setup.
		/// </summary>
		public DateTime? StartTime
		{
			get
			{
				IGNSSInstrumentSetup targetSetup = this.targetSetup.Value;

				return targetSetup?.StartOfOccupation.ToDateTime(DateTimeKind.Local);
			}
		}

		#endregion

		#region TargetSetup

		private FastLazy<IGNSSInstrumentSetup> targetSetup;

		/// <summary>
		/// Gets the <see cref="IGNSSInstrumentSetup"/> of the target setup that belongs to this Position.
		/// </summary>
		public IGNSSInstrumentSetup TargetSetup
		{
			get { return this.targetSetup.Value; }
		}

		#endregion

		#region WGS84Delta

		private FastLazy<(double, double, double)> wgs84EllipsoidalDeltas;
		
		/// <summary>
		/// Gets the delta ellipsoidal height of the gnss position group to source point.
		/// </summary>
		public double WGS84DeltaEllipsoidalHeight
		{
			get { return this.wgs84EllipsoidalDeltas.Value.Item3; }
		}

		/// <summary>
		/// Gets the delta latitude of the gnss position group to source point.
		/// </summary>
		public double WGS84DeltaLatitude
		{
			get { return this.wgs84EllipsoidalDeltas.Value.Item1; }
		}

		/// <summary>
		/// Gets the delta longitude of the gnss position group to source point.
		/// </summary>
		public double WGS84DeltaLongitude
		{
			get { return this.wgs84EllipsoidalDeltas.Value.Item2; }
		}

		#endregion

		#region WGS84EllipsoidalShape

		/// <summary>
		/// Gets the Z-shape on the WGS84 ellipsoid.
		/// </summary>
		public Lazy<ICurve> WGS84EllipsoidalShape { get; private set; }

		#endregion

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Initializes the fields of this <see cref="ExtendedGNSSPosition"/> instance.
		/// </summary>
		/// <param name="kernelResult">The GNSS kernel result.</param>
		public void Prepare(IGNSSKernelResult kernelResult)
		{
			if (kernelResult == null)
				throw new ArgumentNullException(nameof(kernelResult));
			// Only position groups carry a kernel result with individual positions.
			if (!position.IsPositionGroup())
				throw new InvalidOperationException("Only position groups are supported.");

			this.kernelResult = kernelResult;
			// Prepare must be called before the lengths, shapes and fixed percentage are used.
			// Until then LocalGridShape and WGS84EllipsoidalShape are null, and
			// positionsFixedPercentage is not assigned.
			this.CountPositions = this.kernelResult.Positions.Count;

			this.WGS84EllipsoidalShape = new Lazy<ICurve>(this.CreateWGS84EllipsoidalShape);
			this.LocalGridShape = new Lazy<ICurve>(this.CreateLocalGridShape);
			this.positionsFixedPercentage = new FastLazy<double>(() => CalculatePositionsFixedPercentage(this.kernelResult));
		}

		private static double CalculatePositionsFixedPercentage(object kernelResult)
		{
			// A null result or a result with no positions yields NaN, so the view shows no value
			// instead of a division by zero.
			if(kernelResult is null || ((IGNSSKernelResult)kernelResult).Positions.Count == 0)
			{
				return double.NaN;
			}

			// This is a percentage from 0 to 100, not a fraction. For example, 3 fixed positions
			// out of 4 give 75. The empty case returns NaN above, so the division never has a zero
			// count.
			return 100.0 * ((IGNSSKernelResult)kernelResult).Positions.Count(p => p.PositionKind == PositionKind.PhaseFixed) / ((IGNSSKernelResult)kernelResult).Positions.Count;
		}

		#endregion

		#region Private Methods

		/// <summary>Creates a WGS 84 ellipsoidal representation of the Z-shape.</summary>
		/// <returns>The shape or <code>null</code> if it could not be created.</returns>
		private ICurve CreateWGS84EllipsoidalShape()
		{
			// Fewer than two positions cannot form a segment, so the shape stays null and the
			// lengths become NaN.
			if (this.kernelResult == null || this.kernelResult.Positions.Count <= 1)
				return null;

			LineSegmentStrip result = new LineSegmentStrip(DimensionKind.XYZ);
			result.Capacity = this.kernelResult.Positions.Count;
			// One Position instance is reused for every point. Each converted point is a copy made
			// with new Position, because the strip keeps the added positions.
			Position zShapePosition = new Position {CRS = CoordinateReferenceSystem.WGS84Cartesian};
			foreach (IGNSSPosition zShapePoint in this.kernelResult.Positions.WhereNotNull())
			{
				// This shape is built from the DX/DY/DZ components, while the local-grid shape
				// uses X/Y/Z.
				zShapePosition.X = zShapePoint.DX;
				zShapePosition.Y = zShapePoint.DY;
				zShapePosition.Z = zShapePoint.DZ;

				IPosition ellipsoidalPosition = new Position(zShapePosition);
				// If any point fails to convert, the whole shape is dropped rather than returned
				// with gaps.
				if (!ellipsoidalPosition.ConvertWGS84CartesianToEllipsoidal())
					return null;
				result.Add(ellipsoidalPosition);
			}

			return result;
		}

		/// <summary>
		/// Creates the Z-shape in the active coordinate system.
		/// </summary>
		/// <returns>The Z-shape or <code>null</code> if it could not be created.</returns>
		private ICurve CreateLocalGridShape()
		{
			if (this.kernelResult == null || this.kernelResult.Positions.Count <= 1)
				return null;

			LineSegmentStrip result = new LineSegmentStrip(DimensionKind.XYZ);
			result.Capacity = this.kernelResult.Positions.Count;
			Position zShapePosition = new Position {CRS = CoordinateReferenceSystem.WGS84Cartesian};
			foreach (IGNSSPosition zShapePoint in this.kernelResult.Positions.WhereNotNull())
			{
				zShapePosition.X = zShapePoint.X;
				zShapePosition.Y = zShapePoint.Y;
				zShapePosition.Z = zShapePoint.Z;

				// The target system comes from the transformation set provider. A null local-grid
				// result for any point makes the whole shape null.
				ICoordinateTransformationResult conversion = this.TransformationSetProvider.Convert(null, zShapePosition);
				IPosition localGridPosition = conversion.LocalGridPosition;
				if (localGridPosition == null)
					return null;
				result.Add(localGridPosition);
			}

			return result;
		}

		private double GetStandardDeviationLength()
		{
			// If the deviation cannot be calculated, the result is NaN rather than an exception.
			if (position.CalculateStandardDeviationLength(out double standardDeviation))
				return standardDeviation;

			return double.NaN;
		}

		/// <summary>
		/// Initializes the fields of this <see cref="ExtendedGNSSPosition"/> instance.
		/// </summary>
		/// <param name="position">The position that should be wrapped.</param>
		private void InitializeFields(IGNSSPosition position)
		{
			this.position = position;

			// All values are created lazily. Nothing from the wrapped entity is read until a
			// property is first accessed.
			sourcePoint = new FastLazy<ExtendedTechnicalPoint>(this.GetExtendedSourcePoint);
			targetPoint = new FastLazy<ExtendedTechnicalPoint>(GetExtendedTargetPoint);
			extendedPosition = new FastLazy<ExtendedPosition>(GetExtendedPosition);
			sourceSetup = new FastLazy<IGNSSInstrumentSetup>(() => this.position.SourceGNSSInstrumentSetup());
			targetSetup = new FastLazy<IGNSSInstrumentSetup>(() => this.position.TargetGNSSInstrumentSetup());
			wgs84EllipsoidalDeltas = new FastLazy<(double, double, double)>(GetWGS84EllipsoidalDeltas);
			slopeDistance = new FastLazy<double>(() => position.CalculateLength());
			standardDeviationSlopeDistance = new FastLazy<double>(GetStandardDeviationLength);
		}

		private ExtendedTechnicalPoint GetExtendedTargetPoint()
		{
			return targetSetup.Value == null ? null : new ExtendedTechnicalPoint(targetSetup.Value.TechnicalPoint, OrdinateProvider, TransformationSetProvider);
		}

		private ExtendedTechnicalPoint GetExtendedSourcePoint()
		{
			// A position may have no source setup; in that case the source point is null.
			return sourceSetup.Value == null ? null : new ExtendedTechnicalPoint(sourceSetup.Value.TechnicalPoint, OrdinateProvider, this.TransformationSetProvider);
		}

		private ExtendedPosition GetExtendedPosition()
		{
			return new ExtendedPosition(position.CreatePosition(), position.DataSource(), OrdinateProvider, TransformationSetProvider);
		}

		private (double, double, double) GetWGS84EllipsoidalDeltas()
		{
			// Latitude and longitude use signed angular differences from the source point to the
			// computed position. Height is a plain subtraction in the same direction: computed
			// position minus source point.
			if (ExtendedSourcePoint == null)
				return (double.NaN, double.NaN, double.NaN);
			return (
				Angle.RelativeDifferenceWithSign(ExtendedSourcePoint.Position.WGS84Latitude, this.ExtendedPosition.WGS84Latitude),
				Angle.RelativeDifferenceWithSign(ExtendedSourcePoint.Position.WGS84Longitude, this.ExtendedPosition.WGS84Longitude),
				this.ExtendedPosition.WGS84EllipsoidalHeight - ExtendedSourcePoint.Position.WGS84EllipsoidalHeight);
		}

		#endregion
	}
}
