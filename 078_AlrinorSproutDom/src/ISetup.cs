using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(SetupMetadata))]
	public interface ISetup : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>
	{
		DateTime DateTime
		{
			get;
			set;
		}

		SetupFlags SetupFlags
		{
			get;
			set;
		}

		ITechnicalPoint TechnicalPoint
		{
			get;
			set;
		}

		ISetupStyle SetupStyle
		{
			get;
			set;
		}
	}
}
