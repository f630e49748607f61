using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(NetworkCredentialInfoMetadata))]
	public interface INetworkCredentialInfo : IMetadataProvider, IEquatable<INetworkCredentialInfo>
	{
		string User
		{
			get;
			set;
		}

		string EncryptedPassword
		{
			get;
			set;
		}
	}
}
