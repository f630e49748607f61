/*
 * Wraps an effect's point-drawing parameters. The constructor looks up the point transform, and
 * also the point size and clip plane parameters when the effect defines them. Clip planes and the
 * transform are read and written straight on the effect parameters. Point size is held in a field
 * and only reaches the effect in Apply, which also returns the pending dirty flags and clears
 * them.
 */
namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Math;
  using SharpDX;
  using SharpDX.Toolkit.Graphics;

  /// <summary>
  /// Wraps the parameters of an effect used for drawing points.
  /// </summary>
  internal sealed class XnaEffectPoints : IXnaEffectPoints
  {
    private readonly object    clipPlaneCountParam;
    private readonly object    clipPlanesParam;
    private readonly object    pointSizeParam;
    private readonly object    pointTransformParam;
    /// <summary>
    /// Starts as All so the first Apply reports every flag; Apply then resets it to None.
    /// </summary>
    private          EffectDirtyFlags effectDirtyFlags;
    private          float     pointSize;

    public XnaEffectPoints(GraphicsDevice graphicsDevice, EffectParameterCollection parameters)
    {
      this.effectDirtyFlags = EffectDirtyFlags.All;
      this.pointSize        = 1.0f;

      if (graphicsDevice == null)
      {
        throw new ArgumentNullException("graphicsDevice");
      }
      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }
      this.pointTransformParam = parameters["PointTransform"];

      if (parameters.Contains("PointSize"))
      {
        this.pointSizeParam = parameters["PointSize"];
      }

      // ClipPlaneCount is only looked up when ClipPlanes exists, and the clip-plane accessors test
      // only clipPlanesParam before using both.
      if (!parameters.Contains("ClipPlanes"))
      {
        return;
      }

      this.clipPlanesParam    = parameters["ClipPlanes"];
      this.clipPlaneCountParam = parameters["ClipPlaneCount"];
    }

    /// <inheritdoc />
    public Vector4[] ClipPlanes
    {
      get
      {
        if (this.clipPlanesParam == null)
        {
          return new Vector4[0];
        }

        // Reads back only as many planes as the count parameter currently holds.
        return ((EffectParameter) this.clipPlanesParam).GetValueArray<Vector4>(((EffectParameter) this.clipPlaneCountParam).GetValue<int>());
      }
      set
      {
        if (this.clipPlanesParam == null)
        {
          return;
        }

        if (value == null)
        {
          ((EffectParameter) this.clipPlaneCountParam).SetValue(0);
          return;
        }

        if (value.Length == 0)
        {
          ((EffectParameter) this.clipPlaneCountParam).SetValue(0);
          return;
        }

        // Caps the planes at 16: passing 20 planes sends the first 16 and sets the count to 16,
        // while passing 5 sends the array unchanged with a count of 5.
        int num = Math.Min(value.Length, 16);
        ((EffectParameter) this.clipPlanesParam).SetValue(num == value.Length ? value : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(value, num)));
        ((EffectParameter) this.clipPlaneCountParam).SetValue((uint) num);
      }
    }

    /// <inheritdoc />
    public float PointSize
    {
      get
      {
        return this.pointSize;
      }
      set
      {
        // Near-equal values are ignored, so no dirty flag is raised unless the size really
        // changes.
        if (MathPrecision.AlmostEqual(this.pointSize, value))
        {
          return;
        }

        this.pointSize        =  value;
        this.effectDirtyFlags |= EffectDirtyFlags.SubpassIndex;
      }
    }

    /// <inheritdoc />
    public Matrix PointTransform
    {
      get
      {
        return ((EffectParameter) this.pointTransformParam).GetValue<Matrix>();
      }
      set
      {
        ((EffectParameter) this.pointTransformParam).SetValue(value);
      }
    }

    internal EffectDirtyFlags Apply(EffectPass pass)
    {
      // The stored size is sent doubled, so 1.5 becomes 3. Effects without a PointSize parameter
      // skip this step.
      if (this.pointSizeParam != null)
      {
        ((EffectParameter) this.pointSizeParam).SetValue(this.pointSize * 2f);
      }

      // The flags are copied before clearing, so each change is reported by exactly one Apply
      // call.
      EffectDirtyFlags effectDirtyFlags = this.effectDirtyFlags;
      this.effectDirtyFlags = EffectDirtyFlags.None;
      return effectDirtyFlags;
    }
  }
}
