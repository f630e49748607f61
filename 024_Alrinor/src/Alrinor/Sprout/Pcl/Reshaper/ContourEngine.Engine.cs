/*
 * Gives the contour engine's entry points. Each public overload first rejects a null main argument
 * with ArgumentNullException, then calls LicenseHelper.ValidateLicense, then passes its own method
 * name to plc_reshaper_run. The internal overloads take raw GPolyhedron pointers and so need an
 * unsafe context. They assign null to their out list before calling plc_reshaper_run, because an
 * out parameter must be set before the method returns.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using RshKernel.Mesh;
using static NativeMethods;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  /// <summary>
  /// The engine half of the contour engine: the contours are traced by the RshKernel engine.
  /// </summary>
  partial class ContourEngine
  {
    public void CreateContours(Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface)
    {
      // The null check comes before the license check, so a null surface fails with
      // ArgumentNullException whatever the license state.
      if(surface == null)
      {
        throw new ArgumentNullException(nameof(surface));
      }
      LicenseHelper.ValidateLicense();
      plc_reshaper_run(nameof(CreateContours));
    }

    public void CreateContours(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface targetSurface, IEnumerable<double> levels)
    {
      if(cutFillMap == null)
      {
        throw new ArgumentNullException(nameof(cutFillMap));
      }
      LicenseHelper.ValidateLicense();
      plc_reshaper_run(nameof(CreateContours));
    }

    /// <summary>
    /// Here nameof gives "ReContour", while every other method in this class passes
    /// "CreateContours".
    /// </summary>
    public void ReContour(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<ISurface> surfaces)
    {
      if(surfaces == null)
      {
        throw new ArgumentNullException(nameof(surfaces));
      }
      LicenseHelper.ValidateLicense();
      plc_reshaper_run(nameof(ReContour));
    }

    internal static unsafe void CreateContours(Dumper dumper, GPolyhedron* cutFillPolyhedron, IEnumerable<double> levels, double minContourLength, IList<IContour> contours, out IList<IContour> newOrModifiedContours)
    {
      newOrModifiedContours = null;
      plc_reshaper_run(nameof(CreateContours));
    }

    internal static unsafe void CreateContours(Dumper dumper, GPolyhedron* targetPolyhedron, GPolyhedron* cutFillPolyhedron, IEnumerable<double> levels, double minContourLength, IList<IContour> contours, out IList<IContour> newOrModifiedContours)
    {
      newOrModifiedContours = null;
      plc_reshaper_run(nameof(CreateContours));
    }
  }
} // namespace
