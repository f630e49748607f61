/*
 * Contract for a shader effect whose settings are grouped into sub-interfaces for billboard,
 * camera, lighting, material, points, selection and voxels, with texture, sampler and
 * vertex-colour switches kept directly on the effect.
 */
namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX.Toolkit.Graphics;

  public interface IXnaRenderEffect
  {
    IXnaEffectBillboard Billboard
    {
      get;
    }

    IXnaEffectCamera Camera
    {
      get;
    }

    GraphicsDevice GraphicsDevice
    {
      get;
    }

    IXnaEffectLighting Lighting
    {
      get;
    }

    IXnaEffectMaterial Material
    {
      get;
    }

    IXnaEffectPoints Points
    {
      get;
    }

    IXnaEffectSelection Selection
    {
      get;
    }

    RenderEffectTechnique Technique
    {
      get;
      set;
    }

    Texture2DBase Texture
    {
      get;
      set;
    }

    bool TextureEnabled
    {
      get;
      set;
    }

    SamplerState TextureSampler
    {
      get;
      set;
    }

    float TextureScale
    {
      get;
      set;
    }

    bool VertexColorEnabled
    {
      get;
      set;
    }

    IXnaEffectVoxels Voxels
    {
      get;
    }

    /// <summary>
    /// Overload that takes the technique as an argument instead of reading the Technique property.
    /// </summary>
    void Apply(RenderEffectTechnique technique);

    /// <summary>
    /// Applies the effect with its current <see cref="Technique"/>.
    /// </summary>
    void Apply();

    /// <summary>
    /// Takes effect input from a camera; the overload below takes a selection mode and point-cloud
    /// highlighting instead.
    /// </summary>
    void Update(ICamera camera);

    void Update(SelectionKind selectionKind, PointCloudHighlighting pointCloudHighlighting);
  }
}
