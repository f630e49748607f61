using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// Finds cloud points lying within the interference tolerance of any of the given geometries,
    /// flags them in their blocks, and clusters them into oriented boxes.
    /// </summary>
    partial class CmClashPceTools
    {
        private readonly CmProject _Owner;
        private readonly IEnumerable<CmGeometricObj> _Geometries;

        private bool _VisibleOnly;
        private double _InterferenceTolerance;
        private double _DensityThreshold;
        private double _DistanceThreshold;
        private int _ClashPointCount;

        /// <summary>
        /// Only the initial capacity of the clash-point list; more points still grow the list.
        /// </summary>
        private const int DefaultClusterSize = 10000;
        /// <summary>
        /// Extra margin added to the tolerance when inflating geometry boxes, so points right at
        /// the tolerance edge are not lost to floating-point error.
        /// </summary>
        private const double DistMaxBuffer = 0.001;

        public CmProject Owner { get { return _Owner; } }

        public bool VisibleOnly { get { return _VisibleOnly; } set { _VisibleOnly = value; } }

        public double InterferenceTolerance { get { return _InterferenceTolerance; } set { _InterferenceTolerance = value; } }

        public int ClashPointCount { get { return _ClashPointCount; } set { _ClashPointCount = value; } }

        public double DensityThreshold { get { return _DensityThreshold; } set { _DensityThreshold = value; } }

        public double DistanceThreshold { get { return _DistanceThreshold; } set { _DistanceThreshold = value; } }

        public int InterferencePointMode { get { return _InterferencePointMode; } set { _InterferencePointMode = value; } }

        private readonly List<Point3D> _PointsToCluster = new List<Point3D>();
        private int[] _OriginalBlockIndices = null;
        private int[] _OriginalPointIndicesInBlock = null;
        /// <summary>
        /// Mode 1 marks clashing points with 1; mode 2 presets every flag to 3 and clears clashing
        /// points to 0.
        /// </summary>
        private int _InterferencePointMode = 1;

        /// <summary>
        /// When true, all eligible blocks are merged into one octree, and the index maps below are
        /// used to trace each point back to its block and position.
        /// </summary>
        public static bool UnifyAllPointBlocks = false;
        public static bool OnlyWithPce = true;

        public CmClashPceTools(CmProject owner, IEnumerable<CmGeometricObj> geometricObjs)
        {
            _Owner = owner;
            // A null geometry list is treated as empty, so Calculate then finds no clashes.
            _Geometries = geometricObjs ?? new List<CmGeometricObj>();
        }

        /// <summary>
        /// Calculate all the collapsed clash point clusters.
        /// </summary>
        /// <param name="clusters">All the clusters to be returned.</param>
        public void Calculate(List<CmCluster> clusters)
        {
            // guards
            if (_Owner == null) return;

            // clean up everything
            CleanUp();
            _PointsToCluster.Clear();

            // optimize for memory allocation: assume the clash points may last to 10000
            _PointsToCluster.Capacity = DefaultClusterSize;

            // prepare the octree for fast clash searching in the cloud.
            OctreeViaFunction();

            // print the debug info.
            CmLog.WriteLine("Number of points to build clusters: {0:n0}", _PointsToCluster.Count);

            // skip all the unnecessary cpu time by emit all the collapsed clash point clusters directly
            CmTimeLapse updateClashingFlagTicker = new CmTimeLapse();
            // The clustering runs on the points gathered by OctreeViaFunction, so this must come
            // after it.
            CmPointClusterTool tool = new CmPointClusterTool(_PointsToCluster);

            // configure the clustering tool
            tool.DistanceThreshold = _DistanceThreshold;
            tool.DensityThreshold = _DensityThreshold;

            // issue the clustering operation
            tool.Cluster();

            // add all the clusters into the collection for return value
            CmLog.WriteLine("Time to cluster points: {0} seconds.", updateClashingFlagTicker);
            foreach (CmPointCluster cluster in tool.Clusters)
            {
                // The cluster's oriented box frame gives the centre (translation) and rotation
                // (quaternion), and its lengths give the size of the limit box.
                CmLimitBox cube = new CmLimitBox((Point3D)cluster.GetBoxFrame().Translation, cluster.GetBoxLengths(), cluster.GetBoxFrame().Quaternion);
                clusters.Add(new CmCluster(cube, cluster.GetSize(), cluster.GetPoints()));
            }            
        }

        /// <summary>
        /// Clean up all the references with point blocks.
        /// </summary>
        public void CleanUp()
        {
            // reset the counter
            ClashPointCount = 0;

            // clean up all the external clash data including the owning block for the optimized OctreeViaFunction.
            foreach (CmPointBlock block in _Owner.PointBlocks.Values)
            {
                // Only PCE blocks have their external clash data reset here, whatever OnlyWithPce
                // is set to.
                if(block is CmPointBlockPce) block.SetExtClashData(0, 0, true);
            }            
        }

        /// <summary>
        /// Build an octree per each block and clash with the specified geometry one by one for quick search.
        /// </summary>
        private void OctreeViaFunction()
        {
            // reset all the external clashing flags
            ResetExtClashingFlags();

            // calc the total geom box.
            CmBbox3d totalGeomBox = GetTotalGeomBoundingBox();

            // Unified mode trades memory for a single octree query; the index arrays it fills are
            // read by GetBlockAndPointIndex.
            if (UnifyAllPointBlocks)
            {
                // optimize: unify the octrees for all the blocks.
                CmOctreeBlock allUnifiedOctree = ConstructAllUnifiedOctree();                
                CmTimeLapse ticker = new CmTimeLapse();

                // The block id passed here is only a placeholder; in unified mode
                // GetBlockAndPointIndex replaces it with the point's real block.
                if (allUnifiedOctree != null) ClashViaOctree(allUnifiedOctree, totalGeomBox, 0);

                CmLog.WriteLine("ClashViaOctree in the unification mode: {0} seconds", ticker);

                // Forces release of the large merged point and octree arrays once clashing is
                // done.
                GC.Collect();
            }
            else
            {
                CmTimeLapse ticker = new CmTimeLapse();
                IList<CmPointBlock> blocks = _Owner.PointBlocks.Values;
                for (int blockId = 0; blockId < blocks.Count; ++blockId)
                {
                    CmPointBlock block = blocks[blockId];

                    // in addition, we can reject the non-Pce points here to save memory greatly!
                    if (!OnlyWithPce || block is CmPointBlockPce)
                    {
                        int loadedSize = block.LoadSize;
                        // Blocks with no loaded points are skipped, so no empty octree is ever
                        // built.
                        if (loadedSize == 0) continue;

                        Point3D[] points = new Point3D[loadedSize];
                        // Copies loaded points into a plain array because the octree is built from
                        // a Point3D array.
                        for (int j = 0; j < loadedSize; ++j) points[j] = block.GetPoint(j);

                        CmOctreeBlock octreeBox = new CmOctreeBlock(points, true, _Owner.Scale);
                        ClashViaOctree(octreeBox, totalGeomBox, blockId);
                    }
                }

                CmLog.WriteLine("Clashing operation in the individual mode: {0} seconds", ticker);
            }
        }

        /// <summary>
        /// Reset the point with the interference flags 0x1 | (ObjectInterferenceMode = 0x2).
        /// </summary>
        private void ResetExtClashingFlags()
        {
            foreach (CmPointBlock block in _Owner.PointBlocks.Values)
            {
                if (!OnlyWithPce || block is CmPointBlockPce)
                {
                    // Mode 2 presets all flags to 3 so that clashing points can be marked by
                    // clearing them to 0; other modes start from 0.
                    if (_InterferencePointMode == 2)
                        block.SetExtClashData(3, 0);
                    else
                        block.SetExtClashData(0, 0);
                }
            }
        }

        /// <summary>
        /// Calc the union of all the clash geoms aligned to the neighborhood range of the interference tolerance in each direction.
        /// </summary>
        /// <returns>The total box.</returns>
        private CmBbox3d GetTotalGeomBoundingBox()
        {
            // get the total geom box integrating all the geoms with the interference tolerance.
            CmBbox3d totalGeomBox = new CmBbox3d();

            // the tolerance obviously should be included to make sure all the clash points entirely.
            foreach (CmGeometricObj geom in _Geometries)
            {
                CmBbox3d box;
                if (geom.GetBoundingBox(out box))
                {
                    // Bugfix 52137: add the buffer to avoid NaN due to the floating operation errors.
                    box.Inflate(new Vector3D(_InterferenceTolerance + DistMaxBuffer));
                    totalGeomBox.Add(box);
                }
            }

            return totalGeomBox;
        }

        /// <summary>
        /// Retrieve the block index and the point index from the octree.
        /// </summary>
        private void GetBlockAndPointIndex(CmOctreeBlock octreeBlock, int pointIndexInOctree, ref int blockId, out int pointIndex)
        {
            int originalIndex = octreeBlock.GetOriginalIndex(pointIndexInOctree);

            if (UnifyAllPointBlocks)
            {
                // Unified mode maps the merged index back through the arrays filled in
                // ConstructAllUnifiedOctree; otherwise the octree index already is the block's
                // point index.
                pointIndex = _OriginalPointIndicesInBlock[originalIndex];
                blockId = _OriginalBlockIndices[originalIndex];
            }
            else pointIndex = originalIndex;
        }

        /// <summary>
        /// Clash a block or the united one with all the geoms via their octree.
        /// </summary>
        private void ClashViaOctree(CmOctreeBlock octreeBlock, CmBbox3d totalGeomBox, int blockId)
        {
            IList<CmPointBlock> blocks = _Owner.PointBlocks.Values;

            // reuse the collection of interferable points for the optimize.
            var interferablePoints = new List<Point3D>(1000);
            var originalPids = new List<int>(1000);

            var argRootCenter = octreeBlock.OctreeBox.Center;
            // The box query narrows the candidate points to those inside the combined geometry box
            // before the costly per-geometry tests.
            octreeBlock.QueryByBox(0, ref argRootCenter, totalGeomBox, interferablePoints, originalPids);

            int interferableCount = interferablePoints.Count;
            CmLog.WriteLine("Interferable point count: {0:n0}, in the blockId: {1}", interferableCount, blockId);

            // enumerate all the interference tolerance geoms to found interfering points with one by one
            for (int i = 0; i < interferableCount; ++i)
            {
                Point3D pt = interferablePoints[i];
                // make sure interfering at least one object regardless of others
                foreach (CmGeometricObj obj in _Geometries)
                {
                    double dist;
                    bool isInterfering = obj.IsInterfering(_InterferenceTolerance, pt, out dist);
                    if (isInterfering)
                    {
                        // remind: need to flush all changed blocks in the end.
                        ClashPointCount++;

                        // store the clash point
                        _PointsToCluster.Add(pt);

                        // remind: this one should be quick for searching every point without iterating.
                        int pid;
                        // blockId is passed by ref because in unified mode it is replaced by each
                        // point's own block; the Set call then goes to that block.
                        GetBlockAndPointIndex(octreeBlock, originalPids[i], ref blockId, out pid);
                        blocks[blockId].SetExtClash(pid, _InterferencePointMode == 1 ? 1 : 0);
                        // A point is counted and stored once, on the first geometry it interferes
                        // with, so a point near several geometries is never duplicated.
                        break;
                    }
                }
            }            
        }

        /// <summary>
        /// Construct the unified octree for all the point blocks.
        /// </summary>
        private CmOctreeBlock ConstructAllUnifiedOctree()
        {
            IList<CmPointBlock> blocks = _Owner.PointBlocks.Values;
            int blockCount = blocks.Count;

            // step 1: count the total loaded used size in each block
            int allSize = 0;
            for (int i = 0; i < blockCount; ++i)
            {
                // in addition, we can reject the non-Pce points here to save memory greatly!
                CmPointBlock block = blocks[i];
                // Only PCE blocks are counted unless OnlyWithPce is false, matching the filter
                // used in the copy loop below.
                if (block is CmPointBlockPce || !OnlyWithPce) allSize += block.LoadSize;
            }

            // Returns null when there are no eligible points, so the caller must handle a null
            // octree.
            if (allSize == 0) return null;

            // step 2: allocate the new point and index arrays with conservative sizes
            Point3D[] allPoints = new Point3D[allSize];
            _OriginalBlockIndices = new int[allSize];
            _OriginalPointIndicesInBlock = new int[allSize];

            // build the cube graph with a total cube
            CmBbox3d totalCube = new CmBbox3d();

            // step 3: copy all the points and indices into the new arrays and flush the blocks
            int copyIndex = 0;
            for (int blockIndex = 0; blockIndex < blockCount; ++blockIndex)
            {
                // in addition, we can reject the non-Pce points here to save memory greatly!
                CmPointBlock block = blocks[blockIndex];
                // Must skip exactly the blocks excluded while counting, or copyIndex would run
                // past allSize.
                if (!(block is CmPointBlockPce) && OnlyWithPce) continue;

                int loadSize = block.LoadSize;
                for (int pointIndex = 0; pointIndex < loadSize; ++pointIndex)
                {
                    // copy the loaded points into the new array.
                    allPoints[copyIndex] = block.GetPoint(pointIndex);

                    // should save the new id for the original block
                    _OriginalBlockIndices[copyIndex] = blockIndex;
                    // should save the new id for the original point we can find back later
                    _OriginalPointIndicesInBlock[copyIndex] = pointIndex;

                    copyIndex++;

                    // collect the bounding-box points to boost the quality of structure.
                    totalCube.Add(block.GetPoint(pointIndex));
                }
            }

            CmLog.WriteLine("Number of points to build octree: {0:n0}", allSize);

            // build the unified octree.
            CmTimeLapse ticker = new CmTimeLapse();            
            CmOctreeBlock octreeBox = new CmOctreeBlock(allPoints, true, _Owner.Scale);            
            CmLog.WriteLine("Construct Octree in the unification mode: {0} seconds", ticker);

            return octreeBox;
        }        
    }    
}
