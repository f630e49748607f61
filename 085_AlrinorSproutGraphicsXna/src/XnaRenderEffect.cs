namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using System.IO;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Graphics.Xna.Properties;
  using Alrinor.Sprout.Math;
  using SharpDX;
  using SharpDX.Toolkit.Graphics;

  /// <summary>
  /// This class represents a XNA render effect based on an hlsl shader.
  /// </summary>
  /// <remarks>
  /// This class provides rendering of points as a point cloud, as a billboard and several frame modes.
  /// In order to support these functionalities this effect provides some memebers called "active effect parts" which
  /// are defined by the interface element "IXnaRenderEfect". These active effect parts intern to the classes
  /// "XnaEffectCamera", "XnaEffectBillboard", "XnaEffectLighting", "XnaEffectMaterial",  "XnaEffectPoints",
  /// "XnaEffectSelection" and "XnaEffectVoxels".
  /// Furthermore there are some additional effect parameters added like "TextureEnabled", "VertexColorEnabled" and
  /// "TextureScale". Other effect parameters will be created by instantiating the required classes to create the
  /// active parts.
  /// </remarks>
  public sealed partial class XnaRenderEffect : Effect, IXnaRenderEffect
  {
    #region Fields

    private readonly XnaEffectCamera effectCamera;
    
    private readonly XnaEffectLighting effectLighting;

    private readonly XnaEffectMaterial effectMaterial;

    private readonly XnaEffectPoints effectPoints;

    private readonly XnaEffectSelection effectSelection;

    private readonly XnaEffectVoxels effectVoxels;
    
    private readonly XnaEffectBillboard efffectBillboard;

    private readonly EffectParameter textureParam;

    private readonly EffectParameter textureSamplerParam;
    
    private readonly EffectParameter textureScaleParam;

    private readonly EffectParameter viewportParam;

    private RenderEffectTechnique actualTechnique;

    /// <summary>
    /// Accumulates changes between applies; only SubpassIndex is tested and cleared in this class.
    /// </summary>
    private EffectDirtyFlags dirtyFlags;

    /// <summary>
    /// Cached result of the last subpass selection; null means the plain pass is used.
    /// </summary>
    private EffectPass subpass;

    private bool textureEnabled;

    private bool vertexColorEnabled;

    /// <summary>
    /// Last viewport size sent to the shader, used to skip redundant uploads.
    /// </summary>
    private Vector2 viewportSize; 

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets the render effect's private <see cref="IXnaEffectBillboard"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectBillboard Billboard
    {
      get { return this.efffectBillboard; }
    }
    
    /// <summary>
    /// Gets the render effect's private <see cref="IXnaEffectCamera"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectCamera Camera
    {
      get { return this.effectCamera; }
    }

    /// <summary>
    /// Gets the <see cref="GraphicsDevice"/> associated to this class.
    /// </summary>
    public new GraphicsDevice GraphicsDevice
    {
      get { return base.GraphicsDevice; }
    }

    /// <summary>
    /// Gets the render effect's private <see cref="IXnaEffectLighting"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectLighting Lighting
    {
      get { return this.effectLighting; }
    }

    /// <summary>
    /// Gets the render effect's private <see cref="IXnaEffectMaterial"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectMaterial Material
    {
      get { return this.effectMaterial; }
    }

    /// <summary>
    /// Gets the render effect's private <see cref="IXnaEffectPoints"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectPoints Points
    {
      get { return this.effectPoints; }
    }

    /// <summary>
    /// Gets the render effect's private <see cref="IXnaEffectSelection"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectSelection Selection
    {
      get { return this.effectSelection; }
    }

    /// <summary>
    /// Gets or sets the effect technique used to render your stuff.
    /// </summary>
    public RenderEffectTechnique Technique
    {
      get
      {
        return this.actualTechnique; 
      }
      
      set
      {
        if (value == this.actualTechnique)
        {
          return;
        }

        // Leaving IndexedWorld. While it was active, OnApply skipped the camera part, so its
        // world-view-projection state is invalidated before another technique relies on it.
        if (this.actualTechnique == RenderEffectTechnique.IndexedWorld)
        {
          this.effectCamera.InvalidateWorldViewProj();
        }

        this.actualTechnique = value;

        // Techniques are looked up by the enum member's name, so each RenderEffectTechnique name
        // must match a technique in the shader. An unmatched name throws below.
        this.CurrentTechnique = this.Techniques[this.actualTechnique.ToString()];

        if (this.CurrentTechnique == null)
        {
          throw new InvalidDataException(Resources.XnaRenderEffect_Technique_CurrentTechnique_ShouldNotBeNull);
        }

        // Each technique numbers its subpasses differently, so the subpass index must be
        // recomputed on the next apply.
        this.dirtyFlags |= EffectDirtyFlags.SubpassIndex;
      }
    }

    /// <summary>
    /// Gets or sets the texture used for shading.
    /// </summary>
    /// <remarks>
    /// This parameter will be composed with the <see cref="Texture2DBase"/> object of the <see cref="EffectParameter"/>.
    /// </remarks>
    new public Texture2DBase Texture
    {
      get
      {
        // The texture lives only in the effect parameter, and OnApply reads it from there when
        // choosing the Text subpass.
        return this.textureParam.GetResource<Texture2DBase>();
      }

      set
      {
        this.textureParam.SetResource(value);
        this.dirtyFlags |= EffectDirtyFlags.SubpassIndex;
      }
    }

    /// <summary>
    /// Gets or sets a value value indicating whether texturing is rendered or not.
    /// </summary>
    public bool TextureEnabled
    {
      get
      {
        return this.textureEnabled;
      }

      set
      {
        // Unchanged values return early so the subpass is not needlessly recomputed.
        if (this.textureEnabled == value)
        {
          return;
        }

        this.textureEnabled = value;
        this.dirtyFlags |= EffectDirtyFlags.SubpassIndex;
      }
    }

    /// <summary>
    /// Gets or sets the texture sampler for accessing textures.
    /// </summary>
    /// <remarks>
    /// This parameter will be composed with the <see cref="SamplerState"/> object of this <see cref="EffectParameter"/>.
    /// </remarks>
    public SamplerState TextureSampler
    {
      get
      {
        return this.textureSamplerParam.GetResource<SamplerState>();
      }

      set
      {
        this.textureSamplerParam.SetResource(value);
      }
    }

    /// <summary>
    /// Gets or sets the texture scale, which specifies how many times the texture is repeated
    /// over a pixel.
    /// </summary>
    /// <remarks>
    /// This is cmost often used in combination with texture addressing mode wrap.
    /// </remarks>
    public float TextureScale
    {
      get
      {
        return this.textureScaleParam.GetValue<float>();
      }

      set
      {
        this.textureScaleParam.SetValue(value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the color of the vertex should be used for
    /// shading.
    /// </summary>
    public bool VertexColorEnabled
    {
      get
      {
        return this.vertexColorEnabled;
      }

      set
      {
        // Unchanged values return early so the subpass is not needlessly recomputed.
        if (this.vertexColorEnabled == value)
        {
          return;
        }

        this.vertexColorEnabled = value;
        this.dirtyFlags |= EffectDirtyFlags.SubpassIndex;
      }
    }

    /// <summary>
    ///Gets the render effect's private <see cref="IXnaEffectVoxels"/> member implementing specialized behavior.
    /// </summary>
    public IXnaEffectVoxels Voxels
    {
      get { return this.effectVoxels; }
    }
    #endregion Properties

    #region Public members 

    /// <summary>
    /// Applies the specified technique to the current device. 
    /// </summary>
    /// <param name="technique">
    /// The enum flagging the actual technique used for rendering.
    /// </param>
    /// <remarks>
    /// This also applies all parameters that have been set to this <see cref="XnaRenderEffect"/>.
    /// </remarks>
    public void Apply(RenderEffectTechnique technique)
    {
      this.Technique = technique;
      // Always pass 0; OnApply may then redirect drawing to one of its subpasses.
      this.CurrentTechnique.Passes[0].Apply();
    }

    /// <summary>
    /// Applies the current <see cref="Technique"/> to the current device.
    /// </summary>
    public void Apply()
    {
      this.Apply(this.actualTechnique);
    }

    /// <summary>
    /// Updates the current active view by reading data from the given
    /// <paramref name="camera"/>.
    /// </summary>
    /// <param name="camera">
    /// The actual camera defining the current project view.
    /// </param>
    public void Update(ICamera camera)
    {
      if (camera == null)
      {
        throw new ArgumentNullException(Resources.XnaRenderEffect_Update_Camera_ShouldNotBeNull);
      }
      
      // One local is reused for all three matrices. Matrix is a struct, so each assignment copies
      // its current value.
      Matrix world;
      camera.GetScreenWorldMatrix(out world);
      this.effectCamera.World = world;

      camera.GetViewMatrix(out world);
      this.effectCamera.View = world;

      camera.GetProjectionMatrix(out world);
      this.effectCamera.Projection = world;

      this.effectCamera.LookAt = camera.LookAt.AsVector3();
      this.effectCamera.IsVisible2D = camera.IsVisible2D;
    }
    
    /// <summary>
    /// Updates the current highlighting colok, given by the specified <paramref name="selectionKind"/> and
    /// <paramref name="pointCloudHighlighting"/>.
    /// </summary>
    /// <param name="selectionKind">
    /// The actual selection kind used for highlighting a set of points.
    /// </param>
    /// <param name="pointCloudHighlighting">
    /// A specialized point cloiud highlighting object containing all relevant information of the re-highlighted
    /// point sets.
    /// </param>
    public void Update(SelectionKind selectionKind, PointCloudHighlighting pointCloudHighlighting)
    {
      if (pointCloudHighlighting == null)
      {
        throw new ArgumentNullException(Resources.XnaRenderEffect_Update_PointCloudHighlighting_ShouldNotBeNull);
      }
      
      this.effectSelection.SelectionKind = selectionKind;
      this.effectSelection.SelectionColor = pointCloudHighlighting.Color;

      // Only Area2D and Lasso carry region data. For other kinds the previous transform, bounds
      // and polygon stay in the selection part unchanged.
      if (selectionKind == SelectionKind.Area2D || selectionKind == SelectionKind.Lasso)
      {
        this.effectSelection.SelectionWorldViewProj = pointCloudHighlighting.WorldViewProj;
        this.effectSelection.SelectionMin = pointCloudHighlighting.Min;
        this.effectSelection.SelectionMax = pointCloudHighlighting.Max;
        this.effectSelection.SelectionPolygon = pointCloudHighlighting.Polygon;
      }
    }
    
    /// <summary>
    /// Apply a subshader.
    /// </summary>
    /// <param name="pass">
    ///     The effect pass whose subpasses are selected from.
    /// </param>
    /// <returns>
    /// The actual <see cref="EffectPass"/> object.
    /// </returns> 
    protected override EffectPass OnApply(EffectPass pass)
    {
      var viewport = this.GraphicsDevice.Viewport;

      // Updates the actual view port of the rendered 3D widget.
      if (Math.Abs(viewport.Width - this.viewportSize.X) > float.Epsilon
          || Math.Abs(viewport.Height - this.viewportSize.Y) > float.Epsilon)
      {
        this.viewportSize.X = viewport.Width;
        this.viewportSize.Y = viewport.Height;
        this.viewportParam.SetValue(this.viewportSize);
      }

      // camera
      if (this.actualTechnique != RenderEffectTechnique.IndexedWorld)
      {
        // Each part returns the dirty flags its changes raise, and these are merged so the subpass
        // check below sees them.
        this.dirtyFlags |= this.effectCamera.Apply(pass);
      }

      // lighting and material
      this.dirtyFlags |= this.effectLighting.Apply(pass);
      this.dirtyFlags |= this.effectMaterial.Apply(pass);

      switch (this.actualTechnique)
      {
        // billboards
        case RenderEffectTechnique.Billboard:
          this.dirtyFlags |= this.efffectBillboard.Apply(pass);
          break;

        // selection and depth mask
        case RenderEffectTechnique.Selection:
          this.dirtyFlags |= this.effectSelection.Apply(pass);
          break;

        // points
        case RenderEffectTechnique.Point:
          this.dirtyFlags |= this.effectPoints.Apply(pass);
          break;

        case RenderEffectTechnique.PointSelection:
          this.dirtyFlags |= this.effectPoints.Apply(pass);
          this.dirtyFlags |= this.effectSelection.Apply(pass);
          break;

        // voxels
        case RenderEffectTechnique.Voxel:
          // Voxel parameters are applied only when the voxel member exists. VoxelSelection still
          // applies the selection part either way.
          if (this.effectVoxels != null)
          {
            this.dirtyFlags |= this.effectVoxels.Apply(pass);
          }

          break;

        case RenderEffectTechnique.VoxelSelection:
          if (this.effectVoxels != null)
          {
            this.dirtyFlags |= this.effectVoxels.Apply(pass);
          }

          this.dirtyFlags |= this.effectSelection.Apply(pass);
          break;
      }

      // The subpass is recomputed only when a setter or an effect part raised SubpassIndex.
      // Otherwise the cached subpass from the last computation is reused.
      if ((this.dirtyFlags & EffectDirtyFlags.SubpassIndex) != 0)
      {
        // The index is a sum of feature offsets, so the shader's subpass order must follow the
        // same encoding. For Mesh, vertex color adds 1, texture adds 2, and lighting adds 12, 8 or
        // 4. For example, vertex color with texture and per-pixel lighting gives 1 + 2 + 12 = 15.
        // Techniques without a case here use subpass 0.
        var numSubpasses = 0;
        switch (this.actualTechnique)
        {
          case RenderEffectTechnique.Mesh:
            if (this.vertexColorEnabled)
            {
              numSubpasses++;
            }

            if (this.textureEnabled)
            {
              numSubpasses += 2;
            }

            if (this.effectLighting.LightingEnabled)
            {
              // prefer per pixel lighting with high number of points
              if (this.effectLighting.PreferPerPixelLighting)
              {
                numSubpasses += 12;
              }
              else if (this.effectLighting.OneLight)
              {
                numSubpasses += 8;
              }
              else
              {
                numSubpasses += 4;
              }
            }

            break;

          case RenderEffectTechnique.Line:
            if (this.vertexColorEnabled)
            {
              numSubpasses++;
            }

            if (this.textureEnabled)
            {
              numSubpasses += 2;
            }

            break;

          case RenderEffectTechnique.Billboard:
            switch (this.efffectBillboard.BillboardKind)
            {
              case BillboardKind.Spherical:
                // Spherical is 0 and cylindrical is 1; texture adds 2, so a textured cylindrical
                // billboard uses subpass 3. Any other kind throws.
                numSubpasses = 0;
                break;
              case BillboardKind.Cylindrical:
              case BillboardKind.In2DPlane:
                numSubpasses = 1;
                break;
              default:
                throw new InvalidOperationException(Resources.XnaRenderEffect_OnApply_BillboardKind_NotSupported);
            }

            if (this.textureEnabled)
            {
              numSubpasses += 2;
            }

            break;

          case RenderEffectTechnique.Text:
            // A texture with a one-byte-per-pixel format selects subpass 1. No texture or any
            // wider format selects subpass 0.
            numSubpasses = this.Texture != null && this.Texture.Format.SizeInBytes == 1 ? 1 : 0;
            break;

          case RenderEffectTechnique.Point:
          case RenderEffectTechnique.PointSelection:
            // Only point sizes above 1 use subpass 1.
            numSubpasses = this.effectPoints.PointSize > 1f ? 1 : 0;
            break;
        }

        // The flag is cleared before the subpass is picked. If the index is not below the pass's
        // subpass count, the cached subpass becomes null and the pass itself is used.
        this.dirtyFlags &= ~EffectDirtyFlags.SubpassIndex;

        // apply necessary subshader
        this.subpass = numSubpasses < pass.SubPasses.Count ? base.OnApply(pass.SubPasses[numSubpasses]) : null;
      }

      // Without a matching subpass, the technique's own pass is applied.
      return this.subpass ?? pass;
    }
    #endregion Public members
  }
}
