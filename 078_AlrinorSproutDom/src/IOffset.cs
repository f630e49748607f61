using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(OffsetMetadata))]
	public interface IOffset : IMetadataProvider, IEquatable<IOffset>
	{
		double Up
		{
			get;
			set;
		}

		double Right
		{
			get;
			set;
		}

		double Length
		{
			get;
			set;
		}
	}
}
