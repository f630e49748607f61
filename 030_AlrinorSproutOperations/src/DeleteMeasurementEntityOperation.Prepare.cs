using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	internal sealed partial class DeleteMeasurementEntityOperation
	{
		/// <summary>
		/// Builds the delete set for one measurement and what depends on it: the composite measurements
		/// built from it, traverse applications that use it, the observations of its setup that refer to
		/// it, its correction once no other measurement uses it, and its measured point once nothing else
		/// stands on or measures that point. Reached from several delete paths, so a measurement already
		/// queued is skipped.
		/// </summary>
		internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IMeasurement measurement)
		{
			if (measurement == null || operation.Contains(measurement))
			{
				return;
			}

			operation.PushBack(measurement.Entity());

			queryCache.MeasurementToCompositeMeasurement[measurement].Where(c => !operation.Contains(c)).ToList()
				.ForEach(c => Prepare(operation, operationUnit, queryCache, c));

			var tpsMeasurement = measurement as ITPSMeasurement;
			if (tpsMeasurement != null)
			{
				queryCache.TPSMeasurementToTPSTraverseApplication[tpsMeasurement].Where(a => !operation.Contains(a)).ToList()
					.ForEach(a => DeleteTPSTraverseApplicationOperation.Prepare(operation, operationUnit, queryCache, a));

				var correction = tpsMeasurement.Correction;
				if (correction != null && !operation.Contains(correction)
					&& queryCache.TPSCorrectionToTPSMeasurement[correction].All(operation.Contains<TPSMeasurement>))
				{
					operation.PushBack(correction.Entity());
				}

				var setup = measurement.Source as SetupEntity;
				var observations = setup?.SetupApplicationObservations();
				if (setup != null && !operation.Contains(setup) && observations != null
					&& observations.Any(o => measurement.IsIdentical(o.Measurement)))
				{
					var writableSetup = operationUnit.GetWritableClone(setup);
					writableSetup.SetupApplicationObservations().RemoveAll(o => measurement.IsIdentical(o.Measurement));
					operation.AddModified(writableSetup);
				}
			}

			var target = measurement.TargetTechnicalPoint();
			if (target != null && !operation.Contains(target)
				&& queryCache.TechnicalPointToSetup[target].All(operation.Contains<SetupEntity>)
				&& queryCache.Measurements.Where(m => !operation.Contains(m)).All(m => !target.IsIdentical(m.TargetTechnicalPoint())))
			{
				DeleteTechnicalPointOperation.Prepare(operation, operationUnit, queryCache, target, null, null, true);
			}
		}
	}
}
