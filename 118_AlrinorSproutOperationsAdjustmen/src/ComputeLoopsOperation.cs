/*
 * Gathers the enabled observations of the operation's query cache into an adjustment kernel, picks
 * one position per point as an input station, and then runs the kernel's loop computation. Prepare
 * fills the kernel's measurements, level lines and stations and publishes at most one setup
 * feedback. Execute assumes that Prepare has already filled the kernel, runs the computation and
 * stores a result only when loops were found. Finalize reports kernel errors only when no loops
 * came out. The kernel, the adjustment parameter (whose CRS Prepare may switch to WGS84) and the
 * two sets of unconvertible stations are the state these methods share.
 */
namespace Alrinor.Sprout.Operations.Adjustment
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Runtime.Serialization;

  using Dom;
  using Dom.Adjustment;
  using Dom.Gnss;
  using Dom.Level;
  using Dom.Level.Applications;
  using Dom.Persistence;
  using Dom.Persistence.Settings;
  using Dom.Tps;

  using Geometry.Contracts;

  using Geomatics.Contracts.Adjustment;
  using Geomatics.Contracts.CoordinateSystems;

  using Model;

  using Persistence.Contracts;

  using Core.Modularity;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Operation that initiates the calculation of error loops by calling the <see cref="IAdjustmentCalculation.ComputeLoops" /> method of the external adjustment
  /// calculation kernel that is contained in the Geomatics module.
  /// </summary>
  [Serializable]
  public sealed class ComputeLoopsOperation : Operation
  {
    /// <summary>
    /// The adjustment parameter.
    /// </summary>
    [DataMember( Name = "p" )]
    private readonly IAdjustmentParameter adjustmentParameter;

    /// <summary>
    /// The control stations whose coordinates are not valid for the adjustment.
    /// </summary>
    [NonSerialized]
    private readonly EntitySet<TechnicalPoint> inConvertibleControlStations;

    /// <summary>
    /// The stations whose coordinates are not valid for the adjustment.
    /// </summary>
    [NonSerialized]
    private readonly EntitySet<TechnicalPoint> inConvertibleStations;

    /// <summary>
    /// The adjustment kernel.
    /// </summary>
    [NonSerialized]
    private readonly IAdjustmentCalculation kernel;

    /// <summary>
    /// The service of coordinate systems that contains contained transformations.
    /// </summary>
    [NonSerialized]
    private readonly ITransformationSetProvider transformationSetProvider;

    /// <summary>
    /// The adjustment parameter is built once from the settings, and the kernel is created here
    /// rather than passed in. Only the parameter is marked for serialization; the kernel, the
    /// provider and the station sets are marked non-serialized.
    /// </summary>
    public ComputeLoopsOperation(Alrinor.Sprout.Dom.Persistence.Settings.IAdjustmentSettings adjustmentSettings, ITransformationSetProvider transformationSetProvider)
    {
      this.adjustmentParameter = adjustmentSettings.CreateAdjustmentParameter();
      this.transformationSetProvider = transformationSetProvider;
      this.kernel = new Alrinor.Sprout.Geomatics.Adjustment.AdjustmentKernel();
      this.inConvertibleControlStations = new EntitySet<TechnicalPoint>();
      this.inConvertibleStations = new EntitySet<TechnicalPoint>();
    }

    /// <summary>
    /// Gets a string that describes the kind of the operation.
    /// </summary>
    public override string AuditLogEntryKind => "Compute Loops";

    /// <summary>
    /// Gets the dimension kind.
    /// </summary>
    public DimensionKind DimensionKind => this.adjustmentParameter.DimensionKind;

    /// <summary>
    /// Invokes certain operation the entities in the specified <paramref name="operationUnit" />.
    /// </summary>
    /// <param name="operationUnit">The operation unit that will be executed.</param>
    protected override void Execute( OperationUnit operationUnit )
    {
      // The parameter is assigned just before the computation, so a CRS switch made in Prepare
      // reaches the kernel.
      this.kernel.Parameter = this.adjustmentParameter;

      this.kernel.ComputeLoops();

      // The null-conditional chain yields a nullable count that is null when any link is missing;
      // a null count compared with zero is false, so no result is stored in that case.
      var numberOfLoops = this.kernel.Result?.KernelResult?.LoopResults?.Count;

      if ( numberOfLoops > 0 )
      {
        var adjustmentResult = new AdjustmentResult { Parameter = this.kernel.Parameter };

        adjustmentResult.Statistics = this.kernel.Result.Statistics;
        adjustmentResult.ResultKind = "Adjustment result";
        // The result is named after the current local time, formatted with the invariant culture
        // so the name does not depend on the user's locale.
        adjustmentResult.Name = DateTime.Now.ToString( CultureInfo.InvariantCulture );
        adjustmentResult.Flags = AdjustmentResultFlags.None;

        // The kernel output is stored through the operation unit before the result entity itself
        // is put into that unit.
        adjustmentResult.StoreResult( operationUnit, this.kernel.Result.KernelResult );

        operationUnit.Put( adjustmentResult, false );
      }
    }

    /// <summary>
    /// Invokes certain post-conditions for the specified <paramref name="operationUnit" />.
    /// </summary>
    /// <param name="operationUnit">The operation unit that will be executed.</param>
    protected override void Finalize( OperationUnit operationUnit )
    {
      // Feedback is only considered when the kernel produced no loop results; a non-empty loop
      // list ends the method here.
      var iterationResults = this.kernel.Result.KernelResult.LoopResults;

      if ( iterationResults != null && iterationResults.Count > 0 )
      {
        return;
      }

      if ( this.SuppressFeedback )
      {
        return;
      }

      ComputeLoopsFeedback areaFeedback;

      // When no loops were found but the kernel reported no errors, nothing is published.
      if ( this.kernel.AdjustmentErrors.Any() )
      {
        areaFeedback = new ComputeLoopsFeedback( this.Context, OperationState.Failed, this.kernel.AdjustmentErrors )
                       { State = FeedbackState.Cancel };

        this.PublishFeedback( areaFeedback );
      }
    }

    /// <summary>
    /// Invokes certain pre-conditions for the specified <paramref name="operationUnit" />.
    /// </summary>
    /// <param name="operationUnit">The operation unit that will be executed.</param>
    protected override void Prepare( OperationUnit operationUnit )
    {
      // The entity types read through the query cache below are registered for batch querying
      // first.
      this.QueryCache.AppendBatchQueryTypes( new[]
                                             {
                                               typeof( TPSMeasurement ),
                                               typeof( GNSSBaseline ),
                                               typeof( TPSReducedMeasurement ),
                                               typeof( LevelLineApplication ),
                                               typeof( TechnicalPoint )
                                             } );

      // Collects the point ids of every used observation's endpoints; only technical points whose
      // id is in this set can become stations later, and the set ignores duplicates.
      var pointIds = new HashSet<string>();

      // Holds the source (setup) points of the used measurements; the merge loop uses it to drop
      // setup points that no used measurement starts from.
      var stations = new EntitySet<ITechnicalPoint>();

      IEnumerable<TPSMeasurement> astroMeasurements;

      // Reduced and unreduced TPS measurements are never mixed: the parameter selects exactly one
      // of the two kinds.
      if ( this.adjustmentParameter.TerrestrialParameter.UseTPSReducedMeasurement )
      {
        astroMeasurements = this.QueryCache.TPSMeasurements.OfType<TPSReducedMeasurement>();
      }
      else
      {
        astroMeasurements = this.QueryCache.TPSMeasurements.Where( m => !( m is TPSReducedMeasurement ) );
      }

      // Disabled measurements and those whose target's raw data is deleted are skipped, the rest
      // are taken in time order, and the kernel receives writable clones from the operation unit
      // rather than the cached entities.
      foreach ( var tpsMeasurement in astroMeasurements.Where( m => !m.IsDisabledAdjustment() && !m.Target.TechnicalPoint.IsRawDataDeleted() )
                                                       .OrderBy( m => m.DateTime )
                                                       .Select( operationUnit.GetWritableClone<TPSMeasurement> ) )
      {
        this.kernel.Data.Measurements.Add( tpsMeasurement );

        pointIds.Add( tpsMeasurement.SourcePointId() );
        pointIds.Add( tpsMeasurement.TargetPointId() );

        // collect stations
        stations.Add( tpsMeasurement.SourceTechnicalPoint() );
      }

      // GNSS baselines use the same filter, time order and cloning as the TPS measurements.
      var gnssBaselines = this.QueryCache.GNSSBaselines.Where( m => !m.IsDisabledAdjustment() && !m.Target.TechnicalPoint.IsRawDataDeleted() )
                              .OrderBy( m => m.DateTime )
                              .Select( operationUnit.GetWritableClone<GNSSBaseline> );

      foreach ( var gnssBaseline in gnssBaselines )
      {
        this.kernel.Data.Measurements.Add( gnssBaseline );

        pointIds.Add( gnssBaseline.SourcePointId() );
        pointIds.Add( gnssBaseline.TargetPointId() );

        // collect stations
        stations.Add( gnssBaseline.SourceTechnicalPoint() );
      }

      // Level lines carry only heights, so they are added only when the adjustment includes a
      // height dimension.
      if ( this.DimensionKind != DimensionKind.XY )
      {
        var levelLineApplications = this.QueryCache.LevelLineApplications
                                        .Where( lla => !lla.IsDisabledAdjustment() && !lla.EndPoint.IsRawDataDeleted() )
                                        .OrderBy( lla => lla.DateTime )
                                        .Select( operationUnit.GetWritableClone<LevelLineApplication> );

        foreach ( var levelLineApplication in levelLineApplications )
        {
          this.kernel.Data.LevelLines.Add( levelLineApplication );

          // collect points: the start and end points, or else the targets of the first backsight and last foresight
          if ( levelLineApplication.StartPoint != null )
          {
            pointIds.Add( levelLineApplication.StartPoint.PointId() );
          }
          else
          {
            var firstBacksight = levelLineApplication.FirstBacksight( null );

            if ( firstBacksight != null )
            {
              pointIds.Add( firstBacksight.TargetPointId() );
            }
          }

          if ( levelLineApplication.EndPoint != null )
          {
            pointIds.Add( levelLineApplication.EndPoint.PointId() );
          }
          else
          {
            var lastForesight = levelLineApplication.LastForesight( null );

            if ( lastForesight != null )
            {
              pointIds.Add( lastForesight.TargetPointId() );
            }
          }
        }
      }

      var measurements = this.kernel.Data.Measurements;

      // This test runs after all inputs are collected and overwrites the CRS in the shared
      // parameter. Execute therefore hands the WGS84 CRS to the kernel, and the local-grid warning
      // in EstablishFeedback no longer fires for this case.
      if ( measurements.OfType<IGNSSBaseline>().Any() &&
           !measurements.OfType<ITPSMeasurement>().Any() &&
           this.kernel.Data.LevelLines.Count == 0 &&
           !this.adjustmentParameter.CoordinateSystemParameter.CRS.IsWGS84() )
      {
        // Only GNSS baselines are adjusted, so the adjustment is done in WGS84.
        this.adjustmentParameter.CoordinateSystemParameter.CRS = CoordinateReferenceSystem.WGS84;
      }

      var adjustmentParameterCrs = this.adjustmentParameter.CoordinateSystemParameter.CRS;

      // Selects which position of a transformation result matches the adjustment CRS; the
      // technical point argument is unused by every variant. Any other CRS aborts Prepare with an
      // exception.
      Func<ICoordinateTransformationResult, ITechnicalPoint, IPosition> func;

      if ( adjustmentParameterCrs.IsWGS84() )
      {
        func = ( r, t ) => (IPosition)r.WGS84EllipsoidalPosition;
      }
      else if ( adjustmentParameterCrs.IsLocalGrid() )
      {
        func = ( r, t ) => (IPosition)r.LocalGridPosition;
      }
      else if ( adjustmentParameterCrs.IsLocalEllipsoidal() )
      {
        func = ( r, t ) => r.LocalEllipsoidalPosition;
      }
      else
      {
        throw new NotSupportedException( Resources.AdjustmentNotSupportedOnlyLevelLineApplicationAdded );
      }

      // Keeps only the non-deleted technical points that are referenced by a used observation and
      // groups them by abstract point id, so each group yields at most one station.
      var transformationSets = this.QueryCache.TechnicalPoints.OrderBy( tp => tp.PointId() )
                                   .Where( tp => tp != null && !tp.IsRawDataDeleted() && pointIds.Contains( tp.PointId() ) )
                                   .GroupBy( tp => tp.AbstractPoint.PointId );

      foreach ( var transformationSet in transformationSets )
      {
        // The role comparer fixes the order in which the points of one group are tried, which
        // decides the selected point and the merge base.
        var transformationSetTechnicalPoints = transformationSet.OrderBy( tp => tp, TechnicalPointByRoleComparer.Instance ).ToList();

        TechnicalPoint selectedPoint = null;

        Position mergedPosition = null;

        foreach ( var technicalPoint in transformationSetTechnicalPoints )
        {
          // Each point is converted separately. The position is cast to the concrete type because
          // its coordinates, height kind and quality are changed below.
          var result = this.transformationSetProvider.Convert( technicalPoint );

          var position = (Position)func( result, technicalPoint );

          // Points without any coordinate contribute nothing.
          if ( position == null || !position.HasXYOrZ() )
          {
            continue;
          }

          // A setup point that no used measurement starts from is ignored in a group of several
          // points, but a lone point is kept.
          if ( transformationSetTechnicalPoints.Count > 1 && technicalPoint.IsSetup() && !stations.Contains( technicalPoint ) )
          {
            continue;
          }

          // A height of the wrong kind is replaced by the matching height from the transformation
          // result, and its CRS is relabelled. For example, an orthometric Z under an ellipsoidal
          // adjustment CRS takes the result's ellipsoidal height.
          if ( position.HasZ() )
          {
            var heightKind = adjustmentParameterCrs.HeightKind;

            if ( heightKind == HeightKind.Ellipsoidal )
            {
              if ( !position.IsHeightEllipsoidal() )
              {
                position.Z = result.EllipsoidalHeight;
                position.CRS.HeightKind = HeightKind.Ellipsoidal;
              }
            }
            else if ( heightKind == HeightKind.Orthometric && !position.IsHeightOrthometric() )
            {
              position.Z = result.OrthometricHeight;
              position.CRS.HeightKind = HeightKind.Orthometric;
            }
          }

          // A control-fixed point wins outright: its position is used unmerged, it replaces any
          // point selected earlier, and the search stops.
          if ( technicalPoint.IsControlFixed() )
          {
            selectedPoint = technicalPoint;
            mergedPosition = position;

            break;
          }

          // After the conversion above, a height that still differs in kind from the adjustment
          // CRS excludes the point from merging.
          if ( position.HasZ() && position.CRS.HeightKind != adjustmentParameterCrs.HeightKind )
          {
            continue;
          }

          // The first acceptable point becomes the station; later points only fill in coordinates.
          if ( selectedPoint == null )
          {
            selectedPoint = technicalPoint;
          }

          // Later positions fill gaps only when they share the datum and coordinate system of the
          // merge base; otherwise they are ignored.
          if ( mergedPosition == null )
          {
            mergedPosition = position;
          }
          else if ( mergedPosition.CRS.GeodeticDatumAndCoordinateSystemEquals( position.CRS ) )
          {
            if ( !mergedPosition.HasXY() && position.HasXY() )
            {
              mergedPosition.X = position.X;
              mergedPosition.Y = position.Y;
              mergedPosition.Dimension = mergedPosition.DimensionFromCoordinates();

              var mergedQuality = mergedPosition.Quality;

              if ( mergedQuality == null )
              {
                mergedPosition.Quality = position.Quality;
              }
              else
              {
                var quality = position.Quality;

                // The XY–Z cofactor is invalidated whenever XY is taken over, even when the
                // rescaling below is skipped.
                mergedQuality.Q13 = double.NaN;

                if ( quality != null &&
                     !double.IsNaN( mergedQuality.MeanError ) &&
                     !MathPrecision.AlmostEqual( mergedQuality.MeanError, 0d ) )
                {
                  // The incoming cofactors are rescaled to the merged mean error. For example, an
                  // incoming mean error of 0.02 with Q11 = 1 against a merged mean error of 0.01
                  // gives Q11 = 0.02 × 1 / 0.01 = 2. The old values stay if the incoming quality
                  // is null or the merged mean error is NaN or nearly zero.
                  mergedQuality.Q11 = quality.MeanError * quality.Q11 / mergedQuality.MeanError;
                  mergedQuality.Q12 = quality.MeanError * quality.Q12 / mergedQuality.MeanError;
                  mergedQuality.Q22 = quality.MeanError * quality.Q22 / mergedQuality.MeanError;
                }
              }
            }

            if ( !mergedPosition.HasZ() && position.HasZ() )
            {
              mergedPosition.Z = position.Z;
              mergedPosition.CRS.HeightKind = position.CRS.HeightKind;
              mergedPosition.Dimension = mergedPosition.DimensionFromCoordinates();

              var mergedQuality = mergedPosition.Quality;

              if ( mergedQuality == null )
              {
                mergedPosition.Quality = position.Quality;
              }
              else
              {
                var quality = position.Quality;

                mergedQuality.Q13 = double.NaN;

                if ( quality != null &&
                     !double.IsNaN( mergedQuality.MeanError ) &&
                     !MathPrecision.AlmostEqual( mergedQuality.MeanError, 0d ) )
                {
                  // The height cofactor is rescaled by the same ratio as the XY cofactors above.
                  mergedQuality.Q33 = quality.MeanError * quality.Q33 / mergedQuality.MeanError;
                }
              }
            }
          }

          // Once X, Y and Z are all present, no further point in the group can add anything.
          if ( mergedPosition.HasXYZ() )
          {
            break;
          }
        }

        // Groups in which no point had a usable position produce no station and no warning.
        if ( selectedPoint == null )
        {
          continue;
        }

        // A position always exists here, because every branch that selects a point also sets the
        // merged position.
        var clone = operationUnit.GetWritableClone( selectedPoint );

        clone.Position = mergedPosition;

        // Valid stations go to the kernel. Invalid ones are split into control and other stations
        // only so that EstablishFeedback can warn about them.
        if ( this.IsDimensionAndHeightKindValid( mergedPosition, adjustmentParameterCrs ) )
        {
          this.kernel.Data.Stations.Add( clone );
        }
        else if ( clone.IsControlFixed() )
        {
          this.inConvertibleControlStations.Add( clone );
        }
        else
        {
          this.inConvertibleStations.Add( clone );
        }
      }

      // Records the stations that actually entered the kernel as part of its result.
      this.kernel.Result.KernelResult.InputStations = this.kernel.Data.Stations.ToList();

      this.EstablishFeedback();
    }

    /// <summary>
    /// Establishes the feedback.
    /// </summary>
    private void EstablishFeedback()
    {
      // The checks below run in priority order, and each one except the last returns, so at most
      // one feedback is published per run.
      if ( this.SuppressFeedback )
      {
        return;
      }

      ComputeLoopsFeedback areaFeedback;

      // Without any station the run is cancelled before the observation checks.
      if ( this.kernel.Data.Stations.Count == 0 )
      {
        var adjustmentError = new AdjustmentError { AdjustmentErrorKind = AdjustmentErrorKind.Error };

        adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.StationNotSelected;

        areaFeedback = new ComputeLoopsFeedback( this.Context, adjustmentError ) { State = FeedbackState.Cancel };

        this.PublishFeedback( areaFeedback );

        return;
      }

      // Both checks here apply only when no measurement and no level line was collected. If
      // unreduced TPS measurements exist and reduced ones are not requested, neither fires and the
      // checks continue with the warnings.
      if ( this.kernel.Data.Measurements.Count == 0 && this.kernel.Data.LevelLines.Count == 0 )
      {
        // This looks for enabled, unreduced TPS measurements with intact targets in the cache;
        // when there are none, the missing end point is reported.
        if ( !this.QueryCache.TPSMeasurements.Any( m => !m.IsDisabledAdjustment() &&
                                                        !( m is TPSReducedMeasurement ) &&
                                                        !m.Target.TechnicalPoint.IsRawDataDeleted() ) )
        {
          var adjustmentError = new AdjustmentError();

          adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Error;
          adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.EndPointNotSelected;

          areaFeedback = new ComputeLoopsFeedback( this.Context, adjustmentError ) { State = FeedbackState.Cancel };

          this.PublishFeedback( areaFeedback );

          return;
        }

        if ( this.adjustmentParameter.TerrestrialParameter.UseTPSReducedMeasurement )
        {
          var adjustmentError = new AdjustmentError();

          adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Error;
          adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.UseOfReducedMeasurement;

          areaFeedback = new ComputeLoopsFeedback( this.Context, adjustmentError ) { State = FeedbackState.Cancel };

          this.PublishFeedback( areaFeedback );

          return;
        }
      }

      // Unconvertible control stations are reported before the others; when both sets are
      // non-empty, only this warning is published.
      if ( this.inConvertibleControlStations.Count > 0 )
      {
        var adjustmentError = new AdjustmentError();

        adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Warning;
        adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.InConvertibleControlStations;

        adjustmentError.Stations = new List<ITechnicalPoint>();

        adjustmentError.Stations.AddRange( this.inConvertibleControlStations );

        areaFeedback = new ComputeLoopsFeedback( this.Context, adjustmentError );

        this.PublishFeedback( areaFeedback );

        return;
      }

      if ( this.inConvertibleStations.Count > 0 )
      {
        var adjustmentError = new AdjustmentError();

        adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Warning;
        adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.InConvertibleStations;

        adjustmentError.Stations = new List<ITechnicalPoint>();

        adjustmentError.Stations.AddRange( this.inConvertibleStations );

        areaFeedback = new ComputeLoopsFeedback( this.Context, adjustmentError );

        this.PublishFeedback( areaFeedback );

        return;
      }

      // GNSS baselines were still added to the kernel in Prepare; this only warns when a
      // local-grid CRS meets enabled baselines. The CRS is read after any WGS84 switch made in
      // Prepare.
      if ( this.adjustmentParameter.CoordinateSystemParameter.CRS.IsLocalGrid() &&
           this.QueryCache.GNSSBaselines.Any( b => !b.IsDisabledAdjustment() && !b.Target.TechnicalPoint.IsRawDataDeleted() ) )
      {
        var adjustmentError = new AdjustmentError();

        adjustmentError.AdjustmentErrorKind = AdjustmentErrorKind.Warning;
        adjustmentError.AdjustmentErrorReason = AdjustmentErrorReason.IgnoreGnssDataForLocalGrid;

        areaFeedback = new ComputeLoopsFeedback( this.Context, adjustmentError );

        this.PublishFeedback( areaFeedback );
      }
    }

    /// <summary>
    /// Returns whether the dimension and height kind of the <paramref name="position" /> values are valid for the
    /// specified <paramref name="adjustmentParameterCrs" />.
    /// </summary>
    /// <param name="position">The position to be examined.</param>
    /// <param name="adjustmentParameterCrs">The adjustment parameter CRS.</param>
    /// <returns>
    /// <c>true</c>, if the dimension and height kind of the <paramref name="position" /> values are valid, else <c>false</c>.
    /// </returns>
    private bool IsDimensionAndHeightKindValid( IPosition position, ICoordinateReferenceSystem adjustmentParameterCrs )
    {
      // Without a position there is nothing to check, so the point counts as not convertible.
      if ( position == null )
      {
        return false;
      }

      // Only the XY case ignores the height kind. Dimension kinds not listed here always return
      // false, so every station would land in an unconvertible set.
      switch ( this.DimensionKind )
      {
        case DimensionKind.Z:

          return position.HasZ() && position.CRS.HeightKind == adjustmentParameterCrs.HeightKind;

        case DimensionKind.XY:

          return position.HasXY();

        case DimensionKind.XYZ:

          return position.HasXYZ() && position.CRS.HeightKind == adjustmentParameterCrs.HeightKind;

        default:

          return false;
      }
    }
  }
}
