namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;
    using System.Collections.Generic;

    internal sealed partial class XnaFaces
    {
        /// <summary>
        /// Faces of a layer, one drawable per distinct style; unicolored drawables take the style's
        /// colour instead of per-vertex colours, and normals light the faces.
        /// </summary>
        internal XnaFaces(XnaGeometryLayer geometryLayer, bool unicolored, bool normals)
            : base(EqualityComparer<XnaShapeStyle>.Default)
        {
            this.geometryLayer = geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
            this.unicolored = unicolored;
            this.normals = normals;
        }
    }
}
