using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// Stores a list of triangles.
    /// </summary>
    [Serializable]
    public class TriangleList : Shape, IList<Triangle>, ITriangleCollection
    {
        /// <summary>
        /// The triangles.
        /// </summary>
        [DataMember(Name = "t")]
        private readonly List<Triangle> triangles;

        /// <summary>
        /// Initializes a new instance of the <see cref="TriangleList" /> class.
        /// </summary>
        /// <param name="dimension">The shape's dimension kind (2D, 3D).</param>
        public TriangleList(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.triangles = new List<Triangle>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TriangleList"/> class.
        /// </summary>
        /// <param name="triangles">The triangles.</param>
        /// <param name="dimension">The shape's dimension kind (2D, 3D).</param>
        public TriangleList(IEnumerable<Triangle> triangles, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            // The list is created before the null check, so the field is never left unassigned.
            this.triangles = new List<Triangle>();

            if (triangles == null)
            {
                throw new ArgumentNullException("triangles");
            }

            // Goes through AddRange so that null entries are rejected here just as they are in
            // Add.
            this.AddRange(triangles);
        }

        /// <summary>
        /// Gets or sets the capacity.
        /// </summary>
        /// <value>
        /// The capacity.
        /// </value>
        public int Capacity { get => this.triangles.Capacity; set { if (value > 0) { this.triangles.Capacity = value; } } }

        /// <summary>
        /// Gets the number of elements contained in the
        /// <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <returns>
        /// The number of elements contained in the
        /// <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public int Count
        {
            get
            {
                return this.triangles.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        public Triangle this[int index]
        {
            get
            {
                return this.triangles[index];
            }
            set
            {
                // No null triangle can enter the list through the indexer, Add, Insert or
                // AddRange.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.triangles[index] = value;
            }
        }

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        public void Add(Triangle item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.triangles.Add(item);
        }

        /// <summary>
        /// Adds a collection of elements to the end of the object.
        /// </summary>
        /// <param name="items">The elements to add.</param>
        public void AddRange(IEnumerable<Triangle> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            this.triangles.Grow(items);

            // Each entry goes through Add, so a null entry throws ArgumentNullException; entries
            // before it stay in the list.
            items.ForEach(this.Add);
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        public void Clear()
        {
            this.triangles.Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1" /> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </param>
        /// <returns>
        /// true if <paramref name="item" /> is found in the
        /// <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false.
        /// </returns>
        public bool Contains(Triangle item)
        {
            // Matching uses the Triangle type's own equality, as do IndexOf and Remove.
            return this.triangles.Contains(item);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(Triangle[] array, int arrayIndex)
        {
            this.triangles.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Extends the existing bounding box.  Does NOT rebuild it, but extends it.
        /// </summary>
        /// <param name="existingBoundingBox">The reference to an existing bounding box the
        /// current shape will extend.  This currently cannot be null.</param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            // The box is merged with this shape and not reset, so whatever the box already covered
            // stays covered.
            existingBoundingBox.Merge(this);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public new IEnumerator<Triangle> GetEnumerator()
        {
            return this.triangles.GetEnumerator();
        }

        /// <summary>
        /// Gets the line segments that make up this shape.
        /// </summary>
        /// <returns>
        /// An enumerable collection of <see cref="LineSegment" />s.
        /// </returns>
        public IEnumerable<LineSegment> GetLineSegments()
        {
            // A new TinMesh is built from the current triangles on each call, so the segments
            // reflect the list as it is now.
            var m = new TinMesh(this.triangles, this.Dimension);

            return m.GetLineSegments();
        }

        /// <summary>
        /// Gets the triangles that make up this shape.
        /// </summary>
        /// <returns>
        /// An enumerable collection of <see cref="Triangle" />s.
        /// </returns>
        public IEnumerable<Triangle> GetTriangles()
        {
            // This returns the list itself rather than a copy, so later changes to this shape show
            // through it.
            return this.triangles;
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.Generic.IList`1" />.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.IList`1" />.</param>
        /// <returns>
        /// The index of <paramref name="item" /> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(Triangle item)
        {
            return this.triangles.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.Generic.IList`1" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item" /> should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="T:System.Collections.Generic.IList`1" />.</param>
        public void Insert(int index, Triangle item)
        {
            // Same non-null rule as Add; the index range is left to List.Insert.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.triangles.Insert(index, item);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        /// <returns>
        /// true if <paramref name="item" /> was successfully removed from the
        /// <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false. This method also returns false if
        /// <paramref name="item" /> is not found in the original
        /// <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public bool Remove(Triangle item)
        {
            // Only the first matching triangle is removed; duplicates after it stay.
            return this.triangles.Remove(item);
        }

        /// <summary>
        /// Removes the <see cref="T:System.Collections.Generic.IList`1" /> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            this.triangles.RemoveAt(index);
        }

        /// <summary>
        /// Gets the construction vertices that define this shape.
        /// </summary>
        /// <returns>
        /// An enumerable collection of <see cref="IPoint3" />s.
        /// </returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // Vertices are taken triangle by triangle, so a vertex shared by adjacent triangles
            // appears once for each triangle that uses it.
            return this.triangles.SelectMany(t => t.GetConstructionVertices());
        }

        /// <summary>
        /// Removes the specified point from the shape.  This may result in a null shape or partially removed shape.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="equalityComparer">The equality comparer.</param>
        /// <returns>
        /// A new shape without the specified point.
        /// </returns>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // A null point returns this instance before the comparer is checked, so a null point
            // with a null comparer does not throw.
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }

            var v = this.GetConstructionVertices();

            // The point is checked against the whole list first, so when no triangle has it the
            // same instance comes back and no new list is built.
            if (v.Contains(point, equalityComparer))
            {
                // Each triangle handles the removal itself, and OfType keeps only results that are
                // still a Triangle, so any other result, including null, is dropped. For example,
                // with three triangles where two contain the point, the new list holds the
                // untouched one plus whichever of the two still come back as a Triangle. This list
                // itself is not changed.
                return new TriangleList(this.triangles.Select(t => t.RemovePoint(point, equalityComparer)).OfType<Triangle>(), this.Dimension);
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Creates a new shape by applying the specified transformation matrix.
        /// The shape's normal is recalculated based on the original normal.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <param name="context">The context.</param>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // With no context every triangle is transformed. With a context, the triangles are
            // transformed only when context.Add accepts this list.
            if (context == null || context.Add(this))
            {
                foreach (var l in this.triangles.WhereNotNull())
                {
                    l.Transform(ref transform, context);
                }
            }
        }

        /// <summary>
        /// Applies a shape transform to this shape.
        /// </summary>
        /// <param name="shapeTransform">The shape transform object.</param>
        /// <param name="context">The transformation context.</param>
        /// <returns>
        /// True if successful, false otherwise.
        /// </returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                // All stops at the first triangle whose transform returns false. Triangles before
                // it stay transformed and those after it are not touched.
                return this.triangles.WhereNotNull().All(c => c.Transform(shapeTransform, context));
            }

            // When the context does not accept this shape, nothing is transformed and the call
            // still reports success.
            return true;
        }

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator hands out the same enumerator as the generic one.
            return this.GetEnumerator();
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <returns>The visited shape.</returns>
        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            // Dispatches to the visitor's triangle-list overload.
            return visitor.VisitTriangleList(this);
        }
    }
}
