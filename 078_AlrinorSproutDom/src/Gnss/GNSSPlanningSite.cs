using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[MetadataType(typeof(GNSSPlanningSiteMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSPlanningSite : DomainObject, IGNSSPlanningSite, IMetadataProvider, IEquatable< IGNSSPlanningSite >, IEquatable< GNSSPlanningSite >
	{  
		[DataMember(Name = "S")]
		private IShape shape;
		private static EqualsBuilder< GNSSPlanningSite > EqualsBuilder;
		private static HashCodeBuilder< GNSSPlanningSite > HashCodeBuilder;
		[DataMember(Name = "O")]
		private List< IGNSSObstruction > obstructions;
		/// <summary>
		/// Shape. For a simple point use the point.
		/// </summary>
		public IShape Shape
		{
			get { return shape; }
			set
			{
				if (!IsValidShape(value))
					throw new ArgumentException("Shape must be a supported point or a curve.");

				shape = value;
			}
		}

		/// <summary>
		/// Check if the shape is valid for editing/saving
		/// </summary>
		/// <param name="shape">The shape</param>
		/// <returns>True if the shape is supported for editing, false otherwise</returns>
		public static bool IsValidShape(IShape shape)
		{
			switch (shape)
			{
				case IPoint2 _:
				case ICurve _:
					return true;
				default:
					return false;
			}
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GNSSPlanningSite class
		/// </summary>
		public GNSSPlanningSite ()
		{ 
		}

        /// <summary>
		/// Initializes a copy of the GNSSPlanningSite class
		/// </summary>
		/// <param name="other">Other instance to copy</param>
		public GNSSPlanningSite(GNSSPlanningSite other)
		{ 
			CloneFrom(other);
		}
		#endregion Constructors

		#region Interface implementation: GNSSPlanningSite

		/// <summary>
		/// Obstruction sites
		/// </summary>
		public List< IGNSSObstruction > Obstructions
		{
			get { return obstructions; }
			set
			{
				ThrowIfReadOnly();
				obstructions = value;
			}
		}

		#endregion Interface implementation: GNSSPlanningSite

		public bool Equals( GNSSPlanningSite other )
		{
			if( (object) other == null )
				return false;

			// Reference to non-derived type which doesn't match
			if (other.GetType() != GetType())
				return false;

			// Properties are all properly typed, so do the default comparison
			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals( object obj )
		{ 
			return Equals( obj as GNSSPlanningSite );
		}

		public bool Equals( IGNSSPlanningSite other )
		{
			return GNSSPlanningSiteMetadata.AreEqual( this, other );
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		#region Interface implementation: IReadOnly

		/// <summary>
		/// Convert object to read-only
		/// </summary>
		/// <returns>The instance itself</returns>
		public GNSSPlanningSite AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		/// <summary>
		/// Convert the object to constant
		/// </summary>
		/// <returns>The instance itself</returns>
		public GNSSPlanningSite AsConstant()
		{
			MakeConstant();

			return this;
		}

		#endregion Interface implementation: IReadOnly

		/// <summary>
		/// Create a deep clone of the GNSSPlanningSite class
		/// </summary>
		/// <returns>New writable instance</returns>
		public GNSSPlanningSite CreateWritableClone()
		{
			return new GNSSPlanningSite(this);
		}

		static GNSSPlanningSite()
		{
			// Create data binding for HashCode
			var hashCodeBuilder = new HashCodeBuilder<GNSSPlanningSite>();
			var GNSSPlanningSiteExpressionItem_0 = Expression.Parameter(typeof(GNSSPlanningSite), "Item");
			HashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<GNSSPlanningSite, List<IGNSSObstruction>>>(Expression.Property(GNSSPlanningSiteExpressionItem_0, typeof(GNSSPlanningSite).GetMethod("get_Obstructions", new Type[]{})), GNSSPlanningSiteExpressionItem_0) ).Compile();
			// Create data binding for Equals
			var equalsBuilder = new EqualsBuilder<GNSSPlanningSite>();
			var GNSSPlanningSiteExpressionItem_1 = Expression.Parameter(typeof(GNSSPlanningSite), "Item");
			EqualsBuilder = equalsBuilder.Include( Expression.Lambda<Func<GNSSPlanningSite, List<IGNSSObstruction>>>(Expression.Property(GNSSPlanningSiteExpressionItem_1, typeof(GNSSPlanningSite).GetMethod("get_Obstructions", new Type[]{})), GNSSPlanningSiteExpressionItem_1) ).Include( Expression.Lambda<Func<GNSSPlanningSite, IShape>>(Expression.Property(GNSSPlanningSiteExpressionItem_1, typeof(GNSSPlanningSite).GetMethod("get_Shape", new Type[]{})), GNSSPlanningSiteExpressionItem_1) ).Compile();
		}
	}
}
