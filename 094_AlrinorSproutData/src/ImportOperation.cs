/*
 * Records a finished import as an operation with no live-update flags that cannot be undone or
 * redone, and builds its audit log entry from the wrapped import result. The DataSourceOid
 * property is serialized from the result's own data source when that source exists and is not
 * transient. Otherwise it is taken from the non-transient sources of the aggregated results, as
 * one object or as a list. When neither gives anything, an error is logged and Properties is left
 * unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data
{
	[Serializable]
	public sealed class ImportOperation : Operation
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Serialized under the short member name "ir".
		/// </summary>
		[DataMember(Name = "ir")]
		private ImportResult importResult;

		internal ImportOperation(ImportResult importResult)
		{
			if (importResult == null)
			{
				throw new ArgumentNullException("importResult");
			}
			this.importResult = importResult;
		}

		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get
			{
				return OperationLiveUpdateFlags.None;
			}
		}

		public override bool CanUndo
		{
			get
			{
				return false;
			}
		}

		public override bool CanRedo
		{
			get
			{
				return false;
			}
		}

		public override string AuditLogEntryKind
		{
			get
			{
				return "SDataSourceImported";
			}
		}

		public override AuditLogEntry ToAuditLogEntry()
		{
			OperationAuditLogEntry operationAuditLogEntry = (OperationAuditLogEntry)base.CreateAuditLogEntry();
			IDataSource dataSource = importResult.DataSource;
			// A single non-transient source wins, and the aggregated results are never looked at.
			if (dataSource != null && !dataSource.IsTransientNoThrow())
			{
				operationAuditLogEntry.Properties = new Dictionary<string, object>
				{
					{
						"DataSourceOid",
						BinaryConverter.ToByteArray(importResult.DataSource, PersistenceSerializerEncoding.None)
					}
				};
				return operationAuditLogEntry;
			}
			if (importResult.AggregatedImportResults == null)
			{
				Logger.Error("No import results to log in OperationAuditLogEntry");
				return operationAuditLogEntry;
			}
			// Example: aggregated sources that are one transient and two persisted give a list of
			// two, so the final branch serializes the whole list.
			List<IDataSource> list = importResult.AggregatedImportResults.Select((ImportResult r) => r.DataSource).Where((IDataSource ds) => !ds.IsTransientNoThrow()).ToList();
			if (list.Count <= 0)
			{
				Logger.Error("No data sources to log in OperationAuditLogEntry");
			}
			else if (list.Count == 1)
			{
				operationAuditLogEntry.Properties = new Dictionary<string, object>
				{
					{
						"DataSourceOid",
						BinaryConverter.ToByteArray(list[0], PersistenceSerializerEncoding.None)
					}
				};
			}
			else
			{
				operationAuditLogEntry.Properties = new Dictionary<string, object>
				{
					{
						"DataSourceOid",
						BinaryConverter.ToByteArray(list, PersistenceSerializerEncoding.None)
					}
				};
			}
			return operationAuditLogEntry;
		}
	}
}
