using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Removes connections between cross-section points; takes a
        /// CrossSectionPointConnectionsParameters and returns silently without a license, a
        /// document context with a perspective, a writable perspective or source points.
        /// </summary>
        static void UnlinkCrossSectionPointsConnections(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
                return;

            IDocumentContext context;

            var parameters = obj as CrossSectionPointConnectionsParameters;
            context = parameters?.DocumentContext;

            if (context == null || context.Perspective == null)
                return;

#if OTHER_DOMAIN_VERSION
            if (context.Perspective.IsReadOnly)
                return;
#endif

            // Get all cross section points
            var fromPoints = parameters.FromPoints.ToList();
            // Without source points there is nothing to unlink.
            if (fromPoints.Count == 0)
                return;

            var toPoints = parameters.ToPoints.ToList();
            // No target points means every connection of each source point is removed.
            var unlinkAll = toPoints.Count == 0;

            var roads = context.QueryCache.Roads;

            var toRoadSubTree = new EntityDictionary<IEntity, IdentityDictionary<IObjectReference, IdentitySet<IObjectReference>>>();

            foreach (var p in fromPoints)
            {
                var cp = p.GetObject(context.Resolver);
                List<ICrossSectionPointConnection> connections = null;

                if (cp != null)
                {
                    connections = cp.Connections;
                }

                // Points that fail to resolve or have no connections are skipped.
                if (connections == null || cp.Connections.Count == 0)
                    continue;

                var fromCrossSectionPointReference = (IObjectReference)p.GetObjectReference();

                if (fromCrossSectionPointReference == null)
                    continue;

                var root = GetRoot<Road>(p, roads);

                if (root == null)
                    continue;

                if (unlinkAll)
                {
                    // No target points: every connection of this point gets removed
                    toRoadSubTree.GetOrAdd(root, key => new IdentityDictionary<IObjectReference, IdentitySet<IObjectReference>>())
                                 .TryAdd(fromCrossSectionPointReference, () => new IdentitySet<IObjectReference>());
                    continue;
                }

                var otherConnectionSet = new IdentitySet<ICrossSectionPoint>(cp.Connections.Select(x => x.To));

                // Only targets under the same road as the source point are considered, since each
                // road becomes its own replace operation.
                foreach (var toPoint in toPoints.Where(x => Equals(GetRoot<Road>(x, roads), root)))
                {
                    var toCrossSectionPoint = toPoint.GetObject(context.Resolver);

                    if (toCrossSectionPoint == null)
                        continue;

                    // Targets not already connected to the source are skipped, so they never
                    // create an entry.
                    if (!otherConnectionSet.Contains(toCrossSectionPoint))
                        continue;

                    // Fill the dictionary that specifies for every (fromCrossSectionPoint) a list of (toCrossSectionPoints) the (fromCrossSectionPoint) is connected to
                    toRoadSubTree.GetOrAdd(root, key => new IdentityDictionary<IObjectReference, IdentitySet<IObjectReference>>())
                                 .GetOrAdd(fromCrossSectionPointReference, key => new IdentitySet<IObjectReference>())
                                 .AddIfNotNull((IObjectReference)toPoint.GetObjectReference());
                }
            }

            // Build Operations
            var operations = new List<Operation>();

            foreach (var item in toRoadSubTree)
            {
                // Changes go to a clone so the cached road stays untouched until the replace
                // operation swaps it in.
                var road = item.Key.Clone();

                var isChanged = false;
                foreach (var toCrossSectionPoints in item.Value)
                {
                    // References are resolved against the clone, not the resolver, so the
                    // connections edited are the ones in the copy that replaces the road.
                    var changedObject = toCrossSectionPoints.Key.GetLeaf<ICrossSectionPoint>((Identifyable)road);
                    if (changedObject == null)
                        continue;

                    if (changedObject.Connections == null)
                        continue;

                    if (changedObject.Connections.Count == 0)
                        continue;

                    // An empty or null target set is the marker written for the unlink-all case,
                    // so every connection of the point is dropped.
                    if (toCrossSectionPoints.Value != null && toCrossSectionPoints.Value.Count != 0)
                    {
                        foreach (var toPoint in toCrossSectionPoints.Value)
                        {
                            var toCrossSectionPoint = toPoint.GetLeaf<ICrossSectionPoint>((Identifyable)road);

                            if (toCrossSectionPoint == null)
                                continue;

                            // Connections are matched by the clone's point instance, so the target
                            // must resolve inside the same cloned road.
                            if (changedObject.Connections.RemoveWhere(x => x.To == toCrossSectionPoint) > 0)
                                isChanged = true;
                        }
                    }
                    else
                    {
                        // Unlink-all sets the list to null instead of clearing it; later code must
                        // accept a null connection list.
                        changedObject.Connections = null;
                        isChanged = true;
                    }
                }

                // Roads with no removed connection add no operation.
                if (!isChanged)
                    continue;

                operations.Add(Operation.Factory.NewModifyOperation(item.Key, road));
            }

            // All changed roads are applied as one composite operation; when nothing changed, the
            // list is empty and an empty composite is still executed.
            context.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
        }
    }
}
