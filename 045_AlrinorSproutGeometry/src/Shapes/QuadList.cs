using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes {
    [Serializable]
    public class QuadList : Shape, IList<Quad>, IQuadCollection {
        /// <summary>
        ///   Initializes a new instance of the <see cref="QuadList" /> class.
        /// </summary>
        public QuadList(DimensionKind dimension = DimensionKind.XYZ) : base(dimension) {
            // The backing list is never replaced after construction, so every member may assume it
            // is non-null.
            quads = new List<Quad>();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="QuadList" /> class.
        /// </summary>
        public QuadList(IEnumerable<Quad> triangles, DimensionKind dimension = DimensionKind.XYZ) : base(dimension) {
            quads = new List<Quad>();

            // The list is created first, so a null argument still leaves no half-built field
            // behind.
            if (triangles == null)
                throw new ArgumentNullException(nameof(triangles));

            AddRange(triangles);
        }

        /// <summary>
        ///  Gets or sets the quad list's internal capacity. See also the documentation of the List&lt;&gt;.Capacity property.
        /// </summary>
        public int Capacity {
            get => quads.Capacity;
            set {
                // Zero and negative values are ignored rather than passed on, so setting Capacity
                // never throws for them. A positive value below Count still reaches List.Capacity,
                // which throws.
                if (value > 0)
                    quads.Capacity = value;
            }
        }

        /// <summary>
        ///   Gets the number of Quads in the Quad List.
        /// </summary>
        public int Count => quads.Count;

        /// <summary>
        ///   Gets a value indicating whether this instance is read only.
        /// </summary>
        public bool IsReadOnly => false;

        /// <summary>
        ///   The Quad List is a List containing certain surface primitives, herein called Quads.
        /// </summary>
        [DataMember(Name = "q")]
        private readonly List<Quad> quads;


        /// <summary>
        ///   Gets or sets the <see cref="Quad" /> at the specified index.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
        public Quad this[int index] {
            get => quads[index];
            set {
                // Null is rejected here as in Add and Insert, so the list holds no null pieces
                // through its public members.
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                quads[index] = value;
            }
        }

        /// <summary>
        ///  Returns an enumerator for this instance.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        ///   Adds Quad (or derived object) item
        /// </summary>
        /// <param name="item">A Quad.</param>
        public void Add(Quad item) {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            quads.Add(item);
        }

        /// <summary>
        ///   Adds a collection of Quads.
        /// </summary>
        /// <param name="items">The quads.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void AddRange(IEnumerable<Quad> items) {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Grow the list, if necessary.
            quads.Grow(items);

            // Each item goes through Add, so a null entry throws partway through; the items before
            // it stay in the list.
            items.ForEach(Add);
        }

        /// <summary>
        ///   This method clears the complete Quad List.
        /// </summary>
        public void Clear() {
            quads.Clear();
        }

        /// <summary>
        ///   This method determines whether the Quad List contains an item.
        /// </summary>
        /// <param name="item">a Quad</param>
        /// <returns>
        ///   True, if item is an element of the Quad List, false otherwise.
        /// </returns>
        public bool Contains(Quad item) {
            return quads.Contains(item);
        }

        /// <summary>
        ///   This method copies the content of the Quad List starting at array[arrayIndex] as target.
        /// </summary>
        /// <param name="array">an array of Quads</param>
        /// <param name="arrayIndex">The array index.</param>
        public void CopyTo(Quad[] array, int arrayIndex) {
            quads.CopyTo(array, arrayIndex);
        }

        /// <summary>
        ///   Extends the bounding box.
        /// </summary>
        /// <param name="existingBoundingBox">The existing bounding box.</param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox) {
            // Leaves the box as it was when the list is empty.
            existingBoundingBox.Merge(quads);
        }

        /// <summary>
        ///   This method returns the enumerator of the Quad List.
        /// </summary>
        /// <returns>
        ///   An enumerator for this instance.
        /// </returns>
        public IEnumerator<Quad> GetEnumerator() {
            return quads.GetEnumerator();
        }

        /// <summary>
        ///   Gets the line segments.
        /// </summary>
        /// <returns>IEnumerable&lt;LineSegment&gt;.</returns>
        public IEnumerable<LineSegment> GetLineSegments() {
            // A new mesh is built on every call; edges shared between neighbouring pieces are
            // handled by QuadMesh, not here.
            return new QuadMesh(quads, Dimension).GetLineSegments();
        }

        /// <summary>
        ///   This method provides an enumeration of quads, contained in this group.
        /// </summary>
        /// <returns>An enumeration of quads.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public IEnumerable<Quad> GetQuads() {
            // Hands out the live backing list, so a caller casting it back to List can bypass the
            // null checks.
            return quads;
        }

        /// <summary>
        ///   This method provides an enumeration of triangles, contained in this group.
        /// </summary>
        /// <returns>An enumeration of triangles.</returns>
        public IEnumerable<Triangle> GetTriangles() {
            // Evaluated lazily, so pieces added or removed before enumeration are reflected in the
            // result.
            return quads.SelectMany(f => f.GetTriangles());
        }

        /// <summary>
        ///   This method provides the index of Item of the Quad List.
        /// </summary>
        /// <param name="item">A Quad</param>
        /// <returns>
        ///   The index of item.
        /// </returns>
        public int IndexOf(Quad item) {
            return quads.IndexOf(item);
        }

        /// <summary>
        ///   This method inserts a Quad item at a specific index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">A Quad.</param>
        /// <exception cref="ArgumentNullException">item</exception>
        public void Insert(int index, Quad item) {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            quads.Insert(index, item);
        }

        /// <summary>
        ///   This method removes an item item.
        /// </summary>
        /// <param name="item">A Quad.</param>
        /// <returns>
        ///   True, if item item was within the Quad List.
        /// </returns>
        public bool Remove(Quad item) {
            // Matching uses Quad equality, and only the first match is removed.
            return quads.Remove(item);
        }

        /// <summary>
        ///   This method removes an item at a specific index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index) {
            quads.RemoveAt(index);
        }

        /// <summary>
        ///   Gets the construction vertices of all quads.
        /// </summary>
        /// <returns>An enumeration of points.</returns>
        public override IEnumerable<IPoint3> GetConstructionVertices() {
            return quads.SelectMany(t => t.GetConstructionVertices());
        }

        /// <summary>
        ///   Removes a given (world-space) point from the point list if it exists.
        /// </summary>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer) {
            // A null point removes nothing and returns this list unchanged, before the comparer is
            // checked.
            if (point == null)
                return this;

            if (equalityComparer == null)
                throw new ArgumentNullException(nameof(equalityComparer));

            // Returns this same instance when no construction vertex matches, so callers can
            // detect "nothing removed" by reference. Otherwise a new list is built, and any piece
            // whose RemovePoint no longer yields a Quad is dropped by OfType.
            return !GetConstructionVertices().Contains(point, equalityComparer)
                       ? this
                       : new QuadList(quads.Select(t => t.RemovePoint(point, equalityComparer)).OfType<Quad>(), Dimension);
        }

        /// <summary>
        ///   Performs a geometric transformation on this group.
        /// </summary>
        /// <param name="transform">The transformation to apply.</param>
        /// <param name="context">The transformation context, if any. Can be null.</param>
        public override void Transform(ref Matrix4D transform, TransformationContext context) {
            // A context that refuses the add means this list was already transformed in this pass;
            // returning here keeps a list reached twice from being moved twice.
            if (context != null && !context.Add(this))
                return;

            // Skips null entries even though Add, Insert and the indexer reject null; entries can
            // still arrive through deserialization of the "q" member.
            foreach (var quad in quads.WhereNotNull()) {
                quad.Transform(ref transform, context);
            }
        }

        /// <summary>
        ///   Performs a geometric transformation on this group.
        /// </summary>
        /// <param name="shapeTransform">The transformation to apply.</param>
        /// <param name="context">The transformation context, if any. Can be null</param>
        /// <returns>true, if the transformation could be applied</returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context) {
            // An already visited list reports success rather than failure, since its pieces were
            // transformed earlier in the same pass.
            if (context != null && !context.Add(this))
                return true;

            foreach (var quad in quads.WhereNotNull()) {
                // Stops at the first piece that cannot be transformed and returns false. Pieces
                // before it in the list stay transformed, so the list can be left partly moved.
                if (!quad.Transform(shapeTransform, context))
                    return false;
            }

            return true;
        }

        /// <summary>
        ///   Accepts the specified visitor.
        /// </summary>
        protected internal override Shape Accept(ShapeVisitor visitor) {
            return visitor.VisitQuadList(this);
        }
    }
}
