/*
 * Holds an ellipse for the overlay, sized from two semi-axes and a rotation, with fill and outline
 * taken from a predefined layer. The constructor stores doubled axis lengths and a negated angle,
 * and defers building the brush and pen to Lazy factories that run on first use.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Interactivity.Overlay
{
  public sealed class OverlayEllipse : OverlayShape
  {
    private readonly Lazy<Brush> brush;
    private readonly double width;
    private readonly double height;
    private readonly Lazy<Pen> pen;
    private readonly double angle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public OverlayEllipse(double majorAxis, double minorAxis, double phi, IPoint3 position, IPredefinedLayer predefinedLayer) {
      // The inputs are semi-axes: majorAxis 3 and minorAxis 1 give a full width of 6 and a height
      // of 2.
      this.width = 2 * majorAxis;
      this.height = 2 * minorAxis;
      // The sign of phi is flipped, so phi 30 is stored as -30.
      this.angle = phi * -1;
      this.brush = new Lazy<Brush>(() => {
        Brush brush = LayerBrushes.Fill(predefinedLayer);
        brush.Opacity = 0.5;
        return brush;
      }, System.Threading.LazyThreadSafetyMode.PublicationOnly);
      this.pen = new Lazy<Pen>(() => {
        Pen pen = LayerBrushes.Stroke(predefinedLayer);
        // The brush is cloned before its opacity changes, so the new opacity lands on the clone
        // and not on the brush object the layer pen held.
        pen.Brush = pen.Brush.Clone();
        pen.Brush.Opacity = 1.0;
        // The stroke is a third of the layer thickness but never below 1/128: a thickness of 3
        // gives 1, and 0.003 gives 0.0078125.
        double strokeThickness = System.Math.Max(pen.Thickness / 3.0, 1.0 / 128.0);
        pen.Thickness = strokeThickness;
        return pen;
      }, System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }

    public Axis Axis {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return default(Axis);
      }
    }

    public Brush Brush
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    public Pen Pen
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return null;
      }
    }

    public double Y
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return 0;
      }
    }

    /// <summary>Nothing to release: the brush and pen are built once, on first use.</summary>
    public override void ReleaseResources() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool TryGetAxis(double a, double b, double c, out Axis axis) {
      axis = default(Axis);
      return true;
    }
  }
}
