/*
 * Runs a least-squares adjustment of a traverse and writes the adjusted coordinates back onto it.
 * The constructor resets the traverse result, sets up the adjustment parameter for local-grid and
 * reduced measurements, clones the traverse application and then calls Calculate. Calculate feeds
 * scaled measurements and then stations into the adjustment calculation, runs the network and
 * either stores the result or copies its errors. Stations are converted to local grid with
 * orthometric heights, and read-only points are cloned before any change. The station set built in
 * ToStations is read again in FromCoordinates, so that order must hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Geomatics.Tps.TraverseAdjustment
{
  internal sealed class LeastSquares
  {
    private readonly IAdjustmentCalculation adjustmentCalculation;
    private readonly ITPSTraverseApplication adjustmentTraverseApplication;
    private readonly ITechnicalPoint endTechnicalPoint;
    private readonly ITechnicalPoint endConstraintTechnicalPoint;
    private readonly ITechnicalPoint startTechnicalPoint;
    private readonly ITechnicalPoint startConstraintTechnicalPoint;
    /// <summary>
    /// Compares points by PointId alone, so two point objects with the same id count as one
    /// station.
    /// </summary>
    private readonly IEqualityComparer<ITechnicalPoint> technicalPointComparer;
    private readonly Traverse traverseBase;
    /// <summary>
    /// Rebuilt on each ToStations call; FromCoordinates checks it to decide which kernel stations
    /// to trim.
    /// </summary>
    private ISet<ITechnicalPoint> stationPoints;
    /// <summary>
    /// Created once in the constructor and not cleared in Calculate, so entries from an earlier run
    /// stay in it.
    /// </summary>
    private ISet<ITechnicalPoint> inConvertibleStationPoints;

    internal LeastSquares(
      Traverse traverseBase,
      IAdjustmentParameter adjustmentParameter,
      ITechnicalPoint startTechnicalPoint,
      ITechnicalPoint endTechnicalPoint,
      ITechnicalPoint startConstraintTechnicalPoint,
      ITechnicalPoint endConstraintTechnicalPoint)
    {
      this.technicalPointComparer = (IEqualityComparer<ITechnicalPoint>) new GenericComparer<ITechnicalPoint>((Func<ITechnicalPoint, ITechnicalPoint, bool>) ((first, second) => string.Equals(first.PointId(), second.PointId())), (Func<ITechnicalPoint, int>) (tp => tp.PointId().GetHashCode()));
      this.inConvertibleStationPoints = (ISet<ITechnicalPoint>) new HashSet<ITechnicalPoint>();
      this.traverseBase = traverseBase ?? throw new ArgumentNullException(nameof (traverseBase));
      this.adjustmentCalculation = ServiceProvider.Current.GetExport<IAdjustmentCalculation>().Value;
      // The parameter is stored before the setup below, which changes this same parameter object.
      this.adjustmentCalculation.Parameter = adjustmentParameter ?? throw new ArgumentNullException(nameof (adjustmentParameter));
      this.startTechnicalPoint = startTechnicalPoint;
      this.startConstraintTechnicalPoint = startConstraintTechnicalPoint;
      this.endTechnicalPoint = endTechnicalPoint;
      this.endConstraintTechnicalPoint = endConstraintTechnicalPoint;
      this.traverseBase.Application.Result = (ITPSTraverseResult) null;
      this.traverseBase.Application.Parameter.AdjustmentMethod = TPSTraverseAdjustmentMethod.LeastSquares;
      // Created when missing because the reduced-measurement flag is written into it two lines
      // further on.
      if (this.adjustmentCalculation.Parameter.TerrestrialParameter == null)
        this.adjustmentCalculation.Parameter.TerrestrialParameter = new TerrestrialParameter();
      this.adjustmentCalculation.Parameter.CoordinateSystemParameter.CRS = CoordinateReferenceSystem.LocalGrid;
      this.adjustmentCalculation.Parameter.TerrestrialParameter.UseTPSReducedMeasurement = true;
      // ToMeasurements scales distances on this clone's setups, not through
      // traverseBase.Application.
      this.adjustmentTraverseApplication = (ITPSTraverseApplication) this.traverseBase.Application.Clone<ITPSTraverseApplication>();
      // The constructor already runs the adjustment, so the static Calculate returns a computed
      // instance.
      this.Calculate();
    }

    internal static LeastSquares Calculate(
      Traverse traverse,
      IAdjustmentParameter adjustmentParameter,
      ITechnicalPoint startTechnicalPoint,
      ITechnicalPoint endTechnicalPoint,
      ITechnicalPoint startConstraintTechnicalPoint,
      ITechnicalPoint endConstraintTechnicalPoint)
    {
      return new LeastSquares(traverse, adjustmentParameter, startTechnicalPoint, endTechnicalPoint, startConstraintTechnicalPoint, endConstraintTechnicalPoint);
    }

    internal void Calculate()
    {
      // Cleared first so that a failed run leaves no result from an earlier run.
      this.traverseBase.AdjustmentResult = (AdjustmentResult) null;
      this.traverseBase.AdjustmentKernelResult = (AdjustmentKernelResult) null;
      this.traverseBase.AdjustmentErrors.Clear();
      this.traverseBase.Length = TPSTraverseNumerics.TraverseLength(this.traverseBase.Application, this.traverseBase.IsClosedLoopOnConstrains);
      // Measurements go first because ToMeasurements may turn off UseTPSReducedMeasurement, and
      // that must happen before ComputeNetwork.
      this.ToMeasurements();
      this.ToStations();
      // Only a warning; the network is still computed with the stations that could be converted.
      if (this.inConvertibleStationPoints.Count > 0)
      {
        List<IAdjustmentError> adjustmentErrors = this.traverseBase.AdjustmentErrors;
        AdjustmentError adjustmentError = new AdjustmentError();
        adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Warning;
        adjustmentError.Stations = this.inConvertibleStationPoints.ToList<ITechnicalPoint>();
        adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.InConvertibleStations;
        adjustmentErrors.Add((IAdjustmentError) adjustmentError);
      }
      this.adjustmentCalculation.ComputeNetwork();
      // Success needs the flag, a kernel result and at least one kernel station; otherwise the
      // calculation's own errors are passed on.
      if (this.adjustmentCalculation.ComputationSuccessful && this.adjustmentCalculation.Result?.KernelResult != null && this.adjustmentCalculation.Result.KernelResult.Stations.Count > 0)
      {
        AdjustmentResult adjustmentResult = new AdjustmentResult();
        adjustmentResult.Parameter = this.adjustmentCalculation.Parameter;
        adjustmentResult.Statistics = this.adjustmentCalculation.Result.Statistics;
        adjustmentResult.ResultKind = "LeastSquares";
        ((Sprout.Dom.Result) adjustmentResult).Name = DateTimeFormatter.Default.ToString(DateTime.Now);
        adjustmentResult.Flags = AdjustmentResultFlags.TraverseMethodLeastSquares;
        this.traverseBase.AdjustmentResult = adjustmentResult;
        this.traverseBase.AdjustmentKernelResult = (AdjustmentKernelResult) this.adjustmentCalculation.Result.KernelResult;
        this.FromCoordinates();
      }
      else
        this.traverseBase.AdjustmentErrors.AddRange(this.adjustmentCalculation.AdjustmentErrors);
    }

    private void FromCoordinates()
    {
      List<double> coordinatesX = new List<double>();
      List<double> coordinatesY = new List<double>();
      List<double> coordinatesZ = new List<double>();
      List<IQuality> qualityList = new List<IQuality>();
      List<double> deltaEasting = new List<double>();
      List<double> deltaNorthing = new List<double>();
      List<double> deltaHeight = new List<double>();
      List<ITechnicalPoint> stations = this.adjustmentCalculation.Result.KernelResult.Stations;
      // Drops the first kernel station when the start constraint was fed in and is not the end
      // point; ToStations adds the start constraint before any other point.
      if (this.startConstraintTechnicalPoint != null && this.stationPoints.Contains(this.startConstraintTechnicalPoint) && !string.Equals(this.startConstraintTechnicalPoint.PointId(), this.endTechnicalPoint.PointId()))
        stations.RemoveAt(0);
      // Drops the last kernel station when the end constraint was fed in and is neither
      // the start point nor the start constraint.
      if (this.endConstraintTechnicalPoint != null && this.stationPoints.Contains(this.endConstraintTechnicalPoint) && !string.Equals(this.endConstraintTechnicalPoint.PointId(), this.startTechnicalPoint.PointId()) && !string.Equals(this.endConstraintTechnicalPoint.PointId(), this.startConstraintTechnicalPoint.PointId()))
        stations.RemoveAt(stations.Count - 1);
      // On a closed loop the start point is stored only once, so stations[0] is appended to close
      // the list on it.
      if (this.startTechnicalPoint != null && this.endTechnicalPoint != null && this.stationPoints.Contains(this.startTechnicalPoint) && string.Equals(this.startTechnicalPoint.PointId(), this.endTechnicalPoint.PointId()))
        stations.Add(stations[0]);
      // Only stations marked as least-squares adjusted are used, so all seven lists get one entry
      // per such station and stay aligned by index.
      foreach (ITechnicalPoint technicalPoint in stations.Where<ITechnicalPoint>((Func<ITechnicalPoint, bool>) (s => s.IsAdjustedLeastSquare())))
      {
        coordinatesX.Add(technicalPoint.GetX());
        coordinatesY.Add(technicalPoint.GetY());
        coordinatesZ.Add(technicalPoint.GetZ());
        qualityList.Add((IQuality) technicalPoint.Quality());
        IAdjustedPointResult adjustedResult = technicalPoint.AdjustedResult;
        // A station with no adjusted result or no entry of a kind gets NaN in that list.
        IDictionary<ObservationKind, IResidual> dictionary = adjustedResult != null ? (IDictionary<ObservationKind, IResidual>) adjustedResult.Residuals : (IDictionary<ObservationKind, IResidual>) null;
        deltaEasting.Add(dictionary != null && dictionary.TryGetValue(ObservationKind.Distance, out IResidual eastingResidual) ? eastingResidual.Value : double.NaN);
        deltaNorthing.Add(dictionary != null && dictionary.TryGetValue(ObservationKind.Direction, out IResidual northingResidual) ? northingResidual.Value : double.NaN);
        deltaHeight.Add(dictionary != null && dictionary.TryGetValue(ObservationKind.Height, out IResidual heightResidual) ? heightResidual.Value : double.NaN);
      }
      this.traverseBase.CoordinatesX = coordinatesX;
      this.traverseBase.CoordinatesY = coordinatesY;
      this.traverseBase.CoordinatesZ = coordinatesZ;
      this.traverseBase.CoordinateQuality = qualityList;
      this.traverseBase.DeltaEasting = deltaEasting;
      this.traverseBase.DeltaNorthing = deltaNorthing;
      this.traverseBase.DeltaHeight = deltaHeight;
    }

    /// <summary>
    /// Each slope distance is multiplied by its setup's applied horizontal distance scale; NaN
    /// means no scale. With a scale of 0.9996, 100.000 becomes 99.960.
    /// </summary>
    private void ToMeasurements()
    {
      foreach (ITPSTraverseSetup current in this.adjustmentTraverseApplication.TraverseSetups.WhereNotNull<ITPSTraverseSetup>())
      {
        double num = current.InstrumentSetup.AppliedHorizontalDistanceScale;
        if (double.IsNaN(num))
          num = 1.0;
        ITPSMeasurement backsight = (ITPSMeasurement) current.Backsight;
        if (backsight != null)
        {
          backsight.SlopeDistance *= num;
          this.adjustmentCalculation.Data.Measurements.Add((IMeasurement) backsight);
        }
        ITPSMeasurement foresight = (ITPSMeasurement) current.Foresight;
        if (foresight != null)
        {
          foresight.SlopeDistance *= num;
          this.adjustmentCalculation.Data.Measurements.Add((IMeasurement) foresight);
        }
      }
      // Turns the flag back off when none of the added measurements is a reduced measurement.
      if (!this.adjustmentCalculation.Data.Measurements.Any<IMeasurement>((Func<IMeasurement, bool>) (m => m is ITPSReducedMeasurement)))
        this.adjustmentCalculation.Parameter.TerrestrialParameter.UseTPSReducedMeasurement = false;
    }

    /// <summary>
    /// Points that can't be converted, apart from null ones, are noted for the warning in Calculate
    /// rather than added as stations.
    /// </summary>
    private void ToStation(ITechnicalPoint technicalPoint, bool setControlPointRole)
    {
      ITechnicalPoint localGridTechnicalPoint = this.ToLocalGridTechnicalPoint(technicalPoint, setControlPointRole);
      if (localGridTechnicalPoint != null)
        this.stationPoints.Add(localGridTechnicalPoint);
      else
        this.inConvertibleStationPoints.AddIfNotNull<ITechnicalPoint>(technicalPoint);
    }

    private void ToStations()
    {
      // Uses the id comparer, so a later point with an id already present is not added and the
      // first instance is kept.
      this.stationPoints = (ISet<ITechnicalPoint>) new HashSet<ITechnicalPoint>(this.technicalPointComparer);
      // The start constraint is left out when IsIdentical reports it as the end point.
      if (!this.startConstraintTechnicalPoint.IsIdentical((IMetadataProvider) this.endTechnicalPoint))
        this.ToStation(this.startConstraintTechnicalPoint, true);
      this.ToStation(this.startTechnicalPoint, true);
      // The first and last setups are skipped because the start and end points are added on their
      // own; with two setups no intermediate station is added.
      for (int index = 1; index < this.adjustmentTraverseApplication.TraverseSetups.Count - 1; ++index)
        this.ToStation((ITechnicalPoint) this.adjustmentTraverseApplication.TraverseSetups[index].InstrumentSetup.TechnicalPoint, false);
      // On a closed loop where the end point has the start point's id, the set keeps the converted
      // start point.
      this.ToStation(this.endTechnicalPoint, true);
      this.ToStation(this.endConstraintTechnicalPoint, true);
      foreach (ITechnicalPoint current in this.stationPoints)
        this.adjustmentCalculation.Data.Stations.Add(current);
      // Keeps a copy of the input stations on the kernel result before the network is computed.
      this.adjustmentCalculation.Result.KernelResult.InputStations = this.adjustmentCalculation.Data.Stations.ToList<ITechnicalPoint>();
    }

    /// <summary>
    /// Returns the point in local grid with orthometric height and a fixed control role where
    /// needed. It returns null when there is no position, the grid transform fails, no orthometric
    /// height is found (unless the parameter's dimension is XY) or the dimension is not handled.
    /// Each step clones a read-only point before changing it, and later steps work on that clone.
    /// </summary>
    private ITechnicalPoint ToLocalGridTechnicalPoint(
      ITechnicalPoint technicalPoint,
      bool setControlPointRole)
    {
      if (technicalPoint?.Position == null)
        return (ITechnicalPoint) null;
      if (!technicalPoint.Position.IsLocalGrid())
      {
        IPosition localGrid = Numerics.ToLocalGrid(this.traverseBase.TransformationSetProvider, technicalPoint);
        if (localGrid == null)
          return (ITechnicalPoint) null;
        if (technicalPoint.IsReadOnlyNoThrow())
          technicalPoint = technicalPoint.Clone<ITechnicalPoint>();
        technicalPoint.Position = localGrid;
      }
      if (!technicalPoint.Position.IsHeightOrthometric())
      {
        double orthometricHeight = Numerics.GetOrthometricHeight(this.traverseBase.TransformationSetProvider, technicalPoint);
        // With XY the adjustment needs no height, so a NaN height is accepted and written as Z.
        if (double.IsNaN(orthometricHeight) && this.adjustmentCalculation.Parameter.DimensionKind != DimensionKind.XY)
          return (ITechnicalPoint) null;
        if (technicalPoint.IsReadOnlyNoThrow())
          technicalPoint = technicalPoint.Clone<ITechnicalPoint>();
        technicalPoint.Position.CRS.HeightKind = HeightKind.Orthometric;
        technicalPoint.Position.SetZ(orthometricHeight);
      }
      // Start, end and constraint points are forced to the control role; intermediate setups keep
      // their own role.
      if (setControlPointRole && !technicalPoint.IsControl())
      {
        if (technicalPoint.IsReadOnlyNoThrow())
          technicalPoint = technicalPoint.Clone<ITechnicalPoint>();
        technicalPoint.PointRole = PointRole.Control;
      }
      // Non-control points are returned without a fixed role.
      if (technicalPoint.PointRole != PointRole.Control)
        return technicalPoint;
      if (technicalPoint.IsReadOnlyNoThrow())
        technicalPoint = technicalPoint.Clone<ITechnicalPoint>();
      // The fixed role follows the position's dimension: XY fixes 2D, XYH or XYZ fixes 3D, Z fixes
      // 1D; any other dimension makes the point count as not convertible.
      switch (technicalPoint.Position.Dimension)
      {
        case DimensionKind.XY:
          technicalPoint.PointRole = PointRole.ControlFixed2D;
          return technicalPoint;
        case DimensionKind.XYH:
        case DimensionKind.XYZ:
          technicalPoint.PointRole = PointRole.ControlFixed3D;
          return technicalPoint;
        case DimensionKind.Z:
          technicalPoint.PointRole = PointRole.ControlFixed1D;
          return technicalPoint;
        default:
          return (ITechnicalPoint) null;
      }
    }
  }
}
