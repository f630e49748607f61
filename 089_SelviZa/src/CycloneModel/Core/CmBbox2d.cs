using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// An axis-aligned 2D box, empty until a point is added.
    /// </summary>
    public class CmBbox2d
    {
        private Point2D _Min = new Point2D(double.MaxValue);
        private Point2D _Max = new Point2D(-double.MaxValue);

        public Point2D MinCorner { get { return _Min; } }

        public Point2D MaxCorner { get { return _Max; } }

        public bool IsEmpty { get { return _Min.X > _Max.X || _Min.Y > _Max.Y; } }

        public void Add(Point2D point)
        {
            _Min = new Point2D(System.Math.Min(_Min.X, point.X), System.Math.Min(_Min.Y, point.Y));
            _Max = new Point2D(System.Math.Max(_Max.X, point.X), System.Math.Max(_Max.Y, point.Y));
        }

        /// <summary>
        /// Adds the first count points.
        /// </summary>
        public void Add(int count, System.Collections.Generic.IEnumerable<Point2D> points)
        {
            foreach (Point2D point in points)
            {
                if (count-- <= 0)
                    break;
                Add(point);
            }
        }

        public Vector2D Size
        {
            get { return IsEmpty ? new Vector2D(0.0) : new Vector2D(_Max.X - _Min.X, _Max.Y - _Min.Y); }
        }

        /// <summary>
        /// The four corners, counterclockwise from the minimum corner.
        /// </summary>
        public Point2D[] Corners
        {
            get
            {
                return new[] { _Min, new Point2D(_Max.X, _Min.Y), _Max, new Point2D(_Min.X, _Max.Y) };
            }
        }

        public CmBbox2d()
        {
        }

        /// <summary>
        /// The box around the X and Y of the first count points.
        /// </summary>
        public CmBbox2d(int count, Point3D[] points)
        {
            for (int i = 0; i < count; i++)
                Add(new Point2D(points[i].X, points[i].Y));
        }

        public bool IsIntersecting(CmBbox2d other)
        {
            if (IsEmpty || other.IsEmpty)
                return false;
            return !(other._Max.X < _Min.X || other._Min.X > _Max.X ||
                     other._Max.Y < _Min.Y || other._Min.Y > _Max.Y);
        }
    }
}
