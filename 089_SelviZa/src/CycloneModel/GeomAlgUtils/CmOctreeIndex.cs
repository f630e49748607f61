namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// The tree links of one octree point: its parent, first child and next sibling (-1 for
    /// none), its depth and its octant within the parent's box.
    /// </summary>
    public struct CmOctreeIndex
    {
        public int Parent;
        public int Child;
        public int Sibling;
        public byte Depth;
        public byte Oct;

        public void Reset()
        {
            Parent = -1;
            Child = -1;
            Sibling = -1;
            Depth = 0;
            Oct = 0;
        }
    }
}
