/*
 * Deletes a batch of measurement entities, or a single one as an operation. The static Delete
 * builds one DeleteContext over the unit's removed-entity set, runs the static Prepare overload
 * for each measurement so that every item shares that context, and then removes everything in a
 * single Remove call. The instance Prepare first adds the TPS setup, measurement, point, traverse,
 * instrument-measurement and correction types to the query cache's batch types, then runs the same
 * static Prepare and finally base.Prepare.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed partial class DeleteMeasurementEntityOperation : DeleteOperation<MeasurementEntity>
	{
		#region Constructor

		internal DeleteMeasurementEntityOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
		}

		#endregion

		#region Methods

		internal static void Delete(OperationUnit operationUnit,
			                        QueryCache queryCache, IEnumerable<MeasurementEntity> measurementsToDelete)
		{
			// Sharing one context lets measurements and their dependents be gathered before
			// anything is removed.
			DeleteContext deleteContext = new DeleteContext(operationUnit.RemovedEntities);

			foreach (MeasurementEntity measurementToDelete in measurementsToDelete)
			{
				Prepare(deleteContext, operationUnit, queryCache, measurementToDelete);
			}

			// Removal runs only after every measurement has been prepared. An empty input still
			// reaches this call with an empty context.
			deleteContext.Remove(operationUnit);
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			var measurement = Context.Fetch<MeasurementEntity>(operationUnit);

			QueryCache.AppendBatchQueryTypes(new[]
			{
				typeof(TPSInstrumentSetup), typeof(TPSMeasurement), typeof(TechnicalPoint),
				typeof(TPSTraverseApplication), typeof(TPSInstrumentMeasurement), typeof(TPSCorrection)
			});

			// This uses the unit's own QueryCache, not the QueryCache property used just above.
			Prepare(Context, operationUnit, operationUnit.QueryCache, measurement);

			// The feedback is published once the measurement and its dependents are queued.
			base.Prepare(operationUnit);
		}

		#endregion
	}
}
