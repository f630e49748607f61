/*
 * Keeps two indexes of rendered shapes under one lock: one from entity id to that entity's shapes,
 * and one from data source id to the shapes of every entity from that source. Add creates or
 * extends an entity's entry and, when the entity reports a data source, adds the same shapes to
 * that source's set. Remove undoes both, and also accepts a data source id to drop a whole source.
 * The entry type is picked by entity type at first Add, so IFC models, alignments and roads that
 * carry an alignment can answer lookups for a single IFC object or alignment segment. Lookups and
 * enumeration return new lists or sets.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Interactivity
{
    internal sealed partial class ShapeEntityMap
    {
        /// <summary>
        /// Holds one entity's shapes. Shapes is the same list instance passed at creation, so later
        /// Adds grow the list the first caller supplied.
        /// </summary>
        private class ShapeEntityValue
        {
            public readonly IList<LayeredStyledShape> Shapes;

            /// <summary>
            /// Set by the outer Add only when the entity reports a data source. Otherwise it stays
            /// null, and TryGetDataSourceId then returns true with a null id.
            /// </summary>
            public object DataSourceId;

            protected ShapeEntityValue(IList<LayeredStyledShape> items)
            {
                Shapes = items;
            }

            /// <summary>
            /// The checks run in order and only at an entity's first Add. A Road gets the
            /// segment-aware entry only if one of its first shapes references an IAlignment leaf;
            /// alignment shapes added later do not change the entry type.
            /// </summary>
            public static ShapeEntityValue Create(object entity, IList<LayeredStyledShape> shapes)
            {
                if (entity is IfcModel)
                    return new IfcModelShapeEntityValue(shapes);
                if (entity is Alignment)
                    return new AlignmentShapeEntityValue(shapes, (Alignment)entity);
                if (entity is Road)
                    if (shapes.Any(s => s.ObjectReference != null && typeof(IAlignment).IsAssignableFrom(s.ObjectReference.LeafType)))
                        return new RoadAlignmentShapeEntityValue(shapes, (Road)entity);
                return new ShapeEntityValue(shapes);
            }

            public virtual void Add(IList<LayeredStyledShape> items)
            {
                var list = items as List<LayeredStyledShape>;
                if (list != null && list.Capacity < Shapes.Count + list.Count)
                    list.Capacity = Shapes.Count + list.Count;

                // Appends in the given order without filtering duplicates, so the same shape added
                // twice appears twice in Shapes.
                foreach (var item in items)
                    Shapes.Add(item);
            }
        }

        /// <summary>
        /// Resolves single alignment segments of a road into their own shape, so a selection can
        /// highlight one segment instead of the whole road.
        /// </summary>
        private sealed class RoadAlignmentShapeEntityValue : ShapeEntityValue
        {
            private readonly object road;

            /// <summary>
            /// Keyed by the segment's LeafId as a string. A null value records a failed lookup so
            /// that later calls return an empty list without resolving again.
            /// </summary>
            private readonly Dictionary<string, LayeredStyledShape> segmentShapes;

            public RoadAlignmentShapeEntityValue(IList<LayeredStyledShape> items, Road road)
                : base(items)
            {
                this.segmentShapes = new Dictionary<string, LayeredStyledShape>();
                this.road = road;
            }

            /// <summary>
            /// A cache hit answers at once. Otherwise the leaf is resolved against the road and the
            /// result is cached, shape or null. The key check comes first, so the later
            /// Dictionary.Add calls cannot meet a duplicate key while callers hold the map's lock.
            /// </summary>
            public List<LayeredStyledShape> GetSegmentShapes(IObjectReference reference)
            {
                LayeredStyledShape segmentShape;
                if (segmentShapes.TryGetValue(reference.LeafId.ToString(), out segmentShape))
                {
                    if (segmentShape != null)
                        return new List<LayeredStyledShape> { segmentShape };
                    return new List<LayeredStyledShape>(0);
                }

                IMetadataProvider metadataProvider;
                // The boolean result is ignored. When the leaf cannot be resolved,
                // metadataProvider stays null, neither segment cast matches, and the last else
                // caches an empty result.
                reference.TryGetLeaf((Identifyable)road, out metadataProvider);

                var horSegment = metadataProvider as IHorizontalAlignmentSegment;
                var verticalSegment = metadataProvider as IVerticalAlignmentSegment;
                // A horizontal segment carries its own geometry, so its shape is used directly
                // with a new ShapeStyle and the "Selection" argument.
                if (horSegment != null)
                    segmentShape = new LayeredStyledShape(reference, horSegment.Geometry.Shape, new ShapeStyle(), "Selection");
                else if (verticalSegment != null)
                {
                    // A vertical segment has no shape of its own, so the owning alignment is found
                    // through the first shape whose reference points at an IAlignment leaf,
                    // resolved against the road.
                    var alignment = Shapes.Select(s => s.ObjectReference).FirstOrDefault(s => s != null && typeof(IAlignment).IsAssignableFrom(s.LeafType))?.GetLeaf<IAlignment>((Identifyable)road);
                    if (alignment != null)
                    {
                        int segmentIndex = alignment.Vertical.Segments.IndexOf(verticalSegment);
                        // A Polyline is used as is, and any other single curve is wrapped into a
                        // one-curve XY Polyline. For example, a vertical profile stored as one
                        // curve gives a Polyline whose only usable index is 0.
                        var shape = alignment.Vertical.Shape == null ? null : alignment.Vertical.Shape as Polyline ?? new Polyline(new ICurve[] { alignment.Vertical.Shape }, DimensionKind.XY);
                        if (shape == null || segmentIndex < 0)
                        {
                            segmentShapes.Add(reference.LeafId.ToString(), null);
                            return new List<LayeredStyledShape>(0);
                        }
                        // Maps segment i to curve i, so the third vertical segment takes
                        // Curves[2]. This relies on the polyline holding one curve per segment, in
                        // segment order.
                        segmentShape = new LayeredStyledShape(reference, shape.Curves.ElementAt(segmentIndex), new ShapeStyle(), "Selection");
                    }
                    else
                    {
                        segmentShapes.Add(reference.LeafId.ToString(), null);
                        return new List<LayeredStyledShape>(0);
                    }
                }
                else
                {
                    segmentShapes.Add(reference.LeafId.ToString(), null);
                    return new List<LayeredStyledShape>(0);
                }

                // Caches the found shape so that repeated selections of the same segment reuse one
                // LayeredStyledShape instance.
                segmentShapes.Add(reference.LeafId.ToString(), segmentShape);
                return new List<LayeredStyledShape> { segmentShape };
            }
        }

        /// <summary>
        /// Same segment lookup as the road variant, but the leaf is resolved directly against the
        /// stored Alignment.
        /// </summary>
        private sealed class AlignmentShapeEntityValue : ShapeEntityValue
        {
            private readonly object alignment;
            private readonly Dictionary<string, LayeredStyledShape> segmentShapes;

            public AlignmentShapeEntityValue(IList<LayeredStyledShape> items, Alignment alignment)
                : base(items)
            {
                this.segmentShapes = new Dictionary<string, LayeredStyledShape>();
                this.alignment = alignment;
            }

            public List<LayeredStyledShape> GetSegmentShapes(IObjectReference reference)
            {
                LayeredStyledShape segmentShape;
                if (segmentShapes.TryGetValue(reference.LeafId.ToString(), out segmentShape))
                {
                    if (segmentShape != null)
                        return new List<LayeredStyledShape> { segmentShape };
                    return new List<LayeredStyledShape>(0);
                }

                IMetadataProvider metadataProvider;
                reference.TryGetLeaf((Identifyable)alignment, out metadataProvider);

                var horSegment = metadataProvider as IHorizontalAlignmentSegment;
                var verticalSegment = metadataProvider as IVerticalAlignmentSegment;
                if (horSegment != null)
                    segmentShape = new LayeredStyledShape(reference, horSegment.Geometry.Shape, new ShapeStyle(), "Selection");
                else if (verticalSegment != null)
                {
                    int segmentIndex = ((Alignment)alignment).Vertical.Segments.IndexOf(verticalSegment);
                    // Unlike the road variant, a vertical shape that is not already a Polyline
                    // counts as no shape, and an empty result is cached.
                    var shape = ((Alignment)alignment).Vertical.Shape as Polyline;
                    if (shape == null || segmentIndex < 0)
                    {
                        segmentShapes.Add(reference.LeafId.ToString(), null);
                        return new List<LayeredStyledShape>(0);
                    }
                    segmentShape = new LayeredStyledShape(reference, shape.Curves.ElementAt(segmentIndex), new ShapeStyle(), "Selection");
                }
                else
                {
                    segmentShapes.Add(reference.LeafId.ToString(), null);
                    return new List<LayeredStyledShape>(0);
                }

                segmentShapes.Add(reference.LeafId.ToString(), segmentShape);
                return new List<LayeredStyledShape> { segmentShape };
            }
        }

        /// <summary>
        /// Adds a by-leaf-id index over an IFC model's shapes, so a single IFC object can be found
        /// without scanning every shape.
        /// </summary>
        private sealed class IfcModelShapeEntityValue : ShapeEntityValue
        {
            public IfcModelShapeEntityValue(IList<LayeredStyledShape> items)
                : base(items)
            {
                CreateIfcObjectDictionary();
            }

            /// <summary>
            /// Built on first access from the current Shapes. Every shape must have an
            /// ObjectReference whose LeafId is a boxed long, and two shapes with the same LeafId
            /// make Dictionary.Add throw when the index is built.
            /// </summary>
            public FastLazy<Dictionary<long, LayeredStyledShape>> IfcObjects { get; private set; }

            public override void Add(IList<LayeredStyledShape> items)
            {
                base.Add(items);

                // An index not yet built will read the grown Shapes when first used. An index
                // already built is stale, so it is replaced by a new lazy that rebuilds on next
                // access.
                if (IfcObjects.IsValueCreated)
                    CreateIfcObjectDictionary();
            }

            private void CreateIfcObjectDictionary()
            {
                IfcObjects = new FastLazy<Dictionary<long, LayeredStyledShape>>(() =>
                {
                    var ifcObjects = new Dictionary<long, LayeredStyledShape>(Shapes.Count);
                    foreach (var shape in Shapes)
                        ifcObjects.Add((long)shape.ObjectReference.LeafId, shape);
                    return ifcObjects;
                });
            }
        }

        /// <summary>
        /// Maps a data source id to the shapes of all entities from that source. A HashSet ensures
        /// a shape is listed once per source.
        /// </summary>
        private readonly StringIdDictionary<HashSet<LayeredStyledShape>> dataSourceShapesDictionary;
        /// <summary>
        /// Maps an entity id, or a reference's RootId, to that entity's entry.
        /// </summary>
        private readonly StringIdDictionary<ShapeEntityValue> entityShapeDictionary;
        /// <summary>
        /// Guards both dictionaries, and through them the per-entry segment caches and lazy IFC
        /// indexes, which have no locking of their own.
        /// </summary>
        private readonly object syncRoot;

        public ShapeEntityMap()
        {
            dataSourceShapesDictionary = new StringIdDictionary<HashSet<LayeredStyledShape>>();
            entityShapeDictionary = new StringIdDictionary<ShapeEntityValue>();
            syncRoot = new object();
        }

        /// <summary>
        /// Adding shapes for a known entity appends to its entry. The entry type stays the one
        /// chosen by the first Add.
        /// </summary>
        public void Add(Identifyable entity, IList<LayeredStyledShape> shapesToAdd)
        {
            lock (syncRoot)
            {
                ShapeEntityValue value;
                if (entityShapeDictionary.TryGetValue(entity.Id, out value))
                    value.Add(shapesToAdd);
                else
                {
                    value = ShapeEntityValue.Create(entity, shapesToAdd);
                    entityShapeDictionary.Add(entity.Id, value);
                }

                // Only IEntity instances can report a data source. For other Identifyable objects,
                // only the entity index is updated.
                var dataSource = (entity as IEntity)?.DataSource();
                if (dataSource != null)
                {
                    value.DataSourceId = dataSource.Id();
                    // Only the newly added shapes go into the source's set, because earlier ones
                    // were added by earlier calls. The set is created on the first shape from that
                    // source.
                    dataSourceShapesDictionary.GetOrAdd((string)value.DataSourceId, s => new HashSet<LayeredStyledShape>()).AddRange(shapesToAdd);
                }
            }
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                entityShapeDictionary.Clear();
                dataSourceShapesDictionary.Clear();
            }
        }

        /// <summary>
        /// Counts entities, not shapes.
        /// </summary>
        public int Count()
        {
            lock (syncRoot)
            {
                return entityShapeDictionary.Count;
            }
        }

        public List<LayeredStyledShape> GetShapes()
        {
            lock (syncRoot)
            {
                // Flattens every entity's shapes into one new list, in dictionary order.
                return entityShapeDictionary.Values.SelectMany(s => s.Shapes).ToList();
            }
        }

        public IEnumerator<KeyValuePair<string, IList<LayeredStyledShape>>> GetEnumerator()
        {
            List<KeyValuePair<string, IList<LayeredStyledShape>>> enumerator;
            lock (syncRoot)
            {
                // Copied into a new list because it can be enumerated outside the lock and the main list can likely change during this time.
                enumerator = entityShapeDictionary.Select(kv => new KeyValuePair<string, IList<LayeredStyledShape>>(kv.Key, new List<LayeredStyledShape>(kv.Value.Shapes))).ToList();
            }
            return enumerator.GetEnumerator();
        }

        /// <summary>
        /// The id is tried first as an entity id and then as a data source id. The out list for an
        /// entity is its live Shapes list, not a copy.
        /// </summary>
        public bool Remove(Identifyable entity, out IList<LayeredStyledShape> shapes)
        {
            lock (syncRoot)
            {
                ShapeEntityValue value;
                if (entityShapeDictionary.TryGetValue(entity.Id, out value))
                {
                    shapes = value.Shapes;
                    var dataSource = (entity as IEntity)?.DataSource();
                    HashSet<LayeredStyledShape> dataSourceShapes;
                    if (dataSource != null && dataSourceShapesDictionary.TryGetValue(dataSource.Id(), out dataSourceShapes))
                    {
                        foreach (var shape in shapes)
                            dataSourceShapes.Remove(shape);
                        // Drops the source's set once its last shape is gone, so the source id no
                        // longer counts as known in TryGetDataSourceId or TryGetDataSourceShapes.
                        if (dataSourceShapes.Count == 0)
                            dataSourceShapesDictionary.Remove((string)dataSource.Id());
                    }

                    return entityShapeDictionary.Remove(entity.Id);
                }

                // Not an entity, so the id is treated as a data source: every entity whose shapes
                // belong to it is removed through the shapes' RootId.
                HashSet<LayeredStyledShape> sourceShapes;
                if (dataSourceShapesDictionary.TryGetValue((string)entity.Id, out sourceShapes))
                {
                    shapes = sourceShapes.ToList();
                    // Shapes without an ObjectReference cannot name their entity, so any entries
                    // they belong to stay in the entity index.
                    foreach (var shape in shapes.Where(s => s.ObjectReference != null))
                        entityShapeDictionary.Remove((string)shape.ObjectReference.RootId);

                    return dataSourceShapesDictionary.Remove((string)entity.Id);
                }

                // An id that is neither an entity nor a data source returns false with null
                // shapes.
                shapes = null;
                return false;
            }
        }

        /// <summary>
        /// An entity id yields its stored source id, which may be null. A RootId that is itself a
        /// data source key yields that same id.
        /// </summary>
        public bool TryGetDataSourceId(IObjectReference entityReference, out string dataSourceId)
        {
            if (entityReference == null)
                throw new ArgumentNullException(nameof(entityReference));

            lock (syncRoot)
            {
                ShapeEntityValue value;
                if (entityShapeDictionary.TryGetValue((string)entityReference.RootId, out value))
                {
                    dataSourceId = (string)value.DataSourceId;
                    return true;
                }
                else if (dataSourceShapesDictionary.ContainsKey(entityReference.RootId))
                {
                    dataSourceId = (string)entityReference.RootId;
                    return true;
                }
            }

            dataSourceId = null;
            return false;
        }

        /// <summary>
        /// Same two-step lookup as the reference overload, keyed by the entity's own Id.
        /// </summary>
        public bool TryGetDataSourceId(IEntity entity, out string dataSourceId)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            lock (syncRoot)
            {
                ShapeEntityValue value;
                if (entityShapeDictionary.TryGetValue(entity.Id, out value))
                {
                    dataSourceId = (string)value.DataSourceId;
                    return true;
                }
                else if (dataSourceShapesDictionary.ContainsKey(entity.Id))
                {
                    dataSourceId = (string)entity.Id;
                    return true;
                }
            }

            dataSourceId = null;
            return false;
        }

        public bool TryGetDataSourceShapes(IObjectReference entityReference, out HashSet<LayeredStyledShape> shapes)
        {
            if (entityReference == null)
                throw new ArgumentNullException(nameof(entityReference));

            return TryGetDataSourceShapes((string)entityReference.RootId, out shapes);
        }

        /// <summary>
        /// Throws on a null or empty id. On a hit it returns a copy of the set, so callers can
        /// change it without touching the map.
        /// </summary>
        public bool TryGetDataSourceShapes(string entityId, out HashSet<LayeredStyledShape> shapes)
        {
            if (string.IsNullOrEmpty(entityId))
                throw new ArgumentNullException("dataSourceId");

            lock (syncRoot)
            {
                HashSet<LayeredStyledShape> shapeItems;
                if (dataSourceShapesDictionary.TryGetValue(entityId, out shapeItems))
                {
                    shapes = new HashSet<LayeredStyledShape>(shapeItems);
                    return true;
                }
            }

            shapes = null;
            return false;
        }

        public bool TryGetDataSourceShapes(IEntity entity, out HashSet<LayeredStyledShape> shapes)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            return TryGetDataSourceShapes((string)entity.Id, out shapes);
        }

        /// <summary>
        /// The root entry is found first, and the reference's leaf type then picks how much of it
        /// to return. Every branch after a root hit returns true, even when the leaf matches no
        /// shape and the list is empty.
        /// </summary>
        public bool TryGetShapes(IObjectReference entityReference, out IList<LayeredStyledShape> shapes)
        {
            if (entityReference == null)
                throw new ArgumentNullException(nameof(entityReference));

            bool v;

            lock (syncRoot)
            {
                ShapeEntityValue entry;
                if (!entityShapeDictionary.TryGetValue((string)entityReference.RootId, out entry))
                {
                    shapes = null;
                    v = false;
                }
                else if (typeof(IfcObject).IsAssignableFrom(entityReference.LeafType))
                {
                    shapes = new List<LayeredStyledShape>(1);
                    // The cast assumes a root holding IfcObject leaves was first added as an
                    // IfcModel. Any other entry type makes the cast throw.
                    var ifcValue = (IfcModelShapeEntityValue)entry;
                    LayeredStyledShape shape;
                    if (ifcValue.IfcObjects.Value.TryGetValue((long)entityReference.LeafId, out shape))
                        shapes.Add(shape);
                    v = true;
                }
                else if ((typeof(HorizontalAlignmentSegment).IsAssignableFrom(entityReference.LeafType) || typeof(VerticalAlignmentSegment).IsAssignableFrom(entityReference.LeafType))
                    && (entry is AlignmentShapeEntityValue || entry is RoadAlignmentShapeEntityValue))
                {
                    // Segment leaves are resolved only for alignment and road-alignment entries.
                    // Other entries fall through to the generic filter below.
                    var alignmentValue = entry as AlignmentShapeEntityValue;
                    if (alignmentValue != null)
                        shapes = alignmentValue.GetSegmentShapes(entityReference);

                    else
                    {
                        var roadAlignmentValue = (RoadAlignmentShapeEntityValue)entry;
                        shapes = roadAlignmentValue.GetSegmentShapes(entityReference);
                    }

                    v = true;
                }
                else
                {
                    // A trivial reference returns all shapes. Otherwise only shapes with the same
                    // leaf type and an equal LeafId are kept; for a reference with LeafId 7, only
                    // shapes whose reference has the same LeafType and LeafId 7 match. LeafId must
                    // implement IComparable.
                    shapes = entityReference.IsTrivial ? new List<LayeredStyledShape>(entry.Shapes) : new List<LayeredStyledShape>(entry.Shapes.Where(s =>
                        s.ObjectReference?.LeafType != null && entityReference.LeafType == s.ObjectReference.LeafType && ((IComparable)entityReference.LeafId).CompareTo(s.ObjectReference.LeafId) == 0));
                    v = true;
                }
            }

            return v;
        }

        public bool TryGetShapes(Identifyable entity, out IList<LayeredStyledShape> shapes)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            lock (syncRoot)
            {
                // A null or empty Id is treated as not found rather than looked up.
                if (!String.IsNullOrEmpty(entity.Id))
                {
                    ShapeEntityValue entry;
                    {
                        if (entityShapeDictionary.TryGetValue((string)entity.Id, out entry))
                        {
                            shapes = new List<LayeredStyledShape>(entry.Shapes);
                            return true;
                        }
                    }
                }
            }
            shapes = null;
            return false;
        }
    }
}
