using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(AuditLogEntryMetadata))]
	public interface IAuditLogEntry : IMetadataProvider, IEquatable<IAuditLogEntry>
	{
		string AuditLogEntryKind
		{
			get;
			set;
		}

		DateTime Created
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
