using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geometry.Triangulation.Sets
{
    /// <summary>
    /// Point-in-polygon tests against a closed ring, sped up by sorting the ring's edges into
    /// horizontal bands so that a test only crosses the edges of its own band.
    /// </summary>
    internal sealed class PolygonCellGrid
    {
        private readonly double minY;
        private readonly double bandHeight;
        private readonly List<double[]>[] bands;

        public PolygonCellGrid(IList<IPoint2> points, int cells)
        {
            minY = points.Min(p => p.GetY());
            var maxY = points.Max(p => p.GetY());
            bandHeight = (maxY - minY) / cells;
            bands = Enumerable.Range(0, cells).Select(_ => new List<double[]>()).ToArray();
            for (var i = 0; i + 1 < points.Count; i++)
            {
                var edge = new[] { points[i].GetX(), points[i].GetY(), points[i + 1].GetX(), points[i + 1].GetY() };
                for (var band = Band(System.Math.Min(edge[1], edge[3])); band <= Band(System.Math.Max(edge[1], edge[3])); band++)
                {
                    bands[band].Add(edge);
                }
            }
        }

        /// <summary>Whether the point lies inside the ring (even-odd rule).</summary>
        public bool IsPointInside(double x, double y)
        {
            if (!(bandHeight > 0) || y < minY || y > minY + bandHeight * bands.Length)
            {
                return false;
            }

            var inside = false;
            foreach (var e in bands[Band(y)])
            {
                if ((e[1] > y) != (e[3] > y) && x < (e[2] - e[0]) * (y - e[1]) / (e[3] - e[1]) + e[0])
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        private int Band(double y)
        {
            var band = bandHeight > 0 ? (int)((y - minY) / bandHeight) : 0;
            return System.Math.Max(0, System.Math.Min(bands.Length - 1, band));
        }
    }
}
