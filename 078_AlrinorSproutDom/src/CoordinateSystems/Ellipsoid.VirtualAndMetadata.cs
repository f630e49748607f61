using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{

	#region Vanilla objects

	/// <summary>
	/// Represents a plain ellipsoid defined by its name, semi-major axis
	/// and flattening.
	/// </summary>
	[Serializable]
	[MetadataType(typeof(EllipsoidMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class VirtualEllipsoid : DomainObject, IEllipsoid, IMetadataProvider, IEquatable<IEllipsoid>, IEquatable<VirtualEllipsoid>
	{
		#region ObjectModel equality implementation

		private static EqualsBuilder<VirtualEllipsoid> EqualsBuilder =
			new EqualsBuilder<VirtualEllipsoid>()
			.Include(x => x.Name)
			.IncludeWithPrecision(x => x.SemiMajorAxis, 8)
			.IncludeWithPrecision(x => x.Flattening, 12)
			.Compile();
			// Attention: Only the "defining components" are included...

		#endregion

		#region ObjectModel hash code implementation

        private static HashCodeBuilder<VirtualEllipsoid> HashCodeBuilder =
			new HashCodeBuilder<VirtualEllipsoid>()
			.Include(x => x.Name)
			.IncludeWithPrecision(x => x.SemiMajorAxis, 8)
			.IncludeWithPrecision(x => x.Flattening, 12)
			.Compile();
			// Attention: Only the "defining components" are included...

		#endregion

		#region Fields

		#region IEllipsoid defining fields (needed for .equals() and .GetHashCode())

		[DataMember(Name = "n")]
		private string name = default(string);

		[DataMember(Name = "m")]
		private double semiMajorAxis = default(double);

		[DataMember(Name = "f")]
		private double flattening = default(double);

		#endregion

		#endregion

		#region Constructors

		public VirtualEllipsoid()
			: base()
		{ // Left blank on purpose...
		}

		public VirtualEllipsoid(VirtualEllipsoid other)
			: base()
		{
			CloneFrom(other);
		}

		#endregion

		#region Public properties

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
				NotEmptyConstraint.ThrowIfNotSatisfied(value);

				this.name = value;
			}
		}

		public double SemiMajorAxis
		{
			get
			{
				return this.semiMajorAxis;
			}
			set
			{
				this.ThrowIfReadOnly();

				this.semiMajorAxis = value;
			}
		}

        public double Flattening
		{
			get
			{
				return this.flattening;
			}
			set
			{
				this.ThrowIfReadOnly();

				this.flattening = value;
			}
		}

		#endregion

		#region Public / internal methods

		#region IEquatable<Self>

		public override Boolean Equals(Object obj)
		{
			return this.Equals(obj as VirtualEllipsoid);
		}

		public Boolean Equals(VirtualEllipsoid other)
		{
			if (other != null)
			{
				if (other.GetType() == this.GetType())
				{
					return EqualsBuilder.AreEqual(this, other);
				}
			}

			return false;
		}

        public Boolean Equals(IEllipsoid other)
        {
            return EllipsoidMetadata.AreEqual(this, other);
        }

		#endregion

		public override Int32 GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		#region Strictly read-only objects

		public VirtualEllipsoid AsReadOnly()
		{
			this.MakeReadOnly();

			return this;
		}

		#endregion

		#region Constant objects

		public VirtualEllipsoid AsConstant()
		{
			this.MakeConstant();

			return this;
		}

		#endregion

		#region Self containing cloning

		public VirtualEllipsoid CreateWritableClone()
		{
			return new VirtualEllipsoid(this);
		}

		#endregion
        #endregion
    }

	#endregion

	#region Meta objects

	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class EllipsoidMetadata : MetadataObject
	{
		private static Lazy<IDictionary<String, IPropertyMetadata>> properties =
			new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);

		private static EqualsBuilder<IEllipsoid> EqualsBuilder =
		    new EqualsBuilder<IEllipsoid>()
			.Include(x => x.Name)
			.IncludeWithPrecision(x => x.SemiMajorAxis, 8)
			.IncludeWithPrecision(x => x.Flattening, 12)
			.Compile();
			// Attention: Only the "defining components" are included...

        public override IDictionary<String, IPropertyMetadata> Properties { get { return properties.Value; } } 

		public override Type DomType { get { return typeof(Ellipsoid); } }
		public override Type InterfaceType { get { return typeof(IEllipsoid); } }
		public override Type BareType { get { return typeof(VirtualEllipsoid); } }

		public static Boolean AreEqual(IEllipsoid a, IEllipsoid b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override Boolean AreInterfaceEqual(Object a, Object b)
		{
			return EllipsoidMetadata.AreEqual(a as IEllipsoid, b as IEllipsoid);
		}

		private static Dictionary<String, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<String, IPropertyMetadata>();

			properties.Add("Name", new PropertyMetadata<IEllipsoid, String>(
				"Name",
				(MeasureBase)null,
				new CheckedConstraints<String>(
					new NotNullConstraint(),
					new NotEmptyConstraint()
				),
				EnforcedConstraints<String>.Empty,
				false
			));

			properties.Add("SemiMajorAxis", new PropertyMetadata<IEllipsoid, Double>(
				"SemiMajorAxis",
				new Distance(),
				CheckedConstraints<Double>.Empty,
				EnforcedConstraints<Double>.Empty,
				false
			));

			properties.Add("Flattening", new PropertyMetadata<IEllipsoid, Double>(
				"Flattening",
				(MeasureBase)null,
				CheckedConstraints<Double>.Empty,
				EnforcedConstraints<Double>.Empty,
				false
			));
            return properties;
		}
	}

	#endregion
}
