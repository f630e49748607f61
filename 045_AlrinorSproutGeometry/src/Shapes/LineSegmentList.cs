namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// A collection of <see cref="LineSegment"/> instances that represent a sequence of line segments.
    /// </summary>
    [Serializable]
    public class LineSegmentList : Shape, IList<LineSegment>, ILineSegmentCollection
    {
        /// <summary>
        /// The serialized member name is "s". Renaming it would change the serialized form.
        /// </summary>
        [DataMember(Name = "s")]
        private readonly List<LineSegment> segments;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineSegmentList"/> class.
        /// </summary>
        /// <param name="dimension">A value indicating whether this shape has 3D coordinates.</param>
        public LineSegmentList(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.segments = new List<LineSegment>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineSegmentList"/> class.
        /// </summary>
        /// <param name="segments">The segments to add.</param>
        /// <param name="dimension">A value indicating whether this shape has 3D coordinates.</param>
        public LineSegmentList(IEnumerable<LineSegment> segments, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.segments = new List<LineSegment>();
            if (segments == null)
            {
                // The inner list is created before this check, but a null argument throws before
                // anything is added.
                throw new ArgumentNullException(nameof(segments));
            }

            // AddRange applies the same null checks to each element, so a null segment in the
            // constructor argument throws too.
            this.AddRange(segments);
        }

        public int Capacity
        {
            get
            {
                return this.segments.Capacity;
            }

            set
            {
                // Zero and negative values are ignored rather than passed on. A positive value
                // below Count is still rejected by List<T> with ArgumentOutOfRangeException.
                if (value > 0)
                {
                    this.segments.Capacity = value;
                }
            }
        }

        /// <summary>
        /// Gets the current number of <see cref="LineSegment"/> instances in this <see cref="LineSegmentList"/>.
        /// </summary>
        public int Count => this.segments.Count;

        /// <summary>
        /// Gets a value indicating whether this instance is read-only.
        /// </summary>
        public bool IsReadOnly { get; } = false;

        /// <summary>
        /// Gets or sets the <see cref="LineSegment" /> at the specified index.
        /// </summary>
        /// <param name="index">The index of the segment to get or set.</param>
        /// <returns>The segment at the given index.</returns>
        /// <exception cref="System.ArgumentNullException">Setting a <see langword="null"/> segment.</exception>
        public LineSegment this[int index]
        {
            // Out-of-range indexes throw ArgumentOutOfRangeException from List<T>.
            get => this.segments[index];
            set
            {
                // Null is refused here as in Add and Insert, so the list never holds a null
                // segment through its public members.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                this.segments[index] = value;
            }
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic GetEnumerator declared with new, so
        /// both walk the same inner list.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// Adds a <see cref="LineSegment"/> to the end of this <see cref="LineSegmentList"/>.
        /// </summary>
        /// <param name="item">The <see cref="LineSegment"/> to be appended to this <see cref="LineSegmentList"/>.</param>
        /// <exception cref="System.ArgumentNullException">Adding a <see langword="null"/> segment.</exception>
        public void Add(LineSegment item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // Duplicates are allowed; the same segment instance can be added more than once.
            this.segments.Add(item);
        }

        /// <summary>
        /// Adds the elements of the specified collection to the end of this <see cref="LineSegmentList"/>.
        /// </summary>
        /// <param name="items">The collection whose elements should be added to the end of this <see cref="LineSegmentList"/>.
        /// Neither the collection nor its elements can be <see langword="null"/>.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="items"/> is <see langword="null"/> or contains a <see langword="null"/> element.</exception>
        public void AddRange(IEnumerable<LineSegment> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // Every element goes through Add, so a null element throws ArgumentNullException.
            // Elements before it have already been appended and stay in the list.
            this.segments.Grow<LineSegment, LineSegment>(items);
            items.ForEach(this.Add);
        }

        /// <summary>
        /// Removes all <see cref="LineSegment"/> objects from this <see cref="LineSegmentList"/>.
        /// </summary>
        public void Clear() => this.segments.Clear();

        /// <summary>
        /// Determines whether an element is in this <see cref="LineSegmentList"/>.
        /// </summary>
        /// <param name="item">The <see cref="LineSegment"/> to locate in this <see cref="LineSegmentList"/>.
        /// The value can be <see langword="null"/>.</param>
        /// <returns><see langword="true" /> if <paramref name="item"/> is found in this <see cref="LineSegmentList"/>;
        /// otherwise, <see langword="false"/>.</returns>
        public bool Contains(LineSegment item) => this.segments.Contains(item);

        /// <summary>
        /// Copies the entire <see cref="LineSegmentList"/> to a compatible one-dimensional array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements copied from <see cref="LineSegmentList"/>.
        /// The <see cref="Array"/> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="array"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <paramref name="arrayIndex"/> is less than 0.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <paramref name="arrayIndex"/> is equal to or greater than the <paramref name="array"/> length.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The number of elements in the source <see cref="LineSegmentList"/> is greater than the available space from <paramref name="arrayIndex"/>
        /// to the end of the destination <paramref name="array"/>.
        /// </exception>
        public void CopyTo(LineSegment[] array, int arrayIndex) => this.segments.CopyTo(array, arrayIndex);

        /// <inheritdoc/>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox) => existingBoundingBox.Merge(this);

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="LineSegmentList"/>.
        /// </summary>
        /// <returns>An enumerator that iterates through the <see cref="LineSegmentList"/>.</returns>
        public new IEnumerator<LineSegment> GetEnumerator() => this.segments.GetEnumerator();

        /// <inheritdoc/>
        public IEnumerable<LineSegment> GetLineSegments() => this;

        /// <summary>
        /// Determines the index of a specific <see cref="LineSegment"/> in this <see cref="LineSegmentList"/>.
        /// </summary>
        /// <param name="item">The <see cref="LineSegment"/> to locate in this <see cref="LineSegmentList"/>. The value can be <see langword="null"/>.</param>
        /// <returns>The index of item if found in the list; otherwise, -1.</returns>
        public int IndexOf(LineSegment item) => this.segments.IndexOf(item);

        /// <summary>
        /// Inserts a <see cref="LineSegment"/> into this <see cref="LineSegmentList"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
        /// <param name="item">The <see cref="LineSegment"/> to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> is less than 0, index is greater than Count.</exception>
        /// <exception cref="System.ArgumentNullException"><see langword="null"/> cannot be inserted into segments collection.</exception>
        public void Insert(int index, LineSegment item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // Index checks are left to List<T>. The index may equal Count, which appends the
            // segment.
            this.segments.Insert(index, item);
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="LineSegment" /> from this <see cref="LineSegmentList" />.
        /// </summary>
        /// <param name="item">The <see cref="LineSegment" /> to remove from this <see cref="LineSegmentList" />. The value can be <see langword="null" />.</param>
        /// <returns><see langword="true"/> if item is successfully removed; otherwise, <see langword="false" />.
        /// This method also returns <see langword="false"/> if item was not found in this <see cref="LineSegmentList" />.</returns>
        public bool Remove(LineSegment item) => this.segments.Remove(item);

        /// <summary>
        /// Removes the <see cref="LineSegment" /> element at the specified index of this <see cref="LineSegmentList" />.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> is not a valid index in this segments collection.</exception>
        public void RemoveAt(int index) => this.segments.RemoveAt(index);

        /// <inheritdoc/>
        public override IEnumerable<IPoint3> GetConstructionVertices() => GetSequenceWithoutDuplicates(this.segments.SelectMany(s => s.GetConstructionVertices()));

        /// <inheritdoc/>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // A null point returns this instance unchanged. The comparer is only checked after
            // that, so a null comparer with a null point does not throw.
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException(nameof(equalityComparer));
            }

            // Vertices shared by neighbouring segments are listed once here, because
            // GetConstructionVertices passes them through GetSequenceWithoutDuplicates.
            var constructionVertices = this.GetConstructionVertices();
            // If the point is not a construction vertex under the given comparer, this same
            // instance is returned and no new list is built.
            if (!constructionVertices.Contains(point, equalityComparer))
            {
                return this;
            }

            // A segment's RemovePoint may return a shape that is not a LineSegment. OfType drops
            // those results and any nulls, so the new list can hold fewer segments than this one.
            var shapes = this.segments.Select(s => s.RemovePoint(point, equalityComparer));
            // The result is a new list with the same Dimension. This instance keeps its own
            // segment list.
            return new LineSegmentList(shapes.OfType<LineSegment>(), this.Dimension);
        }

        /// <inheritdoc />
        public override void Transform(ref Matrix4D transform, TransformationContext? context)
        {
            // With no context, the segments are always transformed. With a context, they are
            // transformed only when context.Add(this) returns true, and the same context is passed
            // on to each segment.
            if (context == null || context.Add(this))
            {
                // WhereNotNull filters null segments out before the loop.
                foreach (var line in this.segments.WhereNotNull())
                {
                    line.Transform(ref transform, context);
                }
            }
        }

        /// <inheritdoc />
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext? context)
        {
            // Returns true when context.Add(this) returns false, even though no segment was
            // transformed.
            if (context == null || context.Add(this))
            {
                foreach (var line in this.segments.WhereNotNull())
                {
                    // Stops at the first segment that reports failure and returns false. Segments
                    // before it have already been transformed and are not rolled back. Segments
                    // after it are left untouched.
                    if (!line.Transform(shapeTransform, context))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <inheritdoc/>
        protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitLineSegmentList(this);
    }
}
