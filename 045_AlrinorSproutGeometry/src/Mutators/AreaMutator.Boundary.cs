using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geometry.Mutators
{
    public partial class AreaMutator
    {
        /// <summary>
        /// An area whose boundary is edited by the given curve mutator.
        /// </summary>
        public AreaMutator(CurveMutator boundary, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(AsFace(boundary.Shape as ICurve), previous, dimension)
        {
            this.curve = boundary;
        }
    }
}
