using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geometry
{
    public partial class Octree<T>
    {
        /// <summary>
        /// Initializes an empty octree over the box with the default parameter.
        /// </summary>
        public Octree(AxisAlignedBox box)
            : this(box, OctreeParameter<T>.Default)
        {
        }

        /// <summary>
        /// Initializes an octree around the shapes with the default parameter.
        /// </summary>
        public Octree(IEnumerable<T> shapeList)
            : this(shapeList, OctreeParameter<T>.Default)
        {
        }

        /// <summary>
        /// Initializes an octree over the box holding the shapes with the default parameter.
        /// </summary>
        public Octree(AxisAlignedBox box, IEnumerable<T> shapeList)
            : this(box, shapeList, OctreeParameter<T>.Default)
        {
        }
    }
}
