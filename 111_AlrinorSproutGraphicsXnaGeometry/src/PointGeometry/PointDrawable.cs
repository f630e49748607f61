/*
 * Turns sequences of points into line segments for a line-list vertex buffer. Each point is
 * positioned either as given (world coordinates) or shifted by the draw location, and it takes its
 * colors and border thickness from the style. Draw points the layer's shared Effect at the
 * viewport frustum and the line technique, then draws one line per stored vertex pair. After the
 * base freeze, a flat assist view has every vertex's Z set to zero.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace PointGeometry
{
	internal sealed class PointDrawable : BufferedDrawableBase<VertexPosition>, ILabelDrawable, IXnaBufferedDrawable
	{
		#region Ctor

		public PointDrawable(XnaGeometryLayer layer, Microsoft.Xna.Framework.Color color)
		{
			// The layer is stored first because GetPointLayer reads it to reach the Effect that
			// the color is set on.
			SetPointLayer(layer);
			m_Color = color;
			GetPointLayer().Effect.ShapeColor = m_Color.ToVector4();
		}

		#endregion

		#region Public Methods

		public XnaGeometryLayer GetPointLayer()
		{
			return m_Layer;
		}

		#endregion

		#region Private Methods

		private void SetPointLayer(XnaGeometryLayer layer)
		{
			m_Layer = layer;
		}

		#endregion

		#region Protected Properties

		protected override ChunkedCollection<VertexPosition> Vertices
		{
			get
			{
				return base.Vertices;
			}
		}

		#endregion

		#region Public Methods

		public void Add(IEnumerable<IPoint3> points, bool isPolygon, XnaShapeStyle style, IDrawOptions location)
		{
			lock (SyncRoot)
			{
				bool isWorld = GetPointLayer().IsWorldCoordinate;

				VertexPosition preVertex = new VertexPosition();
				VertexPosition fistVertex = new VertexPosition();
				VertexPosition lastVertex = new VertexPosition();

				// The count marks the first point, which has no earlier point to join and is only
				// remembered.
				int pointCount = 0;

				foreach (IPoint3 point in points)
				{
					pointCount += 1;

					VertexPosition item = new VertexPosition();

					if (isWorld)
					{
						item.Position.X = (float)point.X;
						item.Position.Y = (float)point.Y;
						item.Position.Z = (float)point.Z;
					}
					else
					{
						item.Position.X = (float)(point.X + location.X);
						item.Position.Y = (float)(point.Y + location.Y);
						item.Position.Z = (float)(point.Z + location.Z);
					}

					item.BackFaceColor = style.BackFaceColor.ToVector4();
					item.BorderColor = style.BorderColor.ToVector4();
					item.BorderThickness = (float)style.BorderThickness;
					item.FrontFaceColor = style.FrontFaceColor.ToVector4();

					if (pointCount == 1)
					{
						fistVertex = item;
						preVertex = item;
					}
					else
					{
						lastVertex = item;

						// Each segment stores both of its endpoints, so an interior point is
						// stored twice. For example, P1, P2, P3 become P1, P2, P2, P3, which is
						// two lines.
						Vertices.Add(preVertex);
						Vertices.Add(item);

						preVertex = item;
					}
				}

				if (isPolygon)
				{
					// Closing needs at least three points. With two, the closing segment would
					// repeat the only one. Using P1, P2, P3 adds P3, P1, giving six vertices and
					// three lines. With zero or one point nothing is stored at all.
					if (pointCount > 2)
					{
						Vertices.Add(lastVertex);
						Vertices.Add(fistVertex);
					}
				}
			}
		}

		#endregion

		#region IXnaDrawable_Members

		public override void Draw(IXnaRenderViewport viewport, GraphicsDevice graphicsDevice)
		{
			if (Vertices.Count > 0)
			{
				GetPointLayer().Effect.FrustumToViewport = viewport.Frustum;
				GetPointLayer().Effect.EffectTechnique = XnaRenderEffectTechnique.XnaLines;
				GetPointLayer().Effect.World = null;

				foreach (EffectPass pass in GetPointLayer().Effect.CurrentTechnique.Passes)
				{
					pass.Apply();
					// Shifting right by one halves the count, so six vertices draw three lines.
					graphicsDevice.DrawPrimitives(PrimitiveType.LineList, 0, Vertices.Count >> 1);
				}
			}
		}

		#endregion

		protected override void Frozen()
		{
			base.Frozen();

			// Each vertex is read, given Z = 0 and written back through the indexer.
			if (GetPointLayer().IsFlatAssistView)
			{
				int length = Vertices.Count;

				for (int i = 0; i < length; i++)
				{
					VertexPosition vertex = Vertices[i];
					vertex.Position.Z = 0;
					Vertices[i] = vertex;
				}
			}
		}

		#region Private Fields

		private XnaGeometryLayer m_Layer = null;
		private Microsoft.Xna.Framework.Color m_Color = Microsoft.Xna.Framework.Color.White;

		#endregion
	}
}
