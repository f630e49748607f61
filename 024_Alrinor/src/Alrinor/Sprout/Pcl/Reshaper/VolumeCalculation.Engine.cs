/*
 * Gives the volume calculation's entry points. Each public method throws ArgumentNullException for
 * a null surface argument, then calls LicenseHelper.ValidateLicense, then passes its own method
 * name to plc_reshaper_run. On a normal return every volume result is double.NaN, whether it is
 * returned or written to an out parameter, because plc_reshaper_run receives none of them. The
 * internal unsafe overload works on a raw GPolyhedron pointer and saves it through the dumper
 * first.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using RshKernel.Mesh;
using static NativeMethods;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  /// <summary>
  /// The engine half of the volume calculation: the surfaces are closed and measured by the
  /// RshKernel engine.
  /// </summary>
  partial class VolumeCalculation
  {
    public double CalculateVolume(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface)
    {
      if(surface == null)
      {
        throw new ArgumentNullException(nameof(surface));
      }
      LicenseHelper.ValidateLicense();
      plc_reshaper_run(nameof(CalculateVolume));
      return double.NaN;
    }

    public void CalculateSurfaceToHeightVolume(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface, double height, out double volumeAbove, out double volumeBelow)
    {
      if(surface == null)
      {
        throw new ArgumentNullException(nameof(surface));
      }
      LicenseHelper.ValidateLicense();
      volumeAbove = volumeBelow = double.NaN;
      plc_reshaper_run(nameof(CalculateSurfaceToHeightVolume));
    }

    public void CalculateSurfaceToSurfaceVolume(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface1, ISurface surface2, out double volume1, out double volume2)
    {
      // Both surfaces are checked before the license, and surface1 is checked before surface2, so
      // the first null argument decides the exception's parameter name.
      if(surface1 == null)
      {
        throw new ArgumentNullException(nameof(surface1));
      }
      if(surface2 == null)
      {
        throw new ArgumentNullException(nameof(surface2));
      }
      LicenseHelper.ValidateLicense();
      volume1 = volume2 = double.NaN;
      plc_reshaper_run(nameof(CalculateSurfaceToSurfaceVolume));
    }

    internal static unsafe void CalculateSurfaceToHeightVolume(Dumper dumper, GPolyhedron* polyhedron, double height, out double volumeAbove, out double volumeBelow)
    {
      // The input is saved under the name "surfaceToHeight-input" before any out value is
      // assigned, so the dump exists even if a later step throws.
      dumper.Save("surfaceToHeight-input", polyhedron);
      volumeAbove = volumeBelow = double.NaN;
      plc_reshaper_run(nameof(CalculateSurfaceToHeightVolume));
    }
  }
} // namespace
