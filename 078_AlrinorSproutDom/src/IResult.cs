using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(ResultMetadata))]
	public interface IResult : IMetadataProvider, IEquatable<IResult>
	{
		string Name
		{
			get;
			set;
		}

		string ResultKind
		{
			get;
			set;
		}

		DateTime Created
		{
			get;
			set;
		}

		string BlobKey
		{
			get;
			set;
		}
	}
}
