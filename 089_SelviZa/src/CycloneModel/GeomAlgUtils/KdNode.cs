using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// A node of the kd-tree. A non-terminal node splits its points at mMedian along axis
    /// mDimension (at or below the median to the left); a terminal node owns the storage slice
    /// [LeftIndex, RightIndex).
    /// </summary>
    public class KdNode
    {
        public KdNodeType mType;
        public byte mDimension;
        public double mMedian;
        public KdNode mpLeft;
        public KdNode mpRight;
        private int mLeftIndex;
        private int mRightIndex;

        public bool IsTerminal() { return mType == KdNodeType.TERMINAL; }

        public bool IsNonTerminal() { return mType == KdNodeType.NONTERMINAL; }

        public KdNode LeftChild() { return mpLeft; }

        public KdNode RightChild() { return mpRight; }

        public int LeftIndex() { return mLeftIndex; }

        public int RightIndex() { return mRightIndex; }

        public void SetLeftIndex(int index) { mLeftIndex = index; }

        public void SetRightIndex(int index) { mRightIndex = index; }

        /// <summary>
        /// First storage index of the points below this node.
        /// </summary>
        public int GetMinIndex()
        {
            return IsTerminal() ? mLeftIndex : mpLeft.GetMinIndex();
        }

        /// <summary>
        /// One past the last storage index of the points below this node.
        /// </summary>
        public int GetMaxIndex()
        {
            return IsTerminal() ? mRightIndex : mpRight.GetMaxIndex();
        }

        /// <summary>
        /// Sets q to the part of box on the left of the split.
        /// </summary>
        public void LeftChildBox(CmBbox3d box, CmBbox3d q)
        {
            Point3D max = box.MaxCorner;
            max[mDimension] = mMedian;
            q.Set(box.MinCorner, max);
        }

        /// <summary>
        /// Sets q to the part of box on the right of the split.
        /// </summary>
        public void RightChildBox(CmBbox3d box, CmBbox3d q)
        {
            Point3D min = box.MinCorner;
            min[mDimension] = mMedian;
            q.Set(min, box.MaxCorner);
        }
    }
}
