/*
 * Immutable pair of doubles, X and Y; the constructor is internal, so outside code gets values
 * only from this assembly or as the default (0, 0).
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Interactivity.Overlay
{
  public struct Axis
  {
    private readonly double x;
    private readonly double y;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Axis(double x, double y) {
      this.x = x;
      this.y = y;
    }

    public double X {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.x; }
    }

    public double Y {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.y; }
    }
  }
}
