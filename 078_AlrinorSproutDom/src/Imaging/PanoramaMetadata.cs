namespace Alrinor.Sprout.Dom.Imaging;

using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class PanoramaMetadata : MetadataObject
{
	#region Properties

	private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
	public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

	//---------------------------------------------------
	// DomType
	//---------------------------------------------------

	public override Type DomType => typeof(Panorama);
	public override Type InterfaceType => typeof(IPanorama);

	#endregion Properties

	#region Equals

	private static readonly EqualsBuilder<IPanorama> EqualsBuilder = new EqualsBuilder<IPanorama>()
		.Include(a => a.Name)
		.Include(a => a.HorizontalOverlap)
		.Include(a => a.VerticalOverlap)
		.Include(a => a.Image)
		.Compile();

	public static bool AreEqual(IPanorama? a, IPanorama? b)
	{
		return EqualsBuilder.AreInterfaceEqual(a, b);
	}
	
	public override bool AreInterfaceEqual(object? a, object? b)
	{
		return AreEqual(a as IPanorama, b as IPanorama);
	}

	#endregion Equals

	#region Init

	private static Dictionary<string, IPropertyMetadata> CreateProperties()
	{
		return new Dictionary<string, IPropertyMetadata>
		{
			{ nameof(IPanorama.Name),               new PropertyMetadata<IPanorama, string>(nameof(IPanorama.Name), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
			{ nameof(IPanorama.HorizontalOverlap),  new PropertyMetadata<IPanorama, int>(nameof(IPanorama.HorizontalOverlap), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
			{ nameof(IPanorama.VerticalOverlap),    new PropertyMetadata<IPanorama, int>(nameof(IPanorama.VerticalOverlap), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
			{ nameof(IPanorama.Owner),              new PropertyMetadata<IPanorama, IEntity?>(nameof(IPanorama.Owner), null, CheckedConstraints<IEntity?>.Empty, EnforcedConstraints<IEntity?>.Empty, false) },
			{ nameof(IPanorama.Image),              new PropertyMetadata<IPanorama, IImage?>(nameof(IPanorama.Image), null, CheckedConstraints<IImage?>.Empty, EnforcedConstraints<IImage?>.Empty, false) },
			{ nameof(IPanorama.Tiles),              new PropertyMetadata<IPanorama, List<IImage>?>(nameof(IPanorama.Tiles), null, CheckedConstraints<List<IImage>?>.Empty, EnforcedConstraints<List<IImage>?>.Empty, false) }
		};
	}

	#endregion Init
}
