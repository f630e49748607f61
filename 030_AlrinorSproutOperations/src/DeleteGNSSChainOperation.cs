/*
 * Queues a GNSS chain for deletion. When the chain is navigated and has a track, it also queues
 * the post-processed or averaged chains on that track that have a reference and at least one
 * position. The static Prepare recurses through the query cache's track-to-chains map, and the
 * instance Prepare fetches the chain and calls it before the base step.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class DeleteGNSSChainOperation : DeleteOperation<GNSSChain>
	{
		internal DeleteGNSSChainOperation(DeleteContext deleteContext) : base(deleteContext)
		{
		}

		internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IGNSSChain gnssChain)
		{
			if (operation.Contains(gnssChain))
			{
				return;
			}
			// The chain is queued before the kind check, so every kind is deleted itself.
			operation.PushBack(gnssChain.Entity());
			if (gnssChain.ChainKind != GNSSChainKind.Navigated)
			{
				return;
			}
			if (gnssChain.Track == null)
			{
				return;
			}
			// For example, an averaged chain with three positions is queued, while one with zero
			// positions is left.
			foreach (GNSSChain current in queryCache.GNSSTrackToGNSSChains[gnssChain.Track].Where((GNSSChain c) => !operation.Contains(c) && (GNSSChainExtensions.ChainKind(c) == GNSSChainKind.PostProcessed || c.ChainKind == GNSSChainKind.Averaged) && c.Reference != null && c.Positions.Count > 0))
			{
				DeleteGNSSChainOperation.Prepare(operation, operationUnit, queryCache, current);
			}
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			GNSSChain gnssChain = this.Context.Fetch<GNSSChain>(operationUnit);
			DeleteGNSSChainOperation.Prepare(this.Context, operationUnit, operationUnit.QueryCache, gnssChain);
			base.Prepare(operationUnit);
		}
	}
}
