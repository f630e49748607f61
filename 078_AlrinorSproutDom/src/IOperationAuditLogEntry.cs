using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(OperationAuditLogEntryMetadata))]
	public interface IOperationAuditLogEntry : IAuditLogEntry, IMetadataProvider, IEquatable<IAuditLogEntry>, IEquatable<IOperationAuditLogEntry>
	{
		bool CanUndo
		{
			get;
			set;
		}

		bool CanRedo
		{
			get;
			set;
		}

		bool Undone
		{
			get;
			set;
		}

		byte[] Operation
		{
			get;
			set;
		}

		byte[] Changelist
		{
			get;
			set;
		}
	}
}
