/*
 * Ties the solids to their geometry layer and refuses a null layer at construction.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;

    internal sealed partial class XnaIndexedSolids
    {
        internal XnaIndexedSolids(XnaGeometryLayer geometryLayer)
        {
            this.GeometryLayer = geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
        }
    }
}
