using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

using Enum = System.Enum;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
    [MetadataType(typeof(GNSSPlanningResultMetadata))]
	public sealed class GNSSPlanningResult : DomainObject , IGNSSPlanningResult
	{
		#region Properties
		
		[DataMember(Name = "SA")]
		private IGNSSSatelliteAvailabilityResult satelliteAvailability;

		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Creates a writable instance.
		/// </summary>
		public GNSSPlanningResult()
		{
		}
		
		/// <summary>
		/// Copy-constructor.
		/// </summary>
        /// <param name="other">The other instance to copy the data from.</param>
		public GNSSPlanningResult(GNSSPlanningResult other)
		{
			CloneFrom(other);
			
		}
		
		#endregion
		
		#region Methods

        /// <summary>
		/// Makes this instance read-only.
        /// </summary>
        /// <returns>This instance (read-only).</returns>
		public GNSSPlanningResult AsReadOnly()
		{
            MakeReadOnly();

			return this;
		}

        /// <summary>
		/// Makes this instance a constant.
        /// </summary>
        /// <returns>This instance (constant).</returns>
		public GNSSPlanningResult AsConstant()
		{
            MakeConstant();

			return this;
		}

		/// <inheritdoc />
		public GNSSPlanningResult CreateWritableClone()
		{
			return new GNSSPlanningResult(this);
		}
		
		#endregion
		
		#region IGNSSPlanningResult Implementation
		#region Properties
		
		/// <inheritdoc />
		public IGNSSSatelliteAvailabilityResult SatelliteAvailability
		{
			get
			{
				return this.satelliteAvailability;
			}
			set
			{
				ThrowIfReadOnly();
				this.satelliteAvailability = value;
			}
		}
		#endregion
		#endregion
		#region Object Methods

		/// <inheritdoc />
		public bool Equals(GNSSPlanningResult other)
		{
			return (other != null) &&
                (this.GetType() == other.GetType()) &&
                GNSSPlanningResult.EqualsBuilder.AreEqual(this, other);
		}
		
		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return this.Equals(obj as GNSSPlanningResult);
		}

		/// <inheritdoc />
		public bool Equals(IGNSSPlanningResult other)
		{
			return GNSSPlanningResultMetadata.AreEqual(this, other);
		}

		
		/// <inheritdoc />
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		#endregion
		#region Equals/GetHashCode Implementation
		
		private static readonly EqualsBuilder<GNSSPlanningResult> EqualsBuilder;
		private static readonly HashCodeBuilder<GNSSPlanningResult> HashCodeBuilder;

		static GNSSPlanningResult()
		{
		    var __parameter0 = Expression.Parameter(typeof(GNSSPlanningResult));
            EqualsBuilder = new EqualsBuilder<GNSSPlanningResult>()
				.Include(Expression.Lambda<Func<GNSSPlanningResult, IGNSSSatelliteAvailabilityResult>>(Expression.Property(__parameter0, typeof(GNSSPlanningResult).GetMethod("get_SatelliteAvailability", new Type[] {  })), __parameter0))
				.Compile()
                ;

		    var __parameter1 = Expression.Parameter(typeof(GNSSPlanningResult));
            HashCodeBuilder = new HashCodeBuilder<GNSSPlanningResult>()
				.Include(Expression.Lambda<Func<GNSSPlanningResult, IGNSSSatelliteAvailabilityResult>>(Expression.Property(__parameter1, typeof(GNSSPlanningResult).GetMethod("get_SatelliteAvailability", new Type[] {  })), __parameter1))
				.Compile()
                ;
        }
		#endregion
	}
}
