using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// An axis-aligned 3D box. A new box is empty (its minimum corner lies above its maximum)
    /// until a point is added.
    /// </summary>
    public class CmBbox3d
    {
        private Point3D _Min;
        private Point3D _Max;

        public CmBbox3d()
        {
            SetEmpty();
        }

        public CmBbox3d(CmBbox3d other)
        {
            _Min = other._Min;
            _Max = other._Max;
        }

        public CmBbox3d(Point3D corner1, Point3D corner2)
        {
            Set(corner1, corner2);
        }

        /// <summary>
        /// The box around the first count points.
        /// </summary>
        public CmBbox3d(int count, IList<Point3D> points)
        {
            SetEmpty();
            for (int i = 0; i < count; i++)
                Add(points[i]);
        }

        public static CmBbox3d CreateEmptyBox()
        {
            return new CmBbox3d();
        }

        public Point3D MinCorner { get { return _Min; } }

        public Point3D MaxCorner { get { return _Max; } }

        public bool IsEmpty
        {
            get { return _Min.X > _Max.X || _Min.Y > _Max.Y || _Min.Z > _Max.Z; }
        }

        public Point3D Center
        {
            get { return new Point3D((_Min.X + _Max.X) / 2, (_Min.Y + _Max.Y) / 2, (_Min.Z + _Max.Z) / 2); }
        }

        public Vector3D Size
        {
            get { return IsEmpty ? new Vector3D(0.0) : _Max - _Min; }
        }

        /// <summary>
        /// The eight corners; bit 0 of the index picks the maximum X, bit 1 Y and bit 2 Z.
        /// </summary>
        public Point3D[] Corners
        {
            get
            {
                Point3D[] corners = new Point3D[8];
                for (int i = 0; i < 8; i++)
                {
                    corners[i] = new Point3D((i & 1) == 0 ? _Min.X : _Max.X,
                                             (i & 2) == 0 ? _Min.Y : _Max.Y,
                                             (i & 4) == 0 ? _Min.Z : _Max.Z);
                }
                return corners;
            }
        }

        public void SetEmpty()
        {
            _Min = new Point3D(double.MaxValue);
            _Max = new Point3D(-double.MaxValue);
        }

        public void Set(Point3D corner1, Point3D corner2)
        {
            SetEmpty();
            Add(corner1);
            Add(corner2);
        }

        public void Set(IEnumerable<Point3D> points)
        {
            SetEmpty();
            foreach (Point3D point in points)
                Add(point);
        }

        public void Set(CmBbox3d other)
        {
            _Min = other._Min;
            _Max = other._Max;
        }

        public void Add(Point3D point)
        {
            for (int i = 0; i < 3; i++)
            {
                if (point[i] < _Min[i]) _Min[i] = point[i];
                if (point[i] > _Max[i]) _Max[i] = point[i];
            }
        }

        public void Add(CmBbox3d other)
        {
            if (other == null || other.IsEmpty)
                return;
            Add(other._Min);
            Add(other._Max);
        }

        public bool Contains(Point3D point)
        {
            for (int i = 0; i < 3; i++)
            {
                if (point[i] < _Min[i] || point[i] > _Max[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the other box lies wholly inside this one.
        /// </summary>
        public bool Contains(CmBbox3d other)
        {
            return !other.IsEmpty && Contains(other._Min) && Contains(other._Max);
        }

        public bool IsIntersecting(CmBbox3d other)
        {
            if (IsEmpty || other.IsEmpty)
                return false;
            for (int i = 0; i < 3; i++)
            {
                if (other._Max[i] < _Min[i] || other._Min[i] > _Max[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Moves each face outwards by the matching component of the vector.
        /// </summary>
        public void Inflate(Vector3D amount)
        {
            if (IsEmpty)
                return;
            _Min = _Min - amount;
            _Max = _Max + amount;
        }

        /// <summary>
        /// Moves each face outwards by the same distance.
        /// </summary>
        public void InflateBySize(double size)
        {
            Inflate(new Vector3D(size));
        }

        public void Offset(Vector3D offset)
        {
            if (IsEmpty)
                return;
            _Min = _Min + offset;
            _Max = _Max + offset;
        }

        /// <summary>
        /// Makes the box empty.
        /// </summary>
        public void Invalidate()
        {
            SetEmpty();
        }

        /// <summary>
        /// Shrinks the box to its overlap with the other; no overlap leaves it empty.
        /// </summary>
        public void Intersect(CmBbox3d other)
        {
            if (IsEmpty || other.IsEmpty || !IsIntersecting(other))
            {
                SetEmpty();
                return;
            }
            _Min = new Point3D(Math.Max(_Min.X, other._Min.X), Math.Max(_Min.Y, other._Min.Y), Math.Max(_Min.Z, other._Min.Z));
            _Max = new Point3D(Math.Min(_Max.X, other._Max.X), Math.Min(_Max.Y, other._Max.Y), Math.Min(_Max.Z, other._Max.Z));
        }

        /// <summary>
        /// Length of the box diagonal; 0 for an empty box.
        /// </summary>
        public double Diagonal
        {
            get { return IsEmpty ? 0.0 : (_Max - _Min).Length; }
        }

        /// <summary>
        /// Distance from the point to the sphere around the box; 0 inside it.
        /// </summary>
        public double GetMinDistSphericalToPoint(Point3D point)
        {
            return Math.Max(0.0, (point - Center).Length - 0.5 * Diagonal);
        }

        /// <summary>
        /// Whether the ray from the origin along the direction meets the box, and where it enters
        /// (the origin itself when it starts inside).
        /// </summary>
        public bool IsIntersecting(Point3D origin, Vector3D direction, out Point3D entry)
        {
            entry = origin;
            if (IsEmpty)
                return false;
            double tMin = 0.0, tMax = double.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-300)
                {
                    if (origin[i] < _Min[i] || origin[i] > _Max[i])
                        return false;
                    continue;
                }
                double t1 = (_Min[i] - origin[i]) / direction[i];
                double t2 = (_Max[i] - origin[i]) / direction[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax)
                    return false;
            }
            entry = origin + tMin * direction;
            return true;
        }
    }
}
