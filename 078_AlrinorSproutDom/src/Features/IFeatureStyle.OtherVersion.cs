using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(FeatureStyleMetadata))]
	public interface IFeatureStyle : IFeatureStyleAttributesBase, IMetadataProvider, IEquatable<IFeatureStyle>
	{
	} // IFeatureStyle
} // Alrinor.Sprout.Dom.Features
