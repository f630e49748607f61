using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal partial class LandXmlFileImport : LandXmlFile
  {
    #region methods

    /// <summary>
    /// Processes attribute issues of <see cref="TPSCorrection"/> using the specified feature codes.
    /// </summary>
    /// <param name="correction">The <see cref="TPSCorrection"/>.</param>
    /// <param name="featureCodes">The feature codes.</param>
    protected void ProcessTPSCorrectionCodes(TPSCorrection correction, Dictionary<string, string> featureCodes)
    {
      if (correction == null || featureCodes == null) return;

      // Work on a clone so the caller's correction is never modified; the parsed result is stored
      // only under an identifier.
      var tpsCorrection = correction.Clone();

      var ppmComponents = new List<double>();

      string identifier = null;

      foreach (var item in featureCodes)
      {
        switch (item.Key)
        {
          case "id":
            identifier = item.Value;
            break;
          case "netFactor":
            // Numeric codes are parsed with the invariant culture, so "1.5" is expected rather
            // than "1,5". A malformed value throws a FormatException and aborts the whole
            // correction.
            tpsCorrection.ScaleFactorCentralMeridian = double.Parse(item.Value, CultureInfo.InvariantCulture);
            break;
          case "netOffset":
            tpsCorrection.ReferenceRadius = double.Parse(item.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
            break;
          case "netRadius":
            tpsCorrection.OffsetCentralMeridian = double.Parse(item.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
            break;
          case "t1":
            tpsCorrection.DryTemperature = double.Parse(item.Value, CultureInfo.InvariantCulture).ToTemperature(TemperatureUnit);
            break;
          case "t2":
            tpsCorrection.WetTemperature = double.Parse(item.Value, CultureInfo.InvariantCulture).ToTemperature(TemperatureUnit);
            break;
          case "p":
            tpsCorrection.Pressure = double.Parse(item.Value, CultureInfo.InvariantCulture).ToPressure(PressureUnit);
            break;
          case "k":
            tpsCorrection.RefractionCoefficient = double.Parse(item.Value, CultureInfo.InvariantCulture);
            break;
          case "n":
            tpsCorrection.AtmosphericPPM = double.Parse(item.Value, CultureInfo.InvariantCulture);
            break;
          case "horizontal":
            ppmComponents.Add(double.Parse(item.Value, CultureInfo.InvariantCulture));
            break;
          case "vertical":
            ppmComponents.Add(double.Parse(item.Value, CultureInfo.InvariantCulture));
            break;
          case "instrumental":
            ppmComponents.Add(double.Parse(item.Value, CultureInfo.InvariantCulture));
            break;
        }
      }

      // Horizontal, vertical and instrumental values are merged into one geometric ppm. Dictionary
      // keys are unique, so at most three components are combined. If none is present, the
      // geometric ppm cloned from the input is kept.
      if (ppmComponents.Count > 0)
        tpsCorrection.GeometricPPM = PPM.Combine(ppmComponents.ToArray());
      // Without an "id" code the parsed correction is discarded, because the corrections
      // collection is keyed by that identifier.
      if (!string.IsNullOrEmpty(identifier))
        TPSCorrections.TryAddChecked(identifier, tpsCorrection);
    }

    /// <summary>
    /// Processes attribute issues of <see cref="TPSTraverseApplication"/> using the specified feature codes.
    /// </summary>
    /// <param name="tpsTraverseApplication">The <see cref="TPSTraverseApplication"/>.</param>
    /// <param name="featureCodes">The feature codes.</param>
    protected void ProcessTPSTraverseCodes(TPSTraverseApplication tpsTraverseApplication, Dictionary<string, string> featureCodes)
    {
      if (tpsTraverseApplication == null || featureCodes == null) return;

      double? startAzimuth = null;
      double? endAzimuth = null;
      var tpsTraverseParameter = TPSSettings.CreateTraverseParameter(tpsSettings);

      foreach (var item in featureCodes)
      {
        switch (item.Key)
        {
          case "identifier":
            tpsTraverseApplication.TraverseId = item.Value;
            break;
          case "timestamp":
            {
              // The text is parsed with the invariant culture and only tagged as local time. No
              // time-zone conversion is applied.
              tpsTraverseApplication.DateTime = DateTime.SpecifyKind(DateTime.Parse(item.Value, CultureInfo.InvariantCulture), DateTimeKind.Local);
            }
            break;
          case "description":
            tpsTraverseApplication.Description = item.Value;
            break;
          case "operator":
            tpsTraverseApplication.Operator = item.Value;
            break;
          case "adjustmentMethod":
            tpsTraverseParameter.AdjustmentMethod = Alrinor.Sprout.Data.LandXml.Conversion.ParseTraverseMethod(item.Value);
            break;
          case "angleBalanceMethod":
            tpsTraverseParameter.AngleBalanceMethod = Alrinor.Sprout.Data.LandXml.Conversion.ParseTraverseBalanceMethod(item.Value);
            break;
          case "heightBalanceMethod":
            tpsTraverseParameter.HeightBalanceMethod = Alrinor.Sprout.Data.LandXml.Conversion.ParseTraverseBalanceMethod(item.Value);
            break;
          case "scaleFactor":
            tpsTraverseParameter.ApplyComputedScale = Alrinor.Sprout.Data.LandXml.Conversion.ParseBool(item.Value);
            break;
          case "useStartAzimuth":
            tpsTraverseApplication.UseStartAzimuth = Alrinor.Sprout.Data.LandXml.Conversion.ParseBool(item.Value);
            break;
          case "useEndAzimuth":
            tpsTraverseApplication.UseEndAzimuth = Alrinor.Sprout.Data.LandXml.Conversion.ParseBool(item.Value);
            break;
          case "startAzimuth":
            startAzimuth = double.Parse(item.Value, CultureInfo.InvariantCulture).ToAngle(DirectionUnit);
            break;
          case "endAzimuth":
            endAzimuth = double.Parse(item.Value, CultureInfo.InvariantCulture).ToAngle(DirectionUnit);
            break;
        }
      }

      // Azimuths are assigned only when their codes are present; otherwise the application's
      // existing values stay untouched.
      if (startAzimuth.HasValue)
        tpsTraverseApplication.StartAzimuth = startAzimuth.Value;

      if (endAzimuth.HasValue)
        tpsTraverseApplication.EndAzimuth = endAzimuth.Value;

      // An invalid parameter set is not assigned, so the application keeps its previous parameter.
      if (tpsTraverseParameter.IsValid)
        tpsTraverseApplication.Parameter = tpsTraverseParameter;
    }

    protected bool ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, IEnumerable<TPSTraverseSetup> tpsTraverseSetups, IDictionary<string, TechnicalPoint> tpsTraverseControlPoints)
    {
      if (tpsTraverseApplication == null || tpsTraverseSetups == null || tpsTraverseControlPoints == null) return false;

      // Create dictionary with associated measurements for the station/setup
#if OTHER_DOMAIN_VERSION
      var groupedMeasurements = Measurements
        .WhereNotNull()
        .GroupBy(x => x.Setup, new IdentityComparer<ISetup>())
        .ToDictionary(x => x.Key, x => x.ToList(), new IdentityComparer<ISetup>());
#endif

      // Measurements are grouped by setup reference identity, not by value equality. A station
      // must therefore be the same object the measurements point to.
#if OTHER_DOMAIN_VERSION
      var measurements = ProcessTPSTraverseStations(tpsTraverseApplication, tpsTraverseSetups, tpsTraverseControlPoints, groupedMeasurements);
#endif

      // The closing foresight is built from the last station's measurements toward the EndStation
      // point. This is only done when every station was linked successfully.
      if (measurements != null && tpsTraverseControlPoints.TryGetValue("EndStation", out var closingPoint) && !string.IsNullOrEmpty(closingPoint.PointId()))
      {
        var closingPointId = closingPoint.PointId();
        var endStation = (TechnicalPoint)null;
        var measurement = TPSReducedNumerics.ReduceMeasurements(measurements.Where(m => m.TargetPointId().Equals(closingPointId)).ToList());

        // With a BackSight control point, the closing foresight goes to the last setup standing on
        // that point. Otherwise it goes to the final setup.
        if (tpsTraverseControlPoints.TryGetValue("BackSight", out endStation))
        {
          var tpsTraverseSetup = tpsTraverseApplication.TraverseSetups.FindLast(x => x.InstrumentSetup.PointId().Equals(endStation.PointId()));
          tpsTraverseSetup.Foresight = measurement;
        }
        else
        {
          var tpsTraverseSetup = tpsTraverseApplication.TraverseSetups.Last();
          tpsTraverseSetup.Foresight = measurement;
        }
      }

      // A traverse counts as processed only when at least two setups were linked.
      return tpsTraverseApplication.TraverseSetups.Count > 1;
    }

    /// <summary>
    /// Returns the measurements of the last station, or null as soon as a station is missing, has
    /// no point id or has no measurements. Setups added before that stop remain in the application.
    /// </summary>
    private static IEnumerable<IMeasurement> ProcessTPSTraverseStations(object tpsTraverseApplication, IEnumerable<TPSTraverseSetup> tpsTraverseSetups, IDictionary<string, TechnicalPoint> tpsTraverseControlPoints, IDictionary<ISetup, List<IMeasurement>> groupedMeasurements)
    {
      List<IMeasurement> lastMeasurements = null;
      ITPSInstrumentSetup lastSetup = null;

      foreach (var tpsTraverseSetup in tpsTraverseSetups)
      {
        var station = tpsTraverseSetup?.InstrumentSetup;

        if (station == null)
          return null;

        if (string.IsNullOrEmpty(station.PointId()) || !groupedMeasurements.TryGetValue(station, out var measurements) || measurements.Count == 0)
          return null;

        var backsightPointId = (string)null;

        // For the first station, the backsight comes from the BackSight control point. Failing
        // that, it comes from the target of the station's single setup observation, if there is
        // exactly one.
        if (((ITPSTraverseApplication)tpsTraverseApplication).TraverseSetups.Count == 0)
        {
          if (tpsTraverseControlPoints.TryGetValue("BackSight", out var backsight) && !string.IsNullOrEmpty(backsight.PointId()))
            backsightPointId = backsight.PointId();
          else if (station.SetupApplication != null && station.SetupApplication.SetupObservations.Count == 1 && station.SetupApplication.SetupObservations.First().Measurement != null)
            backsightPointId = station.SetupApplication.SetupObservations.First().Measurement.TargetPointId();
        }
        else
        {
          // For each later station, the previous setup's foresight is reduced from the previous
          // station's measurements toward this station. It must be set before this setup is added,
          // because it targets Last().
          if (lastMeasurements != null)
          {
            var foresightPointId = station.PointId();
            var foresightMeasurements = lastMeasurements.Where(x => x.TargetPointId().Equals(foresightPointId));

            ((ITPSTraverseApplication)tpsTraverseApplication).TraverseSetups.Last().Foresight = TPSReducedNumerics.ReduceMeasurements(foresightMeasurements.ToList());
          }

          // The backsight of a later station is always the previous station.
          backsightPointId = lastSetup.PointId();
        }

        // With no backsight point, the setup is added without a backsight.
        if (!string.IsNullOrEmpty(backsightPointId))
        {
          var backsightMeasurements = measurements.Where(x => x.TargetPointId().Equals(backsightPointId));

          tpsTraverseSetup.Backsight = TPSReducedNumerics.ReduceMeasurements(backsightMeasurements.ToList());
        }

        ((ITPSTraverseApplication)tpsTraverseApplication).TraverseSetups.AddChecked(tpsTraverseSetup);

        // These are updated only after the setup is added, so the next iteration sees this station
        // as its predecessor.
        lastSetup = station;
        lastMeasurements = measurements;
      }

      return lastMeasurements;
    }

    /// <summary>
    /// Searches the triangle vertices of an area and returns the setup of the first technical point
    /// that resolves to one. Features without triangles yield false.
    /// </summary>
    private bool TryGetSourceArea(IFeature feature, out ITPSInstrumentSetup setup)
    {
      setup = null;

      if (!(feature is IContainsTriangles contains_triangles))
        return false;

      foreach (var triangle in contains_triangles.GetTriangles())
      {
        foreach (var vertex in triangle.GetVertices())
        {
          if (vertex is ITechnicalPoint point)
          {
            if (TryGetSourceTechnicalPoint(point, out setup))
              return true;
          }
        }
      }

      return false;
    }

    #endregion
  }
}
