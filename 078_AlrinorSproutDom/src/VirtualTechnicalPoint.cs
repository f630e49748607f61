using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Model.Constraints;

using Alrinor.Sprout.Geometry.Contracts;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Averaging;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	[MetadataType(typeof(TechnicalPointMetadata))]
	[DebuggerDisplay("{AbstractPoint.PointId} {PointRole}")]
	public sealed class VirtualTechnicalPoint : VirtualGroupable, ITechnicalPoint, IEquatable<ITechnicalPoint>, IEquatable<VirtualTechnicalPoint>
	{
		#region constructors

		public VirtualTechnicalPoint()
		{
		}

		public VirtualTechnicalPoint(ITechnicalPoint technicalPoint)
			: base(technicalPoint)
		{
			if (technicalPoint == null)
			{
				throw new ArgumentNullException("technicalPoint");
			}


			this.AbstractPoint = technicalPoint.AbstractPoint;
			this.PointRole = technicalPoint.PointRole;
			this.Position = new Position(technicalPoint.Position);
			DateTime = technicalPoint.DateTime;
			PointFlags = technicalPoint.PointFlags;
			AveragingUsage = technicalPoint.AveragingUsage;
			AdjustedResult = technicalPoint.AdjustedResult;
			Info = technicalPoint.Info;
			GNSSProcessingResult = technicalPoint.GNSSProcessingResult;
			GNSSPppMeasurementInfo = technicalPoint.GNSSPppMeasurementInfo;
		}

		public VirtualTechnicalPoint(ITechnicalPoint technicalPoint, IPosition position)
			: base(technicalPoint)
		{
			if (technicalPoint == null)
			{
				throw new ArgumentNullException("technicalPoint");
			}

			if (position == null)
			{
				throw new ArgumentNullException("position");
			}

			this.AbstractPoint = technicalPoint.AbstractPoint;
			this.PointRole = technicalPoint.PointRole;
			this.Position = position;
			PointFlags = technicalPoint.PointFlags;
			DateTime = technicalPoint.DateTime;
			AveragingUsage = technicalPoint.AveragingUsage;
			AdjustedResult = (IAdjustedPointResult)technicalPoint.AdjustedResult;
		}

		#endregion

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

		#region parameters for ITechnicalPoint

		[DataMember(Name = "AP")]
		private IAbstractPoint abstractPoint;

		public IAbstractPoint AbstractPoint
		{
			get
			{
				return this.abstractPoint;
			}
			set
			{
				this.ThrowIfReadOnly();

				this.abstractPoint = value;
			}
		}

		[DataMember(Name = "pr")]
		private PointRole pointRole;

		public PointRole PointRole
		{
			get
			{
				return this.pointRole;
			}
			set
			{
				this.ThrowIfReadOnly();

				this.pointRole = value;
			}
		}

		[DataMember(Name = "f")]
		private TechnicalPointFlags pointFlags;

		public TechnicalPointFlags PointFlags
		{
			get
			{
				return this.pointFlags;
			}
			set
			{
				this.ThrowIfReadOnly();

				this.pointFlags = value;
			}
		}

		[DataMember(Name = "dt")]
		private DateTime dateTime;

		public DateTime DateTime
		{
			get
			{
				return this.dateTime;
			}
			set
			{
				this.ThrowIfReadOnly();

				this.dateTime = value;
			}
		}

		#endregion
		#region parameters for IPositional

		[DataMember(Name = "P")]
		private IPosition position = new Position();

		public IPosition Position
		{
			get
			{
				return this.position;
			}
			set
			{
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
				this.position = value;
			}
		}

		[DataMember(Name = "AVGU")]
		private AveragingUsage averagingUsage;

		public AveragingUsage AveragingUsage
		{
			get
			{
				return averagingUsage;
			}
			set
			{
				base.ThrowIfReadOnly();
				averagingUsage = value;
			}
		}

		[DataMember(Name = "I")]
		private IPointInfo info;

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

		[DataMember(Name = "AR")]
		private IAdjustedPointResult adjustedResult;

		public IAdjustedPointResult AdjustedResult
		{
			get
			{
				return this.adjustedResult;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.adjustedResult = value;
			}
		}

		[DataMember(Name = "GPR")]
		private IGNSSProcessingPointResult gNSSProcessingResult;

		public IGNSSProcessingPointResult GNSSProcessingResult
		{
			get
			{
				return gNSSProcessingResult;
			}
			set
			{
				ThrowIfReadOnly();
				gNSSProcessingResult = value;
			}
		}

		[DataMember(Name = "GMI")]
		private IGNSSPppMeasurementInfo gNSSPppMeasurementInfo;

		public IGNSSPppMeasurementInfo GNSSPppMeasurementInfo
		{
			get
			{
				return this.gNSSPppMeasurementInfo;
			}
			set
			{
				ThrowIfReadOnly();
				this.gNSSPppMeasurementInfo = value;
			}
		}
		#endregion
		#region Equality

		public override bool Equals(object obj)
		{
			return this.Equals(obj as VirtualTechnicalPoint);
		}

		public bool Equals(VirtualTechnicalPoint other)
		{
			return base.Equals(other) && VirtualTechnicalPoint.EqualsBuilder.AreEqual(this, other);
		}

		public bool Equals(ITechnicalPoint other)
		{
			return TechnicalPointMetadata.AreEqual(this, other);
		}

		private static EqualsBuilder<VirtualTechnicalPoint> EqualsBuilder;

		public override int GetHashCode()
		{
			return VirtualTechnicalPoint.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		private static HashCodeBuilder<VirtualTechnicalPoint> HashCodeBuilder;

		#endregion
		#region Object Mutability

		public VirtualTechnicalPoint AsReadOnly()
		{
			((DomainObject)this).MakeReadOnly();
			return this;
		}

		public VirtualTechnicalPoint AsConstant()
		{
			((DomainObject)this).MakeConstant();
			return this;
		}

		public VirtualTechnicalPoint CreateWritableClone()
		{
			return new VirtualTechnicalPoint(this);
		}

		#endregion

		#region IEquatable<IPoint2> Members

		public bool Equals(IPoint2 other)
		{
			return position.Equals(other);
		}

		#endregion

		#region IPoint2 Members

		public double GetX()
		{
			return position.GetX();
		}

		public double GetY()
		{
			return position.GetY();
		}

		#endregion

		#region IEquatable<Point3> Members

		public bool Equals(IPoint3 other)
		{
			return position.Equals(other);
		}

		#endregion

		#region  IPoint3 Members

		public double GetZ()
		{
			return position.GetZ();
		}

		IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
		{
			return new VirtualTechnicalPoint(this) { position = new Position(position, x, y, z, dimension) };
		}

		#endregion

		#region IShape Members

		void IShape.ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			position.ExtendBoundingBox(ref existingBoundingBox);
		}

		AxisAlignedBox IShape.GetBoundingBox()
		{
			return position.GetBoundingBox();
		}

		IEnumerable<IPoint3> IShape.GetConstructionVertices()
		{
			yield return this;
		}

		DimensionKind IShape.GetDimension()
		{
			return position.GetDimension();
		}

		bool IShape.ReConstruct()
		{
			return false;
		}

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

		void IShape.Transform(ref Matrix4D transform)
		{
			position.Transform(ref transform);
		}

		void IShape.Transform(ref Matrix4D transform, TransformationContext context)
		{
			position.Transform(ref transform, context);
		}

		bool IShape.Transform(IShapeTransform shapeTransform)
		{
			return shapeTransform.Transform(this, this);
		}

		bool IShape.Transform(IShapeTransform shapeTransform, TransformationContext context)
		{
			if (context == null)
			{
				return shapeTransform.Transform(this, this);
			}

			if (context.Add(this))
			{
				return shapeTransform.Transform(this, this);
			}

			return true;
		}

		#endregion

		#region IIntersectable Members

		double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
		{
			return position.Intersects(ref ray, tolerance, out distanceToRay);
		}

		#endregion
	}
}
