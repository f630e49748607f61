/*
 * Queues a road for deletion along with those of its string lines that the query cache maps to at
 * most one facility part. The instance Prepare fetches the road and adds the Road type to the
 * batch query types before running the static step and the base Prepare.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace.Cache;
using System.Linq;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class DeleteRoadOperation : DeleteOperation<Road>
	{
		internal DeleteRoadOperation(DeleteContext deleteContext) : base(deleteContext)
		{
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
		}

		internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IRoad road)
		{
			if (operation.Contains(road))
			{
				return;
			}
			operation.PushBack(road.Entity());
			// A line mapped to one part is deleted, while one mapped to two parts is kept for the
			// other user.
			road.StringLines().Where((IAlignment s) => queryCache.StringLineToFacilityPart[s].Count <= 1).ForEach(delegate(IAlignment s)
			{
				DeleteFeatureEntityOperation.Prepare(operation, operationUnit, queryCache, s);
			});
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			Road road = Context.Fetch<Road>(operationUnit);
			QueryCache.AppendBatchQueryTypes(new[] { typeof(Road) });
			Prepare(Context, operationUnit, operationUnit.QueryCache, road);
			base.Prepare(operationUnit);
		}
	}
}
