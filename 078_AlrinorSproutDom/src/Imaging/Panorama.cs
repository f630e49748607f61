namespace Alrinor.Sprout.Dom.Imaging;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(PanoramaMetadata))]
public sealed class Panorama : Groupable, IPanorama, IMetadataProvider, IEquatable<IPanorama>, IEquatable<Panorama>
{
	private static EqualsBuilder<Panorama> EqualsBuilder;
	private static HashCodeBuilder<Panorama> HashCodeBuilder;

	[DataMember(Name = "n")]
	private string name;

	[DataMember(Name = "ho")]
	private int horizontalOverlap;

	[DataMember(Name = "vo")]
	private int verticalOverlap;

	[DataMember(Name = "O")]
	private IEntity? owner;

	[DataMember(Name = "IMG")]
	private IImage? image;

	[DataMember(Name = "t")]
	private List<IImage>? tiles;

	public Panorama()
	{
	}

	public Panorama(Panorama other)
	{
		this.CloneFrom(other);
	}

	#region Properties

	public string Name
	{
		get => name;
		set
		{
			ThrowIfReadOnly();
			name = value;
		}
	}

	public int HorizontalOverlap
	{
		get => horizontalOverlap;
		set
		{
			ThrowIfReadOnly();
			horizontalOverlap = value;
		}
	}

	public int VerticalOverlap
	{
		get => verticalOverlap;
		set
		{
			ThrowIfReadOnly();
			verticalOverlap = value;
		}
	}

	public IEntity? Owner
	{
		get => owner;
		set
		{
			ThrowIfReadOnly();
			owner = value;
		}
	}

	public IImage? Image
	{
		get => image;
		set
		{
			ThrowIfReadOnly();
			image = value;
		}
	}

	public List<IImage>? Tiles
	{
		get => tiles;
		set
		{
			ThrowIfReadOnly();
			tiles = value;
		}
	}

	#endregion Properties

	#region Implementation of IEquatable

	/// <inheritdoc />
	public bool Equals(Panorama? other)
	{
		return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
	}

	/// <inheritdoc />
	public override bool Equals(object? obj)
	{
		return Equals(obj as Panorama);
	}

	/// <inheritdoc />
	public bool Equals(IPanorama? other)
	{
		return PanoramaMetadata.AreEqual(this, other);
	}

	#endregion Implementation of IEquatable

	#region Overrides of Object

	/// <inheritdoc />
	public override int GetHashCode()
	{
		return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
	}

	#endregion Overrides of Object

	/// <inheritdoc />
	public Panorama AsReadOnly()
	{
		this.MakeReadOnly();
		return this;
	}

	/// <inheritdoc />
	public Panorama AsConstant()
	{
		this.MakeConstant();
		return this;
	}

	/// <inheritdoc />
	public Panorama CreateWritableClone()
	{
		return new Panorama(this);
	}
}
