/*
 * Deletes a TPS correction only while no TPS measurement refers to it. The static check is also
 * used by the instance override.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class DeleteTPSCorrectionOperation : GenericDeleteOperation<TPSCorrection>
	{
		internal DeleteTPSCorrectionOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
		}

		internal static bool CanDelete(QueryCache queryCache, TPSCorrection correction)
		{
			#region preconditions

			// A null correction is rejected here. A null queryCache is not checked.
			if (correction == null)
			{
				throw new ArgumentNullException("correction");
			}

			#endregion

			// A correction is deletable only when its measurement list is empty. For example, a
			// correction used by two measurements has Count 2, so this returns false.
			return queryCache.TPSCorrectionToTPSMeasurement[correction].Count == 0;
		}

		#region QueryCache handling

		protected override bool CanDelete(OperationUnit operationUnit)
		{
			// This passes the operation's QueryCache property and Entity to the static check.
			return DeleteTPSCorrectionOperation.CanDelete(QueryCache, Entity);
		}

		#endregion
	}
}
