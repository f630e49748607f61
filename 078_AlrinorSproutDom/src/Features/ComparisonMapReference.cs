using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	///   Comparison map reference.
	/// </summary>
	/// <remarks>
	///   In a comparison map a reference is a spatial element within a comparison dataset that is used to align the reference face and the map face.
	/// 
	///   The entity key identifies the feature or shape that was used as the reference.
	/// </remarks>
	[Serializable, MetadataType(typeof(ComparisonMapReferenceMetadata))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class ComparisonMapReference : DomainObject, IComparisonMapReference, IMetadataProvider, IEquatable<IComparisonMapReference>, IEquatable<ComparisonMapReference>
	{
		private static readonly EqualsBuilder<ComparisonMapReference> EqualsBuilder;
		private static readonly HashCodeBuilder<ComparisonMapReference> HashCodeBuilder;
		[DataMember(Name = "rk")] private ComparisonMapReferenceKind referenceKind;
		[DataMember(Name = "ek")] private string entityKey;
		[DataMember(Name = "S")] private IShape shape;
		[DataMember(Name = "p")] private Plane3? plane;
		[DataMember(Name = "pp")] private IDictionary<string, object> properties;

		/// <summary>
		///   Creates a new comparison map reference.
		/// </summary>
		/// <remarks>
		///   Creates a default comparison map reference.
		/// </remarks>
		public ComparisonMapReference()
		{
		}

		/// <summary>
		///   Creates a copy of another comparison map reference.
		/// </summary>
		/// <remarks>
		///   Creates a comparison map reference with the same values as the other comparison map reference.
		/// </remarks>
		public ComparisonMapReference(ComparisonMapReference other)
		{
			CloneFrom(other);
		}

		/// <summary>
		///   Spatial element type.
		/// </summary>
		public ComparisonMapReferenceKind ReferenceKind
		{
			get { return referenceKind; }
			set
			{
				ThrowIfReadOnly();
				referenceKind = value;
			}
		}

		/// <summary>
		///   Gets or sets the entity key that uniquely identify the feature or shape that was used as a map reference.
		/// </summary>
		public string EntityKey
		{
			get { return entityKey; }
			set
			{
				ThrowIfReadOnly();
				entityKey = value;
			}
		}

		/// <summary>
		///   Gets or sets the shape of the spatial element used as a reference.
		/// </summary>
		public IShape Shape
		{
			get { return shape; }
			set
			{
				ThrowIfReadOnly();
				shape = value;
			}
		}

		/// <summary>
		///   Gets or sets the reference face.
		/// </summary>
		public Plane3? Plane
		{
			get { return plane; }
			set
			{
				ThrowIfReadOnly();
				plane = value;
			}
		}

		/// <summary>
		///   Gets or sets additional metadata. Read-only after read-only mode is enabled.
		/// </summary>
		public IDictionary<string, object> Properties
		{
			get { return properties; }
			set
			{
				ThrowIfReadOnly();
				properties = value;
			}
		}


		/// <summary>
		///   Compares the current object with another object of the same type.
		/// </summary>
		/// <remarks>
		///   Returns true if both current and target object hold the same property values.
		/// </remarks>
		/// <param name="other">Target object to compare with.</param>
		/// <returns>
		///   Returns <see langword="true"/> if the values are they same, otherwise <see langword="false"/>.
		///   Returns <see langword="false"/> if the object passed as an argument is <see langword="null"/>.
		///   Returns <see langword="false"/> if the object types are not same.
		/// </returns>
		public bool Equals(ComparisonMapReference other)
		{
			if ((object)other == null || other.GetType() != GetType()) return false;
			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		///   Compares the current object with another object.
		/// </summary>
		/// <remarks>
		///   Returns true if both current and target object hold the same property values.
		/// </remarks>
		/// <param name="obj">Target object to compare with.</param>
		/// <returns>
		///   Returns <see langword="true"/> if the values are they same, otherwise <see langword="false"/>.
		///   Returns <see langword="false"/> if the object passed as an argument is <see langword="null"/>.
		///   Returns <see langword="false"/> if the object types are not same.
		/// </returns>
		public override bool Equals(Object obj)
		{
			return this.Equals(obj as ComparisonMapReference);
		}

		/// <summary>
		///   Compares the current object with another object.
		/// </summary>
		/// <param name="other">Target object to compare with.</param>
		/// <returns>
		///   Returns <see langword="true"/> if the values are they same, otherwise <see langword="false"/>.
		/// </returns>
		public bool Equals(IComparisonMapReference other)
		{
			return ComparisonMapReferenceMetadata.AreEqual(this, other);
		}

		public override Int32 GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		/// <summary>
		///   Makes this instance read-only.
		/// </summary>
		/// <remarks>
		///   Once read-only, any attempt to modify the object will throw an exception.
		/// </remarks>
		public ComparisonMapReference AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		///   Makes this instance constant.
		/// </summary>
		/// <remarks>
		///   Once constant, any attempt to modify the object will throw an exception.
		/// </remarks>
		public ComparisonMapReference AsConstant()
		{
			MakeConstant();
			return this;
		}

		/// <summary>
		///   Creates a read/write copy of this instance.
		/// </summary>
		public ComparisonMapReference CreateWritableClone()
		{
			return new ComparisonMapReference(this);
		}

		static ComparisonMapReference()
		{
			HashCodeBuilder = new HashCodeBuilder<ComparisonMapReference>()
				.Include(obj => obj.ReferenceKind)
				.Include(obj => obj.EntityKey)
				.Include(obj => obj.Plane)
				.Compile();

			EqualsBuilder = new EqualsBuilder<ComparisonMapReference>()
				.Include(obj => obj.ReferenceKind)
				.Include(obj => obj.EntityKey)
				.Include(obj => obj.Plane)
				.Compile();
		}
	}
}
