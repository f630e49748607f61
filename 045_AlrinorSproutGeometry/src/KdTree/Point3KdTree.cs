namespace Alrinor.Sprout.Geometry.KdTree
{
    public sealed partial class Point3KdTree<TValue>
    {
        /// <summary>
        /// An empty tree; points closer than <paramref name="maximumError"/> are the same key.
        /// </summary>
        public Point3KdTree(double maximumError)
            : base(3, maximumError, SquaredDistance)
        {
        }
    }
}
