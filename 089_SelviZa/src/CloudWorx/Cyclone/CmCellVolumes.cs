/*
 * Reduces a project's point blocks to a set of occupied cubic cells. BuildVolumes picks, for each
 * usable block, how many points to take from a level of detail fine enough for the cell size and
 * passes that count to AddPointsFromBlock. Once it has more than 20 points, it builds an octree
 * over them. The root cube is the requested cell size doubled until it covers the points' bounding
 * box, and ExtractVolumes returns the center of each leaf cell that received a point. BuildVolumes
 * must run before ExtractVolumes, and the static OctreeCell limits are shared by all instances, so
 * each call sets them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;

using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
    public partial class CmCellVolumes
    {
        public CmCellVolumes(double cubeSize, int maxLevels)
        {
            _CellSize = cubeSize;
            // A non-positive maxLevels falls back to 10 subdivision levels.
            _MaxLevels = maxLevels > 0 ? maxLevels : 10;
            _Points = new List<Point3D>( 65536);
            _Octree = new OctreeCell();
        }

        public double CellSize
        {
            get { return _CellSize; }
        }

        private void BuildOctree()
        {
            CmBbox3d box = new CmBbox3d();
            foreach (Point3D point in _Points)
                box.Add(point);

            Point3D center = box.Center;
            Vector3D size = box.Size;

            // The largest extent of the bounding box is the side the root cube must cover.
            double side = size.X;
            if (side < size.Y)
                side = size.Y;

            if (side < size.Z)
                side = size.Z;

            // Doubling from the requested size keeps the root side an exact power-of-two multiple
            // of it, so halving later lands exactly on a leaf size equal to MinCell; e.g. 0.1 with
            // a largest extent of 1.5 gives 0.2, 0.4, 0.8, 1.6.
            double cellSize = _CellSize;
            while (cellSize < side)
                cellSize *= 2;

            _Center = center;
            _Side = cellSize;

            int level = 0;
            // Halves back down at most _MaxLevels times: root 1.6 and cell 0.1 take four steps
            // back to 0.1, but with _MaxLevels 2 it stops at 0.4, and that coarser size replaces
            // _CellSize for later calls.
            while (level < _MaxLevels && cellSize > _CellSize)
            {
                ++level;
                cellSize /= 2;
            }
            _CellSize = cellSize;

            // MinCell is static and shared by every octree, so ExtractVolumes sets it again to
            // this instance's leaf size before extracting.
            OctreeCell.MinCell = cellSize;

            foreach (Point3D point in _Points)
                _Octree.AddPoint(point, _Center, _Side);
        }

        public IList<Point3D> ExtractVolumes(int maxCells)
        {
            // A non-positive maxCells only changes the initial capacity, since OctreeCell treats
            // MaxCells of 0 or less as no limit.
            List<Point3D> points = new List<Point3D>(maxCells > 0 ? maxCells : 65536);
            OctreeCell.MaxCells = maxCells;
            OctreeCell.MinCell = _CellSize;

            // If BuildOctree never ran, _Side is still 0, which is at or below a positive MinCell,
            // and the empty root counted no points, so the list comes back empty.
            _Octree.ExtractVolumes(points, _Center, _Side);

            return points;
        }

        public void BuildVolumes(CmProject project, bool visibleOnly)
        {
            try
            {
                // The level-of-detail threshold works out to an eighth of the cell size, because
                // the loop below compares against half of this quarter.
                double marginCell = _CellSize / 4;

                foreach (CmPointBlock pblk in project.PointBlocks.Values)
                {
                    if (pblk == null)
                        continue;

                    // With visibleOnly, blocks whose VFlag is -1 are left out.
                    if (visibleOnly && pblk.VFlag == -1)
                        continue;

                    if ( pblk is CmPointBlockImp)
                    {
                        CmPointBlockImp imp = pblk as CmPointBlockImp;
                        if (imp.LoadStart > 0)
                            continue;

                        int[] lodc = imp.Lodc;
                        double[] lode = imp.Lode;

                        int level = 0;
                        // Stops at the first level whose Lode value is at most marginCell / 2, or
                        // at the last level; e.g. cell 0.4 gives threshold 0.05, and Lode 0.2,
                        // 0.08, 0.03 stops at level 2.
                        while (level < imp.LodCount - 1 && lode[level] > marginCell / 2)
                            ++level;

                        // Level 0 results when the first Lode value already meets the threshold or
                        // there is only one level, and such blocks are not used.
                        if (level == 0)
                            continue;

                        // LoadStart is not positive here, since positive values were skipped
                        // above; the Lodc count for the chosen level is capped at the loaded size.
                        int size = lodc[level] - imp.LoadStart;

                        if (size > imp.LoadSize)
                            size = imp.LoadSize;

                        AddPointsFromBlock(imp, size, visibleOnly);
                    }
                    else if (pblk is CmPointBlockPce)
                    {
                        CmPointBlockPce pce = pblk as CmPointBlockPce;

                        int size = pce.LoadSize;
                        AddPointsFromBlock(pce, size, visibleOnly);
                    }
                }

                // With 20 points or fewer, no octree is built and ExtractVolumes returns nothing.
                if (_Points.Count > 20)
                    BuildOctree();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so an early failure leaves no octree
                // behind.
                CmLog.WriteException("Exception in building cell volumes.", ex);
            }
        }

        readonly int _MaxLevels;
        double _CellSize;
        readonly List<Point3D> _Points;
        readonly OctreeCell _Octree;
        Point3D _Center;
        double _Side;
    }

    /// <summary>
    /// Octree cell to store points, assuming all the childre node are sharing the same 'CellSize' in a given level
    /// </summary>
    class OctreeCell
    {
        public OctreeCell()
        {
            mNumPoint = 0;
            mChildren = null;
        }

        /// <summary>
        /// Counts the point in each cell along its path and descends into the octant that contains
        /// it. Recursion ends when a cell is smaller than MinCell, so that last child is created
        /// but never counts the point.
        /// </summary>
        public void AddPoint(Point3D pnt, Point3D center, double cellSize)
        {
            if (cellSize < MinCell)
                return;

            ++mNumPoint;

            cellSize /= 2;

            // Octant index bits are 4 for above the center in Z, 2 for Y and 1 for X. A coordinate
            // equal to the center goes to the lower half, so a point above only in X and Z gets
            // index 5.
            int idx = 0;

            double zc;
            if (pnt.Z <= center.Z)
            {
                // cellSize has already been halved, so the child center lies a quarter of the
                // parent side from the parent center.
                zc = center.Z - cellSize / 2;
            }
            else
            {
                zc = center.Z + cellSize / 2;
                idx += 4;
            }

            double yc;
            if (pnt.Y <= center.Y)
            {
                yc = center.Y - cellSize / 2;
            }
            else
            {
                yc = center.Y + cellSize / 2;
                idx += 2;
            }

            double xc;
            if (pnt.X <= center.X)
            {
                xc = center.X - cellSize / 2;
            }
            else
            {
                xc = center.X + cellSize / 2;
                ++idx;
            }

            if (mChildren == null)
                mChildren = new OctreeCell[8];

            if (mChildren[idx] == null)
                mChildren[idx] = new OctreeCell();

            mChildren[idx].AddPoint(pnt, new Point3D(xc, yc, zc), cellSize);
        }


        /// <summary>
        /// Collects the center of each cell at or below MinCell that counted a point, visiting the
        /// children in index order.
        /// </summary>
        public void ExtractVolumes(IList<Point3D> volumes, Point3D center, double cellSize)
        {
            if (cellSize <= MinCell)
            {
                if (mNumPoint > 0)
                    volumes.Add(center);
            }
            else
            {
                // The limit is checked only on entering an inner cell, so the leaves of the last
                // visited parent can take the list up to seven entries past MaxCells.
                if (MaxCells > 0 && volumes.Count >= MaxCells)
                    return;

                cellSize /= 2;

                for (int i = 0; i < 8; ++i)
                {
                    double x, y, z;

                    if ((i & 1) == 0)
                        x = center.X - cellSize / 2;
                    else
                        x = center.X + cellSize / 2;

                    if ((i & 2) == 0)
                        y = center.Y - cellSize / 2;
                    else
                        y = center.Y + cellSize / 2;

                    if ((i & 4) == 0)
                        z = center.Z - cellSize / 2;
                    else
                        z = center.Z + cellSize / 2;

                    // Children that never received a point are null and are skipped.
                    if (mChildren[i] != null)
                        mChildren[i].ExtractVolumes(volumes, new Point3D(x, y, z), cellSize);
                }
            }
        }

        /// <summary>
        /// Shared by every octree, so whichever instance set it last decides where recursion stops.
        /// </summary>
        public static double MinCell = 0.25;
        
        /// <summary>
        /// -1, or any value of 0 or less, means the number of extracted cells is not limited.
        /// </summary>
        public static int MaxCells = -1;

        public int mNumPoint;
        public OctreeCell[] mChildren;
    }
}
