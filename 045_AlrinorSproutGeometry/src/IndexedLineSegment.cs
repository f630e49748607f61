#region -   Using Directives   -
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media.Contracts;
#endregion

namespace Alrinor.Sprout.Geometry
{
	/// <summary>Represents a 2/3d line segment of an indexed batch of points.</summary>
	[Serializable]
	public class IndexedLineSegment : System.IEquatable<IndexedLineSegment>
	{
		#region -   Fields   -
		/// <summary>
		/// Serialized as "b" for end and "a" for start; the names, not the field order, tie stored
		/// data to these fields.
		/// </summary>
		[DataMember(Name = "b")]
		private int end;

		[DataMember(Name = "a")]
		private int start;
		#endregion

		#region -   Constructors   -
		public IndexedLineSegment()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="IndexedLineSegment" /> class.</summary>
		/// <param name="start">The vertex index of the start.</param>
		/// <param name="end">The vertex index of the end.</param>
		public IndexedLineSegment(int start, int end)
		{
			// Negative indices are rejected; the upper bound is only checked when vertices are
			// looked up.
			if (start < 0) { throw new ArgumentException($"'{nameof(start)}' must be at least 0!"); }
			if (end < 0) { throw new ArgumentException($"'{nameof(end)}' must be at least 0!"); }
			this.start = start;
			this.end   = end;
		}

		/// <summary>Initializes a new instance of the <see cref="IndexedLineSegment" /> class from another indexed line segment.</summary>
		/// <param name="indexedLineSegment">The indexed line segment.</param>
		/// <exception cref="System.ArgumentNullException">indexedLineSegment</exception>
		public IndexedLineSegment(IndexedLineSegment indexedLineSegment)
		{
			if (indexedLineSegment == null) { throw new ArgumentNullException(nameof(indexedLineSegment)); }
			start = indexedLineSegment.Start;
			end   = indexedLineSegment.End;
		}
		#endregion

		#region -   Properties   -
		/// <summary>Gets or sets the index of the end vertex.</summary>
		/// <value>The index of the end vertex.</value>
		public int End
		{
			get => end;
			set
			{
				if (value < 0) { throw new ArgumentException($"'{nameof(End)}' must be at least 0!"); }
				end = value;
			}
		}

		/// <summary>Gets or sets the index of the start vertex.</summary>
		/// <value>The index of the start vertex.</value>
		public int Start
		{
			get => start;
			set
			{
				if (value < 0) { throw new ArgumentException($"'{nameof(Start)}' must be at least 0!"); }
				start = value;
			}
		}
		#endregion

		#region -   Methods   -
		/// <summary>Check if two <see cref="IndexedLineSegment" /> are equal</summary>
		/// <param name="a">A indexed line segment.</param>
		/// <param name="b">A other indexed line segment.</param>
		/// <returns>True if the two indexed line segments are equal; otherwise False.</returns>
		public static bool AreEqual(IndexedLineSegment a, IndexedLineSegment b)
		{
			if (ReferenceEquals(a, b)) { return true; }
			return a != null && a.Equals(b);
		}

		/// <summary>Creates a new <see cref="IndexedLineSegment" /> from a indexed line segment with index offset.</summary>
		/// <param name="indexedLineSegment">The indexed line segment.</param>
		/// <param name="indexOffset">The index offset.</param>
		/// <param name="isColored">If this parameter is true, the indexed line segment is colored.</param>
		/// <returns>A colored or uncolored indexed line segment depending on the 'isColored' flag.</returns>
		/// <exception cref="System.ArgumentNullException">indexedLineSegment</exception>
		public static IndexedLineSegment FromIndexedLineSegment(IndexedLineSegment indexedLineSegment, int indexOffset, out bool isColored)
		{
			if (indexedLineSegment == null) { throw new ArgumentNullException(nameof(indexedLineSegment)); }
			// The colored check tests the runtime type, so a ColoredIndexedLineSegment keeps its
			// color after the offset.
			var coloredLine = indexedLineSegment as IColored;
			if (coloredLine != null)
			{
				isColored = true;
				// No overflow check: an offset that pushes an index below zero makes the
				// constructor throw.
				return new ColoredIndexedLineSegment(indexedLineSegment.Start + indexOffset, indexedLineSegment.End + indexOffset, coloredLine.GetColor());
			}
			isColored = false;
			return new IndexedLineSegment(indexedLineSegment.Start + indexOffset, indexedLineSegment.End + indexOffset);
		}

		/// <summary>Creates a new <see cref="IndexedLineSegment" /> from a line segment using dependency injection.</summary>
		/// <param name="lineSegment">A line segment.</param>
		/// <param name="insertVertex">The function to insert the vertices.</param>
		/// <param name="isColored">If this parameter is true, the indexed line segment is colored.</param>
		/// <returns>A colored or uncolored indexed line segment depending on the 'isColored' flag.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// insertVertex
		/// or
		/// lineSegment
		/// </exception>
		public static IndexedLineSegment FromTriangle(LineSegment lineSegment, Func<LineSegment, IPoint3, int> insertVertex, out bool isColored)
		{
			if (insertVertex == null) { throw new ArgumentNullException(nameof(insertVertex)); }
			if (lineSegment == null) { throw new ArgumentNullException(nameof(lineSegment)); }
			var coloredLineSegment = lineSegment as IColored;
			if (coloredLineSegment != null)
			{
				isColored = true;
				// The start vertex is inserted before the end vertex, so a counting insert
				// function assigns the start the lower new index.
				return new ColoredIndexedLineSegment(insertVertex(lineSegment, lineSegment.Start), insertVertex(lineSegment, lineSegment.End),
													 coloredLineSegment.GetColor());
			}
			// With an uncolored segment but a colored endpoint, isColored is true while a plain
			// segment is returned; callers use the flag for per-vertex color.
			isColored = lineSegment.Start is IColored || lineSegment.End is IColored;
			return new IndexedLineSegment(insertVertex(lineSegment, lineSegment.Start), insertVertex(lineSegment, lineSegment.End));
		}

		/// <summary>Make or join line parts to polylines.</summary>
		/// <param name="segments">The line segments.</param>
		/// <returns>IEnumerable&lt;List&lt;System.Int32&gt;&gt;.</returns>
		/// <exception cref="System.ArgumentNullException">segments</exception>
		public static IEnumerable<List<int>> Join(IEnumerable<IndexedLineSegment> segments)
		{
			if (segments == null) { throw new ArgumentNullException(nameof(segments)); }
			// Null entries are dropped, and the list is copied so removing joined segments never
			// touches the caller's sequence.
			var notnull = segments.WhereNotNull().ToList();
			while (notnull.Count > 0)
			{
				var l = new List<int>();
				// s and e start out different so the loop runs; once they meet, the chain is
				// closed and no more segments are added to it.
				int s = 0, e = -1;
				for (int i = 0; i < notnull.Count && s != e; i++)
				{
					var para = notnull[i];
					if (l.Count == 0)
					{
						l.Add(para.Start);
						l.Add(para.End);
						s = para.Start;
						e = para.End;
						notnull.RemoveAt(i);
						// Resetting to -1 makes the loop rescan from index 0 after each removal,
						// because an earlier segment may now fit the new end.
						i = -1;
						continue;
					}
					// Segments attach at either end in either direction. For example,
					// (1,2),(3,2),(0,1) gives 0,1,2,3.
					if (e == para.Start)
					{
						l.Add(para.End);
						e = para.End;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					if (e == para.End)
					{
						l.Add(para.Start);
						e = para.Start;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					// Prepending at the front costs O(n) per insert; the whole join is at least
					// quadratic in the segment count.
					if (s == para.Start)
					{
						l.Insert(0, para.End);
						s = para.End;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					if (s == para.End)
					{
						l.Insert(0, para.Start);
						s = para.Start;
						notnull.RemoveAt(i);
						i = -1;
					}
				}
				// Every pass takes at least its first segment, so the outer loop ends. A closed
				// loop repeats its first index at the end, and branching segments start a new
				// list.
				yield return l;
			}
		}

		/// <summary>Creates a polyline by joining multiple indexed line segments.</summary>
		/// <param name="segments">The line segments.</param>
		/// <param name="vertices">The vertices.</param>
		/// <returns>A polyline consisting of one or more line segment strips.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// segments
		/// or
		/// vertices
		/// </exception>
		public static Polyline Join(IEnumerable<IndexedLineSegment> segments, IList<IPoint3> vertices)
		{
			if (segments == null) { throw new ArgumentNullException(nameof(segments)); }
			if (vertices == null) { throw new ArgumentNullException(nameof(vertices)); }
			var pl = new Polyline();
			var notnull = segments.WhereNotNull().ToList();
			while (notnull.Count > 0)
			{
				var tmp = new LineSegmentStrip();
				int s = 0, e = -1;
				// Mirrors the index-based Join, but collects vertices into strips. For a closed
				// loop the first point appears twice.
				for (int i = 0; i < notnull.Count && s != e; i++)
				{
					var para = notnull[i];
					if (tmp.Count == 0)
					{
						tmp.Add(vertices[para.Start]);
						tmp.Add(vertices[para.End]);
						s = para.Start;
						e = para.End;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					if (e == para.Start)
					{
						tmp.Add(vertices[para.End]);
						e = para.End;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					if (e == para.End)
					{
						tmp.Add(vertices[para.Start]);
						e = para.Start;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					if (s == para.Start)
					{
						tmp.Insert(0, vertices[para.End]);
						s = para.End;
						notnull.RemoveAt(i);
						i = -1;
						continue;
					}
					if (s == para.End)
					{
						tmp.Insert(0, vertices[para.Start]);
						s = para.Start;
						notnull.RemoveAt(i);
						i = -1;
					}
				}
				pl.Add(tmp);
			}
			return pl;
		}

		/// <summary>Checks if the line contains the index.</summary>
		/// <param name="index">The index.</param>
		/// <returns>True if the index is start or end otherwise false.</returns>
		public bool Contains(int index) { return start == index || end == index; }

		/// <summary>Check if the other indexed line segment is equal</summary>
		/// <param name="other">A other indexed line segment.</param>
		/// <returns>True if the other indexed line segment is equal; otherwise False.</returns>
		public bool Equals(IndexedLineSegment other)
		{
			if (other == null) { return false; }
			if (ReferenceEquals(this, other)) { return true; }
			return start == other.Start && end == other.End;
		}

		/// <summary>Serve as a hash function for this class. Needed for dictionary classes.</summary>
		/// <returns>A hash code for the current <see cref="IndexedLineSegment" />.</returns>
		public override int GetHashCode()
		{
			// Multiplication binds before XOR, so this is start ^ (17 * end); swapped indices give
			// different hashes, which matches the orientation-sensitive Equals.
			unchecked { return start.GetHashCode() ^ 17 * end.GetHashCode(); }
		}

		/// <summary>Converts the indexed line segment to its line segment representation (with vertices).</summary>
		/// <param name="vertices">The vertices.</param>
		/// <returns>IEnumerable&lt;LineSegment&gt;.</returns>
		/// <exception cref="System.ArgumentNullException">vertices</exception>
		public virtual IEnumerable<LineSegment> GetLineSegments(IList<IPoint3> vertices)
		{
			if (vertices == null) { throw new ArgumentNullException(nameof(vertices)); }
			yield return new LineSegment(vertices[start], vertices[end]);
		}
		#endregion

		/// <summary>A class to determine two indexed line segments are equal regardless of line segment orientation.</summary>
		public sealed class SymmetricComparer : System.Collections.Generic.IEqualityComparer<IndexedLineSegment>
		{
			#region -   Methods   -
			bool System.Collections.Generic.IEqualityComparer<IndexedLineSegment>.Equals(IndexedLineSegment x, IndexedLineSegment y)
			{
				if (ReferenceEquals(x, y)) { return true; }
				if (x == null || y == null) { return false; }
				// Equality ignores direction, so (2,5) and (5,2) count as the same segment.
				return (x.Start == y.Start && x.End == y.End) || (x.Start == y.End && x.End == y.Start);
			}

			int System.Collections.Generic.IEqualityComparer<IndexedLineSegment>.GetHashCode(IndexedLineSegment obj)
			{
				if (obj == null) { throw new ArgumentNullException(nameof(obj)); }
				// A product is symmetric, so reversed segments hash alike. Every segment touching
				// index 0 hashes to 0, and a large product wraps without an exception.
				return obj.Start * obj.End;
			}
			#endregion
		}
	}
}
