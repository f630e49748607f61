/*
 * Small holder classes whose methods are passed as delegates to LINQ queries and log calls in
 * OperationLiveUpdate, with fields such as owner, a data source or a point id that the caller
 * fills in before the delegate runs. The static accessors cast an untyped argument and read one
 * member. MasterCoordinateSystemScope gathers the transformation sets owned by a list of data
 * sources and embeds a master coordinate system change when exactly one such set exists.
 * AveragingScope builds id sets and filters that pick which technical points take part in
 * averaging. Several methods create a delegate on first use and keep it in a field for later
 * calls.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Cache;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;


namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        private sealed partial class ez
        {
            /// <summary>
            /// Each accessor below casts its argument directly, so an object of another type throws
            /// InvalidCastException and a null argument throws NullReferenceException on the member
            /// access.
            /// </summary>
            internal static object GetStartPoint(object a)
            {
                return ((LevelLineApplication)a).StartPoint;
            }
            internal static bool IsMeasured(object a)
            {
                return ((ITechnicalPoint)a).IsMeasured();
            }
            internal static bool HasNativeContours(object a)
            {
                return ((ISurface)a).HasNativeContours();
            }
            internal static bool IsStringLine(object a)
            {
                return ((IAlignment)a).IsStringLine();
            }
            internal static object GetSurfaceElementName(object a)
            {
                return ((ISurfaceElement)a).Name;
            }
            internal static bool ExcludeFromSurface(object a)
            {
                return ((IRoadElementComponent)a).ExcludeFromSurface();
            }
            internal static object GetShape(object a)
            {
                return ((FeatureEntity)a).Shape;
            }
            internal static bool IsRemeshable(object a)
            {
                return ((ISurface)a).IsRemeshable();
            }
            /// <summary>
            /// Only a List&lt;ICrossSection&gt; is accepted; another IList or array of cross
            /// sections fails the cast.
            /// </summary>
            internal static int GetCrossSectionCount(object a)
            {
                return ((List<ICrossSection>)a).Count;
            }
            internal static object GetSurface(object a)
            {
                return ((ISurfaceElement)a).Surface;
            }
        }

        /// <summary>
        /// The caller sets owner and dataSourceCollection before TrySetMasterCoordinateSystem runs;
        /// both are read without null checks.
        /// </summary>
        private sealed class MasterCoordinateSystemScope
        {
            public OperationLiveUpdate owner;

            public List<IDataSource> dataSourceCollection;

            internal bool TrySetMasterCoordinateSystem()
            {
                Lazy<ITransformationSetProvider> lazyProvider = this.owner.TransformationSetProvider;
                // Reading Value creates the lazy provider if it was not built yet; only a missing
                // Lazy itself is handled as null here.
                ITransformationSetProvider provider = (lazyProvider != null) ? lazyProvider.Value : null;

                // An existing master is never replaced, and without a provider nothing can be set,
                // so both cases return false with no change.
                if (provider == null || provider.Master != null)
                {
                    return false;
                }
                EntitySet<TransformationSet> entitySet = new EntitySet<TransformationSet>();
                using (List<IDataSource>.Enumerator enumerator = this.dataSourceCollection.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // A new scope per data source keeps each Where predicate bound to its own
                        // source rather than the last one in the loop.
                        DataSourceScope dataSourceScope = new DataSourceScope();
                        dataSourceScope.dataSource = enumerator.Current;
                        entitySet.AddRange(this.owner.QueryCache.TransformationSets.Where(new Func<TransformationSet, bool>(dataSourceScope.IsOwnedByDataSource)));
                    }
                }
                // Zero or several candidate sets are treated as ambiguous: two data sources each
                // owning a different set give Count 2, and no master is chosen.
                if (entitySet.Count != 1)
                {
                    return false;
                }
                TransformationSet transformationSet = entitySet.Single<TransformationSet>();
                if (transformationSet == null)
                {
                    return false;
                }
                // The change is embedded into the running operation under operationUnit instead of
                // being applied at once, so it is carried out with the rest of that operation's
                // work.
                this.owner.operation.Embed(this.owner.operationUnit, new SetMasterCoordinateSystemOperation(transformationSet));
                return true;
            }
        }

        private sealed class DataSourceScope
        {
            public IDataSource dataSource;

            public Func<IEntity, bool> ownerPredicate;

            /// <summary>
            /// The owner predicate is built on the first call and reused, so scanning many
            /// transformation sets allocates one delegate per scope.
            /// </summary>
            internal bool IsOwnedByDataSource(TransformationSet t)
            {
                return t.Owners.Any(this.ownerPredicate ?? (this.ownerPredicate = new Func<IEntity, bool>(this.IsDataSource)));
            }

            internal bool IsDataSource(IEntity ds)
            {
                return ds.IsIdentical(this.dataSource);
            }
        }

        private sealed class TechnicalPointScope
        {
            public TechnicalPoint technicalPoint;

            /// <summary>
            /// Invariant culture keeps the message text the same whatever the current thread's
            /// locale.
            /// </summary>
            internal string FormatMessage()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15128), this.technicalPoint);
            }
        }

        private sealed class ScanScope
        {
            public Scan scan;

            internal string FormatFirstMessage()
            {
                // Both messages insert only the scan's FeatureId, so the scan must be set before
                // either formatter runs.
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15184), this.scan.FeatureId);
            }

            internal string FormatSecondMessage()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15242), this.scan.FeatureId);
            }
        }

        private sealed class SettingsScope<T> where T : PersistenceSettings, new()
        {
            public OperationLiveUpdate owner;

            public string settingsKind;

            /// <summary>
            /// Settings changed within this live update win over stored ones; the dictionary is
            /// looked up by settingsKind and Item2 of the matching tuple is returned.
            /// </summary>
            internal T LoadSettings()
            {
                Tuple<object, object, List<DomainObjectDifference>> tuple = null;
                // When modifiedSettings holds no dictionary or no entry for settingsKind, the
                // settings are loaded through operationUnit instead.
                if (this.owner.modifiedSettings.Value != null && this.owner.modifiedSettings.Value.TryGetValue(this.settingsKind, out tuple))
                {
                    // Item2 must be a T; any other object throws InvalidCastException here.
                    return (T)((object)tuple.Item2);
                }
                return this.owner.operationUnit.LoadPersistenceSettings<T>();
            }
        }

        private sealed class ChainPredicateScope
        {
            public Func<IGNSSChain, bool> predicate;

            public Func<GNSSChain, bool> chainPredicate;

            /// <summary>
            /// Exposes the IGNSSChain predicate as one over GNSSChain, so a GNSSChain query can use
            /// it.
            /// </summary>
            internal bool Matches(GNSSChain c)
            {
                return this.predicate(c);
            }
        }

        private sealed class TrackScope
        {
            public IGNSSTrack track;

            internal bool IsOnTrack(GNSSChain c)
            {
                // Tracks are compared with IsIdentical, not by reference.
                return c.Track.IsIdentical(this.track);
            }
        }

        /// <summary>
        /// One instance carries the state shared by the averaging queries; the filter fields start
        /// null and are filled on first use.
        /// </summary>
        private sealed class AveragingScope
        {
            public OperationLiveUpdate owner;

            public QueryCache queryCache;

            /// <summary>
            /// Both FastLazy sets are computed only when Value is first read, for example by
            /// GetReferencedIds.
            /// </summary>
            public FastLazy<StringIdSet> referencedBySetups;

            public FastLazy<StringIdSet> referencedByFeature;

            public EntitySet<TechnicalPoint> renamedAveragingContributors;

            public EntityDictionary<IAbstractPoint, TechnicalPoint> renamedAveragedPoints;

            public Func<TechnicalPoint, bool> averagedFeaturePointFilter;

            public Func<TechnicalPoint, bool> contributorFilter;

            public Func<TechnicalPoint, bool> averagedPointFilter;

            internal StringIdSet GetSetupIds()
            {
                // Merges the new or modified SetupEntity objects of the operation unit with the
                // cached setups, turns them into an EntitySet, then filters and projects each to a
                // string id; both delegates are created once and kept in static fields.
                return new StringIdSet(this.owner.operationUnit.NewOrModifiedEntities.OfType<SetupEntity>().Concat(this.queryCache.Setups).ToEntitySet<SetupEntity>()
                                       .Where(ez.apy ?? (ez.apy = new Func<SetupEntity, bool>(ez.apg.asq)))
                                       .Select(ez.apz ?? (ez.apz = new Func<SetupEntity, string>(ez.apg.asr))));
            }

            internal StringIdSet GetAveragedFeaturePointIds()
            {
                // Only averaged points that appear in TechnicalPointToFeature contribute ids here.
                return new StringIdSet(this.queryCache.TechnicalPoints
                                       .Where(this.averagedFeaturePointFilter ?? (this.averagedFeaturePointFilter = new Func<TechnicalPoint, bool>(this.IsAveragedFeaturePoint)))
                                       .Select(ez.aqa ?? (ez.aqa = new Func<TechnicalPoint, string>(ez.apg.ass))));
            }

            internal bool IsAveragedFeaturePoint(TechnicalPoint tp)
            {
                return tp.IsAveraged() && this.queryCache.TechnicalPointToFeature.ContainsKey(tp);
            }

            internal StringIdSet GetReferencedIds()
            {
                // Reading both Value properties forces both lazy id sets; their ids are
                // concatenated into one StringIdSet.
                return new StringIdSet(this.referencedBySetups.Value.Concat(this.referencedByFeature.Value));
            }

            internal bool IsAveragingContributor(TechnicalPoint tp)
            {
                // A point is dropped when flagged to ignore averaging, or when it is staked and
                // AveragingUseStakedPoints is off; a staked point with the setting on continues to
                // the next checks.
                if (tp.IgnoreForAveraging() || (!this.owner.TPSSettings.AveragingUseStakedPoints && tp.IsStaked()))
                {
                    return false;
                }
                // Renamed contributors and points removed in this operation unit also never take
                // part.
                return !this.renamedAveragingContributors.Contains(tp) && !this.owner.operationUnit.IsRemovedEntity(tp);
            }

            internal IPosition ConvertPosition(ICoordinateReferenceSystem crs, IAveragePoint point)
            {
                ITechnicalPoint technicalPoint = point.TechnicalPoint;
                // The position is converted through the contributing point's own data source
                // before being moved to the target CRS; unlike TrySetMasterCoordinateSystem, the
                // provider is not checked for null here.
                return this.owner.TransformationSetProvider.Value.Convert(technicalPoint.DataSource, technicalPoint.Position).ToCRS(crs);
            }

            internal bool IsNotRenamedAveragedPoint(TechnicalPoint tp)
            {
                // The lookup is keyed by AbstractPoint, so every technical point sharing the
                // abstract point of a renamed averaged point is filtered out.
                return !this.renamedAveragedPoints.ContainsKey(tp.AbstractPoint);
            }
        }

        private sealed class PointIdScope
        {
            public string pointId;

            public LogMessageGenerator firstMessage;

            public LogMessageGenerator secondMessage;

            public LogMessageGenerator thirdMessage;

            /// <summary>
            /// Each formatter inserts pointId into its own format string under invariant culture.
            /// </summary>
            internal string FormatMessage1()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15278), this.pointId);
            }

            internal string FormatMessage2()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15320), this.pointId);
            }

            internal string FormatMessage3()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15362), this.pointId);
            }

            internal string FormatMessage4()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15428), this.pointId);
            }

            internal string FormatMessage5()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15428), this.pointId);
            }

            internal string FormatMessage6()
            {
                return string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15470), this.pointId);
            }
        }

        private sealed partial class fk
        {
            public Dictionary<string, TechnicalPointFlags> contributorPointFlags;

            public TechnicalPoint existingAveragedPoint;

            public Func<TechnicalPoint, bool> existingPointPredicate;

            internal void AddContributorFlags(IAveragePoint averagePoint)
            {
                // The entry is keyed by the Id of the average point's technical point, so two
                // average points on the same technical point address one dictionary entry.
                this.contributorPointFlags.AddOrUpdate(averagePoint.TechnicalPoint.Id(), pyS7tuQksRsbd7n6j8n(hUQUqNQC2iFiYmJUkCu(averagePoint)));
            }
        }
    }
}
