/*
 * Keeps one grid view model per technical point in four concurrent dictionaries: plain and
 * indexed, staked, PPP and comparison-map target. Plain, staked, PPP and comparison entries are
 * keyed by the point's Id, and indexed entries by "pointId|featureId|index". The public
 * GetOrCreate methods go through GetOrAdd, so repeated requests for the same key return the same
 * instance. Feature nodes get indexed children either at once or lazily through
 * OnChildrenRequested, and both paths number points from 1. HandelModelChanged keeps the cached
 * view models in step with model changes, by a full refresh or by updating only the modified
 * points.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary> A cache for technical point view models used to avoid having multiple ViewModels representing the same model </summary>
    internal sealed class TechnicalPointViewModelCache
    {
        private readonly ConcurrentDictionary<string, ComparisonMapTargetPointGridViewModel> comparisonMapTargetPoints;
        private readonly DomainItemViewModelContext context;
        private readonly ConcurrentDictionary<string, PPPTechnicalPointGridViewModel> pppTechnicalPoints;
        private readonly ConcurrentDictionary<string, StakedTechnicalPointGridViewModel> stakedTechnicalPoints;
        /// <summary>
        /// Holds both plain entries (key is the point Id) and indexed entries (key is
        /// "Id|featureId|index"), so every key begins with the point Id.
        /// </summary>
        private readonly ConcurrentDictionary<string, PointGridViewModel> technicalPoints;

        /// <summary>
        ///     Initializes a new instance of the TechnicalPointViewModelCache class.
        /// </summary>
        /// <param name="context">The caching context</param>
        internal TechnicalPointViewModelCache(DomainItemViewModelContext context)
        {
            comparisonMapTargetPoints = new ConcurrentDictionary<string, ComparisonMapTargetPointGridViewModel>();
            pppTechnicalPoints = new ConcurrentDictionary<string, PPPTechnicalPointGridViewModel>();
            stakedTechnicalPoints = new ConcurrentDictionary<string, StakedTechnicalPointGridViewModel>();
            technicalPoints = new ConcurrentDictionary<string, PointGridViewModel>();

            if (context == null) throw new ArgumentNullException("context");
            context.ThrowIfEmpty();

            this.context = context;
        }

        public void AddIndexedPointsFromFeature(NodeViewModel nodeViewModel, IFeature feature)
        {
            // The lambda captures index and runs while AddRange enumerates. GetIndexKey reads
            // index before the index++ argument is evaluated, so the node key and the cached view
            // model share one number. For example, the first point gets "p|f|1" and index 1, and
            // the second gets index 2.
            int index = 1;

            // this will insert indexed point vms keyed by point, feature and index and
            // add the created indexed point vm as node value. If for a particular point index a
            // vm is present in the cache this is used instead.
            nodeViewModel.Children.AddRange(
                feature.QueryTechnicalPoints()
                    .Select(p => new NodeViewModel<IndexedPointGridViewModel>(
                        GetIndexKey(p, feature, index),
                        (IndexedPointGridViewModel)GetOrCreatePointGridViewModel(p, feature, index++),
                        Array.Empty<string>())));
        }

        /// <summary>
        /// Throws NotSupportedException unless the node's value is a DomainItemViewModel whose
        /// DomainObject is an IFeature.
        /// </summary>
        public void AddLazyPointLoadHandler(NodeViewModel nodeViewModel)
        {
            // we need to know how many child items exist
            var vm = nodeViewModel.ValueViewModel as DomainItemViewModel;
            var feature = vm?.DomainObject as IFeature;
            if (feature == null) throw new NotSupportedException();

            // Child view models are built only when the node asks for its children, through
            // OnChildrenRequested.
            nodeViewModel.AddLazyChildrenLoadFunction(_ => OnChildrenRequested(nodeViewModel), null);
            // Lets the node show as expandable before any child exists. OnChildrenRequested resets
            // this once the children are loaded.
            nodeViewModel.OverrideHasItems = feature.QueryTechnicalPoints().Any();
        }

        /// <summary>
        /// Always builds a new instance and never stores it.
        /// GetOrCreatePPPTechnicalPointGridViewModel uses it as the value to cache.
        /// </summary>
        public PPPTechnicalPointGridViewModel CreatePPPTechnicalPointViewModel(ITechnicalPoint technicalPoint)
        {
            return new PPPTechnicalPointGridViewModel(context, technicalPoint);
        }

        public StakedTechnicalPointGridViewModel CreateStackedTechnicalPointViewModel(ITechnicalPoint technicalPoint)
        {
            // Only the first stakeout application mapped to the point is used. If the mapped set
            // is empty, stakeoutApplication is null, and the result and parameter stay null.
            var stakeoutApplication = ((IDictionary<ITechnicalPoint, ISet<StakeoutApplication>>)context
                .QueryCache.TechnicalPointToStakeoutApplication)[technicalPoint]
                .FirstOrDefault();

            IPointStakeoutResult stakeoutResult = null;
            IStakeoutParameter stakeoutParameter = null;
            if (stakeoutApplication?.Results != null)
            {
                // select according results for the selected technical point...
                stakeoutResult = stakeoutApplication.Results.OfType<IPointStakeoutResult>().FirstOrDefault(r =>
                        r.TechnicalPoint.IsIdentical(technicalPoint));
                // Taken from the application whenever it has results, even if no result matched
                // this point.
                stakeoutParameter = (IStakeoutParameter)stakeoutApplication.Parameter;
            }

            return new StakedTechnicalPointGridViewModel(context, technicalPoint, stakeoutResult, stakeoutParameter);
        }

        public ComparisonMapTargetPointGridViewModel GetOrCreateComparisonMapTargetPointViewModel(ITechnicalPoint point, IComparisonMap comparisonMap)
        {
            return GetOrCreateComparisonMapTargetPointGridViewModel(point, comparisonMap);
        }

        public PPPTechnicalPointGridViewModel GetOrCreatePPPTechnicalPointViewModel(ITechnicalPoint technicalPoint)
        {
            return GetOrCreatePPPTechnicalPointGridViewModel(technicalPoint);
        }

        public StakedTechnicalPointGridViewModel GetOrCreateStackedTechnicalPointViewModel(ITechnicalPoint technicalPoint)
        {
            return GetOrCreateStakedTechnicalPointGridViewModel(technicalPoint);
        }

        public PointGridViewModel GetOrCreateTechnicalPointViewModel(ITechnicalPoint point)
        {
            return GetOrCreatePointGridViewModel(point);
        }

        /// <summary>
        /// Two paths: a full refresh of every cached entry, or an update limited to the modified
        /// points, followed by a label refresh of the rest when representation dependencies
        /// changed.
        /// </summary>
        internal void HandelModelChanged(ModelChangedEventArgs message)
        {
            var modelCache = context.QueryCache;

            bool updateAll = message.Reload;
            if (!updateAll)
            {
                // When Reload is false, the message must be a PersistenceCatalogEventArgs, or the
                // cast throws InvalidCastException.
                var modifiedSettings = ((PersistenceCatalogEventArgs)message).ModifiedSettings;
                // A change to the "Domain.AbstractPointLabel" setting on a string-typed property
                // also forces the full refresh.
                updateAll = modifiedSettings != null
                    && modifiedSettings.TryGetValue("Domain.AbstractPointLabel", out List<DomainObjectDifference> list)
                    && list.Any(diff => diff.ModifiedProperty.Property.PropertyType == typeof(string));
            }

            if (updateAll)
            {
                // concurrent dictionary is thread safe, item can be added while enumerating over it and so on...
                foreach (var key in technicalPoints.Keys.ToArray())
                {
                    // Re-reads each point from the query cache. Entries whose point can no longer
                    // be found are removed, not updated.
                    UpdateCachedPoint(context, technicalPoints, key);
                }

                foreach (var key in stakedTechnicalPoints.Keys.ToArray())
                {
                    UpdateCachedPoint(context, stakedTechnicalPoints, key);
                }

                foreach (var key in pppTechnicalPoints.Keys.ToArray())
                {
                    UpdateCachedPoint(context, pppTechnicalPoints, key);
                }

                foreach (var key in comparisonMapTargetPoints.Keys.ToArray())
                {
                    UpdateCachedPoint(context, comparisonMapTargetPoints, key);
                }

                // The full refresh already covers every entry, so the partial path is skipped.
                return;
            }

            var persistenceCatalogEventArgs = (PersistenceCatalogEventArgs)message;
            // Messages that touch neither abstract nor technical points leave the cache unchanged.
            if (!persistenceCatalogEventArgs.AnyChangesOfType<AbstractPoint>() && !persistenceCatalogEventArgs.AnyChangesOfType<TechnicalPoint>())
            {
                return;
            }

            // ToDictionary throws ArgumentException if two modified technical points share an Id.
            var modifiedTechnicalPoints =
                persistenceCatalogEventArgs.ModifiedEntitiesOfType<TechnicalPoint>().ToDictionary(p => p.Id);

            // AbstractPoint handling, the technical points representing a modified library point are updated as well
            foreach (AbstractPoint abstractPoint in persistenceCatalogEventArgs.ModifiedEntitiesOfType<AbstractPoint>())
            {
                // The library technical points of each modified abstract point count as modified
                // too. TryAdd keeps the entry that is already present when the point was itself
                // modified.
                foreach (var libTp in ((IDictionary<IAbstractPoint, ISet<TechnicalPoint>>)modelCache.AbstractPointToLibraryTechnicalPoints)[(IAbstractPoint)abstractPoint])
                {
                    modifiedTechnicalPoints.TryAdd(libTp.Id, libTp);
                }
            }

            // A snapshot of the keys, taken once and then scanned for every modified point.
            var cachedPointKeys = technicalPoints.Keys.ToHashSet();

            foreach (var technicalPoint in modifiedTechnicalPoints.Values)
            {
                // plain and indexed point vms are keyed starting with the point id
                foreach (var key in cachedPointKeys.Where(k => k.StartsWith(technicalPoint.Id)))
                {
                    if (technicalPoints.TryGetValue(key, out var node)) node.UpdateTechnicalPoint(technicalPoint);
                }

                // These three dictionaries are keyed by the bare Id, so a direct lookup is enough.
                if (stakedTechnicalPoints.TryGetValue(technicalPoint.Id, out var stakedNode)) stakedNode.UpdateTechnicalPoint(technicalPoint);
                if (pppTechnicalPoints.TryGetValue(technicalPoint.Id, out var pppNode)) pppNode.UpdateTechnicalPoint(technicalPoint);
                if (comparisonMapTargetPoints.TryGetValue(technicalPoint.Id, out var comparisonNode)) comparisonNode.UpdateTechnicalPoint(technicalPoint);
            }

            // Without representation dependencies, the points that were not modified keep their
            // labels.
            if (!persistenceCatalogEventArgs.AnyModifiedRepresentationDependencies)
            {
                return;
            }

            // the labels of all other cached points may depend on the modified entities
            foreach (var pair in technicalPoints)
            {
                // The part before the first '|' is the point Id. A plain key has no '|', so the
                // whole key is used. Points updated above are skipped.
                if (!modifiedTechnicalPoints.ContainsKey(pair.Key.Split('|')[0]))
                {
                    pair.Value.UpdateLabel();
                }
            }

            foreach (var pair in stakedTechnicalPoints)
            {
                if (!modifiedTechnicalPoints.ContainsKey(pair.Key))
                {
                    pair.Value.UpdateLabel();
                }
            }

            foreach (var pair in pppTechnicalPoints)
            {
                if (!modifiedTechnicalPoints.ContainsKey(pair.Key))
                {
                    pair.Value.UpdateLabel();
                }
            }

            foreach (var pair in comparisonMapTargetPoints)
            {
                if (!modifiedTechnicalPoints.ContainsKey(pair.Key))
                {
                    pair.Value.UpdateLabel();
                }
            }
        }

        private static string GetIndexKey(object technicalPoint, object feature, int index)
        {
            // For point Id "p", feature Id "f" and index 3, the key is "p|f|3". The casts throw if
            // either argument does not implement IMetadataProvider.
            return ((IMetadataProvider)technicalPoint).Id() + '|' + ((IMetadataProvider)feature).Id() + '|' + FastConvert.ToString(index);
        }

        /// <summary>
        /// Shared by all four dictionaries, since each value type is a PointGridViewModel.
        /// </summary>
        private static void UpdateCachedPoint<T>(object context, ConcurrentDictionary<string, T> dictionary, object key) where T: PointGridViewModel
        {
            // The point Id, as in the label loop of HandelModelChanged.
            string guid = ((string)key).Split('|')[0];
            var technicalPoint = ((DomainItemViewModelContext)context).QueryCache.TechnicalPoints.Find(guid);
            T pointGridViewModel;
            if (technicalPoint != null)
            {
                // A missing entry is ignored, because another caller may have removed it since the
                // keys were snapshotted.
                if (dictionary.TryGetValue((string)key, out pointGridViewModel)) pointGridViewModel.UpdateTechnicalPoint(technicalPoint);
            }
            else
            {
                dictionary.TryRemove((string)key, out pointGridViewModel);
            }
        }

        private PointGridViewModel CreateIndexedVm(ITechnicalPoint technicalPoint, IFeature feature, int index)
        {
            return new IndexedPointGridViewModel(context, technicalPoint, feature, index);
        }

        private ComparisonMapTargetPointGridViewModel GetOrCreateComparisonMapTargetPointGridViewModel(ITechnicalPoint technicalPoint, IComparisonMap comparisonMap)
        {
            // The factory runs only when no entry exists. A later call with a different
            // comparisonMap returns the view model built for the first map.
            return comparisonMapTargetPoints.GetOrAdd(technicalPoint.Id(), t => new ComparisonMapTargetPointGridViewModel(context, technicalPoint, comparisonMap));
        }

        private PointGridViewModel GetOrCreatePointGridViewModel(ITechnicalPoint technicalPoint)
        {
            // The lambda runs only for a new key, so a cached point's view model is never rebuilt
            // here.
            return technicalPoints.GetOrAdd(technicalPoint.Id(), _ => new PointGridViewModel(context, technicalPoint));
        }

        private PointGridViewModel GetOrCreatePointGridViewModel(ITechnicalPoint technicalPoint, IFeature feature, int index)
        {
            // The same point in another feature, or at another index, gets a separate view model.
            return technicalPoints.GetOrAdd(GetIndexKey(technicalPoint, feature, index), _ => CreateIndexedVm(technicalPoint, feature, index));
        }

        private PPPTechnicalPointGridViewModel GetOrCreatePPPTechnicalPointGridViewModel(ITechnicalPoint technicalPoint)
        {
            // This GetOrAdd overload takes a value, so a new view model is built on every call.
            // When the Id is already cached, the new one is discarded and the cached one is
            // returned.
            return pppTechnicalPoints.GetOrAdd(technicalPoint.Id(), CreatePPPTechnicalPointViewModel(technicalPoint));
        }

        private StakedTechnicalPointGridViewModel GetOrCreateStakedTechnicalPointGridViewModel(ITechnicalPoint technicalPoint)
        {
            // As with PPP, the view model and the stakeout lookup run on every call, even when the
            // Id is already cached.
            return stakedTechnicalPoints.GetOrAdd(technicalPoint.Id(), CreateStackedTechnicalPointViewModel(technicalPoint));
        }

        /// <summary>
        /// Builds children exactly as AddIndexedPointsFromFeature does, so both paths produce the
        /// same keys and reuse the same cached view models.
        /// </summary>
        private void OnChildrenRequested(NodeViewModel node)
        {
            // Direct casts here rely on the type checks already done in AddLazyPointLoadHandler.
            var vm = (DomainItemViewModel)node.ValueViewModel;

            var feature = (IFeature)vm.DomainObject;
            int index = 1;
            node.Children.AddRange(
                feature.QueryTechnicalPoints()
                    .Select(p => new NodeViewModel<IndexedPointGridViewModel>(
                        GetIndexKey(p, feature, index),
                        (IndexedPointGridViewModel)GetOrCreatePointGridViewModel(p, feature, index++),
                        Array.Empty<string>())));
            // Clears the override set in AddLazyPointLoadHandler now that the real children exist.
            node.OverrideHasItems = null;
        }
    }
}
