/*
 * Turns a selection into highlight targets: object references, plus triangle shapes picked on
 * surfaces. Scan groups, roads and road elements are then expanded into their member entities, and
 * everything is passed to HighlightEntities. Nothing is highlighted when the context has no query
 * cache.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Alrinor.Sprout.Interactivity
{
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
            public void HighlightSelectedItems(IEnumerable<SelectedItem> selectedItems, CancellationToken? cancellationToken)
        {
            // The cast throws InvalidCastException if Context is not a ShapeManagerContext.
            var queryCache = ((ShapeManagerContext)Context).QueryCache;
            if (queryCache == null)
                return;

            var roots = new List<IObjectReference>();
            var shapes = new List<IShape>();

            // Items without an object reference are dropped, so later steps can read RootType
            // safely.
            foreach (var item in selectedItems.Where(si => si.ObjectReference != null))
            {
                if (item.SelectionExtension != null)
                {
                    // A point picked on a scan is skipped entirely, along with its reference.
                    if (item.SelectionExtension is IPoint3 && TypeOfScan.IsAssignableFrom(item.ObjectReference.RootType))
                        continue;

                    if (TypeOfSurface.IsAssignableFrom(item.ObjectReference.RootType))
                    {
                        if (item.SelectionExtension is LineSegment)
                            continue;

                        // A triangle picked on a surface is highlighted as a shape instead of
                        // through its reference. Any other extension falls through and keeps the
                        // reference.
                        if (item.SelectionExtension is Triangle triangle)
                        {
                            shapes.Add(triangle);
                            continue;
                        }
                    }
                }

                roots.Add(item.ObjectReference);
            }

            var entities = new EntitySet<IEntity>();
            foreach (var item in roots)
            {
                // A trivial reference to a scan group adds all its scans, and one to a road adds
                // its alignments and string lines. The reference itself stays in roots either way.
                if (item.IsTrivial)
                {
                    if (TypeOfScanGroup.IsAssignableFrom(item.RootType))
                        entities.AddRange(queryCache.ScanGroups.Find(item.RootId).Scans.Cast<IEntity>());
                    else if (TypeOfRoad.IsAssignableFrom(item.RootType))
                    {
                        var road = queryCache.Roads.Find(item.RootId);
                        entities.AddRange(road.Alignments().Cast<IEntity>());
                        entities.AddRange(road.StringLines().Cast<IEntity>());
                    }
                }
                else if (TypeOfRoad.IsAssignableFrom(item.RootType) && TypeOfRoadElement.IsAssignableFrom(item.LeafType))
                {
                    var road = queryCache.Roads.Find(item.RootId);
                    // If the road-element leaf cannot be resolved from the road, nothing is added
                    // for it.
                    if (item.TryGetLeaf<IMetadataProvider>(road, out var leaf))
                        entities.AddRange(((IRoadElement)leaf).Components.Select(c => c.Feature).Cast<IEntity>());
                }
            }
            // Null entities are removed before each one is wrapped as a reference and appended
            // after the original roots.
            HighlightEntities(roots.Concat(entities.WhereNotNull().Select(ObjectReference.Create)), shapes, cancellationToken);
        }
    }
}
