using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// This class represents a GNSS track delete operation.
	/// </summary>
	[Serializable]
	internal sealed class DeleteGNSSTrackOperation : DeleteOperation<GNSSTrack>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="deleteContext">Context of the delete operation.</param>
		internal DeleteGNSSTrackOperation(DeleteContext deleteContext) :
			base(deleteContext)
		{

		}

		/// <inherit />
		protected override void Prepare(OperationUnit operationUnit)
		{
			// Tracks, intervals and chains are registered for batch loading before any lookups run.
			this.QueryCache.AppendBatchQueryTypes(new[] { typeof(GNSSTrack), typeof(GNSSInterval), typeof(GNSSChain) });

			var sgToDelete = Context.Fetch<GNSSTrack>(operationUnit);

			DeleteGNSSTrackOperation.Prepare(Context, operationUnit, operationUnit.QueryCache, sgToDelete);

			// The base preparation runs only after the track and its children are queued.
			base.Prepare(operationUnit);
		}

        /// <summary> Prepares the delete operation in a recursive manner by adding deletion of the instance itself
		/// and then of its referenced children. </summary>
		/// <param name="operation">The operation collecting all necessary subordinated operation.</param>
		/// <param name="operationUnit">The overall operation unit.</param>
		/// <param name="queryCache">The query cache containing the overall cache state.</param>
		/// <param name="gnssTrack">The GNSS track which shall be deleted.</param>
		internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IGNSSTrack gnssTrack)
		{
			// The Contains check makes the recursion stop on a track already queued, so a track
			// reached twice through related data is queued once.
			if (operation.Contains(gnssTrack))
            {
                return;
            }

            // The track is queued before its chains and intervals, so the deletion order is track,
            // then chains, then intervals.
            operation.PushBack(gnssTrack.Entity());

			foreach(GNSSChain c in queryCache.GNSSTrackToGNSSChains[gnssTrack].Where(c => !operation.Contains(c)))
            {
                    operation.PushBack(c);
            }

            // ToList takes a copy first because the interval Prepare calls add to the context
            // while the loop runs over items filtered against it.
            foreach(GNSSInterval interval in queryCache.GNSSTrackToGNSSIntervals[gnssTrack].Where(i => !operation.Contains(i)).ToList())
			{
                DeleteGNSSIntervalOperation.Prepare(operation, operationUnit, queryCache, interval);
            }
		}
	}
}
