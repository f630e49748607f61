using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Type = System.Type;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
	public abstract partial class Assembly
	{
		private static void LinkCrossSectionPointsConnections(object obj)
		{
		    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure)) return;

		    var cmdParams = obj as CommandParameters.CrossSectionPointConnectionsParameters;
		    IDocumentContext context = cmdParams != null ? cmdParams.DocumentContext : null;
		    if (context == null || context.Perspective == null) return;
#if OTHER_DOMAIN_VERSION
		    if (context.Document.IsReadOnly) return;
#endif

		    var fromPoints = cmdParams.FromPoints.ToList();
		    if (fromPoints.Count == 0) return;
		    var toPoints = cmdParams.ToPoints.ToList();
		    if (toPoints.Count == 0) return;

		    var roads = context.QueryCache.Roads;

		    var changedConnections = new EntityDictionary<IEntity, IdentityDictionary<IObjectReference, IdentitySet<IObjectReference>>>();

		    foreach (var fromPoint in fromPoints)
		    {
		        var from = fromPoint.GetObject(context.Resolver);
		        if (from == null) continue;
		        var childReference = fromPoint.GetObjectReference();
		        if (childReference == null) continue;
		        var root = GetRoot<Road>(fromPoint, roads);
		        if (root == null) continue;

		        // Points already linked to this source are found through each connection's
		        // FromPoint, so targets in this set are skipped instead of being linked twice.
		        var existingConnections = new IdentitySet<ICrossSectionPoint>((from.Connections ?? new List<ICrossSectionPointConnection>()).Select(x => x.To));

		        // Only targets on the same road as the source are used, because each road is
		        // replaced as a whole below.
		        foreach (var toPoint in toPoints.Where(x => GetRoot<Road>(x, roads) == root))
		        {
		            var connectedPoint = toPoint.GetObject(context.Resolver);
		            if (connectedPoint == null || existingConnections.Contains(connectedPoint)) continue;
		            // Grouping by road, then by source reference, gives one replace operation per
		            // road however many sources on it change. The identity set drops duplicate
		            // targets.
		            changedConnections.GetOrAdd(root, x => new IdentityDictionary<IObjectReference, IdentitySet<IObjectReference>>())
		                .GetOrAdd(childReference, y => new IdentitySet<IObjectReference>())
		                .AddIfNotNull(toPoint.GetObjectReference());
		        }
		    }

		    var operations = new List<Operation>();
		    foreach (var kvp in changedConnections)
		    {
		        // Edits go to a clone of the road, so the live entity stays untouched until the
		        // replace operation runs and the change can be undone.
		        var entityCopy = kvp.Key.Clone() as IEntity;
		        bool changed = false;
		        foreach (var pointReferences in kvp.Value)
		        {
		            // References are resolved again against the clone so that the new connections
		            // are added to the copied points.
		            var point = pointReferences.Key.GetLeaf<ICrossSectionPoint>(entityCopy);
		            if (point == null) continue;

		            foreach (var rp in pointReferences.Value)
		            {
		                var refPoint = rp.GetLeaf<ICrossSectionPoint>(entityCopy);
		                if (refPoint == null) continue;
		                if (point.Connections == null) point.Connections = new List<ICrossSectionPointConnection>();
		                point.Connections.Add(new CrossSectionPointConnection
		                {
		                    To = refPoint,
		                    ConnectionKind = CrossSectionPointConnectionKind.Infrastructure
		                });
		                changed = true;
		            }
		        }
		        // A road is only replaced if at least one connection was actually added to its
		        // copy.
		        if (changed)
		            operations.Add(Operation.Factory.NewModifyOperation(kvp.Key.Entity(), entityCopy));
		    }

		    // All replacements run as one composite operation, so a single undo reverts every
		    // road.
		    context.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
		}
    }
}
