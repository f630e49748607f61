#pragma warning disable 0219
#pragma warning disable 1591
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[MetadataType(typeof(EntityMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
	public interface IEntity : IMetadataProvider, IEquatable<IEntity> 	{		string Id { get; }		DateTime LastModified { get; }	}
}
#pragma warning restore 1591
