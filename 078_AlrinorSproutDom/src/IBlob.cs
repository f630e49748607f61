using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(BlobMetadata))]
	public interface IBlob : IBlobEntity, IMetadataProvider, IEquatable<IBlob>
	{
		byte[] Value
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
