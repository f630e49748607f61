using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(DataSourceMetadata))]
	public interface IDataSource : IMetadataProvider, IEquatable<IDataSource>, CoordinateSystems.ICoordinateSystem
	{
		string DataFormat
		{
			get;
			set;
		}

		string Name
		{
			get;
			set;
		}

		string Description
		{
			get;
			set;
		}

		string Creator
		{
			get;
			set;
		}

		DateTime Created
		{
			get;
			set;
		}

		VersionInfo Version
		{
			get;
			set;
		}

		string OriginalFilename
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
