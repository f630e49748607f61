using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom
{
	[Serializable]
	[DebuggerDisplay("{AbstractPoint.PointId} {PointRole}")]
	[MetadataType(typeof(TechnicalPointMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class TechnicalPoint : Groupable, ITechnicalPoint, IContainsShape, IEquatable<TechnicalPoint>
	{
		#region Fields

		private static readonly EqualsBuilder<TechnicalPoint> EqualsBuilder;
		private static readonly HashCodeBuilder<TechnicalPoint> HashCodeBuilder;


		[DataMember(Name = "AP")]
		private IAbstractPoint abstractPoint;


		[DataMember(Name = "pr")]
		private PointRole pointRole;


		[DataMember(Name = "f")]
		private TechnicalPointFlags pointFlags;


		[DataMember(Name = "dt")]
		private DateTime dateTime;


		[DataMember(Name = "P")]
		private IPosition position;


		[DataMember(Name = "AVGU")]
		private AveragingUsage averagingUsage;


		[DataMember(Name = "I")]
		private IPointInfo info;


		[DataMember(Name = "AR")]
		private IAdjustedPointResult adjustedResult;


		[DataMember(Name = "GPR")]
		private IGNSSProcessingPointResult gNSSProcessingResult;


		[DataMember(Name = "GMI")]
		private IGNSSPppMeasurementInfo gNSSPppMeasurementInfo;

		#endregion


		#region Constructors

		public TechnicalPoint(ITechnicalPoint technicalPoint) : base(technicalPoint)
		{
			if (technicalPoint == null)
			{
				throw new ArgumentNullException("technicalPoint");
			}
			AbstractPoint = technicalPoint.AbstractPoint;
			PointRole = technicalPoint.PointRole;
			PointFlags = technicalPoint.PointFlags;
			DateTime = technicalPoint.DateTime;

			// Deep-copy position
			Position = new Position(technicalPoint.Position);
			AveragingUsage = technicalPoint.AveragingUsage;

			AdjustedResult = technicalPoint.AdjustedResult;
		}

		#endregion

		#region Implementation of IContainsShape

		IShape IContainsShape.Shape
		{
			get { return this; }
		}

		#endregion

		#region Implementation of IPoint2

		public double this[int index]
		{
			get
			{
				switch (index)
				{
					case 0:
						return GetX();
					case 1:
						return GetY();
					case 2:
						return GetZ();
				}
				throw new IndexOutOfRangeException();
			}
		}

		#endregion

		#region Implementation of IEquatable<IPoint2>

		public bool Equals(IPoint2 other)
		{
			return position.Equals(other);
		}
		#endregion

		#region Implementation of IEquatable<IPoint3>

		public bool Equals(IPoint3 other)
		{
			return position.Equals(other);
		}
		#endregion

		#region Implementation of IPoint2

		public double GetX()
		{
			return position.GetX();
		}

		#endregion

		#region Implementation of IPoint2

		public double GetY()
		{
			return position.GetY();
		}

		#endregion

		#region Implementation of IPoint3

		public double GetZ()
		{
			return position.GetZ();
		}

		#endregion

		#region Implementation of IPoint3

		IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
		{
			return new TechnicalPoint(this) { position = new Position(position, x, y, z, dimension) };
		}

		#endregion

		#region Implementation of IShape

		void IShape.ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			position.ExtendBoundingBox(ref existingBoundingBox);
		}

		#endregion

		#region Implementation of IShape

		AxisAlignedBox IShape.GetBoundingBox()
		{
			return position.GetBoundingBox();
		}

		#endregion

		#region Implementation of IShape

		IEnumerable<IPoint3> IShape.GetConstructionVertices()
		{
			yield return this;
		}

		#endregion

		#region Implementation of IShape

		DimensionKind IShape.GetDimension()
		{
			return position.GetDimension();
		}

		#endregion

		#region Implementation of IIntersectable

		double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
		{
			return position.Intersects(ref ray, tolerance, out distanceToRay);
		}

		#endregion

		#region Implementation of IShape

		bool IShape.ReConstruct()
		{
			return false;
		}

		#endregion

		#region Implementation of IShape

		IShape IShape.RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
		{
			if (point == null)
			{
				return this;
			}
			if (equalityComparer == null)
			{
				throw new ArgumentNullException("equalityComparer");
			}
			if (equalityComparer.Equals(point, this))
			{
				return null;
			}
			return this;
		}

		#endregion

		#region Implementation of IShape

		void IShape.Transform(ref Matrix4D transform)
		{
			position.Transform(ref transform);
		}

		#endregion

		#region Implementation of IShape

		void IShape.Transform(ref Matrix4D transform, TransformationContext context)
		{
			position.Transform(ref transform, context);
		}

		#endregion

		#region Implementation of IShape

		bool IShape.Transform(IShapeTransform shapeTransform)
		{
			return shapeTransform.Transform(this, this);
		}

		#endregion

		#region Implementation of IShape

		bool IShape.Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			if (context != null && !context.Add(this))
			{
				return true;
			}
			return shapeTransform.Transform(this, this);
		}

		#endregion

		#region Constructors

		public TechnicalPoint()
		{
			position = new Position();
		}

		public TechnicalPoint(TechnicalPoint other)
		{
			position = new Position();
			this.CloneFrom(other);
		}

		#endregion

		#region ITechnicalPoint Members

		public IAbstractPoint AbstractPoint
		{
			get
			{
				return abstractPoint;
			}
			set
			{
				ThrowIfReadOnly();
				abstractPoint = value;
			}
		}

		public PointRole PointRole
		{
			get
			{
				return pointRole;
			}
			set
			{
				this.ThrowIfReadOnly();
				pointRole = value;
			}
		}

		public TechnicalPointFlags PointFlags
		{
			get
			{
				return pointFlags;
			}
			set
			{
				this.ThrowIfReadOnly();
				pointFlags = value;
			}
		}

		public DateTime DateTime
		{
			get
			{
				return dateTime;
			}
			set
			{
				this.ThrowIfReadOnly();
				dateTime = value;
			}
		}

		public IPosition Position
		{
			get
			{
				return position;
			}
			set
			{
				ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
				position = value;
			}
		}

		public AveragingUsage AveragingUsage
		{
			get
			{
				return averagingUsage;
			}
			set
			{
				this.ThrowIfReadOnly();
				averagingUsage = value;
			}
		}

		public IPointInfo Info
		{
			get
			{
				return info;
			}
			set
			{
				ThrowIfReadOnly();
				info = value;
			}
		}

		public IAdjustedPointResult AdjustedResult
		{
			get
			{
				return adjustedResult;
			}
			set
			{
				this.ThrowIfReadOnly();
				adjustedResult = value;
			}
		}

		public IGNSSProcessingPointResult GNSSProcessingResult
		{
			get
			{
				return gNSSProcessingResult;
			}
			set
			{
				this.ThrowIfReadOnly();
				gNSSProcessingResult = value;
			}
		}

		public IGNSSPppMeasurementInfo GNSSPppMeasurementInfo
		{
			get
			{
				return gNSSPppMeasurementInfo;
			}
			set
			{
				this.ThrowIfReadOnly();
				gNSSPppMeasurementInfo = value;
			}
		}

		public bool Equals(TechnicalPoint other)
		{
			return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as TechnicalPoint);
		}

		public bool Equals(ITechnicalPoint other)
		{
			return TechnicalPointMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public TechnicalPoint AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		public TechnicalPoint AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public TechnicalPoint CreateWritableClone()
		{
			return new TechnicalPoint(this);
		}

		#endregion

		#region Class initializer

		static TechnicalPoint()
		{
			EqualsBuilder = new EqualsBuilder<TechnicalPoint>()
				.Include(t => t.PointRole)
				.Include(t => t.DateTime)
				.Include(t => t.Position)
				.Include(t => t.AveragingUsage)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<TechnicalPoint>()
				.Include(t => t.PointRole)
				.Include(t => t.DateTime)
				.Include(t => t.Position)
				.Include(t => t.AveragingUsage)
				.Compile();
		}

		#endregion
	}
}
