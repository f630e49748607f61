/*
 * Groups line segments into one child drawable per XnaShapeStyle, forwards each Add to the child
 * for that style, and passes Commit and Freeze on to every child. CreateDrawable picks the vertex
 * layout for a new child from the style's dash and thickness and the unicolored flag. Styles that
 * are equal under XnaShapeStyle.Equals share one child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	internal sealed partial class XnaCurves : XnaDrawableDictionary<XnaShapeStyle, IXnaLineSegments>, IXnaLineSegments, IXnaLazyBufferedDrawables
	{
		private readonly bool unicolored;
		private readonly XnaGeometryLayer geometryLayer;

		/// <summary>
		/// True if any child is dirty; an empty collection is never dirty.
		/// </summary>
		public bool IsDirty => this.Any(kv => kv.Value.IsDirty);

		internal XnaGeometryLayer GeometryLayer
		{
			get
			{
				return geometryLayer;
			}
		}

		public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style, XnaDrawableOptions options)
		{
			// The style is the dictionary key, and CreateDrawable is the factory given for that
			// key's child.
			this.AddAndBindOrGet(style, CreateDrawable).Add(lineSegments, style, options);
		}

		public void Commit()
		{
			this.ParallelForEach(kv => kv.Value.Commit());
		}

		public void Freeze()
		{
			this.ParallelForEach(kv => kv.Value.Freeze());
		}

		private IXnaLineSegments CreateDrawable(XnaShapeStyle style)
		{
			if (style == null)
			{
				throw new ArgumentNullException(nameof(style));
			}

			// Solid means StrokePattern 0 and no pattern definition; one-pixel means LineThickness
			// <= 1. For example, a solid style with thickness 3 gets a DirectionWidth variant.
			// Unicolored variants take style.VertexColor as their single color.
			if (unicolored)
			{
				return style.IsSolidLine
						? (style.IsOnePixelLine
								? new XnaLineSegmentsPosition(GeometryLayer, style.VertexColor) as IXnaLineSegments
								: new XnaLineSegmentsPositionDirectionWidth(GeometryLayer, style.VertexColor))
						: (style.IsOnePixelLine
								? new XnaLineSegmentsPositionTexture(GeometryLayer, style.VertexColor) as IXnaLineSegments
								: new XnaLineSegmentsPositionTextureDirectionWidth(GeometryLayer, style.VertexColor));
			}

			return style.IsSolidLine
					? (style.IsOnePixelLine
							? new XnaLineSegmentsPositionColor(GeometryLayer) as IXnaLineSegments
							: new XnaLineSegmentsPositionColorDirectionWidth(GeometryLayer))
					: (style.IsOnePixelLine
							? new XnaLineSegmentsPositionColorTexture(GeometryLayer) as IXnaLineSegments
							: new XnaLineSegmentsPositionColorTextureDirectionWidth(GeometryLayer) as IXnaLineSegments);
		}
	}
}
