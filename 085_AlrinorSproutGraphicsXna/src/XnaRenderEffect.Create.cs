/*
 * Finishes setting up the render effect after the base constructor loads the shader. Seven part
 * objects are built over one shared parameter collection, four more parameters are cached by name,
 * the technique is picked and every dirty flag is set.
 */
namespace Alrinor.Sprout.Graphics.Xna
{
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Graphics.Xna.Properties;
  using SharpDX;
  using SharpDX.Toolkit.Graphics;

  public sealed partial class XnaRenderEffect
  {
    /// <summary>
    /// Loads the compiled shader from the resources and binds each effect part to its
    /// parameters. The default lighting is on, per pixel, with the ambient colour of the scene.
    /// </summary>
    public XnaRenderEffect(GraphicsDevice graphicsDevice)
      : base(graphicsDevice, Resources.XnaRenderEffect)
    {
      this.effectCamera = new XnaEffectCamera(graphicsDevice, this.Parameters);
      this.effectLighting = new XnaEffectLighting(graphicsDevice, this.Parameters);
      // The material part is handed the lighting part, so lighting must be built first; running
      // this line before the previous one would pass it an unset field.
      this.effectMaterial = new XnaEffectMaterial(graphicsDevice, this.Parameters, this.effectLighting);
      this.effectPoints = new XnaEffectPoints(graphicsDevice, this.Parameters);
      this.effectSelection = new XnaEffectSelection(graphicsDevice, this.Parameters);
      this.effectVoxels = new XnaEffectVoxels(graphicsDevice, this.Parameters);
      this.efffectBillboard = new XnaEffectBillboard(graphicsDevice, this.Parameters);

      // Lookups go by name, so these strings must match the shader's parameter names exactly.
      this.textureParam = this.Parameters["Texture"];
      this.textureSamplerParam = this.Parameters["TextureSampler"];
      this.textureScaleParam = this.Parameters["TextureScale"];
      this.viewportParam = this.Parameters["Viewport"];

      // The technique is picked by the string form of actualTechnique, which must equal a
      // technique name in the shader.
      this.CurrentTechnique = this.Techniques[this.actualTechnique.ToString()];
      this.dirtyFlags = EffectDirtyFlags.All;

      this.effectLighting.AmbientLightColor = new Vector3(0.05333332f, 0.09882354f, 0.2627451f);
      this.effectLighting.LightingEnabled = true;
      this.effectLighting.PreferPerPixelLighting = true;
    }
  }
}
