using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// GNSSComputedIonoModel
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSComputedIonoModelMetadata))]
	public sealed class GNSSComputedIonoModel : DomainObject, IGNSSComputedIonoModel, IMetadataProvider, IEquatable<IGNSSComputedIonoModel>, IEquatable<GNSSComputedIonoModel>
	{
		/// <summary>
		/// A builder for computing equality among GNSSComputedIonoModel.
		/// </summary>
		private static EqualsBuilder<GNSSComputedIonoModel> EqualsBuilder;

		/// <summary>
		/// A builder for computing hashcodes of GNSSComputedIonoModel.
		/// </summary>
		private static HashCodeBuilder<GNSSComputedIonoModel> HashCodeBuilder;

		/// <summary> 
		/// Gets or sets the value of the 'OriginLatitude' attribute.
		/// </summary>
		[DataMember(Name = "olat")]
		private double originLatitude;

		/// <summary> 
		/// Gets or sets the value of the 'OriginLongitude' attribute.
		/// </summary>
		[DataMember(Name = "olon")]
		private double originLongitude;

		/// <summary> 
		/// Gets or sets the value of the 'OriginTime' attribute.
		/// </summary>
		[DataMember(Name = "ot")]
		private GPSTime originTime;

		/// <summary> 
		/// Gets or sets the value of the 'SelectedEpoch' attribute.
		/// </summary>
		[DataMember(Name = "se")]
		private GPSTime selectedEpoch;

		/// <summary> 
		/// Gets or sets the value of the 'SelectedValidity' attribute.
		/// </summary>
		[DataMember(Name = "sv")]
		private System.TimeSpan selectedValidity;

		/// <summary> 
		/// Gets or sets the value of the 'UsedEpoch' attribute.
		/// </summary>
		[DataMember(Name = "ue")]
		private GPSTime usedEpoch;

		/// <summary> 
		/// Gets or sets the value of the 'UsedValidity' attribute.
		/// </summary>
		[DataMember(Name = "uv")]
		private System.TimeSpan usedValidity;

		/// <summary> 
		/// Gets or sets the value of the 'Coefficients' attribute.
		/// </summary>
		[DataMember(Name = "c")]
		private List<GNSSIonoCoefficient> coefficients;


		/// <summary>
		/// Creates a new GNSSComputedIonoModel.
		/// </summary>
		public GNSSComputedIonoModel()
		{

		}

		/// <summary>
		/// Creates a new GNSSComputedIonoModel.
		/// </summary>
		/// <param name="other">The GNSSComputedIonoModel containing the object data to copy.</param>
		public GNSSComputedIonoModel(GNSSComputedIonoModel other)
		{
			CloneFrom(other);
		}

		#region GNSSComputedIonoModel Members

		/// <summary> 
		/// Gets or sets the value of the 'OriginLatitude' attribute.
		/// </summary>
		public double OriginLatitude
		{
			get { return originLatitude; }
			set
			{
				ThrowIfReadOnly();
				originLatitude = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'OriginLongitude' attribute.
		/// </summary>
		public double OriginLongitude
		{
			get { return originLongitude; }
			set
			{
				ThrowIfReadOnly();
				originLongitude = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'OriginTime' attribute.
		/// </summary>
		public GPSTime OriginTime
		{
			get { return originTime; }
			set
			{
				ThrowIfReadOnly();
				originTime = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'SelectedEpoch' attribute.
		/// </summary>
		public GPSTime SelectedEpoch
		{
			get { return selectedEpoch; }
			set
			{
				ThrowIfReadOnly();
				selectedEpoch = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'SelectedValidity' attribute.
		/// </summary>
		public System.TimeSpan SelectedValidity
		{
			get { return selectedValidity; }
			set
			{
				ThrowIfReadOnly();
				selectedValidity = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'UsedEpoch' attribute.
		/// </summary>
		public GPSTime UsedEpoch
		{
			get { return usedEpoch; }
			set
			{
				ThrowIfReadOnly();
				usedEpoch = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'UsedValidity' attribute.
		/// </summary>
		public System.TimeSpan UsedValidity
		{
			get { return usedValidity; }
			set
			{
				ThrowIfReadOnly();
				usedValidity = value;
			}
		}

		/// <summary> 
		/// Gets or sets the value of the 'Coefficients' attribute.
		/// </summary>
		public List<GNSSIonoCoefficient> Coefficients
		{
			get { return coefficients; }
			set
			{
				ThrowIfReadOnly();
				coefficients = value;
			}
		}

		/// <summary>
		/// Determines whether two instances of GNSSComputedIonoModel are equal.
		/// </summary>
		/// <param name="other">The instance of <see cref="GNSSComputedIonoModel"/> that
		/// is to be compared to `this` instance.</param>
		/// <returns>True when the specified instance is equivalent to `this` instance, otherwise false.</returns>
		public bool Equals(GNSSComputedIonoModel other)
		{
			if (other == null)
				return false;
			if ((other.GetType() != GetType()))
				return false;
			return EqualsBuilder.AreEqual(this, other);
		}
		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// When the specified object is a System.Nullable of type GNSSComputedIonoModel, it will be unboxed.
		/// </summary>
		/// <param name="obj">The Object to compare with the current Object.</param>
		/// <returns>True when the specified Object is equal to the current Object, False otherwise.</returns>
		public override bool Equals(System.Object obj)
		{
			return Equals(obj as GNSSComputedIonoModel);
		}
		/// <summary>
		/// Determines whether two instances of IGNSSComputedIonoModel are equal.
		/// </summary>
		/// <param name="other">The instance of <see cref="IGNSSComputedIonoModel"/> that
		/// is to be compared to `this` instance.</param>
		/// <returns>True when the specified instance is equivalent to `this` instance, otherwise false.</returns>
		public bool Equals(IGNSSComputedIonoModel other)
		{
			return GNSSComputedIonoModelMetadata.AreEqual(this, other);
		}
		/// <summary>
		/// Serves as a hash function for the GNSSComputedIonoModel. 
		/// GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for this object</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>
		/// Makes this instance read-only.
		/// </summary>
		public new GNSSComputedIonoModel AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		/// <summary>
		/// Makes this instance constant.
		/// </summary>
		new public GNSSComputedIonoModel AsConstant()
		{
			MakeConstant();
			return this;
		}
		/// <summary>
		/// Creates a mutable deep-copy of this instance.
		/// </summary>
		public GNSSComputedIonoModel CreateWritableClone()
		{
			return new GNSSComputedIonoModel(this);
		}

		#endregion

		#region EqualsBuilder and HashCodeBuilder Initialization

		/// <summary>
		/// Static constructor which creates an initializes EqualsBuilder and HashCodeBuilder instances.
		/// </summary>
		static GNSSComputedIonoModel()
		{
			var ecmp = new EqualsBuilder<GNSSComputedIonoModel>();
			var ecmpArg = Expression.Parameter(typeof(GNSSComputedIonoModel), "a");
			EqualsBuilder = ecmp.Include(Expression.Lambda<Func<GNSSComputedIonoModel, double>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_OriginLatitude")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, double>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_OriginLongitude")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, GPSTime>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_OriginTime")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, GPSTime>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_SelectedEpoch")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, System.TimeSpan>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_SelectedValidity")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, GPSTime>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_UsedEpoch")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, System.TimeSpan>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_UsedValidity")), ecmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, List<GNSSIonoCoefficient>>>(Expression.Property(ecmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_Coefficients")), ecmpArg))
				.Compile();
			var hcmp = new HashCodeBuilder<GNSSComputedIonoModel>();
			var hcmpArg = Expression.Parameter(typeof(GNSSComputedIonoModel), "a");
			HashCodeBuilder = hcmp.Include(Expression.Lambda<Func<GNSSComputedIonoModel, double>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_OriginLatitude")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, double>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_OriginLongitude")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, GPSTime>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_OriginTime")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, GPSTime>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_SelectedEpoch")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, System.TimeSpan>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_SelectedValidity")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, GPSTime>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_UsedEpoch")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, System.TimeSpan>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_UsedValidity")), hcmpArg))
				.Include(Expression.Lambda<Func<GNSSComputedIonoModel, List<GNSSIonoCoefficient>>>(Expression.Property(hcmpArg, typeof(GNSSComputedIonoModel).GetMethod("get_Coefficients")), hcmpArg))
				.Compile();
		}

		#endregion
	}
}
