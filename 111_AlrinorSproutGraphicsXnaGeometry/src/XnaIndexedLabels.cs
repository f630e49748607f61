/*
 * Builds position-colored label vertices by placing each template vertex around a label anchor,
 * with flipping, stretching and optional rotation into a side/up frame.
 */
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	internal sealed class XnaIndexedLabels : XnaIndexedLabelsBase<VertexPositionColor>
	{
		internal XnaIndexedLabels(XnaGeometryLayer geometryLayer, PrimitiveType primitiveType)
			: base(geometryLayer, primitiveType, Contracts.BillboardKind.None)
		{
		}

		protected override VertexPositionColor CreateVertex(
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
			out Point3 point)
		{
			// Y is flipped for upside-down, X is stretched by widthFactor and mirrored when
			// backward, then align is added before scaling by size.
			var uvposition = vertex.Position;
			if (upsizeDown)
			{
				uvposition.Y *= -1f;
			}

			uvposition.X *= widthFactor;
			if (backward)
			{
				uvposition.X *= -1f;
			}

			Vector3.Add(ref uvposition, ref align, out uvposition);

			Vector3 pos;
			Vector3 d1, d2;
			// For example, uv (2,0.5,0) with size 10, side (1,0,0) and up (0,1,0) at the origin
			// gives (20,5,0); the rotated branch drops uv Z, and the other branch keeps it.
			if (rotateLabel)
			{
				Vector3.Multiply(ref upVector, uvposition.Y * size, out d2);
				Vector3.Multiply(ref sideVector, uvposition.X * size, out d1);
				Vector3.Add(ref d2, ref d1, out d1);
			}
			else
			{
				Vector3.Multiply(ref uvposition, size, out d1);
			}

			Vector3.Add(ref labelPosition, ref d1, out pos);

			// Only position and color reach the vertex; the input normal and texture are dropped.
			point = new Point3(pos.X, pos.Y, pos.Z, DimensionKind.XYZ);
			return new VertexPositionColor(pos, color);
		}
	}
}
