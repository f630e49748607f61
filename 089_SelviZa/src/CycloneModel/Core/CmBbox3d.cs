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
    }
}
