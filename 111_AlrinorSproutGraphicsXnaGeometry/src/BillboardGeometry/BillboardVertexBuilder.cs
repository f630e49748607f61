/*
 * Declares an empty sealed billboard type that fixes its billboard base to colored-position
 * vertices.
 */
namespace BillboardGeometry
{
  using BillboardDrawing;

  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;

  using Alrinor.Sprout.Graphics.Xna.Contracts;

  internal sealed class BillboardVertexBuilder : BillboardBase<VertexPositionColor>
  {
  }
}
