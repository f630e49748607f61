using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Point look-ups on shapes that the geometry editor's split rules call and the shapes don't hold.
    /// </summary>
    internal static class GeometryEditorShapeExtensions
    {
        /// <summary>Index of the first point of the strip at the same place as <paramref name="point"/>; -1 when none is.</summary>
        public static int FindIndexOfFirstMatchingPoint(this LineSegmentStrip strip, IPoint3 point)
        {
            var index = 0;
            foreach (var p in strip.Points)
            {
                if (Point3.AreEqual(p, point))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>Whether <paramref name="point"/> is one of the curve's construction points.</summary>
        public static bool Contains(this ICurve curve, IPoint3 point)
        {
            return curve.GetConstructionVertices().Any(p => Point3.AreEqual(p, point));
        }
    }
}
