/*
 * Octree of styled shapes that places each entry by its underlying shape alone, forwarding that
 * shape to another Compose overload.
 */
namespace Alrinor.Sprout.Geometry
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public sealed class StyledShapeOctTree : ShapeOctTree<StyledShape>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<OctTreeItem> Compose(StyledShape styledShape)
        {
            IEnumerable<OctTreeItem> items = this.Compose(styledShape.Shape);

            return items;
        }
    }
}
