using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Class QzssAlmanac. This class cannot be inherited.
	/// Implements the <see cref="Alrinor.Sprout.Dom.Gnss.GNSSAlmanac" />
	/// Implements the <see cref="Alrinor.Sprout.Dom.Gnss.IQzssAlmanac" />
	/// Implements the <see cref="System.IEquatable{Alrinor.Sprout.Dom.Gnss.IQzssAlmanac}" />
	/// Implements the <see cref="System.IEquatable{Alrinor.Sprout.Dom.Gnss.QzssAlmanac}" />
	/// </summary>
	/// <seealso cref="Alrinor.Sprout.Dom.Gnss.GNSSAlmanac" />
	/// <seealso cref="Alrinor.Sprout.Dom.Gnss.IQzssAlmanac" />
	/// <seealso cref="System.IEquatable{Alrinor.Sprout.Dom.Gnss.IQzssAlmanac}" />
	/// <seealso cref="System.IEquatable{Alrinor.Sprout.Dom.Gnss.QzssAlmanac}" />
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(QzssAlmanacMetadata))]
	public sealed partial class QzssAlmanac 
		: GNSSAlmanac
		, IQzssAlmanac
		, IEquatable<IQzssAlmanac>
		, IEquatable<QzssAlmanac>
	{
		static QzssAlmanac()
		{
			EqualsBuilder = new EqualsBuilder<QzssAlmanac>()
				.Include(thisParameter => thisParameter.HealthP25) // byte
				.Include(thisParameter => thisParameter.N) // double
				.Compile();
			HashCodeBuilder = new HashCodeBuilder<QzssAlmanac>()
				.Include(thisParameter => thisParameter.HealthP25)
				.Include(thisParameter => thisParameter.N)
				.Compile();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QzssAlmanac" /> class.
		/// </summary>
		public QzssAlmanac()
		{
			// Initialise Properties
			healthP25 = default(byte);
			n = double.NaN;
		}

		// Metadata backing field implementation
		#region HealthP25 (byte partof ISignalHealth)

		/// <summary>
		/// Gets or sets the health bit indicating if the QZSS signals are healthy.
		/// </summary>
		public byte HealthP25
		{
			get
			{
				return healthP25;
			}

			set
			{
				// ThrowIfReadOnly is the first statement of every setter
				ThrowIfReadOnly();

				healthP25 = value;
			}
		}

		[DataMember(Name = "hlthp")]
		private byte healthP25;

		#endregion

		// Metadata backing field implementation
		#region N (double)

		/// <summary>
		/// Gets or sets the eccentric anomaly at epoch [-perp, perp] (units: semi-circle).
		/// </summary>
		public double N
		{
			get
			{
				return n;
			}

			set
			{
				// ThrowIfReadOnly is the first statement of every setter
				ThrowIfReadOnly();

				n = value;
			}
		}

		[DataMember(Name = "n")]
		private double n;

		#endregion

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns> true if the current object is equal to the other parameter;
		/// otherwise, false.
		/// </returns>
		public bool Equals(QzssAlmanac other)
		{
			// Compare domain object properties
			return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as QzssAlmanac);
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same contract.
		/// </summary>
		/// <param name="other">An object with Contract to compare with this object.</param>
		/// <returns> true if the current object is equal to the other parameter;
		/// otherwise, false.
		/// </returns>
		public bool Equals(IQzssAlmanac other)
		{
			return QzssAlmanacMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="Dom.Gnss.QzssAlmanac" />.
		/// </returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Returns a read-only instance of the current object.
		/// </summary>
		/// <returns>A read-only instance of the current object.</returns>
		public QzssAlmanac AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Gets a constant instance containing the current instance.
		/// </summary>
		/// <returns>A constant instance containing the current instance.</returns>
		/// <exception cref="System.InvalidOperationException">Thrown when the object type does not support constants.</exception>
		public QzssAlmanac AsConstant()
		{
			MakeConstant();
			return this;
		}

		public QzssAlmanac(QzssAlmanac other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		/// <summary>
		/// Gets the non-constant, writable clone of this object.
		/// </summary>
		/// <returns>The non-constant, writable clone of this object.</returns>
		public QzssAlmanac CreateWritableClone()
		{
			return new QzssAlmanac(this);
		}

		/// <summary>
		/// The equals builder singleton. This singleton can be used to compare instances of this type.
		/// </summary>
		private static EqualsBuilder<QzssAlmanac> EqualsBuilder;

		/// <summary>
		/// The hash code builder singleton. This singleton can be used to generate hash codes for instances of this type.
		/// </summary>
		private static HashCodeBuilder<QzssAlmanac> HashCodeBuilder;
	}
}
