/*
 * Queues an operation audit log entry for deletion together with each data source it reports. Each
 * data source goes to the data source delete preparation with the same context, unit and cache.
 * The instance Prepare fetches the entry, runs this static step, then the base Prepare.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class DeleteOperationAuditLogEntryOperation : DeleteOperation<OperationAuditLogEntry>
	{
		internal DeleteOperationAuditLogEntryOperation(DeleteContext deleteContext) : base(deleteContext)
		{
		}

		internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IOperationAuditLogEntry operationAuditLogEntry)
		{
			if (operation.Contains(operationAuditLogEntry))
			{
				return;
			}
			operation.PushBack(operationAuditLogEntry.Entity());
			IList<IDataSource> list;
			// If no data sources are obtained, only the entry itself stays queued.
			if (!operationAuditLogEntry.TryGetDataSources(out list))
			{
				return;
			}
			foreach (IDataSource dataSource in list)
			{
				DeleteDataSourceOperation.Prepare(operation, operationUnit, queryCache, dataSource);
			}
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			OperationAuditLogEntry operationAuditLogEntry = this.Context.Fetch<OperationAuditLogEntry>(operationUnit);
			DeleteOperationAuditLogEntryOperation.Prepare(this.Context, operationUnit, operationUnit.QueryCache, operationAuditLogEntry);
			base.Prepare(operationUnit);
		}
	}
}
