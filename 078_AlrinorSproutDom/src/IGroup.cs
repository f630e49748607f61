using System.Collections.Generic;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GroupMetadata))]
	public interface IGroup : IMetadataProvider, IEquatable<IGroup>
	{
		List<IGroupable> Children
		{
			get;
		}
	}
}
