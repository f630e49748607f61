namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;
    using System.Collections.Generic;

    internal sealed partial class XnaCurves
    {
        /// <summary>
        /// Line segments of a layer, one drawable per distinct style; unicolored drawables take
        /// the style's colour instead of per-vertex colours.
        /// </summary>
        internal XnaCurves(XnaGeometryLayer geometryLayer, bool unicolored)
            : base(EqualityComparer<XnaShapeStyle>.Default)
        {
            this.geometryLayer = geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
            this.unicolored = unicolored;
        }
    }
}
