/*
 * Groups triangle-bearing shapes into one child drawable per XnaShapeStyle, forwards each Add to
 * that style's child, and passes Commit and Freeze on to every child. CreateDrawable chooses the
 * child's vertex layout and rasterizer state from the normals and unicolored flags and from the
 * style's colors.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	internal sealed partial class XnaFaces : XnaDrawableDictionary<XnaShapeStyle, IXnaFaces>, IXnaFaces, IXnaLazyBufferedDrawables
	{
		internal const float ShadingColorIntensity = 0.85f;
		private readonly bool normals;
		private readonly bool unicolored;
		private readonly XnaGeometryLayer geometryLayer;

		/// <summary>
		/// An empty collection reports not dirty.
		/// </summary>
		public bool IsDirty => this.Any(kv => kv.Value.IsDirty);

		internal XnaGeometryLayer GeometryLayer
		{
			get
			{
				return geometryLayer;
			}
		}

		public void Add(IContainsTriangles containsTriangles, XnaShapeStyle style, XnaDrawableOptions options)
		{
			this.AddAndBindOrGet(style, CreateDrawable).Add(containsTriangles, style, options);
		}

		public void Commit()
		{
			this.ParallelForEach(kv => kv.Value.Commit());
		}

		public void Freeze()
		{
			this.ParallelForEach(kv => kv.Value.Freeze());
		}

		private IXnaFaces CreateDrawable(XnaShapeStyle style)
		{
			if (style == null)
			{
				throw new ArgumentNullException(nameof(style));
			}

			// Normals take precedence over the unicolored rules; the colored variant enables
			// wireframe unless VertexColor is transparent.
			if (normals)
			{
				return unicolored
					? new XnaFacesPositionNormal(GeometryLayer) as IXnaFaces
					: new XnaFacesPositionNormalColor(GeometryLayer) { IsWireframeEnabled = !style.VertexColor.IsTransparent() };
			}

			// A transparent FaceColor means wireframe drawn in VertexColor, otherwise solid in
			// FaceColor; a default style (white vertices, transparent faces) therefore gives a
			// white wireframe.
			if (unicolored)
			{
				return style.FaceColor.IsTransparent()
					? new XnaFacesPosition(GeometryLayer, style.VertexColor, XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame) as IXnaFaces
					: new XnaFacesPosition(GeometryLayer, style.FaceColor, XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid) as IXnaFaces;
			}

			return new XnaFacesPositionColor(
				GeometryLayer,
				style.FaceColor.IsTransparent() ? XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame : XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid) as IXnaFaces;
		}
	}
}
