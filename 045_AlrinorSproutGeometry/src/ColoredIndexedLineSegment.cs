/*
 * Attaches one color to a pair of vertex indices, and that color takes part in equality, hashing
 * and conversion. Equality needs the inherited index match first and then equal colors.
 * GetLineSegments looks both indices up in a caller-supplied vertex list to build a colored
 * segment.
 */
#region -   Using Directives   -
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
#endregion

namespace Alrinor.Sprout.Geometry
{
	/// <summary>Represents a 2d/3d line segment of an indexed batch of points with color information.</summary>
	[System.Serializable]
	public sealed class ColoredIndexedLineSegment : IndexedLineSegment, System.IEquatable<ColoredIndexedLineSegment>, IColored
	{
		#region -   Fields   -
		/// <summary>
		/// Serialized under the short name "cr", next to the base class's "a" and "b".
		/// </summary>
		[DataMember(Name = "cr")]
		private Color color;
		#endregion

		#region -   Constructors   -
		public ColoredIndexedLineSegment()
		{
		}

		public ColoredIndexedLineSegment(int start, int end, Color color) : base(start, end) { Color = color; }

		public ColoredIndexedLineSegment(ColoredIndexedLineSegment indexedLineSegment) : base(indexedLineSegment)
		{
			if (indexedLineSegment == null) { throw new ArgumentNullException(nameof(indexedLineSegment)); }
			Color = indexedLineSegment.Color;
		}
		#endregion

		#region -   Properties   -
		public Color Color
		{
			get => color;
			set => color = value;
		}

		/// <summary>
		/// The whole segment has one color, so IColored.GetColor ignores the vertex index it is
		/// given.
		/// </summary>
		int IColored.ColorCount => 1;
		#endregion

		#region -   Methods   -
		public static bool AreEqual(ColoredIndexedLineSegment a, ColoredIndexedLineSegment b)
		{
			if (ReferenceEquals(a, b)) { return true; }
			return a != null && a.Equals(b);
		}

		public override bool Equals(object obj) { return Equals(obj as ColoredIndexedLineSegment); }

		public bool Equals(ColoredIndexedLineSegment other)
		{
			if (other == null) { return false; }
			if (ReferenceEquals(this, other)) { return true; }
			// The base comparison matches Start to Start and End to End, so segments 1→2 and 2→1
			// with the same color are not equal.
			if (base.Equals(other)) { return Color.Equals(other.Color); }
			return false;
		}

		public override int GetHashCode() { return base.GetHashCode() ^ Color.GetHashCode(); }

		public override IEnumerable<LineSegment> GetLineSegments(IList<IPoint3> vertices)
		{
			// Because this is an iterator, the null check runs only when the result is first
			// enumerated, not at the call.
			if (vertices == null) { throw new ArgumentNullException(nameof(vertices)); }
			yield return new ColoredLineSegment(vertices[Start], vertices[End], Color);
		}

		Color IColored.GetColor() { return Color; }

		Color IColored.GetColor(int vertex) { return Color; }
		#endregion
	}
}
