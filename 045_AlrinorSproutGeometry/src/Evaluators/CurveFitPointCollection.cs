namespace Alrinor.Sprout.Geometry.Evaluators
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Extensions;
    using Math;

    /// <summary>
    /// 3D数据插值器集合
    /// </summary>
    /// <remarks>
    /// While the fit point sequence of result can be accessed via <see cref="CurveFitPointCollection.this"/>. 
    /// 
    /// The input values of a fit point doesn't have physical meaning, e.g. the 
    /// position may not be time, the value may not be position. 
    /// 
    /// It's a collection used to supply a way of sequence operations accepted by many 
    /// scenarios.
    /// </remarks>
    public sealed class CurveFitPointCollection : ICollection<CurveFitPoint>
    {
        /// <summary>
        /// Fit points.
        /// </summary>
        private readonly List<CurveFitPoint> fitPoints;

        /// <summary>
        /// Inversed time range.
        /// </summary>
        private double invTimeRange;

        /// <summary>
        /// A flag indicating whether time range is up-to-date.
        /// </summary>
        private bool isTimeRangeAvailable;

        /// <summary>
        /// Time range.
        /// </summary>
        private double timeRange;

        /// <summary>
        /// Initializes a new instance of the CurveFitPointCollection class.
        /// </summary>
        public CurveFitPointCollection()
        {
            // Points are kept sorted by Position and linked in that order through Next. Every
            // mutation must preserve both and invalidate the cached time range.
            this.fitPoints = new List<CurveFitPoint>();
        }

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return this.fitPoints.Count;
            }
        }

        /// <summary>
        /// Gets the inversed time range.
        /// </summary>
        public double InvTimeRange
        {
            get
            {
                if (!this.isTimeRangeAvailable)
                {
                    this.ComputeTimeRange();
                }

                return this.invTimeRange;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the time range.
        /// </summary>
        public double TimeRange
        {
            get
            {
                // Recomputed lazily after any change, sharing its cache with InvTimeRange.
                if (!this.isTimeRangeAvailable)
                {
                    this.ComputeTimeRange();
                }

                return this.timeRange;
            }
        }

        /// <summary>
        /// 获取指定位置上的插值器
        /// </summary>
        /// <param name="index">参考索引</param>
        /// <returns>3D插值器</returns>
        public CurveFitPoint this[int index]
        {
            get
            {
                return this.fitPoints[index];
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // A replacement at the same position keeps its slot and is relinked in place.
                // Otherwise the old point is removed and the new one inserted in order, so its
                // index may change.
                if (this.fitPoints[index].Position.AlmostEqual(value.Position, 1e-12))
                {
                    value.Next = this.fitPoints[index].Next;
                    if (index > 0)
                    {
                        this.fitPoints[index - 1].Next = value;
                    }

                    this.fitPoints[index] = value;
                }
                else
                {
                    this.RemoveAt(index);
                    this.Add(value);
                }
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(CurveFitPoint item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // BinarySearch compares positions within 1e-12, so a hit means a point already sits at
            // this position.
            int index = this.fitPoints.BinarySearch(item);
            if (index >= 0)
            {
                // item.Position may be duplicated another position.
                // find the third position to insert
                for (; index < this.fitPoints.Count; index++)
                {
                    // Duplicates go after every existing point at that position. With positions 0,
                    // 1, 1, 2, a new point at 1 lands at index 3.
                    if (!item.Position.AlmostEqual(this.fitPoints[index].Position, 1e-12))
                    {
                        break;
                    }
                }
            }
            else
            {
                // The complement of a negative result is the index of the first larger position.
                index = ~index;
            }

            // Links are set from the old indexes before Insert shifts them.
            if (index < this.fitPoints.Count)
            {
                item.Next = this.fitPoints[index];
            }

            if (index > 0)
            {
                this.fitPoints[index - 1].Next = item;
            }

            this.fitPoints.Insert(index, item);
            this.isTimeRangeAvailable = false;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            this.fitPoints.Clear();
            // Removed points keep their Next links.
            this.timeRange = this.invTimeRange = 0.0;
            this.isTimeRangeAvailable = false;
        }

        /// <summary>
        /// Determines whether the collection contains a specific value.
        /// </summary>
        /// <param name="item">The specified item.</param>
        /// <returns>True if the collection contains the specified value.</returns>
        public bool Contains(CurveFitPoint item)
        {
            // List lookups go through Equals, so matching is by value on every field within 1e-12,
            // not by reference.
            return this.fitPoints.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular index.
        /// </summary>
        /// <param name="array">The specified array.</param>
        /// <param name="arrayIndex">The starting index.</param>
        public void CopyTo(CurveFitPoint[] array, int arrayIndex)
        {
            this.fitPoints.CopyTo(array, arrayIndex);
            this.isTimeRangeAvailable = false;
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the list.
        /// </summary>
        /// <returns>An enumerator for the list.</returns>
        public IEnumerator<CurveFitPoint> GetEnumerator()
        {
            return this.fitPoints.GetEnumerator();
        }

        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="item">The specified item.</param>
        /// <returns>The index of the specified value.</returns>
        public int IndexOf(CurveFitPoint item)
        {
            return this.fitPoints.IndexOf(item);
        }

        /// <summary>
        /// Adds an item to the end of the collection.
        /// </summary>
        /// <param name="item">The new fit point.</param>
        public void PushBack(CurveFitPoint item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (0 < this.fitPoints.Count)
            {
                CurveFitPoint last = this.fitPoints[this.fitPoints.Count - 1];
                // Positions must rise strictly. An equal position is rejected here, without
                // tolerance, even though Add accepts duplicates.
                if (last.Position >= item.Position)
                {
                    throw new ArgumentException("item.Position is out of range.", "item");
                }

                last.Next = item;
            }

            this.fitPoints.Add(item);
            this.isTimeRangeAvailable = false;
        }

        /// <summary>
        /// Adds an item to the front of the collection.
        /// </summary>
        /// <param name="item">The new fit point.</param>
        public void PushFront(CurveFitPoint item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            CurveFitPoint next = null;
            if (this.fitPoints.Count > 0)
            {
                next = this.fitPoints.Front();
                // The new point must lie strictly before the current first one.
                if (next.Position <= item.Position)
                {
                    throw new ArgumentException("item.Position is out of range.", "item");
                }
            }

            item.Next = next;
            this.fitPoints.Insert(0, item);
            this.isTimeRangeAvailable = false;
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the collection.
        /// </summary>
        /// <param name="item">The specified object.</param>
        /// <returns>True if item successfully removed.</returns>
        public bool Remove(CurveFitPoint item)
        {
            // Removes the first value-equal point, which may be a different instance from item.
            int index = this.fitPoints.IndexOf(item);
            if (index >= 0)
            {
                this.RemoveAt(index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            // Bridges the predecessor over the removed point; removing the last point leaves the
            // predecessor's Next null. An out-of-range index throws from the list below.
            if (index > 0 && index < this.fitPoints.Count)
            {
                this.fitPoints[index - 1].Next = index < this.fitPoints.Count - 1 ? this.fitPoints[index + 1] : null;
            }

            this.fitPoints[index].Next = null;
            this.fitPoints.RemoveAt(index);
            this.isTimeRangeAvailable = false;
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An enumerator for the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)this.fitPoints).GetEnumerator();
        }

        /// <summary>
        /// Computes time range.
        /// </summary>
        private void ComputeTimeRange()
        {
            this.timeRange = 0.0;
            this.invTimeRange = 0.0;
            if (this.fitPoints.Count > 1)
            {
                // Measures the span from the Front point to the Back point; with fewer than two
                // points both values stay 0.
                this.timeRange = this.fitPoints.Back().Position - this.fitPoints.Front().Position;
                // The inverse stays 0 when the span is not above double.Epsilon, so cycle counts
                // become 0 instead of infinite.
                if (this.timeRange > double.Epsilon)
                {
                    this.invTimeRange = 1.0 / this.timeRange;
                }
            }

            this.isTimeRangeAvailable = true;
        }
    }
}
