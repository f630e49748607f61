/*
 * Carries per-Add settings to the geometry drawables. These settings cover colour checking,
 * wireframe mode and colour, a lazily created octree composer, and a lazily created callback that
 * receives each newly created exclusive drawable.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using SharpDX;


    internal sealed class XnaDrawableOptions {
        #region Constructors and Destructors

        public XnaDrawableOptions() {
            // The defaults are a no-op callback and a composer that evaluates to null, so callers
            // can invoke .Value on either without a null check on the Lazy wrapper.
            ExclusiveDrawable = new Lazy<Action<IXnaDrawable>>(() => d => {});
            OctreeComposer = new Lazy<OctreeComposer<StyledShape>>(() => null);
        }


        /// <summary>
        /// Both wrappers are stored as given, without null checks.
        /// </summary>
        public XnaDrawableOptions(Lazy<OctreeComposer<StyledShape>> octreeComposer,
                                  Lazy<Action<IXnaDrawable>> exclusiveDrawable) {
            OctreeComposer = octreeComposer;
            ExclusiveDrawable = exclusiveDrawable;
        }

        #endregion

        #region Properties

        public Boolean CheckForColoredItems { get; set; }

        public Lazy<Action<IXnaDrawable>> ExclusiveDrawable { get; set; }

        public Boolean IsWireframe { get; set; }

        public Lazy<OctreeComposer<StyledShape>> OctreeComposer { get; set; }

        public Nullable<Vector4> WireframeColor { get; set; }

        #endregion
    }
}
