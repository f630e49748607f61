namespace Alrinor.Sprout.Dom.Level.Applications
{
	using System;
	using System.CodeDom.Compiler;
	using Model;
	using Model.Constraints;
	using System.Runtime.Serialization;
	using Utility;

	[Serializable]
	[MetadataType(typeof(LevelLineResultMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class LevelLineResult : DomainObject, ILevelLineResult, IMetadataProvider, IEquatable<ILevelLineResult>, IEquatable<LevelLineResult>
	{
		private static EqualsBuilder<LevelLineResult> EqualsBuilder;

		private static HashCodeBuilder<LevelLineResult> HashCodeBuilder;

		[DataMember(Name = "ubm")]
		private LevelLineBalanceMethod usedBalanceMethod;

		[DataMember(Name = "llt")]
		private double levelLineError;

		[DataMember(Name = "he")]
		private double heightError;

		[DataMember(Name = "db")]
		private double distanceBalance;

		[DataMember(Name = "dod")]
		private double doubleObservationDifference;

		[DataMember(Name = "std")]
		private double stationDifference;

		[DataMember(Name = "sd")]
		private double sightDistance;

		[DataMember(Name = "mgc")]
		private double minGroundClearance;

		[DataMember(Name = "mskd")]
		private double maxStakeoutDifference;

		[DataMember(Name = "mhs")]
		private double maxHeightSpread;

		[DataMember(Name = "mfhd")]
		private double maxFixedHeightDifference;

		public LevelLineResult()
		{
			this.levelLineError = Double.NaN;
			this.heightError = Double.NaN;
			this.distanceBalance = Double.NaN;
			this.doubleObservationDifference = Double.NaN;
			this.stationDifference = Double.NaN;
			this.sightDistance = Double.NaN;
			this.minGroundClearance = Double.NaN;
			this.maxStakeoutDifference = Double.NaN;
			this.maxHeightSpread = Double.NaN;
			this.maxFixedHeightDifference = Double.NaN;
		}

		public LevelLineResult(LevelLineResult other)
		{
			this.levelLineError = Double.NaN;
			this.heightError = Double.NaN;
			this.distanceBalance = Double.NaN;
			this.doubleObservationDifference = Double.NaN;
			this.stationDifference = Double.NaN;
			this.sightDistance = Double.NaN;
			this.minGroundClearance = Double.NaN;
			this.maxStakeoutDifference = Double.NaN;
			this.maxHeightSpread = Double.NaN;
			this.maxFixedHeightDifference = Double.NaN;
			CloneFrom(other);
		}

		public LevelLineBalanceMethod UsedBalanceMethod
		{
			get
			{
				return this.usedBalanceMethod;
			}

			set
			{
				ThrowIfReadOnly();
				this.usedBalanceMethod = value;
			}
		}

		public double LevelLineError
		{
			get
			{
				return this.levelLineError;
			}

			set
			{
				ThrowIfReadOnly();
				this.levelLineError = value;
			}
		}

		public double HeightError
		{
			get
			{
				return this.heightError;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.heightError = value;
			}
		}

		public double DistanceBalance
		{
			get
			{
				return this.distanceBalance;
			}

			set
			{
				ThrowIfReadOnly();
				this.distanceBalance = value;
			}
		}

		public double DoubleObservationDifference
		{
			get
			{
				return this.doubleObservationDifference;
			}

			set
			{
				ThrowIfReadOnly();
				this.doubleObservationDifference = value;
			}
		}

		public double StationDifference
		{
			get
			{
				return this.stationDifference;
			}

			set
			{
				ThrowIfReadOnly();
				this.stationDifference = value;
			}
		}

		public double SightDistance
		{
			get
			{
				return this.sightDistance;
			}

			set
			{
				ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				this.sightDistance = value;
			}
		}

		public double MinGroundClearance
		{
			get
			{
				return this.minGroundClearance;
			}

			set
			{
				ThrowIfReadOnly();
				this.minGroundClearance = value;
			}
		}

		public double MaxStakeoutDifference
		{
			get
			{
				return this.maxStakeoutDifference;
			}

			set
			{
				ThrowIfReadOnly();
				this.maxStakeoutDifference = value;
			}
		}

		public double MaxHeightSpread
		{
			get
			{
				return this.maxHeightSpread;
			}

			set
			{
				ThrowIfReadOnly();
				this.maxHeightSpread = value;
			}
		}

		public double MaxFixedHeightDifference
		{
			get
			{
				return this.maxFixedHeightDifference;
			}

			set
			{
				ThrowIfReadOnly();
				this.maxFixedHeightDifference = value;
			}
		}

		static LevelLineResult()
		{
			var equalsBuilder = new EqualsBuilder<LevelLineResult>();
			equalsBuilder.Include(m => m.UsedBalanceMethod);
			equalsBuilder.Include(m => m.LevelLineError);
			equalsBuilder.Include(m => m.HeightError);
			equalsBuilder.Include(m => m.DistanceBalance);
			equalsBuilder.Include(m => m.DoubleObservationDifference);
			equalsBuilder.Include(m => m.StationDifference);
			equalsBuilder.Include(m => m.SightDistance);
			equalsBuilder.Include(m => m.MinGroundClearance);
			equalsBuilder.Include(m => m.MaxStakeoutDifference);
			equalsBuilder.Include(m => m.MaxHeightSpread);
			EqualsBuilder = equalsBuilder.Include(m => m.MaxFixedHeightDifference).Compile();

			var hashCodeBuilder = new HashCodeBuilder<LevelLineResult>();
			hashCodeBuilder.Include(m => m.UsedBalanceMethod);
			hashCodeBuilder.Include(m => m.LevelLineError);
			hashCodeBuilder.Include(m => m.HeightError);
			hashCodeBuilder.Include(m => m.DistanceBalance);
			hashCodeBuilder.Include(m => m.DoubleObservationDifference);
			hashCodeBuilder.Include(m => m.StationDifference);
			hashCodeBuilder.Include(m => m.SightDistance);
			hashCodeBuilder.Include(m => m.MinGroundClearance);
			hashCodeBuilder.Include(m => m.MaxStakeoutDifference);
			hashCodeBuilder.Include(m => m.MaxHeightSpread);
			HashCodeBuilder = hashCodeBuilder.Include(m => m.MaxFixedHeightDifference).Compile();
		}

		public bool Equals(LevelLineResult other)
		{
			return
				!ReferenceEquals(other, null) &&
				(GetType() == other.GetType()) &&
				EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as LevelLineResult);
		}

		public bool Equals(ILevelLineResult other)
		{
			return LevelLineResultMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		public LevelLineResult AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public LevelLineResult AsConstant()
		{
			MakeConstant();
			return this;
		}

		public LevelLineResult CreateWritableClone()
		{
			return new LevelLineResult(this);
		}
	}
}
