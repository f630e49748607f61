using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GroupableMetadata))]
	public interface IGroupable : IMetadataProvider, IEquatable<IGroupable>
	{
		IDataSource DataSource
		{
			get;
			set;
		}
	}
}
