using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(JobResultMetadata))]
	public interface IJobResult : IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<IJobResult>
	{
		JobResultState State
		{
			get;
			set;
		}

		Guid JobId
		{
			get;
			set;
		}

		Guid AssetId
		{
			get;
			set;
		}

		string JobResultKey
		{
			get;
			set;
		}

		DateTime JobStarted
		{
			get;
			set;
		}

		TimeSpan JobDuration
		{
			get;
			set;
		}

		string HostName
		{
			get;
			set;
		}

		VersionInfo HostVersion
		{
			get;
			set;
		}
	}
}
