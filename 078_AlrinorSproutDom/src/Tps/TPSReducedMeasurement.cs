using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TPSReducedMeasurementMetadata))]
	public sealed class TPSReducedMeasurement : TPSMeasurement, ITPSReducedMeasurement, IEquatable<ITPSReducedMeasurement>, IEquatable<TPSReducedMeasurement>
	{
		private static readonly EqualsBuilder<TPSReducedMeasurement> EqualsBuilder = new EqualsBuilder<TPSReducedMeasurement>()
			.Include(x => x.SdHorizontalAngle)
			.Include(x => x.SdVerticalAngle)
			.Include(x => x.SdSlopeDistance)
			.Include(x => x.SdHorizontalDistance)
			.Include(x => x.SdVerticalDistance)
			.Compile();

		private static readonly HashCodeBuilder<TPSReducedMeasurement> HashCodeBuilder = new HashCodeBuilder<TPSReducedMeasurement>()
			.Include(x => x.SdHorizontalAngle)
			.Include(x => x.SdVerticalAngle)
			.Include(x => x.SdSlopeDistance)
			.Include(x => x.SdHorizontalDistance)
			.Include(x => x.SdVerticalDistance)
			.Compile();

		#region Constructors

		public TPSReducedMeasurement()
		{
			this.sdHorizontalAngle = double.NaN;
			this.sdVerticalAngle = double.NaN;
			this.sdSlopeDistance = double.NaN;
			this.sdHorizontalDistance = double.NaN;
			this.sdVerticalDistance = double.NaN;
			this.measurements = new List<IMeasurement>();
		}

		public TPSReducedMeasurement(TPSReducedMeasurement other) : this()
		{
			base.CloneFrom(other);
		}

		#endregion

		#region Properties

		[DataMember(Name = "sdha")]
		private double sdHorizontalAngle;

		public double SdHorizontalAngle
		{
			get { return sdHorizontalAngle; }
			set
			{
				ThrowIfReadOnly();
				sdHorizontalAngle = value;
			}
		}

		[DataMember(Name = "sdva")]
		private double sdVerticalAngle;

		public double SdVerticalAngle
		{
			get { return sdVerticalAngle; }
			set
			{
				ThrowIfReadOnly();
				sdVerticalAngle = value;
			}
		}

		[DataMember(Name = "sdsd")]
		private double sdSlopeDistance;

		public double SdSlopeDistance
		{
			get { return sdSlopeDistance; }
			set
			{
				ThrowIfReadOnly();
				sdSlopeDistance = value;
			}
		}

		[DataMember(Name = "sdhd")]
		private double sdHorizontalDistance;

		public double SdHorizontalDistance
		{
			get { return sdHorizontalDistance; }
			set
			{
				ThrowIfReadOnly();
				sdHorizontalDistance = value;
			}
		}

		[DataMember(Name = "sdvd")]
		private double sdVerticalDistance;

		public double SdVerticalDistance
		{
			get { return sdVerticalDistance; }
			set
			{
				ThrowIfReadOnly();
				sdVerticalDistance = value;
			}
		}

		[DataMember(Name = "M")]
		private List<IMeasurement> measurements;

		public List<IMeasurement> Measurements
		{
			get { return this.measurements; }
			private set
			{
				ThrowIfReadOnly();
				measurements = value;
			}
		}

		#endregion

		#region Object overrides

		public bool Equals(TPSReducedMeasurement other)
		{
			return base.Equals((TPSMeasurement) other) && EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(Object obj)
		{
			return Equals(obj as TPSReducedMeasurement);
		}

		public bool Equals(ICompositeMeasurement other)
		{
			return CompositeMeasurementMetadata.AreEqual(this, other);
		}

		public bool Equals(ITPSReducedMeasurement other)
		{
			return TPSReducedMeasurementMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		#endregion

		#region IDomainObject Members

		/// <summary>
		///     Makes the instance read-only.
		/// </summary>
		public TPSReducedMeasurement AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		///     Makes the instance constant.
		/// </summary>
		public TPSReducedMeasurement AsConstant()
		{
			MakeConstant();
			return this;
		}

		/// <summary>
		///     Creates a writable clone of this instance.
		/// </summary>
		public TPSReducedMeasurement CreateWritableClone()
		{
			return new TPSReducedMeasurement(this);
		}

		#endregion
	}
}
