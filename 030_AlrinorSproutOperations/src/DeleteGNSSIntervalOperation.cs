/*
 * Queues a GNSS interval for deletion together with its instrument setups and keeps the owning
 * track consistent. The static Prepare reads the track's intervals from the query cache, sorted by
 * start of occupation. If every interval ends up queued, it deletes the track as well. Otherwise
 * it trims the track's start or occupation time when the deleted interval is the first or last
 * one. The instance Prepare fetches the interval, registers batch query types, runs the static
 * step and then the base deletion.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class DeleteGNSSIntervalOperation : DeleteOperation<GNSSInterval>
    {
        internal DeleteGNSSIntervalOperation(DeleteContext deleteContext) : base(deleteContext)
        {
        }

        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IGNSSInterval gnssInterval)
        {
            // Returning early keeps an interval that is already queued from being processed twice.
            if (operation.Contains(gnssInterval)) return;

            var track = (IGNSSTrack) gnssInterval.Track;

            // The list is built before this interval is queued, so it still contains it, and
            // sorting makes Front and Back the earliest and latest intervals.
            var intervals = track == null
                                ? null
                                : queryCache.GNSSTrackToGNSSIntervals[track].OrderBy(i => i.StartOfOccupation).ToList();

            operation.PushBack(gnssInterval.Entity());
            // Only setups not yet queued are passed to DeleteSetupEntityOperation.
            queryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval].Where(s => !operation.Contains(s)).ToList()
                      .ForEach(s => DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, s));

            // --no track defined--
            if (!(track is IEntity)) return;
            // a track already queued for deletion needs no further change
            if (operation.Contains(track.EntityInstance<GNSSTrack>())) return;

            // remove track when all its intervals are removed
            if (intervals.All(i => operation.Contains(i)))
            {
                operation.PushBack(track.EntityInstance<GNSSTrack>());
                return;
            }

            // Trimming needs another interval to take over the bound, and a track without a start
            // cannot be shifted.
            if (intervals.Count <= 1) return;
            if (track.StartOfOccupation == null) return;

            GNSSInterval firstInterval = intervals.Front();

            if (firstInterval.IsIdentical(gnssInterval))
            {
                intervals.RemoveAt(0);
                firstInterval = intervals.Front();

                // adjust track start
                track = operationUnit.GetWritableClone(track);
                // The end is captured before the start moves. With end 60 and a new start of 25,
                // occupation becomes 35.
                var endOfOccupation = track.EndOfOccupation();
                track.StartOfOccupation = firstInterval.StartOfOccupation;
                track.OccupationTime = endOfOccupation - track.StartOfOccupation;

                operation.AddModified(track.Entity());
            }

            // This check runs on the possibly shortened list.
            GNSSInterval lastInterval = intervals.Back();

            if (lastInterval.IsIdentical(gnssInterval))
            {
                intervals.RemoveAt(intervals.Count - 1);
                lastInterval = intervals.Back();

                // adjust track occupation time
                track = operationUnit.GetWritableClone(track);
                // With start 10 and a remaining last interval ending at 45, occupation becomes 35.
                track.OccupationTime = lastInterval.EndOfOccupation() - track.StartOfOccupation;

                operation.AddModified(track.Entity());
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            var gnssInterval = Context.Fetch<GNSSInterval>(operationUnit);

            // Interval and track types are registered for batch querying before the cache lookups
            // in the static Prepare.
            QueryCache.AppendBatchQueryTypes(typeof (GNSSInterval),
                                             typeof (IGNSSInterval),
                                             typeof (GNSSTrack));

            Prepare(Context, operationUnit, operationUnit.QueryCache, gnssInterval);

            // The base deletion runs only after the related setups and track changes are queued.
            base.Prepare(operationUnit);
        }
    }
}
