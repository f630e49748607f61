using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Tps
{
	[Serializable]
	[MetadataType(typeof(TPSCalibrationMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class TPSCalibration : Entity, ITPSCalibration, IEquatable<TPSCalibration>
	{
		#region Fields

		private static readonly EqualsBuilder<TPSCalibration> EqualsBuilder;
		private static readonly HashCodeBuilder<TPSCalibration> HashCodeBuilder;

		[DataMember(Name = "dt")]
		private System.DateTime created;

		[DataMember(Name = "cliE")]
		private double compensatorLongitudinalIndexError;

		[DataMember(Name = "ctiE")]
		private double compensatorTransversalIndexError;

		[DataMember(Name = "viE")]
		private double verticalIndexError;

		[DataMember(Name = "hcE")]
		private double hzCollimationError;

		[DataMember(Name = "taE")]
		private double tiltingAxisError;

		[DataMember(Name = "hATRcE")]
		private double horizontalATRCollimationError;

		[DataMember(Name = "vATRcE")]
		private double verticalATRCollimationError;

		[DataMember(Name = "sf")]
		private double stadiaFactor;

		#endregion

		#region Constructors

		/// <summary>
		/// Sets up a new, empty instance.
		/// </summary>
		public TPSCalibration()
		{
			this.compensatorLongitudinalIndexError = double.NaN;
			this.compensatorTransversalIndexError = double.NaN;
			this.verticalIndexError = double.NaN;
			this.hzCollimationError = double.NaN;
			this.tiltingAxisError = double.NaN;
			this.horizontalATRCollimationError = double.NaN;
			this.verticalATRCollimationError = double.NaN;
			this.stadiaFactor = double.NaN;
		}

		/// <summary>
		/// Sets up a new instance that represents a deep copy of an existing instance.
		/// </summary>
		/// <param name="other">The instance that should be cloned.</param>
		public TPSCalibration(TPSCalibration other) : this()
		{
			this.CloneFrom(other);
		}

		#endregion

		#region Properties

		public System.DateTime Created
		{
			get
			{
				return this.created;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.created = value;
			}
		}

		public double CompensatorLongitudinalIndexError
		{
			get
			{
				return this.compensatorLongitudinalIndexError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.compensatorLongitudinalIndexError = value;
			}
		}

		public double CompensatorTransversalIndexError
		{
			get
			{
				return this.compensatorTransversalIndexError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.compensatorTransversalIndexError = value;
			}
		}

		public double VerticalIndexError
		{
			get
			{
				return this.verticalIndexError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.verticalIndexError = value;
			}
		}

		public double HzCollimationError
		{
			get
			{
				return this.hzCollimationError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.hzCollimationError = value;
			}
		}

		public double TiltingAxisError
		{
			get
			{
				return this.tiltingAxisError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.tiltingAxisError = value;
			}
		}

		public double HorizontalATRCollimationError
		{
			get
			{
				return this.horizontalATRCollimationError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.horizontalATRCollimationError = value;
			}
		}

		public double VerticalATRCollimationError
		{
			get
			{
				return this.verticalATRCollimationError;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.verticalATRCollimationError = value;
			}
		}

		public double StadiaFactor
		{
			get
			{
				return this.stadiaFactor;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.stadiaFactor = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Determines whether the current instance and another instance are equal.
		/// </summary>
		/// <param name="other">The instance to compare to the current instance.</param>
		/// <returns>True if the current instance and the other one are equal.</returns>
		public bool Equals(TPSCalibration other)
		{
			if (!base.Equals((Entity)other))
			{
				return false;
			}
			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the current instance and another object are equal.
		/// </summary>
		/// <param name="obj">The object to compare to the current instance.</param>
		/// <returns>True if the current instance and the other one are equal.</returns>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as TPSCalibration);
		}

		/// <summary>
		/// Determines whether the current instance equals another instance of type <see cref="ITPSCalibration"/>.
		/// </summary>
		/// <param name="other">The instance to compare to the current instance.</param>
		/// <returns>True if the current instance and the other one are equal.</returns>
		public bool Equals(ITPSCalibration other)
		{
			return TPSCalibrationMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Computes a hash code for the current instance.
		/// </summary>
		/// <returns>An equals-compatible hash code taking the instance's identity into account.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Locks the instance and all child instances and returns it as an immutable instance.
		/// </summary>
		/// <returns>The instance itself.</returns>
		public TPSCalibration AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Freezes the instance, marking it constant, and returns it as an immutable instance.
		/// </summary>
		/// <returns>The instance itself.</returns>
		public TPSCalibration AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		/// <summary>
		/// Creates and returns a new writable clone of the current instance.
		/// </summary>
		/// <returns>The new writable clone.</returns>
		public TPSCalibration CreateWritableClone()
		{
			return new TPSCalibration(this);
		}

		#endregion

		#region Statics

		static TPSCalibration()
		{
			HashCodeBuilder = new HashCodeBuilder<TPSCalibration>().Include(obj => obj.Created)
				.Include(obj => obj.CompensatorLongitudinalIndexError)
				.Include(obj => obj.CompensatorTransversalIndexError)
				.Include(obj => obj.VerticalIndexError)
				.Include(obj => obj.HzCollimationError)
				.Include(obj => obj.TiltingAxisError)
				.Include(obj => obj.HorizontalATRCollimationError)
				.Include(obj => obj.VerticalATRCollimationError)
				.Include(obj => obj.StadiaFactor).Compile();
			EqualsBuilder = new EqualsBuilder<TPSCalibration>().Include(obj => obj.Created)
				.Include(obj => obj.CompensatorLongitudinalIndexError)
				.Include(obj => obj.CompensatorTransversalIndexError)
				.Include(obj => obj.VerticalIndexError)
				.Include(obj => obj.HzCollimationError)
				.Include(obj => obj.TiltingAxisError)
				.Include(obj => obj.HorizontalATRCollimationError)
				.Include(obj => obj.VerticalATRCollimationError)
				.Include(obj => obj.StadiaFactor).Compile();
		}
		#endregion
	}
}
