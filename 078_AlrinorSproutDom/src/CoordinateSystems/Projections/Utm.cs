using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

// THIS FILE IS GENERATED
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	/// <summary>
	/// UTM is a specific map projection that divides the World into different Zones. This ensures that the distortion of shape, area, and scale is minimized within each zone of the projection.
	/// </summary>
	[Serializable]
	[MetadataType(typeof(UtmMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class Utm : ProjectionParam, IUtm, IEquatable<IUtm>, IEquatable<Utm>
	{
		static readonly EqualsBuilder<Utm> EqualsBuilder = new EqualsBuilder<Utm>()
			.Include(m => m.ZoneNumber)
			.Include(m => m.Hemisphere)
			.Compile();

		static readonly HashCodeBuilder<Utm> HashCodeBuilder = new HashCodeBuilder<Utm>()
			.Include(m => m.ZoneNumber)
			.Include(m => m.Hemisphere)
			.Compile();

		[DataMember(Name = "zn")]
		private int zoneNumber;

		[DataMember(Name = "h")]
		private Hemisphere hemisphere;

		/// <summary>
		/// Initializes a new instance of the Utm class.
		/// </summary>
		public Utm()
		{
			//Do nothing.
		}

		/// <summary>
		/// Copy constructor of Utm.
		/// </summary>
		public Utm(Utm other)
		{
			CloneFrom(other);
		}

		#region IUtm Implementation

		/// <summary>
		/// Get/Set the ZoneNumber for the Dom.
		/// </summary>
		public int ZoneNumber
		{
			get { return zoneNumber; }
			set
			{
				ThrowIfReadOnly();
				zoneNumber = value;
			}
		}
		/// <summary>
		/// Get/Set the Hemisphere for the Dom.
		/// </summary>
		public Hemisphere Hemisphere
		{
			get { return hemisphere; }
			set
			{
				ThrowIfReadOnly();
				hemisphere = value;
			}
		}
		#endregion

		/// <summary>
		/// Check whether the current instance has the same values as other.
		/// </summary>
		/// <param name="other">Another Utm.</param>
		/// <returns>Ture if they are equal.</returns>
		public bool Equals(Utm other)
		{
			if(base.Equals(other))
			{
				return EqualsBuilder.AreEqual(this, other);
			}
			return false;
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return Equals(obj as Utm);
		}

		/// <inheritdoc />
		public bool Equals(IUtm other)
		{
			return UtmMetadata.AreEqual(this, other);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Makes this instance readonly and returns it.
		/// </summary>
		/// <returns>A readonly Utm.</returns>
		public Utm AsReadOnly()
		{
			MakeReadOnly();
		   return this;
		}

		/// <summary>
		/// Makes this instance constant and returns it.
		/// </summary>
		/// <returns>A constant Utm.</returns>
		public Utm AsConstant()
		{
			MakeConstant();
		   return this;
		}

		/// <summary>
		/// Returns a writable clone (a new instance) of this instance.
		/// </summary>
		/// <returns>A new instance of Utm.</returns>
		public Utm CreateWritableClone()
		{
			return new Utm(this);
		}
	}
}
