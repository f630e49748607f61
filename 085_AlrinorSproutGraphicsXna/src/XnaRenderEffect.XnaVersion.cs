namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;

  /// <summary>
  /// The default effect implementation that is used if no explicit effect was provided.
  /// </summary>
  public partial class XnaRenderEffect : Effect, IXnaRenderEffect, IXnaEffectVertex, IXnaEffectTexture, IXnaEffectColor, IXnaEffectLights, IEffectLights, IXnaEffectBillboarding, IXnaEffectSelection, IEffectMatrices, IEffectFog
  {
    /// <summary>
    /// Gets or sets the current opacity level of this material.
    /// </summary>
    /// <value>The opacity alpha.</value>
    public float Alpha
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.alpha;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.alpha != value)
        {
          this.alpha = value;
          // Alpha is not written to the shader here. Marking the Lighting material data dirty
          // makes the change wait until that dirty data is processed.
          this.dirtyMaterialFlags |= DirtyMaterial.Lighting;
        }
      }
    }

    /// <summary>
    /// Gets or sets the color of the ambient light.
    /// </summary>
    /// <value>The color of the ambient light.</value>
    public Vector3 AmbientLightColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.ambientLightColor;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.ambientLightColor)
        {
          // Ambient light works like Alpha: the value is only cached, and the Lighting dirty flag
          // records that the shader data must be rebuilt.
          this.dirtyMaterialFlags |= DirtyMaterial.Lighting;

          this.ambientLightColor = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the autoscale factor.
    /// </summary>
    /// <value>The autoscale factor.</value>
    public float AutoscaleFactor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.autoscaleFactor;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.autoscaleFactor)
        {
          // AutoscaleFactor is only a C# field and is never sent to the shader.
          // ComputeConstantScale reads it directly.
          this.autoscaleFactor = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the kind of the billboard.
    /// </summary>
    /// <value>The kind of the billboard.</value>
    public BillboardKind BillboardKind
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // The shader keeps the billboard kind as a float. It is cast back to the enum here and
        // written as a float in the setter, so enum values have to stay integers that a float can
        // hold exactly.
        return (BillboardKind)this.effectParams[8].GetValueSingle();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Reads the current value through the getter so the shader parameter is written only when
        // the kind changes.
        if (this.BillboardKind != value)
        {
          this.effectParams[8].SetValue((float)value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the billboard vector.
    /// </summary>
    /// <value>The billboard vector.</value>
    public Vector3 BillboardVector
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[9].GetValueVector3();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.BillboardVector != value)
        {
          this.effectParams[9].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the Diffuse Color.
    /// </summary>
    /// <value>Diffuse Color.</value>
    public Vector3 DiffuseColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[1].GetValueVector3();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.DiffuseColor)
        {
          this.effectParams[1].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets the 1st directional light.
    /// </summary>
    public DirectionalLight DirectionalLight0 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private set; }

    /// <summary>
    /// Gets the 2nd directional light.
    /// </summary>
    /// <value>The directional light1.</value>
    public DirectionalLight DirectionalLight1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private set; }

    /// <summary>
    /// Gets the 3rd directional light.
    /// </summary>
    /// <value>The directional light2.</value>
    public DirectionalLight DirectionalLight2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private set; }

    /// <summary>
    /// Gets or sets the emissive color.
    /// </summary>
    /// <value>The color of the emissive.</value>
    public Vector3 EmissiveColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.emissiveColor;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.emissiveColor)
        {
          this.emissiveColor = value;

          // Emissive colour is cached and flagged through the same Lighting dirty flag as Alpha
          // and ambient light.
          this.dirtyMaterialFlags |= DirtyMaterial.Lighting;
        }
      }
    }

    /// <summary>
    /// Gets or sets the color of the fog - meta data collected from the engine of e.g. clear water etc.
    /// </summary>
    /// <value>The color of the fog - meta data collected from the engine of e.g. clear water etc.</value>
    public Vector3 FogColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[11].GetValueVector3();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.FogColor)
        {
          this.effectParams[11].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether fog is enabled.
    /// </summary>
    /// <value><c>true</c> if fog is enabled; otherwise, <c>false</c>.</value>
    public bool FogEnabled
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.fogEnabled;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.fogEnabled)
        {
          this.fogEnabled = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the fog end value - distance where the fog effect comes full affect from start.
    /// </summary>
    /// <value>The fog end value - distance where the fog effect comes full affect from start.</value>
    public float FogEnd
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[13].GetValueSingle();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.FogEnd != value)
        {
          this.effectParams[13].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the fog start - meta data information about the distance where the fog starts fading in.
    /// </summary>
    /// <value>The fog start - meta data information about the distance where the fog starts fading in.</value>
    public float FogStart
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[12].GetValueSingle();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.FogStart != value)
        {
          this.effectParams[12].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [lighting is enabled].
    /// </summary>
    /// <value><c>true</c> if [lighting is enabled]; otherwise, <c>false</c>.</value>
    public bool LightingEnabled
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.lightingEnabled;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.lightingEnabled)
        {
          this.lightingEnabled = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the look at.
    /// </summary>
    /// <value>The look at.</value>
    public Vector3 LookAt
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[10].GetValueVector3();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.LookAt != value)
        {
          this.effectParams[10].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the pattern.
    /// </summary>
    /// <value>The pattern.</value>
    public ushort Pattern
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // The pattern is stored in the shader as a float. Every ushort value up to 65535 converts
        // to float and back without loss.
        return (ushort)this.effectParams[3].GetValueSingle();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.Pattern != value)
        {
          // Compares against the value read back from the shader before writing, so an unchanged
          // pattern causes no write.
          this.effectParams[3].SetValue((float)value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the pattern enabled.
    /// </summary>
    /// <value>The pattern enabled.</value>
    public bool PatternEnabled
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.patternEnabled;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.patternEnabled)
        {
          this.patternEnabled = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the pattern scale.
    /// </summary>
    /// <value>The pattern scale.</value>
    public float PatternScale
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[5].GetValueSingle();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.PatternScale != value)
        {
          this.effectParams[5].SetValue(value);
        }
      }
    }

    public bool PreferPerPixelLighting
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.preferPerPixelLighting;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.preferPerPixelLighting)
        {
          this.preferPerPixelLighting = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the projection.
    /// </summary>
    /// <value>The projection.</value>
    public Matrix Projection
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[6].GetValueMatrix();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Compares the full matrix before writing, so setting an equal Projection does not touch
        // the parameter.
        if (value != this.Projection)
        {
          this.effectParams[6].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the selection color.
    /// </summary>
    /// <value>The selection color.</value>
    public Vector4 SelectionColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[15].GetValueVector4();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Skips the write when the value is unchanged while selection is on. When selection is
        // off, the value is always written, so the stored parameter matches whatever was set last.
        if (this.UseSelection)
        {
          if (value != this.SelectionColor)
          {
            this.effectParams[15].SetValue(value);
          }
        }
        else
        {
          this.effectParams[15].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the selection maximum.
    /// </summary>
    /// <value>The selection maximum.</value>
    public Vector2 SelectionMax
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[18].GetValueVector2();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.UseSelection)
        {
          if (value != this.SelectionMax)
          {
            this.effectParams[18].SetValue(value);
          }
        }
        else
        {
          this.effectParams[18].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the selection minimum.
    /// </summary>
    /// <value>The selection minimum.</value>
    public Vector2 SelectionMin
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[19].GetValueVector2();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.UseSelection)
        {
          if (value != this.SelectionMin)
          {
            this.effectParams[19].SetValue(value);
          }
        }
        else
        {
          this.effectParams[19].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the length of the selection polygon.
    /// </summary>
    /// <value>The length of the selection polygon.</value>
    public int SelectionPolygonLength
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.selectionPolygonLength;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.selectionPolygonLength)
        {
          this.selectionPolygonLength = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the selection polygon.
    /// </summary>
    /// <value>The selection polygon.</value>
    public Vector2[] SelectionPolygon
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Reads back every element the shader array declares, not only the first
        // SelectionPolygonLength points. The array returned can be longer than the polygon that
        // was set.
        return this.effectParams[20].GetValueVector2Array(this.effectParams[20].Elements.Count);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Writes the array without a change check and without updating SelectionPolygonLength.
        // Callers have to set the length on its own.
        this.effectParams[20].SetValue(value);
      }
    }

    /// <summary>
    /// Gets or sets the selection world view proj.
    /// </summary>
    /// <value>The selection world view proj.</value>
    public Matrix SelectionWorldViewProj
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[21].GetValueMatrix();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.UseSelection)
        {
          if (value != this.SelectionWorldViewProj)
          {
            this.effectParams[21].SetValue(value);
          }
        }
        else
        {
          this.effectParams[21].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the color of the specular.
    /// </summary>
    /// <value>The color of the specular.</value>
    public Vector3 SpecularColor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[2].GetValueVector3();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.SpecularColor)
        {
          this.effectParams[2].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the specular power.
    /// </summary>
    /// <value>The specular power.</value>
    public float SpecularPower
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[16].GetValueSingle();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (this.SpecularPower != value)
        {
          this.effectParams[16].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the texture.
    /// </summary>
    /// <value>The texture.</value>
    public Texture2D Texture
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[4].GetValueTexture2D();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.Texture)
        {
          this.effectParams[4].SetValue(value);

          // Texture presence drives TextureEnabled: a non-null texture turns it on and null turns
          // it off. This happens only when the texture reference changes, so setting the same
          // texture again leaves TextureEnabled as it is.
          if (this.TextureEnabled != (value != null))
          {
            this.TextureEnabled = value != null;
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [texture enabled].
    /// </summary>
    /// <value><c>true</c> if [texture enabled]; otherwise, <c>false</c>.</value>
    public bool TextureEnabled
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.textureEnabled;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.textureEnabled)
        {
          this.textureEnabled = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [use selection].
    /// </summary>
    /// <value><c>true</c> if [use selection]; otherwise, <c>false</c>.</value>
    public bool UseSelection
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[17].GetValueBoolean();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.UseSelection)
        {
          this.effectParams[17].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [select everything].
    /// </summary>
    /// <value><c>true</c> if [select everything]; otherwise, <c>false</c>.</value>
    public bool SelectEverything
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // The shader stores this flag inverted: 0.0 means select everything and 1.0 means select
        // only the region. Any stored value below 0.5 reads back as true.
        return this.effectParams[14].GetValueSingle() < 0.5f;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // Writes the inverted value, keeping the rule that 0.0 means true. SelectEverything has no
        // change check, so every assignment writes the parameter.
        this.effectParams[14].SetValue(value ? 0.0f : 1.0f);
      }
    }

    public bool VertexColorEnabled
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.vertexColorEnabled;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.vertexColorEnabled)
        {
          this.vertexColorEnabled = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the view.
    /// </summary>
    /// <value>The view.</value>
    public Matrix View
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[7].GetValueMatrix();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.View)
        {
          this.effectParams[7].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the world.
    /// </summary>
    /// <value>The world.</value>
    public Matrix World
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.effectParams[22].GetValueMatrix();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        if (value != this.World)
        {
          this.effectParams[22].SetValue(value);
        }
      }
    }

    /// <summary>
    /// Gets the graphics device of this effect.
    /// </summary>
    GraphicsDevice IXnaRenderEffect.GraphicsDevice
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.GraphicsDevice;
      }
    }

    /// <summary>
    /// Gets the size of the viewport.
    /// </summary>
    /// <value>Gets the size of the viewport.</value>
    protected Vector2 ViewportSize
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Reads the device's current viewport on every call, so the value follows viewport changes
        // without being cached.
        return
          new Vector2(this.GraphicsDevice.Viewport.Width, this.GraphicsDevice.Viewport.Height);
      }
    }

    /// <summary>
    /// Useful method that enables you to select your technique dynamically.
    /// </summary>
    /// <param name="technique">This is a <see cref="XnaRenderEffectTechnique"/> enumerated value.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Apply(XnaRenderEffectTechnique technique)
    {
      // Picks the technique whose name is exactly the enum member's name. Renaming an enum member
      // or a technique in the shader would break this lookup.
      this.CurrentTechnique = this.Techniques[technique.ToString()];
    }

    /// <summary>
    /// Creates a clone of the current Effect.
    /// </summary>
    /// <returns>The cloned effect.</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override Effect Clone()
    {
      // Builds the clone with the copy constructor that takes an existing XnaRenderEffect.
      XnaRenderEffect ef = new XnaRenderEffect(this);

      return ef;
    }

    /// <summary>
    /// Computes the const scalefactor to get a constant size for billboards and objects
    /// independent of distance to the camera
    /// </summary>
    /// <param name="position">The position.</param>
    /// <returns>System.Single.</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float ComputeConstantScale(Vector3 position)
    {
      // Multiplies World, View and Projection in that order, so a point is taken to world space,
      // then view space, then clip space. Only W of the clip-space result is used, and for a
      // perspective projection W grows with the point's distance from the camera.
      Vector4 clipPosition = Vector4.Transform(new Vector4(position, 1f), this.World * this.View * this.Projection);

      // Converts one pixel into a fraction of the viewport height. A viewport 600 pixels high
      // gives 1/600, about 0.001667. A viewport height of zero would divide by zero and give
      // infinity.
      float viewportScale = 1f / this.ViewportSize.Y;

      // Scales the per-pixel factor by 0.6 before it is combined with distance. At a height of 600
      // this gives 0.001.
      viewportScale *= 0.6f;
      // Scale grows in step with clip-space W, so an object drawn with this factor keeps about the
      // same size on screen at any distance. With a height of 600, W of 50 and AutoscaleFactor of
      // 2, the result is 0.001 × 50 × 2 = 0.1. An AutoscaleFactor of zero always gives a scale of
      // zero.
      return viewportScale * clipPosition.W * this.AutoscaleFactor;
    }

    /// <summary>
    /// Enables the default lighting.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EnableDefaultLighting()
    {
      // Sets the default lighting rig. All three directional lights are switched on here, and
      // DirectionalLight0 gives white diffuse and specular light.
      this.AmbientLightColor = new Vector3(0.05333332f, 0.09882354f, 0.2627451f);
      // A specular power of 16 sets how tight the highlight is; higher values give a smaller,
      // sharper highlight.
      this.SpecularPower = 16;
      this.LightingEnabled = true;
      this.PreferPerPixelLighting = true;

      // Each direction is roughly a unit vector. For example, 0.537² + 0.519² + 0.661² is about 1.
      this.DirectionalLight0.Direction = new Vector3(-0.5372996f, -0.5187581f, -0.6612493f);
      this.DirectionalLight0.DiffuseColor = new Vector3(1f);
      this.DirectionalLight0.SpecularColor = Vector3.One;
      this.DirectionalLight0.Enabled = true;

      this.DirectionalLight1.Direction = new Vector3(0.5019608f, -0.4232792f, 0.7547038f);
      this.DirectionalLight1.DiffuseColor = new Vector3(0.9999999f);
      this.DirectionalLight1.SpecularColor = Vector3.Zero;
      // DirectionalLight1 gets its direction and colour set and is turned on.
      this.DirectionalLight1.Enabled = true;

      // DirectionalLight2's diffuse colour is not set here, so it keeps whatever value it already
      // had.
      this.DirectionalLight2.Direction = new Vector3(-0.2078278f, -0.09325527f, 0.8860866f);
      this.DirectionalLight2.SpecularColor = Vector3.Zero;
      // DirectionalLight2 is turned on, the same as DirectionalLight1.
      this.DirectionalLight2.Enabled = true;
    }
  }
}
