/*
 * Holds line-segment drawables, one for each Add call, and chooses each drawable's concrete vertex
 * format from the style and options. Add creates the drawable, registers it, fills it with
 * segments and then passes it to the options' exclusive-drawable callback. Commit and Freeze are
 * forwarded to every child. The list counts as dirty while any child is dirty.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;


    internal sealed class XnaCurvesExclusive : XnaDrawableList<IXnaLineSegments>, IXnaLineSegments, IXnaLazyBufferedDrawables {
        #region Fields

        private readonly XnaGeometryLayer geometryLayer;

        #endregion

        #region Constructors and Destructors
        internal XnaCurvesExclusive(XnaGeometryLayer geometryLayer) {
            if (geometryLayer is null) { throw new ArgumentNullException("geometryLayer"); }

            this.geometryLayer = geometryLayer;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// An empty list reports false.
        /// </summary>
        public bool IsDirty => this.Any(d => d.IsDirty);

        #endregion

        #region Properties
        internal XnaGeometryLayer GeometryLayer => geometryLayer;

        #endregion

        #region Public Methods

        public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style,
                        XnaDrawableOptions options) {
            // A drawable is unicolored when colored items are not checked. In that case one colour
            // is baked in from style.VertexColor rather than stored per vertex.
            var drawable = CreateDrawable(style, !options.CheckForColoredItems, options.IsWireframe);
            AddAndBind(drawable);
            drawable.Add(lineSegments, style, options);
            // The new drawable is handed to the caller's callback. With the default
            // XnaDrawableOptions, this callback does nothing.
            options.ExclusiveDrawable.Value(drawable);
        }

        /// <summary>
        /// Children are committed through ParallelForEach, so the per-child Commit calls are not
        /// run one after another on the calling thread.
        /// </summary>
        public void Commit() => this.ParallelForEach(d => d.Commit());

        public void Freeze() => this.ParallelForEach(d => d.Freeze());

        #endregion

        #region Methods

        /// <summary>
        /// Three flags pick one of eight classes. Unicolored selects the formats without a Color
        /// component, which take style.VertexColor. A line that is not solid selects a Texture
        /// variant. A line that is not one pixel wide selects a DirectionWidth variant. For
        /// example, colored items checked with a dashed, wide style gives
        /// XnaLineSegmentsPositionColorTextureDirectionWidth. Each result carries the IsWireframe
        /// flag from the options.
        /// </summary>
        private IXnaLineSegments CreateDrawable(XnaShapeStyle style, Boolean unicolored, Boolean isWireframe) {
            if (style is null) { throw new ArgumentNullException("style"); }

            // The unicolored branch mirrors the per-vertex-colour branch below it, with the same
            // solid and one-pixel nesting.
            if (unicolored) {
                if (style.IsSolidLine) {
                    if (style.IsOnePixelLine) {
                        return new XnaLineSegmentsPosition(GeometryLayer, style.VertexColor) {IsWireframe = isWireframe};
                    }

                    return new XnaLineSegmentsPositionDirectionWidth(GeometryLayer, style.VertexColor) {
                        IsWireframe = isWireframe
                    };
                }

                if (style.IsOnePixelLine) {
                    return new XnaLineSegmentsPositionTexture(GeometryLayer, style.VertexColor)
                        {IsWireframe = isWireframe};
                }

                return new XnaLineSegmentsPositionTextureDirectionWidth(GeometryLayer, style.VertexColor) {
                    IsWireframe = isWireframe
                };
            }

            if (style.IsSolidLine) {
                if (style.IsOnePixelLine) {
                    return new XnaLineSegmentsPositionColor(GeometryLayer) {IsWireframe = isWireframe};
                }

                return new XnaLineSegmentsPositionColorDirectionWidth(GeometryLayer) {IsWireframe = isWireframe};
            }

            if (style.IsOnePixelLine) {
                return new XnaLineSegmentsPositionColorTexture(GeometryLayer) {IsWireframe = isWireframe};
            }

            return new XnaLineSegmentsPositionColorTextureDirectionWidth(GeometryLayer) {IsWireframe = isWireframe};
        }

        #endregion
    }
}
