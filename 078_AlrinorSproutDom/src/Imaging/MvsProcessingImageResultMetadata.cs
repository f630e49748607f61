using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Imaging;

[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class MvsProcessingImageResultMetadata : MetadataObject
{
	private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

	private static EqualsBuilder<IMvsProcessingImageResult> EqualsBuilder;

	static MvsProcessingImageResultMetadata()
	{
		EqualsBuilder = new EqualsBuilder<IMvsProcessingImageResult>().Include(a => a.Result).Compile();
		properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
	}

	public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

	public override Type DomType => typeof(MvsProcessingImageResult);

	public override Type InterfaceType => typeof(IMvsProcessingImageResult);

	public static bool AreEqual(IMvsProcessingImageResult a, IMvsProcessingImageResult b)
	{
		return EqualsBuilder.AreInterfaceEqual(a, b);
	}

	public override bool AreInterfaceEqual(object a, object b)
	{
		return AreEqual(a as IMvsProcessingImageResult, b as IMvsProcessingImageResult);
	}

	private static Dictionary<string, IPropertyMetadata> CreateProperties()
	{
		return new Dictionary<string, IPropertyMetadata>
		{
			{
				"Result",
				new PropertyMetadata<IMvsProcessingImageResult, string>("Result", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
			}
		};
	}
}
