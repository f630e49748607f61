namespace Alrinor.Sprout.Geometry
{
    public partial class OctreeNode<T>
    {
        /// <summary>
        /// Visits a node with a parameter that the visit may change for the node's children;
        /// returns whether to go on into the children.
        /// </summary>
        public delegate bool Visitor<TParam>(OctreeNode<T> node, ref TParam param);
    }
}
