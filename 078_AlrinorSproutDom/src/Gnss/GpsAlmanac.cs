using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	[MetadataType(typeof(GpsAlmanacMetadata))]
	public sealed class GpsAlmanac : GNSSAlmanac, IGpsAlmanac, IGNSSAlmanac, IMetadataProvider, IEquatable<IGNSSAlmanac>, IEquatable<IGpsAlmanac>, IEquatable<GpsAlmanac>
	{
		private static EqualsBuilder<GpsAlmanac> EqualsBuilder;

		private static HashCodeBuilder<GpsAlmanac> HashCodeBuilder;

		public GpsAlmanac()
		{
		}

		public GpsAlmanac(GpsAlmanac other)
		{
			CloneFrom(other);
		}

		public bool Equals(GpsAlmanac other)
		{
			if (base.Equals((GNSSAlmanac)other))
			{
				return EqualsBuilder.AreEqual(this, other);
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as GpsAlmanac);
		}

		public bool Equals(IGpsAlmanac other)
		{
			return GpsAlmanacMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public GpsAlmanac AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public GpsAlmanac AsConstant()
		{
			MakeConstant();
			return this;
		}

		public GpsAlmanac CreateWritableClone()
		{
			return new GpsAlmanac(this);
		}

		static GpsAlmanac()
		{
			HashCodeBuilder = new HashCodeBuilder<GpsAlmanac>().Compile();
			EqualsBuilder = new EqualsBuilder<GpsAlmanac>().Compile();
		}
	}
}
