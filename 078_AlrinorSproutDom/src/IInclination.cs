using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(InclinationMetadata))]
	public interface IInclination : IMetadataProvider, IEquatable<IInclination>
	{
		double Length
		{
			get;
			set;
		}

		double Cross
		{
			get;
			set;
		}
	}
}
