/*
 * Runs after an import: on finalize it tries to set the master coordinate system from the given
 * data sources, and recalculates averaged points only when that attempt returns false. It shows no
 * feedback and writes no audit log entry.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Data
{
	[Serializable]
	public sealed class ImportCompletedOperation : Operation
	{
		/// <summary>
		/// Marked NonSerialized, so it is not kept when the operation is serialized; the
		/// parameterless constructor also leaves it null.
		/// </summary>
		[NonSerialized]
		private readonly IEnumerable<IDataSource> dataSources;

		internal ImportCompletedOperation()
			: this(null)
		{
		}

		internal ImportCompletedOperation(IEnumerable<IDataSource> dataSources)
		{
			this.dataSources = dataSources;
			base.SuppressFeedback = true;
			base.SuppressAuditLogEntry = true;
		}

		protected override void Finalize(OperationUnit operationUnit)
		{
			if (!operationUnit.LiveUpdate.TrySetMasterCoordinateSystem(dataSources))
			{
				operationUnit.LiveUpdate.ReCalculateAveragedPoints();
			}
		}
	}
}
