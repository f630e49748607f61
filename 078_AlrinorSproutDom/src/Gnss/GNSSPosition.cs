using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Dom.Gnss{
	/// <summary>
	/// Implements a GNSS position.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSPositionMetadata))]
	public sealed class GNSSPosition : GNSSBaseline, IGNSSPosition, IEquatable<GNSSPosition>
	{
		#region core_properties

		[DataMember(Name = "pi")]
		int positionId;
		/// <summary>
		/// Gets or sets the position ID.
		/// </summary>
		public int PositionId
		{
			get { return positionId; }
			set
			{
				ThrowIfReadOnly();
				positionId = value;
			}
		}

		private double x;
		/// <summary>
		/// Gets or sets the x coordinate.
		/// </summary>
		public double X
		{
			get { return x; }
			set
			{
				ThrowIfReadOnly();
				x = value;
			}
		}

		private double y;
		/// <summary>
		/// Gets or sets the y coordinate.
		/// </summary>
		public double Y
		{
			get { return y; }
			set
			{
				ThrowIfReadOnly();
				y = value;
			}
		}

		private double z;
		/// <summary>
		/// Gets or sets the z coordinate.
		/// </summary>
		public double Z
		{
			get { return z; }
			set
			{
				ThrowIfReadOnly();
				z = value;
			}
		}
		#endregion

		private static EqualsBuilder<GNSSPosition> EqualsBuilder;
		private static HashCodeBuilder<GNSSPosition> HashCodeBuilder;

		
		/// <summary>
		/// Initializes a new instance of the <see cref="GNSSPosition" /> class.
		/// </summary>
		public GNSSPosition() :
			base()
		{
			// Init value types with NAN
			x = Double.NaN;
			y = Double.NaN;
			z = Double.NaN;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GNSSPosition" /> class, as a clone of the specified one.
		/// </summary>
		/// <param name="other">A <see cref="GNSSPosition" /> instance to use as reference.</param>
		public GNSSPosition(GNSSPosition other) :
			base()
		{
			// Init value types with NAN
			x = Double.NaN;
			y = Double.NaN;
			z = Double.NaN;

			CloneFrom(other);
		}

		static GNSSPosition()
		{
			HashCodeBuilder = new HashCodeBuilder<GNSSPosition>()
				.Include(p => p.X)
				.Include(p => p.Y)
				.Include(p => p.Z)
			.Compile();

			EqualsBuilder = new EqualsBuilder<GNSSPosition>()
				.Include(p => p.X)
				.Include(p => p.Y)
				.Include(p => p.Z)
			.Compile();
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="other">The <see cref="GNSSPosition" /> instance to compare to the current object.</param>
		/// <returns><c>true</c> if the specified object is equal to the current object, <c>false</c> otherwise.</returns>
		public bool Equals(GNSSPosition other)
		{
			return base.Equals((GNSSBaseline)other) && EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns><c>true</c> if the specified object is equal to the current object, <c>false</c> otherwise.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as GNSSPosition);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="other">The <see cref="GNSSPosition" /> instance to compare to the current object.</param>
		/// <returns><c>true</c> if the specified object is equal to the current object, <c>false</c> otherwise.</returns>
		public bool Equals(IGNSSPosition other)
		{
			return GNSSPositionMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Serves as a hash function for the current object.
		/// </summary>
		/// <returns>A hash code for the current object.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		#region read-write support

		/// <summary>
		/// Returns itself after invoking its <c>MakeReadOnly</c> method.
		/// </summary>
		/// <returns>Itself.</returns>
		public GNSSPosition AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Returns itself after invoking its <c>MakeConstant</c> method.
		/// </summary>
		/// <returns>Itself.</returns>
		public GNSSPosition AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		/// <summary>
		/// Returns a new <see cref="GNSSPosition" /> instance which is writable regardless the sealing state of the current instance.
		/// </summary>
		/// <returns>A writable instance.</returns>
		public GNSSPosition CreateWritableClone()
		{
			return new GNSSPosition(this);
		}

		#endregion

	}
}
