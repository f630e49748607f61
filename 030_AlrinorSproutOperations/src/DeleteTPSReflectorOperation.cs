/*
 * Deletes a TPS reflector. The check allows deletion when the unit does not declare TPS
 * measurements, or when no measurement references the reflector. Prepare queues the reflector only
 * after all of its measurements are already in the delete context.
 */
using System;
using Alrinor.Sprout.Dom;

using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	using System.Linq;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Model;

	[Serializable]
	internal sealed class DeleteTPSReflectorOperation : GenericDeleteOperation<TPSReflector>
	{
		internal DeleteTPSReflectorOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
		}

		internal static bool CanDelete(OperationUnit operationUnit,
			                           QueryCache queryCache,
			                           TPSReflector reflector)
		{
			#region preconditions

			if (reflector == null)
			{
				throw new ArgumentNullException("entity");
			}

			#endregion

			// If the unit has not declared TPS measurements, the cache is never consulted and
			// deletion is allowed.
			if (!operationUnit.IsDeclared(typeof(TPSMeasurement)))
			{
				return true;
			}

			return queryCache.TPSReflectorToTPSMeasurement[reflector].Count == 0;
		}

		internal static void Prepare(DeleteContext operation,
			                         OperationUnit operationUnit,
			                         QueryCache queryCache,
			                         ITPSReflector reflector)
		{
			// This guard keeps a reflector from being pushed twice when several callers prepare
			// it.
			if (operation.Contains(reflector))
			{
				return;
			}
			// All is true on an empty sequence, so an unreferenced reflector is always queued. If
			// any of its measurements is still outside the context, the reflector is not queued.
			if (queryCache.TPSReflectorToTPSMeasurement[reflector].All(operation.Contains))
			{
				operation.PushBack(reflector.Entity());
			}
		}

		protected override bool CanDelete(OperationUnit operationUnit)
		{
			return CanDelete(operationUnit, operationUnit.QueryCache, this.Entity);
		}
	}
}
