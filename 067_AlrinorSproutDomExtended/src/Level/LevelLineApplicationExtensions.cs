/*
 * Flattens a level line into an ordered list of technical points, returned alongside a parallel
 * list of height differences. Each difference is a point's orthometric height minus the current
 * reference height.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Extended.Level
{
  using Sprout.Dom.Level;
  using Sprout.Dom.Level.Applications;
  using Workspace;

  /// <summary> Extensions for <see cref="ILevelLineApplication" />. </summary>
  public static class LevelLineApplicationExtensions
  {
    public static IList<ITechnicalPoint> GetTechnicalPoints(
      this ILevelLineApplication levelLineApplication,
      IPerspective perspective,
      out IList<double> heightDifferences )
    {
      // The reference height stays NaN until a start point or backsight supplies one, and any
      // difference taken from NaN is NaN.
      var heightStart      = double.NaN;
      var technicalPoints  = new List<ITechnicalPoint>();
      heightDifferences = new List<double>();

      // starting point
      if (levelLineApplication.StartPoint != null)
      {
        heightStart = levelLineApplication.StartPoint.GetOrthometricHeight( perspective );
        technicalPoints.Add( levelLineApplication.StartPoint );
        // The start point has no difference of its own, so NaN keeps the two lists index-aligned.
        heightDifferences.Add( double.NaN );
      }

      // set-ups
      for (var i = 0; i < levelLineApplication.LevelSetups.Count; i++)
      {
        var measurements = levelLineApplication.LevelSetups[i].Measurements;

        // backsight (only the first backsight measurement is used)
        var backsightMeasurement = measurements.FirstOrDefault( lm => lm.IsBacksightMeasurement() );

        if (backsightMeasurement != null)
        {
          var backsightPoint = backsightMeasurement.TargetTechnicalPoint();

          if (backsightPoint != null)
          {
            // In the first setup the start point's height, if known, wins over the backsight; each
            // later setup resets the reference to its backsight point. For example, with a start
            // at 100.0, foresight A at 101.5 gives 1.5; then backsight A and turning point B at
            // 100.9 give -0.6.
            heightStart = i != 0 || double.IsNaN( heightStart ) ? backsightPoint.GetOrthometricHeight( perspective ) : heightStart;

            // fore-, turning and intermediate points
            foreach (var foresightMeasurement in measurements.Where(
              lm => lm.IsForesightMeasurement() || lm.Kind == LevelMeasurementKind.TurningPoint || lm.Kind == LevelMeasurementKind.Intermediate ) )
            {
              var foresightPoint = foresightMeasurement.TargetTechnicalPoint();

              if (foresightPoint != null)
              {
                // skip the foresight of the last setup
                if (i == levelLineApplication.LevelSetups.Count - 1 && foresightMeasurement.IsForesightMeasurement())
                {
                  // The last setup's foresight is not listed here; the end point is appended after
                  // the loop.
                  continue;
                }

                // A point already listed keeps only its first entry and difference.
                if (technicalPoints.Contains( foresightPoint ))
                {
                  continue;
                }

                heightDifferences.Add( foresightPoint.GetOrthometricHeight( perspective ) - heightStart );
                technicalPoints.Add( foresightPoint );
              }
            }
          }
        }
      }

      // end point
      if (levelLineApplication.EndPoint != null)
      {
        // This difference uses the reference of the last setup that had a usable backsight.
        heightDifferences.Add( levelLineApplication.EndPoint.GetOrthometricHeight( perspective ) - heightStart );
        technicalPoints.Add( levelLineApplication.EndPoint );
      }

      return technicalPoints;
    }
  }
}
