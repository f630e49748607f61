/*
 * Defines a serializable operation on a scan that stores the scan's id and a reduction factor. The
 * constructor takes the scan and the factor, and Execute receives an OperationUnit.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Pcl.Operations
{
	[Serializable]
	public sealed class ReduceScanOperation : Operation
	{
		[NonSerialized]
		private readonly int reductionFactor;

		/// <summary>
		/// Persisted under the short name "sid"; this field holds the scan's id as a string, not
		/// the scan object.
		/// </summary>
		[DataMember(Name = "sid")]
		private readonly string scanId;

		public ReduceScanOperation(IScan scan, int reductionFactor)
		{
		}

		public override string AuditLogEntryKind { get; }

		public override AuditLogEntry ToAuditLogEntry()
		{
			return null;
		}

		protected override void Execute(OperationUnit operationUnit)
		{
		}
	}
}
