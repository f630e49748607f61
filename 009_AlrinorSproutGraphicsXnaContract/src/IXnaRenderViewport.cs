/*
 * Contract for a viewport that shows a Model drawable through a render target and effect, seen by
 * a camera, and raises begin and end events around rendering.
 */
namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using System;
  using System.Collections.Generic;
  using SharpDX.Toolkit.Graphics;

  public interface IXnaRenderViewport
  {
    event EventHandler<RenderEventArgs> RenderBegin;

    event EventHandler<RenderEventArgs> RenderEnd;

    ICamera Camera
    {
      get;
      set;
    }

    IXnaRenderEffect Effect
    {
      get;
    }

    bool IsInitialized
    {
      get;
    }

    IXnaDrawable Model
    {
      get;
      set;
    }

    ICamera RenderCamera
    {
      get;
    }

    IDictionary<string, object> RenderProperties
    {
      get;
    }

    IXnaRenderTarget RenderTarget
    {
      get;
      set;
    }

    ViewPortKind ViewPortKind
    {
      get;
    }

    void Draw(PrimitiveType primitiveType, int vertexCount, int startVertex = 0);

    /// <summary>
    /// Reads indexCount indices starting at startIndexLocation and adds baseVertexLocation to each
    /// before fetching vertices; both offsets default to zero.
    /// </summary>
    void DrawIndexed(PrimitiveType primitiveType, int indexCount, int startIndexLocation = 0, int baseVertexLocation = 0);
  }
}
