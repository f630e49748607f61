namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
	using Dom;
	using Geometry;
	using Math;
	using Media;
	using Model;
	using System;
	using System.CodeDom.Compiler;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using Utility;

	/// <summary>
	/// Represents the 3 dimensional space similarity coordinate transformation using Helmert 7 parameter transformation.
	/// </summary>
	/// <remarks>
	/// A 3 dimensional Helmert is a similarity transformation,
	/// i.e., preserves the shape of lines and parallelity between lines.
	/// It is also known as a Euclidean or rigid transformation
	/// because rotation, translation and scale transformations preserve angles between intersection lines.
	/// </remarks>
	[Serializable]
	[MetadataType(typeof(Helmert3DMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class Helmert3D : TransformationParam, IHelmert3D
	{
		/// <summary>
		/// Static equality builder.
		/// </summary>
		private static EqualsBuilder<Helmert3D> EqualsBuilder = new EqualsBuilder<Helmert3D>()
			.Include(p => p.ModelKind)
			.Include(p => p.HeightKind)
			.Include(p => p.RotationOrigin)
			.Include(p => p.Rotation)
			.Include(p => p.Shift)
			.IncludeWithPrecision(p => p.Scale, 12)
			.Include(p => p.StandardDeviationRotationOrigin)
			.Include(p => p.StandardDeviationRotation)
			.Include(p => p.StandardDeviationShift)
			.Include(p => p.StandardDeviationScale)
			.Compile();

		/// <summary>
		/// Static hash code builder.
		/// </summary>
		private static HashCodeBuilder<Helmert3D> HashCodeBuilder = new HashCodeBuilder<Helmert3D>()
			.Include(p => p.ModelKind)
			.Include(p => p.HeightKind)
			.Include(p => p.RotationOrigin)
			.Include(p => p.Rotation)
			.Include(p => p.Shift)
			.IncludeWithPrecision(p => p.Scale, 12)
			.Include(p => p.StandardDeviationRotationOrigin)
			.Include(p => p.StandardDeviationRotation)
			.Include(p => p.StandardDeviationShift)
			.Include(p => p.StandardDeviationScale)
			.Compile();

		/// <summary>
		/// Initializes a new instance of the <see cref="Helmert3D"/> class.
		/// </summary>
		public Helmert3D()
		{
			this.modelKind = TransformationModelKind.Molodensky;
			this.scale = 1;
			this.standardDeviationRotationOrigin = Vector3D.NaN;
			this.standardDeviationRotation = Vector3D.NaN;
			this.standardDeviationShift = Vector3D.NaN;
			this.standardDeviationScale = double.NaN;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Helmert3D"/> class.
		/// </summary>
		/// <param name="other">The other.</param>
		public Helmert3D(Helmert3D other)
		{
			this.modelKind = TransformationModelKind.Molodensky;
			this.scale = 1;
			this.standardDeviationRotationOrigin = Vector3D.NaN;
			this.standardDeviationRotation = Vector3D.NaN;
			this.standardDeviationShift = Vector3D.NaN;
			this.standardDeviationScale = double.NaN;
			if (other != null)
			{
				this.CloneFrom(other);
			}
		}

		#region Properties

		/// <summary>
		/// Gets/sets the transformation model kind (Bursa-Wolfe or Molodensky), if required.
		/// </summary>
		public TransformationModelKind ModelKind
		{
			get { return this.modelKind; }
			set
			{
				ThrowIfReadOnly();
				this.modelKind = value;
			}
		}

		/// <summary>
		/// Gets/sets the height kind (Orthometric or Ellipsoidal), if required.
		/// </summary>
		public HeightKind HeightKind
		{
			get { return this.heightKind; }
			set
			{
				ThrowIfReadOnly();
				this.heightKind = value;
			}
		}

		/// <summary>
		/// Gets/sets the X-, Y- and Z-part of the origin.
		/// </summary>
		public Vector3D RotationOrigin
		{
			get { return this.rotationOrigin; }
			set
			{
				ThrowIfReadOnly();
				this.rotationOrigin = value;
			}
		}

		/// <summary>
		/// Gets/sets X-, Y- and Z-part of rotation.
		/// </summary>
		public Vector3D Rotation
		{
			get { return this.rotation; }
			set
			{
				ThrowIfReadOnly();
				this.rotation = value;
			}
		}

		/// <summary>
		/// Gets/sets the X- Y and Z-part of the shift.
		/// </summary>
		public Vector3D Shift
		{
			get { return this.shift; }
			set
			{
				ThrowIfReadOnly();
				this.shift = value;
			}
		}

		/// <summary>
		/// Gets/sets the scale.
		/// </summary>
		public double Scale
		{
			get { return this.scale; }
			set
			{
				ThrowIfReadOnly();
				this.scale = value;
			}
		}

		/// <summary>
		/// Gets/sets the standard deviation of X-, Y- and Z-part of the origin.
		/// </summary>
		public Vector3D StandardDeviationRotationOrigin
		{
			get { return this.standardDeviationRotationOrigin; }
			set
			{
				ThrowIfReadOnly();
				this.standardDeviationRotationOrigin = value;
			}
		}

		/// <summary>
		/// Gets/sets the standard deviation of X-, Y- and Z-part of rotation.
		/// </summary>
		public Vector3D StandardDeviationRotation
		{
			get { return this.standardDeviationRotation; }
			set
			{
				ThrowIfReadOnly();
				this.standardDeviationRotation = value;
			}
		}

		/// <summary>
		/// Gets/sets the standard deviation of X-, Y- and Z-part of the shift.
		/// </summary>
		public Vector3D StandardDeviationShift
		{
			get { return this.standardDeviationShift; }
			set
			{
				ThrowIfReadOnly();
				this.standardDeviationShift = value;
			}
		}

		/// <summary>
		/// Gets/sets the standard deviation of the scale.
		/// </summary>
		public double StandardDeviationScale
		{
			get { return this.standardDeviationScale; }
			set
			{
				ThrowIfReadOnly();
				this.standardDeviationScale = value;
			}
		}

		#endregion Properties

		#region IEquatable<Helmert3D> Members

		/// <inheritdoc />
		public bool Equals(Helmert3D other)
		{
			return (base.Equals(other) && EqualsBuilder.AreEqual(this, other));
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return ((IEquatable<Helmert3D>)this).Equals(obj as Helmert3D);
		}

		/// <inheritdoc />
		/// <remarks>Gets the hash code comprising the base class hash code and all value type properties.</remarks>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		#endregion IEquatable<Helmert3D> Members

		#region IHelmert3D Members

		/// <inheritdoc />
		public bool Equals(IHelmert3D other)
		{
			return Helmert3DMetadata.AreEqual(this, other);
		}

		#endregion IHelmert3D Members

		#region IReadOnly Members

		/// <inheritdoc/>
		public new Helmert3D AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <inheritdoc/>
		public Helmert3D AsConstant()
		{
			MakeConstant();
			return this;
		}

		/// <inheritdoc/>
		public Helmert3D CreateWritableClone()
		{
			return new Helmert3D(this);
		}

		#endregion IReadOnly Members
	}

	/// <content>
	/// Contains generated members.
	/// </content>
	partial class Helmert3D
	{
		/// <summary>
		/// Backing store for the Model Kind property.
		/// </summary>
		[DataMember(Name = "mk")]
		private TransformationModelKind modelKind;

		/// <summary>
		/// Backing store for the Height Kind property.
		/// </summary>
		[DataMember(Name = "hk")]
		private HeightKind heightKind;

		/// <summary>
		/// Backing store for the Rotation Origin property.
		/// </summary>
		[DataMember(Name = "o")]
		private Vector3D rotationOrigin;

		/// <summary>
		/// Backing store for the Rotation property.
		/// </summary>
		[DataMember(Name = "r")]
		private Vector3D rotation;

		/// <summary>
		/// Backing store for the Shift property.
		/// </summary>
		[DataMember(Name = "t")]
		private Vector3D shift;

		/// <summary>
		/// Backing store for the Scale property.
		/// </summary>
		[DataMember(Name = "s")]
		private double scale;

		/// <summary>
		/// Backing store for the Standard Deviation Rotation Origin property.
		/// </summary>
		[DataMember(Name = "sdo")]
		private Vector3D standardDeviationRotationOrigin;

		/// <summary>
		/// Backing store for the Standard Deviation Rotation property.
		/// </summary>
		[DataMember(Name = "sdr")]
		private Vector3D standardDeviationRotation;

		/// <summary>
		/// Backing store for the Standard Deviation Shift property.
		/// </summary>
		[DataMember(Name = "sdt")]
		private Vector3D standardDeviationShift;

		/// <summary>
		/// Backing store for the Standard Deviation Scale property.
		/// </summary>
		[DataMember(Name = "sds")]
		private double standardDeviationScale;
	}
}
