/*
 * Ties the points to their geometry layer and refuses a null layer at construction.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;

    internal sealed partial class XnaPoints
    {
        internal XnaPoints(XnaGeometryLayer geometryLayer)
        {
            this.GeometryLayer = geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
        }
    }
}
