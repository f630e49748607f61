/*
 * Stores triangles as a triangle-list vertex buffer. Each triangle's corners A, B and C become
 * three separate vertices, positioned as given in world coordinates or shifted by the draw
 * location. Every vertex carries the style's colors and border thickness and a zero Reserve. Draw
 * sets the layer's Effect to the viewport frustum and the triangle technique, then applies each
 * pass with the stored rasterizer state before drawing. After the base freeze, a flat assist view
 * has all Z values set to zero.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Utility.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace TriangleGeometry
{
	internal sealed class TriangleDrawable : BufferedDrawableBase<VertexPosition>, IShapeBuffer, IXnaBufferedDrawable
	{
		#region Constructors

		/// <summary>
		/// The rasterizer state is kept here and is only applied inside Draw.
		/// </summary>
		public TriangleDrawable(XnaGeometryLayer layer, Color color, RasterizerState state)
		{
			SetTriangleLayer(layer);
			m_Color = color;
			m_State = state;
		}

		#endregion

		#region Public Methods

		public XnaGeometryLayer GetTriangleLayer()
		{
			return m_Layer;
		}

		#endregion

		#region Private Methods

		private void SetTriangleLayer(XnaGeometryLayer layer)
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

		public void Add(IEnumerable<Triangle> triangles, XnaShapeStyle style, IDrawOptions location)
		{
			// The coordinate mode is read once per call, so every triangle in one batch uses the
			// same mode.
			bool isWorld = GetTriangleLayer().IsWorldCoordinate;

			lock (SyncRoot)
			{
				foreach (Triangle item in triangles)
				{
					VertexPosition v1 = new VertexPosition();
					VertexPosition v2 = new VertexPosition();
					VertexPosition v3 = new VertexPosition();

					// In world mode the location is ignored. Otherwise each corner is offset by
					// it: A = (1, 2, 3) with location (10, 0, 0) becomes (11, 2, 3).
					if (isWorld)
					{
						v1.Position.X = (float)item.Position.A.X;
						v1.Position.Y = (float)item.Position.A.Y;
						v1.Position.Z = (float)item.Position.A.Z;

						v2.Position.X = (float)item.Position.B.X;
						v2.Position.Y = (float)item.Position.B.Y;
						v2.Position.Z = (float)item.Position.B.Z;

						v3.Position.X = (float)item.Position.C.X;
						v3.Position.Y = (float)item.Position.C.Y;
						v3.Position.Z = (float)item.Position.C.Z;
					}
					else
					{
						v1.Position.X = (float)(item.Position.A.X + location.X);
						v1.Position.Y = (float)(item.Position.A.Y + location.Y);
						v1.Position.Z = (float)(item.Position.A.Z + location.Z);
										
						v2.Position.X = (float)(item.Position.B.X + location.X);
						v2.Position.Y = (float)(item.Position.B.Y + location.Y);
						v2.Position.Z = (float)(item.Position.B.Z + location.Z);

						v3.Position.X = (float)(item.Position.C.X + location.X);
						v3.Position.Y = (float)(item.Position.C.Y + location.Y);
						v3.Position.Z = (float)(item.Position.C.Z + location.Z);
					}

					// All three corners get the same style values, and vertices are never shared
					// between triangles, so each triangle keeps its own colors.
					v1.BackFaceColor = style.BackFaceColor.ToVector4();
					v1.BorderColor = style.BorderColor.ToVector4();
					v1.BorderThickness = (float)style.BorderThickness;
					v1.FrontFaceColor = style.FrontFaceColor.ToVector4();
					v1.Reserve = 0;

					v2.BackFaceColor = style.BackFaceColor.ToVector4();
					v2.BorderColor = style.BorderColor.ToVector4();
					v2.BorderThickness = (float)style.BorderThickness;
					v2.FrontFaceColor = style.FrontFaceColor.ToVector4();
					v2.Reserve = 0;

					v3.BackFaceColor = style.BackFaceColor.ToVector4();
					v3.BorderColor = style.BorderColor.ToVector4();
					v3.BorderThickness = (float)style.BorderThickness;
					v3.FrontFaceColor = style.FrontFaceColor.ToVector4();
					v3.Reserve = 0;

					// The corners are added in the order A, B, C, which keeps the triangle's
					// winding as given.
					Vertices.Add(v1);
					Vertices.Add(v2);
					Vertices.Add(v3);
				}
			}
		}

		public override void Draw(IXnaRenderViewport viewport, GraphicsDevice graphicsDevice)
		{
			if (Vertices.Count > 0)
			{
				GetTriangleLayer().Effect.FrustumToViewport = viewport.Frustum;
				GetTriangleLayer().Effect.EffectTechnique = XnaRenderEffectTechnique.XnaTriangles;
				GetTriangleLayer().Effect.World = null;

				foreach (EffectPass pass in GetTriangleLayer().Effect.CurrentTechnique.Passes)
				{
					pass.Apply();

					// The state is set after each pass.Apply, so it is the one in force for the
					// draw call that follows.
					graphicsDevice.RasterizerState = m_State;

					// Integer division by three gives the triangle count: nine vertices draw three
					// triangles.
					graphicsDevice.DrawPrimitives(PrimitiveType.TriangleList, 0, Vertices.Count / 3);
				}
			}
		}

		protected override void Frozen()
		{
			base.Frozen();

			// Each vertex is read, given Z = 0 and written back through the indexer, so the freeze
			// keeps the positions flattened.
			if (GetTriangleLayer().IsFlatAssistView)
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
		private Color m_Color = Color.White;
		private RasterizerState m_State = null;

		#endregion
	}
}
