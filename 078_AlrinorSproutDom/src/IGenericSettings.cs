using System.Collections.Generic;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GenericSettingsMetadata))]
	public interface IGenericSettings : IMetadataProvider, IEquatable<IGenericSettings>
	{
		string Name
		{
			get;
			set;
		}

		IDictionary<string, object> Properties
		{
			get;
			set;
		}
	}
}
