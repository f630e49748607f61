/*
 * Defines the shared query surface for kd-tree point searches: box, sphere, clip-plane and
 * n-nearest queries that derived trees implement, plus the leaf capacity, translation offset,
 * bounding box and squared search limit they share. The plane helpers turn an array of planes or
 * an oriented box into a list of clip planes and pass it to FindPointsInClipPlanes, so every
 * plane-based query ends in the derived implementation.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CycloneModel.GeomAlgUtils {
    /// <summary>
    /// Base class for the various KdTree Search implementations.
    /// </summary>
    public abstract class CmKdTreeBase {
        /// <summary>
        ///  Maximum number of points per leaf node.
        /// </summary>
        public const int LEAF_CAPACITY = 5;


        /// <summary>
        /// Largest number of points a leaf may hold; starts at LEAF_CAPACITY and can be replaced by
        /// a derived tree.
        /// </summary>
        protected int mLeafCapacity;
        /// <summary>
        /// Translation between the caller's coordinates and the coordinates the tree stores; the
        /// derived tree in this document applies it to query inputs and to returned points.
        /// </summary>
        protected Vector3D _Offset = new Vector3D(0.0);
        public Vector3D Offset {
            get {
                return _Offset;
            }
            set {
                _Offset = value;
            }
        }
        /// <summary>
        /// Bounding box of the stored points, filled by the derived tree when it builds.
        /// </summary>
        protected CmBbox3d mBound;

        /// <summary>
        /// Starting squared distance bound for nearest searches; the default 100.0 corresponds to a
        /// radius of 10 units.
        /// </summary>
        protected double mMaxSearchDistanceSq;

        protected CmKdTreeBase() {
            this.mLeafCapacity = CmKdTreeDouble.LEAF_CAPACITY;
            this.mMaxSearchDistanceSq = 100.0;
        }

        public abstract void FindPointsInClipPlanes(List<CmPlaneClip> planes, List<int> rIndices);
        public abstract void FindPointsInBox(CmBbox3d box, List<int> rIndices);
        public abstract void FindPointsInSphere(ref Point3D center, double radiusSq, List<int> rIndices);
        public abstract void FindNNearest(ref Point3D rKey, int n, double[] rDistances2, int[] rIndices, bool clearResults);
        /// <summary>
        /// Overload that always clears earlier results before searching.
        /// </summary>
        public void FindNNearest(ref Point3D rKey, int n, double[] rDistances2, int[] rIndices) {
            this.FindNNearest(ref rKey, n, rDistances2, rIndices, true);
        }
        public abstract double ClosestPoint(ref Point3D rKey, out int rIndex);

        private void SetMaxSearchDistSq(double dist2) {
            this.mMaxSearchDistanceSq = dist2;
        }

        /// <summary>
        /// Builds a new clip-plane list from the planes and runs the derived clip-plane query on
        /// it.
        /// </summary>
        public void FindPointsInPlanes(CmPlane[] planes, List<int> rIndices) {
            List<CmPlaneClip> rPlanes = new List<CmPlaneClip>();
            SetPlanesFromPlanes(rPlanes, planes);
            this.FindPointsInClipPlanes(rPlanes, rIndices);
        }

        /// <summary>
        /// Both arrays must have exactly three entries, one per box axis, otherwise
        /// ArgumentException is thrown before any plane is built.
        /// </summary>
        public void FindPointsInUnalignedBox(ref Point3D rMinCorner, Vector3D[] pBoxAxes, double[] pBoxWidth, List<int> rIndices) {
            if ((pBoxAxes.Length != 3) || (pBoxWidth.Length != 3))
                throw new ArgumentException();

            List<CmPlaneClip> rPlanes = new List<CmPlaneClip>();
            SetPlanesFromUnalignedBox(rPlanes, ref rMinCorner, pBoxAxes, pBoxWidth);
            this.FindPointsInClipPlanes(rPlanes, rIndices);
        }

        /// <summary>
        /// Appends to rPlanes without clearing it, so planes already in the list remain part of the
        /// query.
        /// </summary>
        public void SetPlanesFromPlanes(List<CmPlaneClip> rPlanes, CmPlane[] planes) {
            foreach (CmPlane plane in planes) {
                rPlanes.Add(new CmPlaneClip(plane));
            }
        }
        /// <summary>
        /// this does not offset the rPlanes variable...
        /// </summary>
        /// <param name="rPlanes"></param>
        /// <param name="rMinCorner"></param>
        /// <param name="pBoxAxes"></param>
        /// <param name="pBoxWidth"></param>
        public void SetPlanesFromUnalignedBox(List<CmPlaneClip> rPlanes, ref Point3D rMinCorner, Vector3D[] pBoxAxes, double[] pBoxWidth) {
            if ((pBoxAxes.Length != 3) || (pBoxWidth.Length != 3))
                throw new ArgumentException();

            // Assumes that the boxAxes are orthonormal and define a valid coordinate system.
            while (rPlanes.Count < 6)
                rPlanes.Add(new CmPlaneClip());

            // The list is only padded to six entries: the first six are overwritten and any
            // further ones are kept. These three planes pass through the minimum corner with the
            // box axes as normals.
            rPlanes[0].Set(rMinCorner, pBoxAxes[0]);
            rPlanes[1].Set(rMinCorner, pBoxAxes[1]);
            rPlanes[2].Set(rMinCorner, pBoxAxes[2]);

            // Opposite corner: with minimum corner (0,0,0), unit axes along x, y and z and widths
            // (2,3,4) it is (2,3,4); the last three planes pass through it with negated axes, so
            // each axis is bounded by a pair of facing planes.
            Point3D pt = rMinCorner + pBoxAxes[0] * pBoxWidth[0] + pBoxAxes[1] * pBoxWidth[1] + pBoxAxes[2] * pBoxWidth[2];
            rPlanes[3].Set(pt, -pBoxAxes[0]);
            rPlanes[4].Set(pt, -pBoxAxes[1]);
            rPlanes[5].Set(pt, -pBoxAxes[2]);
        }
    }
}
