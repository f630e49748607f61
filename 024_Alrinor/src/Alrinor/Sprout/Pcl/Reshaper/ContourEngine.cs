/*
 * Generates contour lines from native cut-fill polyhedra and keeps the cut-fill map's contour list
 * up to date. The two internal CreateContours overloads pass the map's minimum contour length and
 * its Contours collection to lower-level CreateContours overloads. When asked, they then simplify
 * the returned contours with DecimateContours. The public overload wraps an IComparisonMap in a
 * CutFillMap, runs the contouring on the wrapper, and copies the resulting list back into the
 * caller's map. The remaining helpers work out start elevations and classify contours as major or
 * minor.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Pcl.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using RshKernel;
using RshKernel.Mesh;


namespace Alrinor.Sprout.Pcl.Reshaper
{
  [SproutExport(typeof(IContourEngine))]
  internal sealed partial class ContourEngine : IContourEngine
  {
    /// <summary>
    /// Contours the cut-fill polyhedron on its own. Decimation is applied only to the contours this
    /// call reports as new or modified.
    /// </summary>
    internal static unsafe void CreateContours(Dumper dumper, ICutFillMap cutFillMap, GPolyhedron* cutFillPolyhedron, IEnumerable<double> levels, [MarshalAs(UnmanagedType.U1)] bool decimateContours, out IList<IContour> newOrModifiedContours)
    {
      CreateContours(dumper, cutFillPolyhedron, levels, cutFillMap.MinContourLength, cutFillMap.Contours, out newOrModifiedContours);
      if(decimateContours)
      {
        DecimateContours(cutFillMap, newOrModifiedContours);
      }
    }

    /// <summary>
    /// Same as the overload above, but the target polyhedron is also handed to the contouring step.
    /// </summary>
    internal static unsafe void CreateContours(Dumper dumper, ICutFillMap cutFillMap, GPolyhedron* targetPolyhedron, GPolyhedron* cutFillPolyhedron, IEnumerable<double> levels, [MarshalAs(UnmanagedType.U1)] bool decimateContours, out IList<IContour> newOrModifiedContours)
    {
      CreateContours(dumper, targetPolyhedron, cutFillPolyhedron, levels, cutFillMap.MinContourLength, cutFillMap.Contours, out newOrModifiedContours);
      if(decimateContours)
      {
        DecimateContours(cutFillMap, newOrModifiedContours);
      }
    }

    public void CreateContours(Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, ISurface targetSurface, IEnumerable<double> levels)
    {
      if(comparisonMap == null)
      {
        throw new ArgumentNullException(nameof(comparisonMap));
      }
      // The caller's map is wrapped, so the contouring runs against a CutFillMap view of it.
      var tempComparisonMap = new CutFillMap(comparisonMap);
      CreateContours(transformationSetProvider, tempComparisonMap, targetSurface, levels);
      // If the wrapper shares the caller's list object, the contours are already in place;
      // clearing that list before AddRange would empty both.
      if(!ReferenceEquals(comparisonMap.Contours, tempComparisonMap.Contours))
      {
        comparisonMap.Contours.Clear();
        comparisonMap.Contours.AddRange(tempComparisonMap.Contours);
      }
    }



    #region Decimation
    /// <summary>
    /// Simplifies each given contour with Douglas-Peucker using the map's tolerance and minimum
    /// length, then drops every contour in the map that ended up with no lines. Nothing happens if
    /// the map or the list is null, or if the tolerance is zero or negative.
    /// </summary>
    internal static void DecimateContours(ICutFillMap cutFillMap, IList<IContour> contours)
    {
      // The threshold is the double machine epsilon, so any tolerance that is effectively zero
      // turns reduction off.
      if(cutFillMap != null && contours != null && cutFillMap.ContourDecimationTolerance > 2.220446049250313e-16)
      {
        foreach(var contour in contours)
        {
          Contour.DouglasPeuckerReduction(contour, cutFillMap.ContourDecimationTolerance, cutFillMap.MinContourLength);
        }
        // This pass scans the whole map, not only the contours that were just decimated.
        for(var i = 0; i < cutFillMap.Contours.Count; i++)
        {
          if(cutFillMap.Contours[i].ContourLines.Count == 0)
          {
            // The post-decrement makes the element that shifts into slot i get checked on the next
            // pass.
            cutFillMap.Contours.RemoveAt(i--);
          }
        }
      }
    }
    #endregion
    #region Naming Implementation
    /// <summary>
    /// Truncates toward zero and steps up one interval for positive minima. For example, 12.5 with
    /// an interval of 5 gives 2 + 1 = 3, so 15. With -12.5, truncation already rounds up to -2,
    /// giving -10.
    /// </summary>
    private static double GetStartElevation(double minimalElevation, double majorInterval)
    {
      int startValue = (int)(minimalElevation / majorInterval);
      if(minimalElevation > 0.0)
      {
        startValue += 1;
      }

      return startValue * majorInterval;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static bool IsMajorLine(double currentElevation, int majorStep, double minorInterval)
    {
      // The elevation is rounded to the nearest minor index, so 2.5 / 0.5 gives 5, and with
      // majorStep 5 that line is major. Because of the short-circuit, a majorStep of 0 returns
      // false before the modulus can divide by zero.
      int index = (int)System.Math.Round(currentElevation / minorInterval);
      return majorStep != 0 && index % majorStep == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static bool IsMajor(IContour contour)
    {
      return contour.ContourKind == ContourKind.MajorContour;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static bool IsMinor(IContour contour)
    {
      return contour.ContourKind == ContourKind.MinorContour;
    }
    #endregion
  }
}
