using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Features
{
	[MetadataType(typeof(BoundaryMetadata))]
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class Boundary : DomainObject, IBoundary, IMetadataProvider, IEquatable<IBoundary>, IEquatable<Boundary>
	{
		private static EqualsBuilder<Boundary> EqualsBuilder;

		private static HashCodeBuilder<Boundary> HashCodeBuilder;

		[DataMember(Name = "F")]
		private IFeature feature;

		[DataMember(Name = "bk")]
		private BoundaryKind boundaryKind;

		[DataMember(Name = "tk")]
		private BoundaryTrimKind trimKind;

		public IFeature Feature
		{
			get
			{
				return feature;
			}
			set
			{
				ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
				feature = value;
			}
		}

		public BoundaryKind BoundaryKind
		{
			get
			{
				return boundaryKind;
			}
			set
			{
				ThrowIfReadOnly();
				boundaryKind = value;
			}
		}

		public BoundaryTrimKind TrimKind
		{
			get
			{
				return trimKind;
			}
			set
			{
				ThrowIfReadOnly();
				trimKind = value;
			}
		}

		public Boundary()
		{
		}

		public Boundary(Boundary other)
		{
			CloneFrom(other);
		}

		public Boundary(IFeature feature)
		{
			if (feature == null)
			{
				throw new ArgumentNullException("feature");
			}
			Feature = feature;
		}

		public Boundary(IFeature feature, BoundaryKind boundaryKind)
		{
			if (feature == null)
			{
				throw new ArgumentNullException("feature");
			}
			Feature = feature;
			BoundaryKind = boundaryKind;
		}

		public Boundary(IShape shape)
		{
			if (shape == null)
			{
				throw new ArgumentNullException("shape");
			}
			IFeature feature = new Feature
			{
				Shape = shape
			};
			Feature = feature;
		}

		public Boundary(IShape shape, BoundaryKind boundaryKind)
		{
			if (shape == null)
			{
				throw new ArgumentNullException("shape");
			}
			IFeature feature = new Feature
			{
				Shape = shape
			};
			Feature = feature;
			BoundaryKind = boundaryKind;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Boundary);
		}

		public bool Equals(Boundary other)
		{
			if (other != null)
			{
				Type type = other.GetType();
				Type type2 = GetType();
				if (type != type2)
				{
					return false;
				}
				return EqualsBuilder.AreEqual(this, other);
			}
			return false;
		}

		public bool Equals(IBoundary other)
		{
			return BoundaryMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		public Boundary AsReadOnly()
		{
			if (IsReadOnly)
			{
				return this;
			}
			MakeReadOnly();
			return this;
		}

		public Boundary AsConstant()
		{
			if (IsConstant)
			{
				return this;
			}
			MakeConstant();
			return this;
		}

		public Boundary CreateWritableClone()
		{
			return new Boundary(this);
		}

		static Boundary()
		{
			EqualsBuilder = new EqualsBuilder<Boundary>().Include((Expression<Func<Boundary, BoundaryKind>>)((Boundary s) => s.BoundaryKind)).Include((Expression<Func<Boundary, BoundaryTrimKind>>)((Boundary s) => s.TrimKind)).Compile();
			HashCodeBuilder = new HashCodeBuilder<Boundary>().Include((Expression<Func<Boundary, BoundaryKind>>)((Boundary s) => s.BoundaryKind)).Include((Expression<Func<Boundary, BoundaryTrimKind>>)((Boundary s) => s.TrimKind)).Compile();
		}
	}
}
