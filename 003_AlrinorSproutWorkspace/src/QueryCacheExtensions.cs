using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Workspace
{
    public static class QueryCacheExtensions
    {
        /// <summary>
        /// Clears the specified query cache if of type <see cref="QueryCache"/>.
        /// </summary>
        /// <param name="queryCache">The query cache to clear.</param>
        public static void Clear(this IQueryCache queryCache)
        {
            // Any other IQueryCache implementation makes this a no-op.
            var cache = queryCache as QueryCache;
            cache?.Clear();
        }

        /// <summary>
        /// Resolves all <see cref="GlobalEntities.ImplicitImages"/> and <see cref="GlobalEntities.ExplicitImages"/> that are linked
        /// to the specified <paramref name="items"/> using the source reference information linked to the <paramref name="queryCache"/>.
        /// </summary>
        /// <param name="queryCache">The query cache used to resolve the images.</param>
        /// <param name="items">The enumerable of items possible linked to items.</param>
        /// <returns>The linked images of the items.</returns>
        public static IEnumerable<IMetadataProvider> GetLinkedEntities(this IQueryCache queryCache, IEnumerable<IMetadataProvider> items)
        {
            if (queryCache == null)
            {
                throw new ArgumentNullException(nameof(queryCache));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var distinctItems = items.ToList();
            // One setup or image can be linked from several items. The entity-aware comparer
            // reports it only once.
            return QueryLinkedEntities(queryCache, distinctItems)
                .Distinct(EntityAwareEqualityComparer<IMetadataProvider>.Instance);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ITechnicalPoint"/> and <see cref="ISetup"/> are independent.
        /// </summary>
        /// <param name="queryCache">The query cache. This cache is used to query the entities for the algorithm.</param>
        /// <param name="technicalPoint">The technical point which should be checked. This parameter is the given starting entity of the algorithm.</param>
        /// <param name="setup">The setup in which the <paramref name="technicalPoint" /> is included. This parameter is the magnet for the algorithm.</param>
        /// <param name="measurements">An optional, additional enumerable of measurements that extend the measurements cached in the <paramref name="queryCache"/>.</param>
        /// <returns>
        /// true if the <paramref name="technicalPoint"/> is used in another <see cref="ISetup"/> or a corresponding <see cref="IMeasurement"/> is used by another <see cref="ITechnicalPoint"/> than the <paramref name="setup"/>; otherwise, false.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">The <paramref name="queryCache"/> or <paramref name="technicalPoint"/> or <paramref name="setup"/> is null.</exception>
        /// <exception cref="ArgumentException">The <paramref name="technicalPoint"/> is the <see cref="SetupEntity.TechnicalPoint"/> of the <paramref name="setup"/>.</exception>
        /// <remarks>
        /// The function is used to find the appropriate data for technical point averaging.
        /// The AveragedTechnicalPoint belongs to a certain setup and can be averaged only if it is independent from the setup.
        /// <para>The independency is given, if the <paramref name="technicalPoint"/> is used in another setup or as a point of any from the setup independent measurements.</para>
        /// </remarks>
        public static bool IsTechnicalPointIndependentFromSetup(this IQueryCache queryCache, ITechnicalPoint technicalPoint, SetupEntity setup, IEnumerable<MeasurementEntity> measurements = null)
        {
            if (queryCache == null)
            {
                throw new ArgumentNullException(nameof(queryCache));
            }

            if (measurements == null)
            {
                // With no extra measurements, the cache's own mappings are used as they are,
                // without copying.
                return IsTechnicalPointIndependentFromSetup(
                    queryCache,
                    queryCache.TechnicalPointToSetup,
                    queryCache.SetupToMeasurement,
                    new EntitySet<Entity>(),
                    technicalPoint,
                    setup);
            }

            // Creating new temporary mapping to enhance internal queryCache mapping with
            // the specified measurements.
            var technicalPointToSetup = new Dictionary<ITechnicalPoint, ISet<SetupEntity>>(EntityIdComparer<ITechnicalPoint>.Instance);
            var setupToMeasurement = new Dictionary<ISetup, ISet<MeasurementEntity>>(EntityIdComparer<ISetup>.Instance);

            // Caller measurements are merged with the cached ones. Measurements whose source is
            // not a persisted Entity are dropped, and the merge is collapsed into an entity set so
            // a measurement given twice is mapped once.
            foreach (var measurement in Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(measurements
                .Concat(queryCache.Measurements)
                .Where(m => m.Source is Entity source && !source.IsTransient())))
            {
                // The factory creates the per-setup set the first time a source setup is seen.
                setupToMeasurement.Add(measurement.Source, s => new EntitySet<MeasurementEntity>(), measurement);

                if (measurement.SourceTechnicalPoint() is TechnicalPoint tp)
                {
                    // Here the measurement's source is treated as a SetupEntity and indexed under
                    // its station point, which is the shape the recursion expects.
                    technicalPointToSetup.Add(tp, s => new EntitySet<SetupEntity>(), (SetupEntity)measurement.Source);
                }
            }

            return IsTechnicalPointIndependentFromSetup(
                queryCache,
                technicalPointToSetup,
                setupToMeasurement,
                new EntitySet<Entity>(),
                technicalPoint,
                setup);
        }

        /// <summary>
        /// Queries the linked entities recursively to the specified <paramref name="queryCache"/>.
        /// The specified <paramref name="items"/> is traversed and the linked entities are
        /// collected for output. Only images that are of type <see cref="ImplicitImage"/> or
        /// <see cref="ExplicitImage"/> are collected.
        /// </summary>
        /// <param name="queryCache">The query cache.</param>
        /// <param name="items">The items that are checked for a linked entity.</param>
        /// <returns>A possible empty collection of linked entities of type <see cref="IImage"/>.</returns>
        public static IEnumerable<IEntity> QueryLinkedEntities(this IQueryCache queryCache, IEnumerable<IMetadataProvider> items)
        {
            if (queryCache == null)
            {
                throw new ArgumentNullException(nameof(queryCache));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var linkedEntities = new EntitySet<IEntity>();
            // Items that are not entities are ignored.
            foreach (var entity in items.OfType<IEntity>())
            {
                switch (entity)
                {
                    case ITechnicalPoint tp:
                        ISet<SetupEntity> setups = queryCache.TechnicalPointToSetup[tp];
                        linkedEntities.AddRange(setups);
                        // Only panorama images that are Image instances are collected. Panoramas
                        // whose image is another IImage are left out.
                        linkedEntities.AddRange(setups.SelectMany(s => queryCache.SetupToPanorama[s].Select(p => p.Image).OfType<Image>()));
                        linkedEntities.AddRange(queryCache.EntityToImage[entity]);
                        break;

                    case ITPSInstrumentSetup ts:
                        // For TPS setups, the panorama entries themselves are added, not their
                        // images.
                        linkedEntities.AddRange(queryCache.SetupToPanorama[ts]);
                        break;

                    // Lines and areas add only their directly linked images. Items of any other
                    // entity type contribute nothing.
                    case ILine _:
                    case IArea _:
                        linkedEntities.AddRange(queryCache.EntityToImage[entity]);
                        break;
                }
            }

            return linkedEntities;
        }

        /// <summary>
        /// Triggers a batch query on the specified cache.
        /// </summary>
        /// <param name="queryCache">The query cache.</param>
        /// <returns>The number of entities that where queried.</returns>
        public static int TriggerBatchQuery(this IQueryCache queryCache)
        {
            // Caches that are not QueryCache run no batch and report 0.
            return queryCache is QueryCache cache ? cache.TriggerBatchQuery() : 0;
        }

        private static bool IsTechnicalPointIndependentFromSetup(
            this object queryCache,
            IDictionary<ITechnicalPoint, ISet<SetupEntity>> technicalPointToSetup,
            IDictionary<ISetup, ISet<MeasurementEntity>> setupToMeasurement,
            EntitySet<Entity> visited,
            object technicalPoint,
            object setup)
        {
            var cache = (IQueryCache)queryCache;
            var tp = (ITechnicalPoint)technicalPoint ?? throw new ArgumentNullException(nameof(technicalPoint));
            if (setup == null)
            {
                throw new ArgumentNullException(nameof(setup));
            }

            // A point that is the setup's own station point counts as dependent and returns false
            // here.
            if (tp.IsIdentical(((SetupEntity)setup).TechnicalPoint))
            {
                return false;
            }

            // Mark the setup before walking its measurements so a path that leads back to it stops
            // instead of looping.
            visited.Add((Entity)setup);

            // Check the setups that are linked through technical points and measurements.
            if (setupToMeasurement.TryGetValue((ISetup)setup, out var measurementsInSetup))
            {
                // Where(visited.Add) both skips target points already seen and marks new ones as
                // visited. ToList runs that filter once, before any recursion adds to the same
                // set, so the loop never enumerates a set that is being modified.
                foreach (var measurement in measurementsInSetup.Select(m => m.TargetTechnicalPoint()).OfType<TechnicalPoint>().Where(visited.Add).ToList())
                {
                    // The point is measured as a target inside this setup, so it depends on the
                    // setup.
                    if (tp.IsIdentical(measurement))
                    {
                        return false;
                    }

                    // For a target that is not itself the averaged point, continue through the
                    // averaged technical point of the same abstract point. The setups that use
                    // that averaged point may tie the point back to this setup.
                    if (!measurement.IsAveraged())
                    {
                        var currentTp = cache.AbstractPointToTechnicalPoints[measurement.AbstractPoint]
                            .FirstOrDefault(x => x.IsAveraged());
                        if (currentTp != null && technicalPointToSetup.TryGetValue(currentTp, out var setups))
                        {
                            var unvisited = setups.Where(visited.Add).ToList();
                            // A single dependent setup reached through the averaged point makes
                            // the whole check false. The recursion shares the visited set, so each
                            // setup and point is expanded at most once, even across cycles.
                            if (unvisited.Any(s => !queryCache.IsTechnicalPointIndependentFromSetup(technicalPointToSetup, setupToMeasurement, visited, tp, s)))
                            {
                                return false;
                            }
                        }
                    }

                    // Check the setups that are linked in the measurement's setup.
                    if (technicalPointToSetup.TryGetValue(measurement, out var sourceSetups))
                    {
                        // The same dedupe-then-recurse pattern is used for the setups whose
                        // measurements start from this target point.
                        var unvisited = sourceSetups.Where(visited.Add).ToList();
                        if (unvisited.Any(s => !queryCache.IsTechnicalPointIndependentFromSetup(technicalPointToSetup, setupToMeasurement, visited, tp, s)))
                        {
                            return false;
                        }
                    }
                }
            }

            // No path led back to the point, so it is independent and may be averaged.
            return true;
        }
    }
}
