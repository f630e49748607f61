/*
 * Tests points and boxes against an oriented box by projecting onto its three axes, which are the
 * columns of the rotation matrix. Contains is the basic test. Intersects classifies a bounding box
 * by counting how many of its corners are inside. GetPlanes describes the same region as six
 * half-spaces.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// An oriented box used for clipping: its centre, full extents along its own axes, and the
    /// rotation that takes the world axes onto its axes.
    /// </summary>
    public class CmRangeBox : ICmClipping
    {
        private readonly Point3D _Center;
        private readonly Vector3D _Size;
        private readonly Quaternion _Rotation;

        public CmRangeBox(Point3D center, Vector3D size, Quaternion rotation)
        {
            _Center = center;
            _Size = size;
            _Rotation = rotation;
            Name = "RangeBox";
        }

        public Point3D Center { get { return _Center; } }

        public Vector3D Size { get { return _Size; } }

        public Quaternion Rotation { get { return _Rotation; } }

        public String Name { get; set; }

        public bool IsPlanar { get { return true; } }

        private Vector3D Axis(int i)
        {
            // Column i of the rotation matrix is the box's i-th axis, and _Size[i] is the full
            // extent along it.
            return _Rotation.RotationMatrix.Column(i);
        }

        public bool Contains(Point3D point)
        {
            Vector3D d = point - _Center;
            for (int i = 0; i < 3; i++)
            {
                // A point is inside when its offset from the centre, projected on each axis, is at
                // most half the size on that axis. For example, with size 4 on axis 0, an offset
                // of 2 is inside and 2.1 is not.
                if (Math.Abs(d.Dot(Axis(i))) > _Size[i] / 2)
                    return false;
            }
            return true;
        }

        public int Intersects(CmBbox3d box)
        {
            int inside = 0;
            Point3D[] corners = box.Corners;
            foreach (Point3D corner in corners)
            {
                if (Contains(corner))
                    inside++;
            }
            // Returns 1 when all corners are inside. Returns -1 when no corner is inside and the
            // box does not hold the centre. Every other case returns 0, the partial case.
            if (inside == corners.Length)
                return 1;
            if (inside == 0 && !box.Contains(_Center))
                return -1;
            return 0;
        }

        /// <summary>
        /// The six face planes, each facing into the box.
        /// </summary>
        public ICollection<CmPlane> GetPlanes()
        {
            List<CmPlane> planes = new List<CmPlane>();
            for (int i = 0; i < 3; i++)
            {
                Vector3D axis = Axis(i);
                // Each pair of planes lies half the size from the centre along its axis. With size
                // 4, the near plane passes through centre − 2·axis facing +axis, and the far plane
                // through centre + 2·axis facing −axis.
                planes.Add(new CmPlane(_Center - (_Size[i] / 2) * axis, axis));
                planes.Add(new CmPlane(_Center + (_Size[i] / 2) * axis, -axis));
            }
            return planes;
        }
    }
}
