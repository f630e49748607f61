namespace Alrinor.Sprout.Geometry.KdTree
{
    public sealed partial class Point2KdTree<TValue>
    {
        /// <summary>
        /// An empty tree; points closer than <paramref name="maximumError"/> are the same key.
        /// </summary>
        public Point2KdTree(double maximumError)
            : base(2, maximumError, SquaredDistance)
        {
        }
    }
}
