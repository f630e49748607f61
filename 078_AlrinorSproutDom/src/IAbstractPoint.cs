using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(AbstractPointMetadata))]
	public interface IAbstractPoint : IMetadataProvider, IEquatable<IAbstractPoint>
	{
		string PointId
		{
			get;
			set;
		}

		List<ICodeInstance> CodeInstances
		{
			get;
			set;
		}

		ILayer Layer
		{
			get;
			set;
		}

		LayerSource LayerSource
		{
			get;
			set;
		}
	}
}
