namespace Alrinor.Sprout.Dom.Features
{
	using System;
	using System.CodeDom.Compiler;

	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Geometry.Contracts;
    using System.Runtime.Serialization;

	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(BreaklineMetadata))]
	public sealed class Breakline : DomainObject, IBreakline, IMetadataProvider, IEquatable<IBreakline>, IEquatable<Breakline>
	{
		private static EqualsBuilder<Breakline> EqualsBuilder;

		private static HashCodeBuilder<Breakline> HashCodeBuilder;

		[DataMember(Name="F")]
		private IFeature feature;

		/// <summary>
		/// Initializes a new instance of the <see cref="Breakline"/> class.
		/// </summary>
		public Breakline()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Breakline"/> class.
		/// </summary>
		/// <param name="other">The other instance.</param>
		public Breakline(Breakline other)
		{
			CloneFrom(other);
		}

        /// <summary>
        /// Gets or sets the Feature.
        /// </summary>
        public IFeature Feature
        {
            get { return feature; }
            set
            {
                ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
                feature = value;
            }
        }

        /// <summary>
		/// Determines where this instance is equal to another instance, using public properties.
		/// </summary>
		/// <param name="other">The other instance to compare to.</param>
		/// <returns>
		///   <c>true</c> if instances are equal; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(Breakline other)
		{
			if (other == null || other.GetType() != this.GetType())
				return false;

			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines where this instance is equal to another instance, using public properties.
		/// </summary>
		/// <param name="obj">The other instance to compare to.</param>
		/// <returns>
		///   <c>true</c> if instances are equal; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as Breakline);
		}

		/// <summary>
		/// Determines where this instance is equal to another instance, using public properties.
		/// </summary>
		/// <param name="other">The other instance to compare to.</param>
		/// <returns>
		///   <c>true</c> if instances are equal; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(IBreakline other)
		{
			return BreaklineMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Computes the hash code of this instance.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		/// <summary>
		/// Makes this instance read-only.
		/// </summary>
		/// <returns>Returns itself.</returns>
		public Breakline AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		/// <summary>
		/// Makes this instance constant.
		/// </summary>
		/// <returns>Returns itself.</returns>
		public Breakline AsConstant()
		{
			MakeConstant();

			return this;
		}

		/// <summary>
		/// Creates a writable clone of this instance.
		/// </summary>
		/// <returns>A writable instance.</returns>
		public Breakline CreateWritableClone()
		{
			return new Breakline(this);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Breakline"/> class.
		/// </summary>
		/// <param name="feature">The feature.</param>
		public Breakline(IFeature feature)
		{
			if (feature == null)
				throw new ArgumentNullException("feature");
			this.Feature = (IFeature)feature;
		}
		
		/// <summary>
		/// Constructor for a breakline using the given representing
		/// curve.
		/// </summary>
		/// <param name="curve">The curve representing the breakline</param>
		public Breakline(ICurve curve)
		{
			if (curve == null)
				throw new ArgumentNullException("curve");
			var f = new Feature();
			f.Shape = (IShape) curve;
			this.Feature = (IFeature) f;
		}

		/// <summary>
		/// Initializes the <see cref="Breakline"/> class.
		/// </summary>
		static Breakline()
		{
			EqualsBuilder = new EqualsBuilder<Breakline>().Compile();
			HashCodeBuilder = new HashCodeBuilder<Breakline>().Compile();
		}
	}
}
