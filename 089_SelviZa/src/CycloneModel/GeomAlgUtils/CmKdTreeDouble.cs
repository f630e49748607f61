/*
 * Builds a kd-tree over a point set and answers box, sphere, clip-plane and n-nearest queries on
 * it, along with brute-force checks that compare a query result against a scan of all points. Init
 * computes the bounding box and preallocates nodes, then BuildKdTree splits index ranges
 * recursively on the coordinate of largest variance at its median, swapping points inside the
 * CmKdTreeData accessor so each node owns a contiguous range. Queries bring their input into the
 * stored coordinates using Offset, walk the tree from the root and report the accessor's mapped
 * indices. Nodes come from a preallocated free list, and overflow nodes are tracked until
 * ClearAllNodes.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using SelviZa.PrivateUtilities;

namespace SelviZa.CycloneModel.GeomAlgUtils {
    /// <summary>
    /// An implementation of kdTree suitable for large point clouds based on the minimal kdTree class
    /// </summary>
    public class CmKdTreeDouble : CmKdTreeBase {
        /// <summary>
        /// Root of the tree; the whole kd range from 0 to Count() is reached through it.
        /// </summary>
        private KdNode mpRoot;
        /// <summary>
        /// Point accessor; BuildKdTree swaps its entries so kd positions follow tree order, and
        /// GetIndex maps a kd position to the index reported to callers.
        /// </summary>
        private CmKdTreeData mpAcc;

        /// <summary>
        /// Scratch buffer holding one coordinate per point of a node's range, replaced on each
        /// MedianOverDimension call.
        /// </summary>
        private double[] mMedianDataCache;
        /// <summary>
        /// Head of a singly linked list of unused nodes, chained through their mpLeft fields.
        /// </summary>
        private KdNode mFreeNodeList;
        /// <summary>
        /// Array holding every preallocated node, giving the free list its backing storage.
        /// </summary>
        private KdNode[] mFreeNodeCache;

        // Nodes allocated once the free node cache is exhausted; released in ClearAllNodes.
        private List<KdNode> mDeleteWhenFinishedList = new List<KdNode>();

        public CmKdTreeDouble(Point3D[] pts)
            : this(pts, CmKdTreeDouble.LEAF_CAPACITY) {
        }

        /// <summary>
        /// Builds the tree at once over pts, with leafSize as the leaf capacity.
        /// </summary>
        public CmKdTreeDouble(Point3D[] pts, int leafSize) {
            CmKdTreeData pAcc = new CmKdTreeData(pts, true, true);
            this.Init(pAcc, leafSize);
        }

        private CmKdTreeDouble() {
            this.mpRoot = null;
            this.mFreeNodeCache = null;
            this.mFreeNodeList = null;
            this.mMaxSearchDistanceSq = 100.0;
            this.mLeafCapacity = CmKdTreeDouble.LEAF_CAPACITY;
            this.mpAcc = null;
        }

        /// <summary>
        /// Builds a kdTree data structure from the analysis results.
        /// </summary>
        /// <param name="pAcc"></param>
        private CmKdTreeDouble(CmKdTreeData pAcc)
            : this(pAcc, CmKdTreeDouble.LEAF_CAPACITY) {
        }

        private CmKdTreeDouble(CmKdTreeData pAcc, int leafSize) {
            this.mpRoot = null;
            this.mFreeNodeCache = null;
            this.mFreeNodeList = null;
            this.mMaxSearchDistanceSq = 100.0;
            this.Init(pAcc, leafSize);
        }

        /// <summary>
        /// Sets up the data structure by taking the analysis results and building
        /// the kdTree in memory.
        /// </summary>
        /// <param name="pAcc">The analysis results for the points in a kdTree.</param>
        public void Init(CmKdTreeData pAcc) {
            this.Init(pAcc, CmKdTreeDouble.LEAF_CAPACITY);
        }
        /// <summary>
        /// Sets up the data structure by taking the analysis results and building
        /// the kdTree in memory.
        /// </summary>
        /// <param name="pAcc">The analysis results for the points in a kdTree.</param>
        /// <param name="leafSize"></param>
        public void Init(CmKdTreeData pAcc, int leafSize) {
            // Clear drops any earlier data and node storage first, so calling Init again rebuilds
            // from scratch.
            this.Clear();

            // A null accessor stops right after clearing, before any node or bound is built.
            if (pAcc == null)
                return;

            this.mpAcc = pAcc;
            this.mLeafCapacity = leafSize;

            // The pool is sized from Count() and must exist before NewNode hands out the root.
            this.InitNodes();
            this.mpRoot = this.NewNode();

            // Create the bounding box around the points in the kdtree.
            mBound = new CmBbox3d();
            // The bound covers stored coordinates without Offset, which is the frame every query
            // is shifted into.
            for (int i = 0; i < this.Count(); i++)
                mBound.Add(this.GetKdPoint(i));

            // Give data to the tree nodes!
            mMedianDataCache = new double[this.Count()];
            // Covers every point: kd positions from 0 up to, not including, Count().
            this.BuildKdTree(this.mpRoot, 0, this.Count());
        }

        public virtual void Clear() {
            mpAcc = null;
            this.ClearAllNodes();
        }

        /// <summary>
        /// Returns a point in caller coordinates by adding Offset back; the Verify methods pass
        /// result indices to it.
        /// </summary>
        public Point3D GetPoint(int idx) {
            return mpAcc.GetPoint(idx) + _Offset;
        }

        public int Count() {
            return mpAcc.Count();
        }


        public override void FindPointsInBox(CmBbox3d box, List<int> rIndices) {
            // An empty box adds no indices.
            if (box.IsEmpty)
                return;

            // Copies the box so that shifting it by -Offset into stored coordinates leaves the
            // caller's box unchanged.
            CmBbox3d _box= new CmBbox3d(box); // offset from _Offset
            _box.Offset(-_Offset);
            if (!_box.IsIntersecting(mBound))
                return;

            // When the box covers the whole bound every point qualifies, so all indices are listed
            // without per-point tests.
            if (_box.Contains(mBound))
                GetPointsInSubtree(rIndices, this.mpRoot);
            else
                this.FindPointsInBox(_box, rIndices, this.mpRoot);
        }

        /// <summary>
        /// Recursive constraint search: the constraint classifies the node's box, and only
        /// overlapping boxes are split further, so subtrees wholly inside or wholly outside cost no
        /// per-point tests.
        /// </summary>
        private void FindPointsInConstraint(KdConstraint rConstraint, List<int> rIndices, KdNode pNode, CmBbox3d box) {
            switch (rConstraint.ContainsBox(ref box)) {
                case KdIntersectionResult.IMP_IS_INSIDE:
                    this.GetPointsInSubtree(rIndices, pNode);
                    return;
                case KdIntersectionResult.IMP_IS_OUTSIDE:
                    return;
                case KdIntersectionResult.IMP_IS_OVERLAPPING:
                    break;
            }

            // Child boxes come from splitting the node's box at its median; the same q object is
            // refilled for the right child once the left recursion has returned.
            if (pNode.IsNonTerminal()) {
                CmBbox3d q = new CmBbox3d();

                pNode.LeftChildBox(box, q);
                this.FindPointsInConstraint(rConstraint, rIndices, pNode.LeftChild(), q);
                pNode.RightChildBox(box, q);
                this.FindPointsInConstraint(rConstraint, rIndices, pNode.RightChild(), q);
            } else {
                int idxBegin = pNode.LeftIndex();
                int idxEnd = pNode.RightIndex();
                // Leaf ranges are half-open; each point is tested in stored coordinates and
                // reported by its mapped index.
                for (int i = idxBegin; i != idxEnd; ++i) {
                    int iPoint = this.GetIndex(i);

                    Point3D q = this.GetKdPoint(i);
                    if (rConstraint.ContainsPoint(ref q))
                        rIndices.Add(iPoint);
                }
            }
        }

        /// <summary>
        /// Wraps the planes in a KdPlanes constraint and runs the generic constraint search on it.
        /// </summary>
        public override void FindPointsInClipPlanes(List<CmPlaneClip> planes, List<int> rIndices) {
            KdPlanes rPlanes = new KdPlanes(planes);
            this.FindPointsInConstraint(rPlanes, rIndices);
        }

        public void FindPointsInConstraint(KdConstraint rConstraint, List<int> rIndices) {
            // Hands Offset to the constraint before searching from the root with the full bound,
            // in parallel with the -Offset shift applied to boxes and nearest-search keys.
            rConstraint.Offset(ref _Offset);
            this.FindPointsInConstraint(rConstraint, rIndices, this.mpRoot, this.mBound);
        }

        /// <summary>
        /// radiusSq is a squared radius, for example 4.0 for a radius of 2.
        /// </summary>
        public override void FindPointsInSphere(ref Point3D center, double radiusSq, List<int> rIndices) {
            KdSphere rConstraint = new KdSphere(ref center, radiusSq);
            this.FindPointsInConstraint(rConstraint, rIndices);
        }

        /// <summary>
        /// Both arrays need at least n slots, otherwise ArgumentException is thrown. The record
        /// spans slots 0 to n - 1 of each array, for example begin 0 and last 2 for n = 3, and the
        /// key is shifted by -Offset into stored coordinates.
        /// </summary>
        public override void FindNNearest(ref Point3D rKey, int n, double[] rDistances2, int[] rIndices, bool clearResults) {

            if ((rDistances2.Length < n) || (rIndices.Length < n))
                throw new ArgumentException();

            SearchRecordN rSearchRec = new SearchRecordN(rIndices, rDistances2);
            rSearchRec.mKey = rKey - _Offset;
            int nLast = n - 1;
            rSearchRec.mpDistance2Begin = 0;
            rSearchRec.mpDistance2Last = rSearchRec.mpDistance2Begin + nLast;
            rSearchRec.mpIndicesBegin = 0;
            rSearchRec.mpIndicesLast = rSearchRec.mpIndicesBegin + nLast;

            this.FindNNearest(rSearchRec, clearResults);
        }

        /// <summary>
        /// With clearResults, the distance slots start at mMaxSearchDistanceSq and the indices at
        /// -1, so a slot that never receives a point keeps -1. Without it, the existing contents
        /// serve as the starting results, so several searches can add to one record.
        /// </summary>
        public void FindNNearest(SearchRecordN rSearchRec, bool clearResults) {
            int indexI = rSearchRec.mpIndicesBegin;
            int indexJ = rSearchRec.mpIndicesLast + 1;
            int indexK = rSearchRec.mpDistance2Begin;
            if (clearResults) {
                // indexJ is one past mpIndicesLast, so every slot from first to last inclusive is
                // reset.
                while (indexI != indexJ) {
                    rSearchRec.Distances[indexK++] = this.mMaxSearchDistanceSq;
                    rSearchRec.Indices[indexI++] = -1;
                }

                rSearchRec.mNodesSearched = 0;
            }
            this.SearchInNode(this.mpRoot, rSearchRec);
        }

        /// <summary>
        /// Always throws NotSupportedException; the single-nearest search is only reached through
        /// the private overload.
        /// </summary>
        public override double ClosestPoint(ref Point3D rKey, out int rIndex) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Single-result search: starts the bound at mMaxSearchDistanceSq with index -1 and reuses
        /// SearchInNode.
        /// </summary>
        private void ClosestPoint(SearchRecordOne rSearchRec) {
            rSearchRec.mDistance2 = this.mMaxSearchDistanceSq;
            rSearchRec.mIndex = -1;
            rSearchRec.mNodesSearched = 0;
            this.SearchInNode(this.mpRoot, rSearchRec);
        }

        /// <summary>
        /// Depth-first nearest search: it first descends into the child on the key's side of the
        /// split and visits the other child only when the squared distance from the key to the
        /// split plane is below the record's current bound. mNodesSearched counts every node
        /// visited.
        /// </summary>
        public void SearchInNode(KdNode pNode, SearchRecord rSearchRec) {
            ++rSearchRec.mNodesSearched;
            if (pNode.IsNonTerminal()) {
                double dist = rSearchRec.mKey[pNode.mDimension] - pNode.mMedian;
                double dist2 = dist * dist;

                // A key exactly on the median goes left, matching the build rule that values equal
                // to the median go to the left child. Example: median 3 and key coordinate 5 give
                // dist 2 and dist2 4, so the left side is searched only if the bound is still
                // above 4.
                if (dist <= 0.0) {
                    this.SearchInNode(pNode.LeftChild(), rSearchRec);
                    if (dist2 < rSearchRec.MaxDist2())
                        this.SearchInNode(pNode.RightChild(), rSearchRec);
                } else {
                    this.SearchInNode(pNode.RightChild(), rSearchRec);
                    if (dist2 < rSearchRec.MaxDist2())
                        this.SearchInNode(pNode.LeftChild(), rSearchRec);
                }
            } else {
                this.SearchTermNode(pNode, rSearchRec);
            }
        }

        /// <summary>
        /// Tests every point in the leaf's half-open range and records those strictly closer than
        /// the current bound.
        /// </summary>
        public void SearchTermNode(KdNode pNode, SearchRecord rSearchRec) {
            int idxBegin = pNode.LeftIndex();
            int idxEnd = pNode.RightIndex();
            for (int i = idxBegin; i != idxEnd; ++i) {
                int iPoint = this.GetIndex(i);

                double dist2 = rSearchRec.mKey.DistanceSquaredTo(this.GetKdPoint(i));

                if (dist2 < rSearchRec.MaxDist2())
                    rSearchRec.SetResultPoint(iPoint, dist2);
            }
        }

        /// <summary>
        /// Copies one coordinate of each point in the range into a new scratch array and selects
        /// the median there, so the points themselves are not reordered by this step.
        /// </summary>
        public double MedianOverDimension(int dimension, int idxBegin, int idxEnd) {
            int num = idxEnd - idxBegin;
            mMedianDataCache = new double[num];

            int n = 0;
            for (int i = idxBegin; i != idxEnd; ++i)
                mMedianDataCache[n++] = this.GetKdPoint(i)[dimension];

            double medianValue = MedianCompute(mMedianDataCache);
            return medianValue;
        }

        /// <summary>
        /// Variance of one coordinate over the range, computed as the mean of squares minus the
        /// square of the mean; values 1, 2 and 3 give 14/3 - 4 = 2/3. Rounding can make the
        /// difference slightly negative, hence the clamp at zero. The range must be non-empty
        /// because num is a divisor.
        /// </summary>
        public double EstimateSpread(int dimension, int idxBegin, int idxEnd) {
            double num = idxEnd - idxBegin;

            double sumX = 0.0;
            double sumXX = 0.0;
            for (int i = idxBegin; i != idxEnd; ++i) {
                Point3D pt = this.GetKdPoint(i);
                double x = pt[dimension];

                sumX += x;
                sumXX += x * x;
            }

            double mean = sumX / num;
            double meanOfSQ = sumXX / num;

            double spread = meanOfSQ - (mean * mean);
            return Math.Max(0.0, spread);
        }

        /// <summary>
        /// In-place quickselect that returns the element of rank (n - 1) / 2, the lower median for
        /// an even count, and permutes x while doing so. Example: {5, 1, 4, 2} gives k = 1 and
        /// returns 2. The array must hold at least one value.
        /// </summary>
        public double MedianCompute(double[] x) {
            int j;
            int i;
            int num_in_set = x.Length;
            int l = 0;
            int r = num_in_set - 1;
            int k = (l + r) / 2;

            for (;;) {

                // Once the active range [l, r] has narrowed to one element, x[k] is in its sorted
                // place.
                if (r > l) {

                    switch (r - l) {
                        /*
                         * Short cases
                         */
                        case 1:
                            // With two elements left, putting them in order places the correct
                            // value at k.
                            if (x[l] > x[r])
                                CmGeomAlgUtils.Swap<double>(ref x[l], ref x[r]);
                            return x[k];
                        /*
                         * Set up for Quick Selection
                         */
                        default:
                            // Median of three: after these swaps x[m] <= x[l] <= x[r], so x[l]
                            // becomes the pivot, while the smaller value moved to l + 1 and the
                            // larger one at r stop the scans below without bounds checks.
                            int m = (l + r) / 2;
                            if (x[m] > x[r])
                                CmGeomAlgUtils.Swap<double>(ref x[m], ref x[r]);

                            if (x[l] > x[r])
                                CmGeomAlgUtils.Swap<double>(ref x[l], ref x[r]);

                            if (x[m] > x[l])
                                CmGeomAlgUtils.Swap<double>(ref x[l], ref x[m]);

                            CmGeomAlgUtils.Swap<double>(ref x[l + 1], ref x[m]);

                            // Hoare partition around the pivot x[l]: i scans up for a value not
                            // below it, j scans down for a value not above it, and the partition
                            // ends when the scans cross.
                            for (i = l + 1, j = r; ;) {
                                while (x[l] > x[++i]);
                                while (x[--j] > x[l]);

                                if (j < i)
                                    break;

                                CmGeomAlgUtils.Swap<double>(ref x[i], ref x[j]);
                            }

                            // Places the pivot at j, its final sorted position.
                            CmGeomAlgUtils.Swap<double>(ref x[l], ref x[j]);

                            /*
                             * Adjust l and r as required.
                             */

                            if (j <= k)
                                l = i;
                            // Keeps only the side that contains k; when j equals k both bounds
                            // pass each other and the next pass returns x[k].
                            if (j >= k)
                                r = j - 1;
                            break;
                    }
                } else {
                    return x[k];
                }
            }
        }

        /// <summary>
        /// Checks a median candidate by counts: the values at or below it and the values above it
        /// may differ by at most one. Example: {1, 2, 3, 4} with 2 gives 2 against 2 and passes,
        /// while 1 gives 1 against 3 and fails.
        /// </summary>
        public bool MedianVerify(double[] x, double median) {
            int num = x.Length;

            int less = 0;
            int equal = 0;
            int more = 0;

            double lessMax = Double.MaxValue;
            double moreMin = Double.MinValue;

            int countMoreMin = 0;
            int countLessMin = 0;

            for (int i = 0; i < num; ++i) {
                if (x[i] < median) {
                    ++less;
                    if (x[i] > moreMin) {
                        moreMin = x[i];
                        countMoreMin = 1;
                    } else if (x[i] == moreMin)
                        ++countMoreMin;
                } else if (x[i] == median)
                    ++equal;
                else {
                    ++more;
                    if (x[i] < lessMax) {
                        lessMax = x[i];
                        countLessMin = 1;
                    } else if (x[i] == lessMax)
                        ++countLessMin;
                }
            }

            int medSide = less + equal;

            int offBy = medSide - more;
            if (offBy < 0)
                offBy = -offBy;

            if (offBy > 1)
                return false;
            return true;
        }

        /// <summary>
        /// Preallocates 3 * Count() / mLeafCapacity nodes, at least one, and chains them into the
        /// free list. Example: 100 points with capacity 5 give 60 nodes; a build that needs more
        /// falls back to the allocation in NewNode.
        /// </summary>
        public virtual void InitNodes() {
            int numNodes = 3 * this.Count() / this.mLeafCapacity;
            if (numNodes == 0)
                numNodes = 1;

            this.mFreeNodeCache = new KdNode[numNodes];

            for (int i = 0; i < numNodes; ++i)
                this.mFreeNodeCache[i] = new KdNode();

            // The first array entry is the head of the list, each entry's mpLeft links to the next
            // one, and the last entry ends the list with null.
            this.mFreeNodeList = this.mFreeNodeCache[0];

            for (int i = 0; i < numNodes - 1; ++i) {
                this.mFreeNodeCache[i].mType = KdNodeType.NONTERMINAL;
                this.mFreeNodeCache[i].mpLeft = this.mFreeNodeCache[i + 1];
            }

            this.mFreeNodeCache[numNodes - 1].mType = KdNodeType.NONTERMINAL;
            this.mFreeNodeCache[numNodes - 1].mpLeft = null;
        }

        /// <summary>
        /// Pops the head of the free list, or allocates a node and records it in
        /// mDeleteWhenFinishedList when the pool is empty. Child links are reset in both cases
        /// because pooled nodes carry the free-list link in mpLeft.
        /// </summary>
        public virtual KdNode NewNode() {
            KdNode b;
            if (this.mFreeNodeList != null) {
                b = this.mFreeNodeList;
                this.mFreeNodeList = this.mFreeNodeList.LeftChild();
            } else {
                b = new KdNode();
                this.mDeleteWhenFinishedList.Add(b);
            }

            b.mpLeft = null;
            b.mpRight = null;
            return b;
        }

        /// <summary>
        /// Brute-force check of a box result in caller coordinates: every index must be in range
        /// and inside the box, no index may repeat, and no point inside the box may be missing.
        /// Cost is linear in Count() plus the size of the result.
        /// </summary>
        public bool VerifyBox(CmBbox3d box, int[] indices) {
            int num = Count();

            int j = indices.Length;

            for (int i = 0; i < j; ++i) {
                int idx = indices[i];
                if (idx < 0 || idx >= num)
                    return false;

                Point3D pt = GetPoint(idx);
                if (!box.Contains(pt))
                    return false;
            }

            // Validate that no extra points are present.
            Set<int> setPtIndices = new Set<int>();
            SetUtils.SetAdd<int>(setPtIndices, indices);

            if (setPtIndices.Count != indices.Length)
                return false;

            for (int i = 0; i < num; i++) {
                Point3D pt = GetPoint(i);
                if (box.Contains(pt) && !setPtIndices.Contains(i))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks a sphere result with the same rules as VerifyConstraint.
        /// </summary>
        public bool VerifySphere(Point3D center, double radiusSq, int[] indices) {
            KdSphere rConstraint = new KdSphere(ref center, radiusSq);
            return this.VerifyConstraint(rConstraint, indices);
        }

        /// <summary>
        /// Rebuilds the six box planes the same way the query does, then checks the result against
        /// them.
        /// </summary>
        public bool VerifyUnalignedBox(Point3D rMinCorner, Vector3D[] pBoxAxes, double[] pBoxWidth, int[] indices) {
            if ((pBoxAxes.Length != 3) || (pBoxWidth.Length != 3))
                throw new ArgumentException();

            List<CmPlaneClip> rPlanes = new List<CmPlaneClip>();
            this.SetPlanesFromUnalignedBox(rPlanes, ref rMinCorner, pBoxAxes, pBoxWidth);
            return this.VerifyPlanes(rPlanes, indices);
        }

        public bool VerifyPlanes(List<CmPlaneClip> rPlanes, int[] indices) {
            KdPlanes rConstraint = new KdPlanes(rPlanes);
            return this.VerifyConstraint(rConstraint, indices);
        }

        /// <summary>
        /// Checks the first n entries: -1 marks an empty slot, no reported distance may exceed
        /// mMaxSearchDistanceSq, and no point strictly closer to rKey than the largest reported
        /// distance may be absent. rKey is in caller coordinates because GetPoint adds Offset.
        /// </summary>
        public bool VerifyNNearest(Point3D rKey, int n, double[] distances2, int[] indices) {
            if ((distances2.Length < n) || (indices.Length < n))
                return false;

            Set<int> idxSet = new Set<int>();
            double maxDistSq = 0.0;

            int num = this.Count();
            for (int i = 0; i < n; ++i) {
                maxDistSq = Math.Max(distances2[i], maxDistSq);

                int idx = indices[i];
                if ((idx < -1) || (idx > num))
                    return false;

                if (idx >= 0 && idx < num)
                    idxSet.Add(idx);
            }

            if (maxDistSq > mMaxSearchDistanceSq)
                return false;

            for (int i = 0; i < num; i++) {
                Point3D pt = this.GetPoint(i);
                double distSq = rKey.DistanceSquaredTo(pt);

                if (distSq < maxDistSq && !idxSet.Contains(i))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Passes when no point is strictly closer to rKey than the point at index, so ties count
        /// as correct.
        /// </summary>
        public bool VerifyClosest(Point3D rKey, int index) {
            double distSq = rKey.DistanceSquaredTo(this.GetPoint(index));
            int num = this.Count();
            for (int i = 0; i < num; i++) {
                Point3D pt = this.GetPoint(i);
                if (rKey.DistanceSquaredTo(pt) < distSq)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same three checks as VerifyBox using the constraint's point test: indices in
        /// range and inside, no repeats, none missing.
        /// </summary>
        private bool VerifyConstraint(KdConstraint rConstraint, int[] indices) {
            int num = Count();

            int n = indices.Length;
            for (int i = 0; i < n; ++i) {
                int idx = indices[i];
                if (idx < 0 || idx >= num)
                    return false;

                Point3D pt = GetPoint(idx);
                if (!rConstraint.ContainsPoint(ref pt))
                    return false;
            }

            // Validate that no extra points are present.

            Set<int> setPtIndices = new Set<int>();
            SetUtils.SetAdd<int>(setPtIndices, indices);

            if (setPtIndices.Count != indices.Length)
                return false;

            for (int i = 0; i < num; i++) {
                Point3D pt = GetPoint(i);
                if (rConstraint.ContainsPoint(ref pt) && !setPtIndices.Contains(i))
                    return false;
            }
            return true;
        }



        /// <summary>
        /// Turns the kd range [idxBegin, idxEnd) into a subtree. A range of at most mLeafCapacity
        /// points becomes a leaf. A larger one is split on the coordinate with the largest variance
        /// at its median, with the accessor's points swapped so the left child owns [idxBegin, ll)
        /// and the right child owns [ll, idxEnd).
        /// </summary>
        public void BuildKdTree(KdNode pResultNode, int idxBegin, int idxEnd) {
            int numElements = idxEnd - idxBegin;
            // Test if we've reached a termination crierion
            if (numElements <= mLeafCapacity) {

                pResultNode.mType = KdNodeType.TERMINAL;
                pResultNode.mDimension = 0;
                pResultNode.mMedian = 0.0;
                pResultNode.SetLeftIndex(idxBegin);
                pResultNode.SetRightIndex(idxEnd);

                return;
            }

            // pick the dimension with the largest spread.
            double spread = 0.0;
            // If every spread is zero, dimension stays 0 and the split below ends in a leaf,
            // because all values equal the median.
            int dimension = 0;
            for (int d = 0; d < 3; ++d) {
                double estimatedSpread = this.EstimateSpread(d, idxBegin, idxEnd);

                if (estimatedSpread > spread) {
                    spread = estimatedSpread;
                    dimension = d;
                }
            }

            // find the median over that dimension
            double median = this.MedianOverDimension(dimension, idxBegin, idxEnd);

            // partition into two sets:
            // Points with value(dimension) less than or equal to the median go in the left subset.
            // Points with value(dimension) greater than the median go in the right subset.
            int ll = idxBegin;
            // Two-pointer partition: ll advances over values <= median, rr retreats over values >
            // median, and out-of-place pairs are swapped. Example: x values 1, 5, 2, 4, 3 with
            // median 3 become 1, 3, 2, 4, 5 with ll = 3.
            int rr = idxEnd - 1;
            while (ll <= rr) {
                Point3D ptLeft = this.GetKdPoint(ll);
                double l = ptLeft[dimension];

                while (l <= median) {
                    if (++ll == idxEnd)
                        break;
                    ptLeft = this.GetKdPoint(ll);
                    l = ptLeft[dimension];
                }

                if (ll == idxEnd)
                    break;

                Point3D ptRight = this.GetKdPoint(rr);
                double r = ptRight[dimension];

                while (r > median) {
                    --rr;
                    ptRight = this.GetKdPoint(rr);
                    r = ptRight[dimension];
                }

                if (ll < rr) {
                    this.mpAcc.Swap(ll, rr);
                    --rr;
                    ++ll;
                    if (ll == idxEnd)
                        break;
                }
            }

            // if this is the case, we have all bunched together - turn into a terminal node.
            if (ll == idxEnd) {
                // Reached when no value exceeded the median. A split would leave the right range
                // empty and give the left the same range again without end, so these points stay
                // in one leaf even if they exceed mLeafCapacity.
                pResultNode.mType = KdNodeType.TERMINAL;
                pResultNode.mDimension = 0;
                pResultNode.mMedian = 0.0;
                pResultNode.SetLeftIndex(idxBegin);
                pResultNode.SetRightIndex(idxEnd);
                return;
            }

            // The split dimension is stored as a byte, which is enough for three axes.
            pResultNode.mDimension = (byte)dimension;
            pResultNode.mMedian = median;
            pResultNode.mType = KdNodeType.NONTERMINAL;

            // recurse into the children.

            pResultNode.mpLeft = NewNode();
            // Children are allocated and built depth-first, the left range before the right.
            this.BuildKdTree(pResultNode.LeftChild(), idxBegin, ll);

            pResultNode.mpRight = NewNode();
            this.BuildKdTree(pResultNode.RightChild(), ll, idxEnd);
        }

        /// <summary>
        /// Point at a kd position, in stored coordinates without Offset.
        /// </summary>
        private Point3D GetKdPoint(int idx) {
            return this.mpAcc.GetKdPoint(idx);
        }

        /// <summary>
        /// Maps a kd position to the index reported in query results.
        /// </summary>
        private int GetIndex(int idx) {
            return this.mpAcc.GetIndex(idx);
        }

        /// <summary>
        /// Follows the same &lt;= median rule as the build down to the leaf whose range would
        /// contain rKey; rKey must be in stored coordinates because no Offset is applied.
        /// </summary>
        public KdNode FindLeafNode(KdNode pNode, Point3D rKey) {
            if (pNode.IsTerminal())
                return pNode;
            else if (rKey[pNode.mDimension] <= pNode.mMedian)
                return this.FindLeafNode(pNode.LeftChild(), rKey);
            else
                return this.FindLeafNode(pNode.RightChild(), rKey);
        }

        /// <summary>
        /// Appends the mapped index of every kd position from GetMinIndex up to, not including,
        /// GetMaxIndex.
        /// </summary>
        private void GetPointsInSubtree(List<int> rIndices, KdNode pNode) {
            int minIndex = pNode.GetMinIndex();
            int maxIndex = pNode.GetMaxIndex();

            for (int i = minIndex; i < maxIndex; ++i) {
                rIndices.Add(this.GetIndex(i));
            }
        }

        /// <summary>
        /// box must already be in stored coordinates. Left children hold values &lt;= median and
        /// right children values &gt; median, so a median below the box minimum rules out the left
        /// child and a median at or above the box maximum rules out the right. Example: median 3
        /// with the box spanning 4 to 6 on that axis searches only the right child.
        /// </summary>
        public void FindPointsInBox(CmBbox3d box, List<int> rIndices, KdNode pNode) {
            if (pNode.IsNonTerminal()) {
                int dim = pNode.mDimension;
                if (pNode.mMedian < box.MinCorner[dim])
                    this.FindPointsInBox(box, rIndices, pNode.RightChild());
                else if (pNode.mMedian >= box.MaxCorner[dim])
                    this.FindPointsInBox(box, rIndices, pNode.LeftChild());
                else {
                    this.FindPointsInBox(box, rIndices, pNode.LeftChild());
                    this.FindPointsInBox(box, rIndices, pNode.RightChild());
                }
            } else {
                int idxBegin = pNode.LeftIndex();
                int idxEnd = pNode.RightIndex();

                for (int idx = idxBegin; idx != idxEnd; ++idx) {
                    int iPoint = this.GetIndex(idx);
                    if (box.Contains(this.GetKdPoint(idx)))
                        rIndices.Add(iPoint);
                }
            }
        }

        /// <summary>
        /// Drops the preallocated pool and the free list, unlinks the children of each overflow
        /// node and empties the overflow list; the next Init allocates a fresh pool.
        /// </summary>
        private void ClearAllNodes() {
            // First, clear the free nodes cache.
            int numExtant = mDeleteWhenFinishedList.Count;
            mFreeNodeCache = null;
            mFreeNodeList = null;

            for (int i = 0; i < numExtant; ++i) {
                KdNode node = mDeleteWhenFinishedList[i];
                node.mpLeft = null;
                node.mpRight = null;
                mDeleteWhenFinishedList[i] = null;
            }

            mDeleteWhenFinishedList.Clear();
        }
    }
}
