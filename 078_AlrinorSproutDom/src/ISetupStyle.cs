using Alrinor.Sprout.Media;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(SetupStyleMetadata))]
	public interface ISetupStyle : IMetadataProvider, IEquatable<ISetupStyle>
	{
		Color StrokeColor
		{
			get;
			set;
		}
	}
}
