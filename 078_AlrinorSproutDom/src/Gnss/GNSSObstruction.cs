using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[MetadataType(typeof(GNSSObstructionMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSObstruction : DomainObject, IGNSSObstruction, Identifyable, IMetadataProvider, IEquatable< IGNSSObstruction >, IEquatable< GNSSObstruction >
	{  
		[DataMember(Name = "x")]
		private string xid;
		private static EqualsBuilder< GNSSObstruction > EqualsBuilder;
		private static HashCodeBuilder< GNSSObstruction > HashCodeBuilder;
		[DataMember(Name = "n")]
		private string name;
		[DataMember(Name = "d")]
		private string description;
		[DataMember(Name = "ea")]
		private List< GNSSElevationAzimuth > elevationAzimuth;
		/// <summary>
		/// Graph ID 
		/// </summary>
		public String Id
		{
			get { return xid; }
			private set
			{
                xid = value;
               
			}
		}

		/// <summary>
		/// Create a new graph ID
		/// </summary>
		internal void CreateNewId()
		{
            xid = FastConvert.ToString(Guid.NewGuid());
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GNSSObstruction class
		/// </summary>
		public GNSSObstruction ()
		{ 
			// Initialize object identifier
            
			xid = FastConvert.ToString(Guid.NewGuid());

		}

        /// <summary>
		/// Initializes a copy of the GNSSObstruction class
		/// </summary>
		/// <param name="other">Other instance to copy</param>
		public GNSSObstruction(GNSSObstruction other)
		{ 
			// Generate unique id
            
		    xid = FastConvert.ToString(Guid.NewGuid());

			CloneFrom(other);
		}
		#endregion Constructors

		#region Interface implementation: GNSSObstruction

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get { return name; }
			set
			{
				ThrowIfReadOnly();
				name = value;
			}
		}

		/// <summary>
		/// Editable description
		/// </summary>
		public string Description
		{
			get { return description; }
			set
			{
				ThrowIfReadOnly();
				description = value;
			}
		}

		/// <summary>
		/// Elevation mask, where this obstruction applies.
		/// </summary>
		public List< GNSSElevationAzimuth > ElevationAzimuth
		{
			get { return elevationAzimuth; }
			set
			{
				ThrowIfReadOnly();
				elevationAzimuth = value;
			}
		}

		#endregion Interface implementation: GNSSObstruction

		public bool Equals( GNSSObstruction other )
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
			return Equals( obj as GNSSObstruction );
		}

		public bool Equals( IGNSSObstruction other )
		{
			return GNSSObstructionMetadata.AreEqual( this, other );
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
		public GNSSObstruction AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		/// <summary>
		/// Convert the object to constant
		/// </summary>
		/// <returns>The instance itself</returns>
		public GNSSObstruction AsConstant()
		{
			MakeConstant();

			return this;
		}

		#endregion Interface implementation: IReadOnly

		/// <summary>
		/// Create a deep clone of the GNSSObstruction class
		/// </summary>
		/// <returns>New writable instance</returns>
		public GNSSObstruction CreateWritableClone()
		{
			return new GNSSObstruction(this);
		}

		static GNSSObstruction()
		{
			// Create data binding for Equals
			var equalsBuilder = new EqualsBuilder<GNSSObstruction>();
			var GNSSObstructionExpressionItem_0 = Expression.Parameter(typeof(GNSSObstruction), "Item");
			EqualsBuilder = equalsBuilder.Include( Expression.Lambda<Func<GNSSObstruction, System.String>>(Expression.Property(GNSSObstructionExpressionItem_0, typeof(GNSSObstruction).GetMethod("get_Name", new Type[]{})), GNSSObstructionExpressionItem_0) )
				.Include( Expression.Lambda<Func<GNSSObstruction, System.String>>(Expression.Property(GNSSObstructionExpressionItem_0, typeof(GNSSObstruction).GetMethod("get_Description", new Type[]{})), GNSSObstructionExpressionItem_0) ).Compile();
			// Create data binding for HashCode
			var hashCodeBuilder = new HashCodeBuilder<GNSSObstruction>();
			var GNSSObstructionExpressionItem_1 = Expression.Parameter(typeof(GNSSObstruction), "Item");
			HashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<GNSSObstruction, System.String>>(Expression.Property(GNSSObstructionExpressionItem_1, typeof(GNSSObstruction).GetMethod("get_Name", new Type[]{})), GNSSObstructionExpressionItem_1) )
				.Include( Expression.Lambda<Func<GNSSObstruction, System.String>>(Expression.Property(GNSSObstructionExpressionItem_1, typeof(GNSSObstruction).GetMethod("get_Description", new Type[]{})), GNSSObstructionExpressionItem_1) ).Compile();
		}
	}
}
