namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	using System;
	using System.Linq;
	using Alrinor.Sprout.Geometry;

	using Alrinor.Sprout.Geometry.Shapes;
	using Alrinor.Sprout.Graphics.Xna.Geometry.Font;


	using Alrinor.Sprout.Math;
	using SharpDX;
	using SharpDX.Toolkit.Graphics;
	using Label = Alrinor.Sprout.Geometry.Shapes.Label;

	internal abstract class XnaIndexedLabelsBase<TVertex> : XnaMultiBufferedIndexedDrawable<TVertex>,
		IXnaLabels
		where TVertex : unmanaged
	{
		private static readonly VertexInputLayout VertexInputLayout;
		private readonly XnaGeometryLayer geometryLayer;
		private readonly Contracts.BillboardKind billboardKind;
		private readonly PrimitiveType primitiveType;
		private Vector3 up;

		internal XnaIndexedLabelsBase(
			XnaGeometryLayer geometryLayer,
			PrimitiveType primitiveType,
			Contracts.BillboardKind billboardKind)
		{
			this.up = Vector3.Up;
			if (geometryLayer == null) {
				throw new ArgumentNullException("geometryLayer");
			}
			this.primitiveType = primitiveType;
			this.billboardKind = billboardKind;
			this.geometryLayer = geometryLayer;
		}

		internal XnaGeometryLayer GeometryLayer
		{
			get
			{
				return this.geometryLayer;
			}
		}

		protected abstract TVertex CreateVertex(
			float size,
			float widthFactor,
			ref VertexPositionNormalTexture vertex, 
			ref Vector3 align, 
			ref Color color, 
			ref Vector3 labelPosition, 
			ref Vector3 sideVector, 
			ref Vector3 upVector, 
			bool rotateLabel,
			bool backward,
			bool upsizeDown,
			out Point3 point);

		public void Add(Label label, XnaShapeStyle style, XnaDrawableOptions options)
		{
			// Perform parameter validation.
			if (label == null) {
				throw new ArgumentNullException("label");
			}
			if (style == null) {
				throw new ArgumentNullException("style");
			}
			if (options == null) {
				throw new ArgumentNullException("options");
			}
			if (String.IsNullOrEmpty(label.Text)) {
				// Nothing to do.
				return;
			}
			lock (this.SyncRoot) {
				Font.Text text = XnaFontsManager.Instance.Render(label);
				// The number of vertices of a triangle mesh must not exceed the
				// maximum value of a 16 bit integer due to the fact that we
				// make use of 16 bit indices for triangle lists. The number of
				// vertices of a triangle list is always an even number. Hence,
				// the range covers between 0 and 32766 vertices rather than
				// the full range from 0 - 32767 vertices.
				if (text.Vertices.Length > 32767) {
					// The requested label is too complex in terms of the number
					// of glyphs of the input string. We omit that label in order
					// to stay below the limit as required by 16 bit indexed
					// vertex rendering.
					return;
				}
				VertexPositionNormalTexture[] vertices = text.Vertices;
				// With the default orientation both axes stay equal to the up vector; rotateLabel
				// is then false, and the vertex factory decides how to use them.
				Vector3 sideVector = up;
				Vector3 upVector = up;
				Boolean rotateLabel = false;
				// Only a plane normal other than +Z or a rotation that is not almost zero needs
				// its own basis. Exact equality is used for the normal, so a normal that is nearly
				// +Z still takes this branch.
				if (!((label.Normal == Vector3D.UnitZ) && MathPrecision.AlmostZero(label.Rotation))) {
					Vector3 labelNormal = new Vector3(
						(Single)label.Normal.X, 
						(Single)label.Normal.Y,
						(Single)label.Normal.Z);
					// The side axis lies in the label plane, perpendicular to both the up vector
					// and the normal.
					Vector3.Cross(ref up, ref labelNormal, out sideVector);
					if (sideVector.LengthSquared() < SharpDX.MathUtil.ZeroTolerance) {
						// The normal is parallel to up, so another reference axis gives the side axis.
						Vector3 alternate = Vector3.UnitZ;
						Vector3.Cross(ref alternate, ref labelNormal, out sideVector);
					}
					Single sin = (Single)Math.Sin(label.Rotation);
					Single cos = (Single)Math.Cos(label.Rotation);
					// Rotates the side axis about Z by label.Rotation in radians. For a rotation
					// of pi/2, (1, 0, 0) becomes (0, 1, 0).
					sideVector = new Vector3(sideVector.X * cos - sideVector.Y * sin, sideVector.X * sin + sideVector.Y * cos, sideVector.Z);
					// Normal cross side gives the in-plane up axis, so side, up and normal form a
					// right-handed frame. This runs before normalization; both axes are normalized
					// afterwards.
					Vector3.Cross(ref labelNormal, ref sideVector, out upVector);
					sideVector.Normalize();
					upVector.Normalize(); 
					rotateLabel = true;
				}
				// Offset in glyph units that moves the anchor. A text 10 wide with Center gives X
				// = -5, so the label's middle sits on its position.
				Vector3 align = new Vector3();
				switch (label.HorizontalAlign) {
					case Alrinor.Sprout.Geometry.Contracts.HorizontalAlign.Center:
						align.X -= text.Width / 2.0F;
						break;
					case Alrinor.Sprout.Geometry.Contracts.HorizontalAlign.Right:
						align.X -= text.Width;
						break;
					case Alrinor.Sprout.Geometry.Contracts.HorizontalAlign.Left:
						// Nothing to do.
						break;
					case Alrinor.Sprout.Geometry.Contracts.HorizontalAlign.Aligned:
						// Nothing to do.
						break;
					case Alrinor.Sprout.Geometry.Contracts.HorizontalAlign.Fit:
						// Nothing to do.
						break;
				}
				switch (label.VerticalAlign) {
					case Alrinor.Sprout.Geometry.Contracts.VerticalAlign.Top:
						align.Y -= text.Height;
						break;
					case Alrinor.Sprout.Geometry.Contracts.VerticalAlign.Middle:
						align.Y -= text.Height / 2.0F;
						break;
					case Alrinor.Sprout.Geometry.Contracts.VerticalAlign.Bottom:
						// Nothing to do.
						break;
					case Alrinor.Sprout.Geometry.Contracts.VerticalAlign.Base:
						// Nothing to do.
						break;
				}
				Contracts.XnaDrawTransformation transform = this.GeometryLayer.DrawTransformation;
				Point3 point = new Point3(label.Position);
				Vector3 labelPosition = new Vector3();
				// The label position is moved into draw space once, and every vertex offset is
				// applied around that point.
				point.ToVector3(transform, ref labelPosition);
				Boolean upsideDown = label.UpsideDown;
				Boolean backward = label.Backward;
				Color color = style.VertexColor;
				Single size = label.Size;
				Single widthFactor = label.WidthFactor;
				// The spatial index gets its own geometric copy of each vertex, matched one to one
				// with the drawable vertices so the same index array serves both.
				TVertex[] drawableVertices = new TVertex[vertices.Length];
				Point3[] geometricVertices = new Point3[vertices.Length];
				for (Int32 index = 0; index < vertices.Length; index++) {
					drawableVertices[index] = this.CreateVertex(
						size,
						widthFactor,
						ref vertices[index],
						ref align,
						ref color,
						ref labelPosition,
						ref sideVector,
						ref upVector,
						rotateLabel,
						backward,
						upsideDown,
						out geometricVertices[index]);
					// Turns the vertex back out of draw space so the spatial index holds label
					// geometry in the model's own coordinates.
					transform.Reverse(geometricVertices[index]);
				}
				this.AddVertices(
					drawableVertices,
					text.Indices.Select(i => (Int32)i).ToArray());
				OctreeComposer<StyledShape> octreeComposer = options.OctreeComposer.Value;
				if (octreeComposer != null) {
					if (this.primitiveType == PrimitiveType.LineList) {
						// The index count is taken to be a multiple of two for lines and of three
						// for triangles; any other count reads past the end of the array.
						for (Int32 i = 0; i < text.Indices.Length; /* Nothing to do. */) {
							octreeComposer.Add(new LineSegment(geometricVertices[text.Indices[i++]], geometricVertices[text.Indices[i++]]));
						}
					} else if (this.primitiveType == PrimitiveType.TriangleList) {
						for (Int32 i = 0; i < text.Indices.Length; /* Nothing to do. */) {
							octreeComposer.Add(new Triangle(geometricVertices[text.Indices[i++]], geometricVertices[text.Indices[i++]], geometricVertices[text.Indices[i++]]));
						}
					} else {
						// Nothing to do.
					}
				}
			}
		}

		public override void Draw(
			Contracts.IXnaRenderViewport renderViewport,
			GraphicsDevice graphicsDevice)
		{
			if (renderViewport == null) {
				throw new ArgumentNullException("renderViewport");
			}
			if (graphicsDevice == null) {
				throw new ArgumentNullException("graphicsDevice");
			}
			lock (this.SyncRoot) {
				if (!this.Empty) {
					Contracts.IXnaRenderEffect renderEffect = renderViewport.Effect;
					if (this.billboardKind == Contracts.BillboardKind.None) {
						renderEffect.VertexColorEnabled = true;
						renderEffect.TextureEnabled = false;
						renderEffect.Apply(Contracts.RenderEffectTechnique.Mesh);
					} else {
						// Billboarded vertices all carry the label position, so the effect needs
						// the camera target and a billboard axis to spread the glyph offsets
						// across the screen.
						renderEffect.Camera.LookAt = renderViewport.RenderCamera.LookAt.AsVector3();
						renderEffect.Billboard.BillboardKind = this.billboardKind;
						renderEffect.Billboard.BillboardVector = this.billboardKind == Contracts.BillboardKind.In2DPlane
							? XnaHelper.CalculateBillboardAxis(renderViewport.RenderCamera)
							: renderViewport.RenderCamera.UpDirection.AsVector3();
						renderEffect.Apply(Contracts.RenderEffectTechnique.Billboard);
					}
					// Mirrored or flipped labels reverse the triangle winding, so culling is
					// turned off to keep them visible.
					graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
					// Each vertex buffer is drawn together with the index buffer at the same
					// position in the list, so both lists must stay the same length and order.
					for (Int32 index = 0; index < this.VertexBuffers.Count; index++) {
						Buffer<TVertex> vertexBuffer = this.VertexBuffers[index];
						// Set the formerly created vertex buffer as the current one.
						graphicsDevice.SetVertexBuffer(vertexBuffer, 0);
						Buffer<Int32> indexBuffer = this.IndexBuffers[index];
						// Set the corresponding index buffer as the current one.
						graphicsDevice.SetIndexBuffer(indexBuffer, true, 0);
						// Set the layout of the formerly created custom vertices.
						graphicsDevice.SetVertexInputLayout(XnaIndexedLabelsBase<TVertex>.VertexInputLayout);
						// Render the indexed vertices as primitives of the configured type.
						renderViewport.DrawIndexed(
							this.primitiveType,
							indexBuffer.ElementCount,
							0,
							0);
					}
				}
			}
		}

		/// <remarks>
		/// All buffered indexed label geometries of a particular type share the same vertex input layout - this is perfect for static field.
		/// </remarks>
		static XnaIndexedLabelsBase()
		{
			// Built once per vertex type and shared by every instance of this closed generic type.
			VertexInputLayout = VertexInputLayout.New<TVertex>(0);
		}
	}

	internal sealed class XnaIndexedLabelsBillboarded : XnaIndexedLabelsBase<VertexPositionColorTexture>
	{
		internal XnaIndexedLabelsBillboarded(
			XnaGeometryLayer geometryLayer,
			PrimitiveType primitiveType,
			Contracts.BillboardKind billboardKind)
			: base(geometryLayer, primitiveType, billboardKind)
		{
			// A billboard kind of None would make Draw use the vertex-color path, which does not
			// expand these vertices around the label position.
			if (billboardKind == Contracts.BillboardKind.None) {
				throw new ArgumentException("Expected a valid billboard kind.");
			}
		}

		protected override VertexPositionColorTexture CreateVertex(
			Single size,
			Single widthFactor,
			ref VertexPositionNormalTexture vertex, 
			ref Vector3 align, 
			ref Color color, 
			ref Vector3 labelPosition, 
			ref Vector3 sideVector, 
			ref Vector3 upVector, 
			Boolean rotateLabel,
			Boolean backward,
			Boolean upsizeDown,
			out Point3 point)
		{
			// Upside-down flips Y and backward flips X, after the width factor is applied, so
			// mirroring acts on the stretched glyph.
			Vector3 shift = vertex.Position;
			if (upsizeDown) {
				shift.Y *= -1.0F;
			}
			shift.X *= widthFactor;
			if (backward) {
				shift.X *= -1.0F;
			}
			// Every vertex of the label is indexed at the anchor point, because the real screen
			// position only comes out of the billboard effect.
			point = new Point3(labelPosition.X, labelPosition.Y, labelPosition.Z);
			return new VertexPositionColorTexture(
				labelPosition,
				color,
				new Vector2(shift.X * size, shift.Y * size));
		}
	}
}
