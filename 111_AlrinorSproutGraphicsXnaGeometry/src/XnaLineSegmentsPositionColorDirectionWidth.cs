/*
 * Collects line segments as wide-line vertices carrying position, colour, direction and width, and
 * draws them without indices. Add maps each segment through the layer's draw transformation and
 * can register it with an octree composer. It then appends the segment's vertices to one chunked
 * collection, which the base class reads through the Vertices property. Draw applies the Line
 * technique and issues one draw per vertex buffer. Add and Draw share SyncRoot, and Frozen empties
 * the collection.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  internal sealed class XnaLineSegmentsPositionColorDirectionWidth : XnaMultiBufferedDrawable<VertexPositionColorDirectionWidth>, IXnaLineSegments
  {
    private static readonly VertexInputLayout VertexInputLayout;
    /// <summary>
    /// Chunked vertex store; the one-argument constructor uses 4096 vertices per chunk.
    /// </summary>
    private readonly XnaCollection<VertexPositionColorDirectionWidth> vertices;
    private readonly XnaGeometryLayer geometryLayer;

    public XnaLineSegmentsPositionColorDirectionWidth(XnaGeometryLayer geometryLayer)
      : this(geometryLayer, 4096)
    {
    }

    public XnaLineSegmentsPositionColorDirectionWidth(XnaGeometryLayer geometryLayer, int chunkSizeVertices)
    {
      if(geometryLayer == null)
        throw new ArgumentNullException("geometryLayer");
      this.geometryLayer = geometryLayer;
      this.vertices = new XnaCollection<VertexPositionColorDirectionWidth>(chunkSizeVertices);
    }

    public XnaGeometryLayer GeometryLayer
    {
      get
      {
        return this.geometryLayer;
      }
    }

    /// <summary>
    /// When set, Draw skips this drawable unless the layer enables wireframe for the viewport being
    /// drawn.
    /// </summary>
    public bool IsWireframe { get; set; }

    /// <summary>
    /// Exposes the single vertex collection to the base class as a one-item sequence.
    /// </summary>
    protected override IEnumerable<XnaCollection<VertexPositionColorDirectionWidth>> Vertices
    {
      get
      {
        yield return this.vertices;
      }
    }

    public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style, XnaDrawableOptions options)
    {
      if(lineSegments == null)
        throw new ArgumentNullException("lineSegments");
      if(style == null)
        throw new ArgumentNullException("style");
      if(options == null)
        throw new ArgumentNullException("options");
      lock(this.SyncRoot)
      {
        // When this is null, segments are only turned into vertices and not added to an octree.
        OctreeComposer<StyledShape> octreeComposer = options.OctreeComposer.Value;
        Vector3 start = new Vector3();
        Vector3 end = new Vector3();
        XnaDrawTransformation drawTransformation = this.GeometryLayer.DrawTransformation;
        // The style's integer thickness becomes the float width at both ends of every segment.
        int lineThickness = style.LineThickness;
        // This path resolves colours per segment; the other path uses the style colour for every
        // vertex.
        if(options.CheckForColoredItems)
        {
          Color vertexColor1;
          Color vertexColor2 = vertexColor1 = style.VertexColor;
          foreach(LineSegment lineSegment in lineSegments)
          {
            if(octreeComposer != null)
              octreeComposer.Add(lineSegment);
            lineSegment.ToVector3(drawTransformation, ref start, ref end);
            // A coloured segment takes priority over coloured end points. With at most one colour
            // both ends get GetColor(); otherwise colours 0 and 1 go to start and end.
            IColored colored = lineSegment as IColored;
            if(colored != null)
            {
              if(colored.ColorCount <= 1)
                vertexColor2 = vertexColor1 = colored.GetColor().ToColor();
              else
              {
                vertexColor1 = colored.GetColor(0).ToColor();
                vertexColor2 = colored.GetColor(1).ToColor();
              }
            }
            else
            {
              // Each end point may set only its own end's colour, and an end point that is not
              // IColored keeps the current colour.
              colored = lineSegment.Start as IColored;
              if(colored != null)
                vertexColor1 = colored.GetColor().ToColor();
              colored = lineSegment.End as IColored;
              if(colored != null)
                vertexColor2 = colored.GetColor().ToColor();
            }
            // Emits the vertices for one segment, with separate start and end colours.
            VertexPositionColorDirectionWidth.Append(start, vertexColor1, (float) lineThickness, end, vertexColor2, (float) lineThickness, (ICollection<VertexPositionColorDirectionWidth>) this.vertices);
            // This puts both colours back to the style colour so the next segment does not inherit
            // them. It runs when the segment or either of its end points is IColored.
            if(colored != null || lineSegment.Start is IColored)
              vertexColor1 = vertexColor2 = style.VertexColor;
          }
        }
        else
        {
          Color vertexColor = style.VertexColor;
          foreach(LineSegment lineSegment in lineSegments)
          {
            if(octreeComposer != null)
              octreeComposer.Add(lineSegment);
            lineSegment.ToVector3(drawTransformation, ref start, ref end);
            VertexPositionColorDirectionWidth.Append(start, end, vertexColor, (float) lineThickness, (ICollection<VertexPositionColorDirectionWidth>) this.vertices);
          }
        }
        // IsDirty follows whether the collection holds any vertices after this call.
        this.IsDirty = this.vertices.Count > 0;
      }
    }

    public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
    {
      if(renderViewport == null)
        throw new ArgumentNullException("renderViewport");
      if(graphicsDevice == null)
        throw new ArgumentNullException("graphicsDevice");
      lock(this.SyncRoot)
      {
        // Nothing is drawn when empty, or when this is wireframe geometry and the layer has
        // wireframe off for this viewport.
        if(this.Empty || (this.IsWireframe && !this.GeometryLayer.IsWireframeEnabled(renderViewport)))
          return;
        IXnaRenderEffect effect = renderViewport.Effect;
        effect.VertexColorEnabled = true;
        effect.TextureEnabled = false;
        // Texturing is off, so only vertex colours feed the Line technique.
        effect.Apply(RenderEffectTechnique.Line);
        graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
        graphicsDevice.SetVertexInputLayout(XnaLineSegmentsPositionColorDirectionWidth.VertexInputLayout);
        foreach(Buffer<VertexPositionColorDirectionWidth> vertexBuffer in this.VertexBuffers)
        {
          graphicsDevice.SetVertexBuffer(vertexBuffer);
          // Each buffer draws its ElementCount vertices without indices, using the primitive type
          // defined by the vertex type.
          renderViewport.Draw(VertexPositionColorDirectionWidth.PrimitiveType, vertexBuffer.ElementCount, 0);
        }
      }
    }

    protected override void Frozen()
    {
      // Draw reads only VertexBuffers, never this collection, so clearing it does not change what
      // is drawn.
      this.vertices.Clear();
    }

    static XnaLineSegmentsPositionColorDirectionWidth()
    {
      XnaLineSegmentsPositionColorDirectionWidth.VertexInputLayout = VertexInputLayout.New<VertexPositionColorDirectionWidth>(0);
    }
  }
}
