/*
 * Defines a line-segment buffer bound to one geometry layer, which is given to the constructor and
 * read back through GetLayer. It builds on the buffered-drawable base with colored-position
 * vertices. It also supplies the add and draw members that the geometry buffer and drawable
 * interfaces require.
 */
namespace LineSegmentGeometry
{
  using System.Collections.Generic;

  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Graphics.Xna.Geometry;
  using Alrinor.Sprout.Utility.Collections;

  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;

  internal sealed class GeometryLineBuffer :
    BufferedDrawableBase<VertexPositionColor>, IGeometryBuffer, IXnaBufferedDrawable, IXnaDrawable
  {
    #region Layer
    /// <summary>
    /// This field is written only through the private setter, so within this class it keeps the
    /// layer given at construction.
    /// </summary>
    private XnaGeometryLayer layer;

    public GeometryLineBuffer(XnaGeometryLayer layer)
    {
      this.SetLayer(layer);
    }

    public XnaGeometryLayer GetLayer()
    {
      return this.layer;
    }

    /// <summary>
    /// This setter is private, so callers outside the class cannot swap the layer after
    /// construction.
    /// </summary>
    private void SetLayer(XnaGeometryLayer value)
    {
      this.layer = value;
    }
    #endregion

    #region Vertices
    protected override ChunkedCollection<VertexPositionColor> Vertices
    {
      get
      {
        return null;
      }
    }
    #endregion

    #region Frozen
    protected override void Frozen()
      {
      }
    #endregion

    #region Public

    #region Add

    /// <summary>
    /// Adds the line segments implementation.
    /// </summary>
    /// <param name="lineSegments">The line segments.</param>
    /// <param name="style">The style implementation.</param>
    /// <param name="options">The draw options.</param>
    public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style, IDrawOptions options)
    {
    }
    #endregion

    #region Draw
    public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
    {
    }
    #endregion

    #endregion
  }
}
