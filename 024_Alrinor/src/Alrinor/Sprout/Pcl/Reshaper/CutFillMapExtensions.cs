/*
 * Copies the shape, cut/fill values, statistics, volumes, areas and tolerance figures of a
 * calculated cut/fill map onto a comparison map, one property at a time. It then makes the
 * comparison map's contour list hold the same contours.
 */
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  /// <summary>
  /// Hands the results of a cut/fill map calculated for a comparison map back to that map.
  /// </summary>
  internal static class CutFillMapExtensions
  {
    public static void ApplyTo(this CutFillMap cutFillMap, IComparisonMap comparisonMap)
    {
      comparisonMap.Shape = cutFillMap.Shape;
      comparisonMap.CutFillValues = cutFillMap.CutFillValues;
      comparisonMap.StandardDeviationCutFill = cutFillMap.StandardDeviationCutFill;
      comparisonMap.MinCutFillValue = cutFillMap.MinCutFillValue;
      comparisonMap.MaxCutFillValue = cutFillMap.MaxCutFillValue;
      comparisonMap.CutVolume = cutFillMap.CutVolume;
      comparisonMap.FillVolume = cutFillMap.FillVolume;
      comparisonMap.CutVolumeByTolerance = cutFillMap.CutVolumeByTolerance;
      comparisonMap.FillVolumeByTolerance = cutFillMap.FillVolumeByTolerance;
      comparisonMap.CutArea = cutFillMap.CutArea;
      comparisonMap.FillArea = cutFillMap.FillArea;
      comparisonMap.CutAreaByTolerance = cutFillMap.CutAreaByTolerance;
      comparisonMap.FillAreaByTolerance = cutFillMap.FillAreaByTolerance;
      comparisonMap.InToleranceRatio = cutFillMap.InToleranceRatio;
      comparisonMap.StandardDeviationCutFillByTolerance = cutFillMap.StandardDeviationCutFillByTolerance;
      // When both maps already use the same contour collection, the copy is skipped. Clearing it
      // first would empty the very list that AddRange reads from, which would leave no contours.
      if(!ReferenceEquals(comparisonMap.Contours, cutFillMap.Contours))
      {
        comparisonMap.Contours.Clear();
        comparisonMap.Contours.AddRange(cutFillMap.Contours);
      }
    }
  }
} // namespace
