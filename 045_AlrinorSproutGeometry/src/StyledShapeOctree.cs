/*
 * Octree of styled shapes whose constructors only pass their arguments on to the base octree. Its
 * one change is in Compose, which breaks shapes that are collections of styled shapes into their
 * members before the base class turns each one into octree items.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    public sealed class StyledShapeOctree : Octree<StyledShape>
    {
        public StyledShapeOctree(AxisAlignedBox box) : base(box)
        {
        }

        public StyledShapeOctree(AxisAlignedBox box, OctreeParameter<StyledShape> parameter) : base(box, parameter)
        {
        }

        public StyledShapeOctree(IEnumerable<StyledShape> shapeList) : base(shapeList)
        {
        }

        public StyledShapeOctree(IEnumerable<StyledShape> shapeList, OctreeParameter<StyledShape> parameter) : base(shapeList, parameter)
        {
        }

        public StyledShapeOctree(AxisAlignedBox box, IEnumerable<StyledShape> shapeList) : base(box, shapeList)
        {
        }

        public StyledShapeOctree(AxisAlignedBox box, IEnumerable<StyledShape> shapeList, OctreeParameter<StyledShape> parameter) : base(box, shapeList, parameter)
        {
        }

        protected override IEnumerable<OctreeItem<StyledShape>> Compose(StyledShape styledShape)
        {
            if (styledShape.Shape is IStyledShapeCollection styledShapeCollection)
            {
                // Calling Compose on each member handles nesting: a collection inside a collection
                // is opened in turn until plain shapes reach the base method; SelectMany is lazy,
                // so this runs on enumeration.
                return styledShapeCollection.GetStyledShapes().SelectMany(Compose);
            }

            return base.Compose(styledShape);
        }
    }
}
