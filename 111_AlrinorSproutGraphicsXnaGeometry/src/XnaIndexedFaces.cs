/*
 * Groups indexed face geometry into child drawables, creating one child per added shape through
 * CreateDrawable. The child's vertex layout is chosen from the normals and unicolored flags and
 * from the style's texture and face color. IsDirty, Commit and Freeze simply fan out over the
 * children held by the XnaDrawableList base, so the list's state is the sum of its children's.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using System;
using System.Linq;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed partial class XnaIndexedFaces : XnaDrawableList<IXnaIndexedFaces>, IXnaIndexedFaces, IXnaLazyBufferedDrawables
    {
        #region Felder

        private readonly bool normals;
        private readonly bool unicolored;
        private readonly XnaGeometryLayer geometryLayer;

        #endregion Felder

        #region Öffentliche Eigenschaften

        /// <summary>
        /// True as soon as any child still has uncommitted data; an empty list reports false.
        /// </summary>
        public bool IsDirty
        {
            get { return this.Any(d => d.IsDirty); }
        }

        #endregion Öffentliche Eigenschaften

        #region Interne Eigenschaften

        internal XnaGeometryLayer GeometryLayer
        {
            get { return geometryLayer; }
        }

        #endregion Interne Eigenschaften

        #region Öffentliche Methoden

        /// <summary>
        /// A fresh child is created for every call, so repeated calls never merge faces into an
        /// existing drawable. The child is bound into the list before its faces are added, and the
        /// finished child is then handed to the options' ExclusiveDrawable callback.
        /// </summary>
        public void Add(IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options)
        {
            var drawable = CreateDrawable(style);

            AddAndBind(drawable);

            drawable.Add(containsFaces, style, options);

            options.ExclusiveDrawable.Value(drawable);
        }

        /// <summary>
        /// Children are committed in parallel, so each child's Commit must not depend on another
        /// child.
        /// </summary>
        public void Commit()
        {
            this.ParallelForEach(d => d.Commit());
        }

        public void Freeze()
        {
            this.ParallelForEach(d => d.Freeze());
        }

        #endregion Öffentliche Methoden

        #region Private Methoden

        /// <summary>
        /// Builds the child in three branches. With normals, the texture and unicolored flags pick
        /// one of four vertex formats. Without normals but unicolored, an opaque face color gives a
        /// solid fill in that color, while a transparent one switches to wireframe drawn with the
        /// vertex color. Otherwise per-vertex colors are used, solid or wireframe by the same
        /// transparency test.
        /// </summary>
        private IXnaIndexedFaces CreateDrawable(XnaShapeStyle style)
        {
            if (style == null)
                throw new ArgumentNullException(nameof(style));

            if (normals)
            {
                if (style.Texture != null)
                {
                    if (unicolored)
                        return new XnaIndexedFacesPositionNormalTexture(GeometryLayer, style.Texture);

                    return new XnaIndexedFacesPositionNormalColorTexture(GeometryLayer, style.Texture);
                }

                if (unicolored)
                    return new XnaIndexedFacesPositionNormal(GeometryLayer);

                return new XnaIndexedFacesPositionNormalColor(GeometryLayer);
            }

            if (unicolored)
            {
                if (!style.FaceColor.IsTransparent())
                {
                    if (style.Texture != null)
                        return new XnaIndexedFacesPositionTexture(GeometryLayer, style.FaceColor,
                            XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid, style.Texture);

                    return new XnaIndexedFacesPosition(GeometryLayer, style.FaceColor,
                        XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                }

                // Transparente Farbe
                if (style.Texture != null)
                    return new XnaIndexedFacesPositionTexture(GeometryLayer, style.VertexColor,
                        XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame, style.Texture);

                return new XnaIndexedFacesPosition(GeometryLayer, style.VertexColor,
                    XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
            }

            // Color
            if (style.Texture != null)
                return new XnaIndexedFacesPositionColorTexture(GeometryLayer,
                    !style.FaceColor.IsTransparent() ? XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid : XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame,
                    style.Texture);

            return new XnaIndexedFacesPositionColor(GeometryLayer,
                !style.FaceColor.IsTransparent() ? XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid : XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
        }

        #endregion Private Methoden
    }
}
