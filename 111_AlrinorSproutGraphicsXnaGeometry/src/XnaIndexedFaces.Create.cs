namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;

    internal sealed partial class XnaIndexedFaces
    {
        /// <summary>
        /// Indexed faces of a layer; unicolored drawables take the style's colour instead of
        /// per-vertex colours, and normals light the faces.
        /// </summary>
        internal XnaIndexedFaces(XnaGeometryLayer geometryLayer, bool unicolored, bool normals)
        {
            this.geometryLayer = geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
            this.unicolored = unicolored;
            this.normals = normals;
        }
    }
}
