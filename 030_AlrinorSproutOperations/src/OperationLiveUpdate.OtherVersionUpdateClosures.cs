/*
 * Holds the captured state and the predicate or callback methods that OperationLiveUpdate passes
 * to queries when it decides which entities to keep, clone, drop or report. Each scope class keeps
 * its inputs in public fields, and the caller must set these before it calls any method on the
 * scope. Some scopes link to each other. ModifiedFeatureScope reads the removed set through
 * RemovedEntityScope, and FeaturePointMapScope reaches the owner through both of those scopes.
 * Every CogoApplicationScope that shares a CogoScope adds to the same modifiedTechnicalPoints set.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        private sealed partial class AveragedPointScope
        {
            internal bool IsOtherThanExistingAveragedPoint(TechnicalPoint tp)
            {
                // Returns true for any point that IsIdentical does not match with
                // existingAveragedPoint.
                return !tp.IsIdentical(existingAveragedPoint);
            }
        }

        private sealed class AbstractPointScope
        {
            public IAbstractPoint abstractPoint;

            internal bool HasSamePointId(AbstractPoint ap)
            {
                // string.Equals compares ordinally and treats two null IDs as equal, so two points
                // that both lack a PointId count as the same.
                return string.Equals(ap.PointId, abstractPoint.PointId);
            }
        }

        private sealed class TechnicalPointScope
        {
            public TechnicalPoint[] technicalPoints;
            /// <summary>
            /// Index of the current point in technicalPoints. All three predicates read
            /// technicalPoints[i] at call time, so changing i between calls changes which point
            /// they test. i must stay inside the array bounds.
            /// </summary>
            public int i;

            internal bool IsSetupOfCurrentPoint(SetupEntity e)
            {
                return MetadataProviderExtensions.IsIdentical(technicalPoints[i], e.TechnicalPoint);
            }

            internal bool IsMeasuredFromCurrentPoint(MeasurementEntity e)
            {
                // Matches a measurement by its source point, not its target.
                return MetadataProviderExtensions.IsIdentical(technicalPoints[i], e.SourceTechnicalPoint());
            }

            internal bool IsMeasuredToCurrentPoint(MeasurementEntity e)
            {
                return MetadataProviderExtensions.IsIdentical(technicalPoints[i], e.TargetTechnicalPoint());
            }
        }

        private sealed class SetupScope
        {
            public SetupEntity setup;

            internal string FormatSetupMessage()
            {
                // Uses the invariant culture so the message does not depend on the thread culture.
                // The looked-up format string receives the setup's point ID as argument 0.
                return string.Format(CultureInfo.InvariantCulture, (string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15528), setup.PointId());
            }
        }

        private sealed class SetupMessageScope
        {
            public SetupEntity s;

            internal string FormatSetupMessage()
            {
                // Gives the same result as SetupScope.FormatSetupMessage, using the setup held in
                // s.
                return string.Format(CultureInfo.InvariantCulture, (string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15528), s.PointId());
            }
        }

        private sealed class FeatureScope
        {
            public FeatureEntity f;

            internal string FormatFeatureMessage()
            {
                // Same pattern as the setup messages, but with a different format key and the
                // feature ID as the argument.
                return string.Format(CultureInfo.InvariantCulture, (string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15570), f.FeatureId);
            }
        }

        private sealed class GnssChainScope
        {
            public EntitySet<GNSSChain> removedChains;
            public EntitySet<IGNSSTrack> tracks;

            internal bool IsKeptChainOnTrack(GNSSChain c)
            {
                // The removed check runs first, so a removed chain is rejected even when its track
                // is still in tracks.
                if (removedChains.Contains(c))
                {
                    return false;
                }

                return tracks.Contains(c.Track);
            }
        }

        private sealed class CogoScope
        {
            public OperationLiveUpdate owner;
            public EntitySet<TechnicalPoint> modifiedTechnicalPoints;
        }

        private sealed class CogoApplicationScope
        {
            public CogoApplication cogoApplication;
            public CogoScope cogoScope;

            internal CogoApplication CloneCogoApplication(string key)
            {
                // The clone comes from the owner's operation unit. The technical points in its
                // results are then recorded as modified. OfType drops results whose point is null
                // or not a concrete TechnicalPoint.
                CogoApplication clone = cogoScope.owner.operationUnit.GetWritableClone(cogoApplication);

                cogoScope.modifiedTechnicalPoints.AddRange(clone.Results.OfType<ICogoPointResult>().Select(result => result.TechnicalPoint).OfType<TechnicalPoint>());

                return clone;
            }
        }

        private sealed class RemovedEntityScope
        {
            public OperationLiveUpdate owner;
            public EntitySet<Entity> removedEntities;

            internal bool IsNotRemoved(FeatureEntity e)
            {
                return !removedEntities.Contains(e);
            }

            internal bool IsBoundaryOfRemovedFeature(IBoundary boundary)
            {
                // A boundary whose feature is null or is not an Entity is treated as not belonging
                // to a removed feature.
                var feature = boundary.Feature as Entity;
                if (feature == null)
                {
                    return false;
                }

                return removedEntities.Contains(feature);
            }

            internal bool IsBreaklineOfRemovedFeature(IBreakline breakline)
            {
                var feature = breakline.Feature as Entity;
                if (feature == null)
                {
                    return false;
                }

                return removedEntities.Contains(feature);
            }

            internal bool IsSurfaceReferenceOfRemovedEntity(ISurfaceReference surfaceReference)
            {
                // A surface reference matches when either its feature or its shape was removed.
                // The feature is checked first, and a non-Entity value in either role never
                // matches.
                if (surfaceReference.Feature is Entity feature && removedEntities.Contains(feature))
                {
                    return true;
                }

                var shape = surfaceReference.Shape as Entity;
                if (shape == null)
                {
                    return false;
                }

                return removedEntities.Contains(shape);
            }
        }

        private sealed class ModifiedFeatureScope
        {
            public EntitySet<FeatureEntity> modifiedFeatures;
            public RemovedEntityScope removedEntityScope;

            internal bool IsUnmodified(FeatureEntity e)
            {
                // Returns true only for features that are neither removed nor modified. A removed
                // feature returns false even if it is absent from modifiedFeatures.
                if (removedEntityScope.removedEntities.Contains(e))
                {
                    return false;
                }

                return !modifiedFeatures.Contains(e);
            }
        }

        private sealed class FeaturePointMapScope
        {
            public KeyValuePair<FeatureEntity, EntityDictionary<ITechnicalPoint, ITechnicalPoint>> kv;
            public ModifiedFeatureScope modifiedFeatureScope;

            internal FeatureEntity CloneFeature(string key)
            {
                // The owner is reached through modifiedFeatureScope.removedEntityScope, so both
                // links must be set before this is called. The clone is made from the dictionary
                // entry's feature key.
                return modifiedFeatureScope.removedEntityScope.owner.GetWritableClone(kv.Key);
            }
        }

        private sealed class StereoPairScope
        {
            public QueryCache queryCache;
            public EntitySet<TechnicalPoint> newTechnicalPoints;

            internal IEnumerable<SetupEntity> GetSetups(TechnicalPoint e)
            {
                // These lookups return whatever the query cache index holds for the given key.
                return queryCache.TechnicalPointToSetup[e];
            }

            internal IEnumerable<ImageGroup> GetImageGroupsOfSetup(SetupEntity s)
            {
                return queryCache.SetupToImageGroup[s];
            }

            internal IEnumerable<ImageGroup> GetImageGroupsOfImage(Image i)
            {
                return queryCache.ImageToImageGroup[i];
            }

            internal Grouping<IImageGroup, IStereoPair> GroupStereoPairs(ImageGroup ig)
            {
                // Where is lazy, so the filter runs only when the grouping is enumerated and sees
                // newTechnicalPoints as it is at that time.
                return new Grouping<IImageGroup, IStereoPair>(ig, ig.StereoPairApplication.StereoPairs.Where(IsStereoPairWithoutNewPoint));
            }

            internal bool IsStereoPairWithoutNewPoint(IStereoPair sp)
            {
                // Keeps only pairs that have a technical point, whose point is not newly created,
                // and that have at least one image observation. For example, a pair whose point is
                // in newTechnicalPoints is dropped even if it has observations.
                if (sp.TechnicalPoint == null)
                {
                    return false;
                }

                if (newTechnicalPoints.Contains<ITechnicalPoint>(sp.TechnicalPoint))
                {
                    return false;
                }

                return sp.ImageObservations.Count > 0;
            }
        }

        private sealed partial class LevelLineScope
        {
            public QueryCache queryCache;
            public EntitySet<LevelLineApplication> modifiedLevelLineApplication;
            public OperationLiveUpdate owner;

            internal IEnumerable<LevelLineApplication> GetLevelLineApplications(TechnicalPoint tp)
            {
                return queryCache.TechnicalPointToLevelLineApplication[tp];
            }

            internal bool IsUnmodifiedLevelLine(LevelLineApplication lla)
            {
                // The modified check runs first, so IsExcluded is evaluated only for level lines
                // that have not been modified.
                if (modifiedLevelLineApplication.Contains(lla))
                {
                    return false;
                }

                return !IsExcluded(owner.operationUnit, lla);
            }
        }
    }
}
