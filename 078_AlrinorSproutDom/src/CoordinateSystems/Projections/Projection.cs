using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;


using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Dom.CoordinateSystems.Projections;


namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	/// <summary>
	/// Projection.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ProjectionMetadata))]
	public sealed class Projection : Entity, IProjection, IMetadataProvider, IEquatable<IProjection>, IEquatable<Projection>
	{
	#region - Shared Fields -
		private static global::Alrinor.Sprout.Utility.EqualsBuilder<Projection> EqualsBuilder;
		
		private static global::Alrinor.Sprout.Utility.HashCodeBuilder<Projection> HashCodeBuilder;
	#endregion

	#region - Constructors -
		/// <summary>
		/// Initializes a new instance of the <see cref = "Projection" /> class.
		/// </summary>
		public Projection() 
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref = "Projection" /> class.
		/// </summary>
		/// <param name="other">
		/// The initial property values.
		/// </param>
		public Projection(Projection other) 
		{
			this.CloneFrom (other);
		}

	#endregion

	#region - Properties -

		/// <summary>
		/// Name.
		/// </summary>
		[DataMember(Name = "n")]
		private string name;
		/// <summary>
		/// Gets or sets Name.
		/// </summary>
		/// <value>
		/// Name.
		/// </value>
		public string Name {
			get
			{
			
			return name;
			}
			
			set
			{
			
			this.ThrowIfReadOnly();
			NotNullConstraint.ThrowIfNotSatisfied(value);
			NotEmptyConstraint.ThrowIfNotSatisfied(value);
			
			name = value;
			
			}
		}

		/// <summary>
		/// ProjectionParam.
		/// </summary>
		[DataMember(Name = "p")]
		private IProjectionParam projectionParam;
		/// <summary>
		/// Gets or sets ProjectionParam.
		/// </summary>
		/// <value>
		/// ProjectionParam.
		/// </value>
		public IProjectionParam ProjectionParam {
			get
			{
			
			return projectionParam;
			}
			
			set
			{
			
			this.ThrowIfReadOnly();
			
			projectionParam = value;
			
			}
		}



	#endregion

	#region - Methods -


		/// <summary>
		/// Compares this project to another <see cref="Projection" /> to determine if they are equal / equivalent.
		/// </summary>
		/// <param name="other">The <see cref="Projection" /> instance to compare to this instance.</param>
		/// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
		public
		bool
		Equals(
			Projection other
			)
		{
		
		if (base.Equals((Entity)other))
		{
			return EqualsBuilder.AreEqual(this, other);
		}
		
		return false;
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to a specified object.
		/// </summary>
		/// <param name="obj">
		/// The object to compare with this instance.
		/// </param>
		/// <returns>
		/// true if obj is an instance of <see cref="Projection" /> and equals the value of this instance.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as Projection);
		}

		/// <summary>
		/// Compares this instance with an <see cref="IProjection" /> instance to determine if they are equal / equivalent.
		/// </summary>
		/// <param name="other">The <see cref="IProjection" /> instance to compare to this instance.</param>
		/// <returns><c>true</c> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <c>false</c></returns>
		public
		Boolean
		Equals(
			IProjection other
			)
		{
		
		return ProjectionMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures such as a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Makes this instance read-only and returns it.
		/// </summary>
		/// <returns>This <see cref="Projection" /> instance, now read-only.</returns>
		public
		Projection
		AsReadOnly()
		{
		
		this.MakeReadOnly();
		
		return this;
		}

		/// <summary>
		/// Freezes this instance to be constant and returns it.
		/// </summary>
		/// <returns>This <see cref="Projection" /> instance, now constant.</returns>
		public
		Projection
		AsConstant()
		{
		
		this.MakeConstant();
		
		return this;
		}

		/// <summary>
		/// Returns a copy of this instance that is writable.
		/// </summary>
		/// <returns>A new <see cref="Projection" /> instance that is writable.</returns>
		public 
		Projection
		CreateWritableClone()
		{
		return new Projection(this);
		}

	#endregion

		static Projection()
		{
			EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<Projection>()
			.Include(x => x.Name)
			.Include(x => x.ProjectionParam)
			.Compile();
			
			HashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<Projection>()
			.Include(x => x.Name)
			.Include(x => x.ProjectionParam)
			.Compile();
			
		}
	}
}
