using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Imaging;

[MetadataType(typeof(MvsAerialTrajectoryMetadata))]
[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed partial class MvsAerialTrajectory : MvsTrajectory, IMvsAerialTrajectory, IMvsTrajectory, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IMvsTrajectory>, IEquatable<IMvsAerialTrajectory>, IEquatable<MvsAerialTrajectory>
{
	private static EqualsBuilder<MvsAerialTrajectory> EqualsBuilder;

	private static HashCodeBuilder<MvsAerialTrajectory> HashCodeBuilder;

	[DataMember(Name = "T")]
	private List<IGNSSTrack> tracks;

	public List<IGNSSTrack> Tracks
	{
		get
		{
			return tracks;
		}
		private set
		{
			ThrowIfReadOnly();
			tracks = value;
		}
	}

	public MvsAerialTrajectory()
	{
		tracks = new List<IGNSSTrack>();
	}

	public bool Equals(MvsAerialTrajectory other)
	{
		if (!base.Equals((MvsTrajectory)other))
		{
			return false;
		}
		return EqualsBuilder.AreEqual(this, other);
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as MvsAerialTrajectory);
	}

	public bool Equals(IMvsAerialTrajectory other)
	{
		return MvsAerialTrajectoryMetadata.AreEqual(this, other);
	}

	public override int GetHashCode()
	{
		return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
	}

	public MvsAerialTrajectory AsReadOnly()
	{
		MakeReadOnly();
		return this;
	}

	public MvsAerialTrajectory AsConstant()
	{
		MakeConstant();
		return this;
	}

	public MvsAerialTrajectory(MvsAerialTrajectory other)
	    : this()
	{
	    this.CloneFrom(other);
	}

	public MvsAerialTrajectory CreateWritableClone()
	{
		return new MvsAerialTrajectory(this);
	}
}


[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class MvsAerialTrajectoryMetadata : MetadataObject
{
	private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

	private static EqualsBuilder<IMvsAerialTrajectory> EqualsBuilder;

	static MvsAerialTrajectoryMetadata()
	{
		properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		EqualsBuilder = new EqualsBuilder<IMvsAerialTrajectory>().Include(a => a.Tracks).Compile();
	}

	public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

	public override Type DomType => typeof(MvsAerialTrajectory);

	public override Type InterfaceType => typeof(IMvsAerialTrajectory);

	public static bool AreEqual(IMvsAerialTrajectory a, IMvsAerialTrajectory b)
	{
		if (!EqualsBuilder.AreInterfaceEqual(a, b))
		{
			return false;
		}
		return MvsTrajectoryMetadata.AreEqual(a, b);
	}

	public override bool AreInterfaceEqual(object a, object b)
	{
		return AreEqual(a as IMvsAerialTrajectory, b as IMvsAerialTrajectory);
	}

	private static Dictionary<string, IPropertyMetadata> CreateProperties()
	{
		return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IMvsTrajectory)))
		{
			{
				"Tracks",
				new PropertyMetadata<IMvsAerialTrajectory, List<IGNSSTrack>>("Tracks", null, CheckedConstraints<List<IGNSSTrack>>.Empty, EnforcedConstraints<List<IGNSSTrack>>.Empty, false)
			}
		};
	}
}
