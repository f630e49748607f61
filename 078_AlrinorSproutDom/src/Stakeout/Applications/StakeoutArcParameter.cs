using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(StakeoutArcParameterMetadata))]
	public sealed class StakeoutArcParameter : StakeoutPointParameter, IStakeoutArcParameter, IStakeoutPointParameter, IStakeoutParameter, IMetadataProvider, IEquatable<IStakeoutParameter>, IEquatable<IStakeoutPointParameter>, IEquatable<IStakeoutArcParameter>, IEquatable<StakeoutArcParameter>
	{
		private static readonly EqualsBuilder<StakeoutArcParameter> EqualsBuilder;

		private static readonly HashCodeBuilder<StakeoutArcParameter> HashCodeBuilder;

		[DataMember(Name = "fid")]
		private string featureId;

		[DataMember(Name = "sid")]
		private string startPointId;

		[DataMember(Name = "SP")]
		private IPosition startPosition;

		[DataMember(Name = "eid")]
		private string endPointId;

		[DataMember(Name = "EP")]
		private IPosition endPosition;

		[DataMember(Name = "mid")]
		private string midPointId;

		[DataMember(Name = "MP")]
		private IPosition midPosition;

		[DataMember(Name = "len")]
		private double length;

		[DataMember(Name = "r")]
		private double radius;

		public StakeoutArcParameter()
		{
			length = double.NaN;
			radius = double.NaN;
		}

		public StakeoutArcParameter(StakeoutArcParameter other)
		{
			length = double.NaN;
			radius = double.NaN;
			CloneFrom(other);
		}

		public string FeatureId
		{
			get
			{
				return featureId;
			}
			set
			{
				ThrowIfReadOnly();
				featureId = value;
			}
		}

		public string StartPointId
		{
			get
			{
				return startPointId;
			}
			set
			{
				ThrowIfReadOnly();
				startPointId = value;
			}
		}

		public IPosition StartPosition
		{
			get
			{
				return startPosition;
			}
			set
			{
				ThrowIfReadOnly();
				startPosition = value;
			}
		}

		public string EndPointId
		{
			get
			{
				return endPointId;
			}
			set
			{
				ThrowIfReadOnly();
				endPointId = value;
			}
		}

		public IPosition EndPosition
		{
			get
			{
				return endPosition;
			}
			set
			{
				ThrowIfReadOnly();
				endPosition = value;
			}
		}

		public string MidPointId
		{
			get
			{
				return midPointId;
			}
			set
			{
				ThrowIfReadOnly();
				midPointId = value;
			}
		}

		public IPosition MidPosition
		{
			get
			{
				return midPosition;
			}
			set
			{
				ThrowIfReadOnly();
				midPosition = value;
			}
		}

		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				ThrowIfReadOnly();
				length = value;
			}
		}

		public double Radius
		{
			get
			{
				return radius;
			}
			set
			{
				ThrowIfReadOnly();
				radius = value;
			}
		}

		public bool Equals(StakeoutArcParameter other)
		{
			if (base.Equals((StakeoutPointParameter)other))
				return EqualsBuilder.AreEqual(this, other);
			return false;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as StakeoutArcParameter);
		}

		public bool Equals(IStakeoutArcParameter other)
		{
			return StakeoutArcParameterMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public StakeoutArcParameter AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public StakeoutArcParameter AsConstant()
		{
			MakeConstant();
			return this;
		}

		public StakeoutArcParameter CreateWritableClone()
		{
			return new StakeoutArcParameter(this);
		}
	}
}
