using System.Collections.Generic;

namespace Alrinor.Sprout.Geometry.Triangulation
{
    /// <summary>
    /// Classical KD-Tree only for triangulated point sets
    /// </summary>
    public sealed class TriangulationKDTree
    {
        /// <summary>
        /// The tree splits on X and Y alternately; the axis is the depth modulo this value.
        /// </summary>
        public const int NumDims = 2;

        /// <summary> private constructor </summary>
        private TriangulationKDTree() { LR = new TriangulationKDTree[2]; }

        public int Axis { get; set; }
        public TriangulationKDTree[] LR { get; set;}
        public TriangulationPoint Pivot { get; set;}
        public int PivotIndex { get; set;}

        /// <summary> create the KD-Tree for a set of points </summary>
        public static TriangulationKDTree Create(params TriangulationPoint[] points)
        {
            // The tree holds indices into points, so PivotIndex always refers to the caller's
            // array positions. An empty array gives an end index of -1.
            int[] inds = Iota(points.Length);
            return Create(0, 0, points.Length - 1, points, inds);
        }
        /// <summary> find the closest point </summary>
        public int FindNearest( TriangulationPoint point)
        {
            // Returns -1 only if no node is visited; any tree node always updates the result.
            double bestSqSoFar = double.MaxValue;
            int bestIndex = -1;
            Search(point, ref bestSqSoFar, ref bestIndex);
            return bestIndex;
        }
        /// <summary> find the nearest points in quare radius </summary>
        public IEnumerable<int> FindNearest(TriangulationPoint point, double radius)
        {
            double best = double.MaxValue;
            List<int> indicies = new List<int>();
            // The radius is squared once so that every comparison can use squared distances
            // without a square root.
            Search(point, radius * radius, ref best, indicies);
            return indicies;
        }
        /// <summary> find the nearest points in quare radius </summary>
        public IEnumerable<TriangulationPoint> FindNearestPoints(TriangulationPoint point, double radius)
        {
            double best = double.MaxValue;
            List<TriangulationPoint> indicies = new List<TriangulationPoint>();
            Search(point, radius * radius, ref best, indicies);
            return indicies;
        }

        /// <summary> create a KD-Tree recursive </summary>
        private static TriangulationKDTree Create(int depth, int stIndex, int enIndex,
                               TriangulationPoint[] points, int[] inds)
        {
            // Every node stores the pivot of its range; the entries left of the pivot go to LR[0]
            // and the entries right of it go to LR[1].
            TriangulationKDTree n = new TriangulationKDTree(){ Axis = depth % NumDims};
            int pivotIndex = FindPivotIndex(points, inds, stIndex, enIndex, n.Axis);

            n.PivotIndex = inds[pivotIndex];

            n.Pivot = points[n.PivotIndex];

            int leftEndIndex = pivotIndex - 1;
            if (leftEndIndex >= stIndex) { n.LR[0] = Create(depth + 1, stIndex, leftEndIndex, points, inds); }

            int rightStartIndex = pivotIndex + 1;
            if (rightStartIndex <= enIndex) { n.LR[1] = Create(depth + 1, rightStartIndex, enIndex, points, inds); }; 

            return n;
        }

        /// <summary> find the pivot point before dividing a point list </summary>
        private static int FindPivotIndex(TriangulationPoint[] points, int[] inds, int stIndex, int enIndex, int axis)
        {
            // A median-of-three pick, from the start, middle and end values, gives a pivot that
            // keeps the split roughly balanced.
            int splitPointIndex = FindSplitPoint(points, inds, stIndex, enIndex, axis);
            TriangulationPoint splitPoint = points[inds[splitPointIndex]];
            // The pivot is parked at stIndex. Entries with coordinate ≤ pivot are walked past it
            // by swapping, so it ends at i-1 with the smaller-or-equal entries before it.
            SwapElements(inds, stIndex, splitPointIndex);
            int i = stIndex + 1;
            int j = enIndex;
            while (i <= j)
            { 
                // Entries whose coordinate equals the pivot's stay on the left side, which matches
                // Search sending dLR ≤ 0 to LR[0].
                if (points[inds[i]][axis] > splitPoint[axis])
                {
                    SwapElements(inds, i, j);
                    --j;
                }
                else
                { 
                    SwapElements(inds, i - 1, i);
                    ++i;
                }
            }
            return i-1;
        }

        /// <summary> find the split point before dividing a point list </summary>
        private static int FindSplitPoint(TriangulationPoint[] points, int[] inds, int stIndex, int enIndex, int axis)
        {
            double st = points[inds[stIndex]][axis];
            double en = points[inds[enIndex]][axis];

            // The middle index rounds down; for example, a range of 2 to 5 gives 3.
            int mIndex  = (stIndex + enIndex) / 2;
            double m = points[inds[mIndex]][axis];

            if (st > en)
            {
                if (m > st) { return stIndex; }
                if (en > m) { return enIndex; }
                return mIndex;
            }

            if (st > m) { return stIndex; }
            if (m > en) { return enIndex; }
            return mIndex;
        }

        /// <summary> an array with indices from 0, 1, 2, ... to num-1 </summary>
        private static int[] Iota(int num)
        {
            int[] arr = new int[num];
            for (int i = 0; i < num; ++i) { arr[i] = i; }
            return arr;
        }
        private static void SwapElements(int[] arr, int a, int b)
        {
            int  tmp = arr[a];
            arr[a] = arr[b];
            arr[b] = tmp;
        }

        /// <summary> find all points in radius square if the distance is below suqare radius</summary>
        private void All(TriangulationPoint pt, double sqRadius, List<int> indicies)
        {
            double dq = Pivot.SquaredDistanceTo(pt);

            // dq > 0 leaves out points that coincide with the query point, including the query
            // point itself if it is stored in the tree.
            if (dq > 0 && dq <= sqRadius) { indicies.Add(PivotIndex); }

            // Once a node is inside the radius, its whole subtree is scanned without pruning.
            if (LR[0] != null) { LR[0].All(pt, sqRadius, indicies); }
            if (LR[1] != null) { LR[1].All(pt, sqRadius, indicies); }
        }
        /// <summary> find all points in radius square if the distance is below suqare radius</summary>
        private void All(TriangulationPoint pt, double sqRadius, List<TriangulationPoint> points)
        {
            double dq = Pivot.SquaredDistanceTo(pt);

            if (dq > 0 && dq <= sqRadius) { points.Add(Pivot); }

            if (LR[0] != null) { LR[0].All(pt, sqRadius, points); }
            if (LR[1] != null) { LR[1].All(pt, sqRadius, points); }
        }

        /// <summary> recursive search of the intersected node </summary>
        private void Search(TriangulationPoint pt, ref double bestSqSoFar, ref int bestIndex)
        {
            double dq2 = Pivot.SquaredDistanceTo(pt);
            // The strict comparison keeps the first point found when several lie at the same
            // distance.
            if (dq2 < bestSqSoFar)
            {
                bestSqSoFar = dq2;
                bestIndex = PivotIndex;
            }

            double dLR = pt[Axis] - Pivot[Axis];
            int nearSide = (dLR <= 0) ? 0 : 1;
            if(LR[nearSide] != null) { LR[nearSide].Search(pt, ref bestSqSoFar, ref bestIndex); }

            // Switches to the far side. That side is searched only if the gap to the splitting
            // line, squared, is less than the best distance found so far; for example, a gap of 3
            // gives 9.
            nearSide = (nearSide + 1) % 2;
            double lr2 = dLR * dLR;
            if (LR[nearSide]!=null && bestSqSoFar > lr2) { LR[nearSide].Search(pt, ref bestSqSoFar, ref bestIndex); }
        }
        /// <summary> recursive search of the intersected node </summary>
        private void Search(TriangulationPoint pt, double sqRadius, ref double bestSqSoFar, List<int> indicies)
        {
            double dq2 = Pivot.SquaredDistanceTo(pt);
            if (dq2 < bestSqSoFar)
            {
                bestSqSoFar = dq2;
            }
            // Every node within the radius is collected.
            if (dq2 <= sqRadius)
            {
                if( dq2 > 0) { indicies.Add(PivotIndex); }
            }

            // The descent continues on the near side; the far side is searched only if the
            // radius reaches across the splitting line.
            double dLR = pt[Axis] - Pivot[Axis];
            int nearSide = (dLR <= 0) ? 0 : 1;
            if(LR[nearSide] != null) { LR[nearSide].Search(pt, sqRadius, ref bestSqSoFar, indicies); }

            nearSide = (nearSide + 1) % 2;
            double lr2 = dLR * dLR;
            if (LR[nearSide] != null && lr2 <= sqRadius) { LR[nearSide].Search(pt, sqRadius, ref bestSqSoFar, indicies); }
        }
        /// <summary> recursive search of the intersected node </summary>
        private void Search(TriangulationPoint pt, double sqRadius, ref double bestSqSoFar, List<TriangulationPoint> points)
        {
            double dq2 = Pivot.SquaredDistanceTo(pt);
            if (dq2 < bestSqSoFar)
            {
                bestSqSoFar = dq2;
            }
            if (dq2 <= sqRadius)
            {
                if (dq2 > 0) { points.Add(Pivot); }
            }

            double dLR = pt[Axis] - Pivot[Axis];
            int nearSide = (dLR <= 0) ? 0 : 1;
            if (LR[nearSide] != null) { LR[nearSide].Search(pt, sqRadius, ref bestSqSoFar, points); }

            nearSide = (nearSide + 1) % 2;
            double lr2 = dLR * dLR;
            if (LR[nearSide] != null && lr2 <= sqRadius) { LR[nearSide].Search(pt, sqRadius, ref bestSqSoFar, points); }
        }
    }
}
