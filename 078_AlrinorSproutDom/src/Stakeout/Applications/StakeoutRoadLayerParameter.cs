using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	[MetadataType(typeof(StakeoutRoadLayerParameterMetadata))]
	public sealed class StakeoutRoadLayerParameter : StakeoutRoadParameter, IStakeoutRoadLayerParameter, IStakeoutRoadParameter, IStakeoutParameter, IMetadataProvider, IEquatable<IStakeoutParameter>, IEquatable<IStakeoutRoadParameter>, IEquatable<IStakeoutRoadLayerParameter>, IEquatable<StakeoutRoadLayerParameter>
	{
		private static EqualsBuilder<StakeoutRoadLayerParameter> EqualsBuilder;

		private static HashCodeBuilder<StakeoutRoadLayerParameter> HashCodeBuilder;

		[DataMember(Name = "lsn")]
		private string leftStringlineName;

		[DataMember(Name = "rsn")]
		private string rightStringlineName;

		public string LeftStringlineName
		{
			get
			{
				return leftStringlineName;
			}
			set
			{
				ThrowIfReadOnly();
				leftStringlineName = value;
			}
		}

		public string RightStringlineName
		{
			get
			{
				return rightStringlineName;
			}
			set
			{
				ThrowIfReadOnly();
				rightStringlineName = value;
			}
		}

		static StakeoutRoadLayerParameter()
		{
			EqualsBuilder = new EqualsBuilder<StakeoutRoadLayerParameter>().Include((StakeoutRoadLayerParameter p) => p.LeftStringlineName).Include((StakeoutRoadLayerParameter p) => p.RightStringlineName)
				.Compile();
			HashCodeBuilder = new HashCodeBuilder<StakeoutRoadLayerParameter>().Include((StakeoutRoadLayerParameter p) => p.LeftStringlineName).Include((StakeoutRoadLayerParameter p) => p.RightStringlineName)
				.Compile();
		}

		public StakeoutRoadLayerParameter()
		{
		}

		public StakeoutRoadLayerParameter(StakeoutRoadLayerParameter other)
		{
			CloneFrom(other);
		}

		public bool Equals(StakeoutRoadLayerParameter other)
		{
			if (base.Equals((StakeoutRoadParameter)other))
			{
				return EqualsBuilder.AreEqual(this, other);
			}

			return false;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as StakeoutRoadLayerParameter);
		}

		public bool Equals(IStakeoutRoadLayerParameter other)
		{
			return StakeoutRoadLayerParameterMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public StakeoutRoadLayerParameter AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		public StakeoutRoadLayerParameter AsConstant()
		{
			MakeConstant();

			return this;
		}

		public StakeoutRoadLayerParameter CreateWritableClone()
		{
			return new StakeoutRoadLayerParameter(this);
		}
	}
}
