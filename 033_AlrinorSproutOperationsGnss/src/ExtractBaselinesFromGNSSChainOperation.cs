/*
 * Derives GNSS baselines from the relative positions of a GNSS chain. Each qualifying measurement
 * either becomes a new baseline from the chain's reference to a moving instrument setup, or
 * refreshes the target position of an existing baseline. The constructors validate the chain and
 * can narrow the work to chosen measurement results. Prepare registers the entity types the query
 * cache must batch-load, and Execute then reads the cached points, baselines and intervals. Each
 * target position is the reference point in WGS84 Cartesian plus the measurement's DX, DY and DZ,
 * and every result is stored through the operation unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations.Gnss {
  /// <summary>
  /// Calculates GNSS baselines from an existing GNSS chain.
  /// </summary>
  [Serializable]
  public sealed class ExtractBaselinesFromGNSSChainOperation : Operation {
    /// <summary>
    /// Optional filter on measurement results, matched with
    /// GNSSProcessingMeasurementResultComparer. When it is null or empty, Execute handles every
    /// measurement in the chain.
    /// </summary>
    [NonSerialized]
    private readonly HashSet<IGNSSProcessingMeasurementResult> gnssPositionIds;
    [NonSerialized]
    private GNSSChain gnssChain;

    /// <summary>
    /// Initializes a new instance of the <see cref="ExtractBaselinesFromGNSSChainOperation"/> class with a GNSS chain.
    /// </summary>
    /// <param name="gnssChain">The GNSS chain.</param>
    public ExtractBaselinesFromGNSSChainOperation(IGNSSChain gnssChain) {
      // A null chain casts to null and throws ArgumentNullException. An implementation that is not
      // a GNSSChain fails the cast instead.
      this.gnssChain = (GNSSChain)gnssChain ?? throw new ArgumentNullException(nameof(gnssChain));
      if(gnssChain.Reference == null) {
        throw new ArgumentException(Strings.ReferenceMustNotBeNull, nameof(gnssChain));
      }
      // Only chains with relative positions are accepted, since Execute adds each measurement's
      // DX/DY/DZ to the reference coordinates.
      if(!gnssChain.HasRelativePositions()) {
        throw new ArgumentException(string.Format(Strings.InvalidGNSSMethodFormat, gnssChain.ChainKind()), nameof(gnssChain));
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExtractBaselinesFromGNSSChainOperation"/> class with a GNSS chain and GNSS positions.
    /// </summary>
    /// <param name="gnssChain">The GNSS chain.</param>
    /// <param name="gnssPositions">The GNSS positions.</param>
    public ExtractBaselinesFromGNSSChainOperation(IGNSSChain gnssChain, IEnumerable<IGNSSProcessingMeasurementResult> gnssPositions) : this(gnssChain) {
      if(gnssPositions != null) {
        // Null entries are dropped, and results that the comparer treats as equal collapse into
        // one entry.
        gnssPositionIds = gnssPositions.WhereNotNull().ToHashSet(GNSSProcessingMeasurementResultComparer.Instance);
      }
    }

    /// <see cref="IOperation.AuditLogEntryKind"/>
    public override string AuditLogEntryKind {
      get { return Strings.DeriveBaselinesFromGNSSChainOperationAuditLogEntryKind; }
    }

    /// <see cref="IOperation.Execute(OperationUnit)"/>
    protected override void Execute(OperationUnit operationUnit) {
      // The reference point's position is converted from its own data source to WGS84 Cartesian.
      // If no conversion is available, the operation aborts before anything is written.
      IPosition reference = operationUnit.TransformationSetProvider.ToCRS(gnssChain.Reference.TechnicalPoint.DataSource, new Position(gnssChain.Reference.Position()), CoordinateReferenceSystem.WGS84Cartesian) ?? throw new InvalidOperationException(Strings.CannotDetermineCoordinatesOfReferencePoint);
      // Points pending in this unit and cached points are combined and keyed by PointId, so the
      // abstract point lookups below see both.
      Dictionary<string, AbstractPoint> abstractPoints = operationUnit.NewOrModifiedEntities.OfType<AbstractPoint>().Concat(QueryCache.AbstractPoints).ToDictionaryDistinct(static ap => ap.PointId, static ap => ap);
      // Only baselines that target an instrument setup and carry a processing result are indexed.
      // Two such baselines with equal results would make ToDictionary throw.
      Dictionary<IGNSSProcessingMeasurementResult, GNSSBaseline> baselines = QueryCache.GNSSBaselines.Where(static bl => bl.Target is GNSSInstrumentSetup && bl.GNSSProcessingResult is not null).ToDictionary(static bl => bl.GNSSProcessingResult, GNSSProcessingMeasurementResultComparer.Instance);
      List<GNSSInterval> intervals = QueryCache.GNSSTrackToGNSSIntervals[gnssChain.Track].OrderBy(static i => i.StartOfOccupation).ToList();
      // The cursor j is not reset between measurements. Each search resumes at the interval last
      // matched or stopped at, and earlier intervals are never rechecked.
      int j = 0;
      bool existsLater = false;
      foreach(IGNSSMeasurement m in gnssChain.Positions.Where(static p => p.GNSSProcessingResult is not null)) {
        // SPP and baseline measurements are skipped; only the remaining relative measurements
        // yield baselines.
        if(m.IsSPP() || m.IsBaseline()) {
          continue;
        }
        if(gnssPositionIds is not null && gnssPositionIds.Count > 0 && !gnssPositionIds.Contains(m.GNSSProcessingResult)) {
          continue;
        }
        GNSSInterval? interval = null;
        for(; j < intervals.Count; j++) {
          // When the start is not inside intervals[j] and existsLater comes back false, the search
          // stops with no interval. Otherwise it moves on to the next interval.
          if(intervals[j].IsInside(m.StartOfOccupation, out existsLater)) {
            interval = intervals[j];
            break;
          }
          if(!existsLater) {
            break;
          }
        }
        // A measurement that falls in no interval produces neither a baseline nor a position
        // update.
        if(interval is null) {
          continue;
        }

        // Position of the new point
        Position position = new();
        position.CRS = CoordinateReferenceSystem.WGS84Cartesian;
        position.X = reference.X + m.DX;
        position.Y = reference.Y + m.DY;
        position.Z = reference.Z + m.DZ;
        position.Quality = m.Quality;

        // Baseline
        if(!baselines.TryGetValue(m.GNSSProcessingResult, out GNSSBaseline baseline)) {
          // Abstract point
          IGNSSTrack track = gnssChain.Track;
          // Falls back to the reference's point id when there is no track or the track has no
          // name.
          string pointName = (track == null ? null : track.Name()) ?? gnssChain.Reference.PointId();
          // The round-trip "o" format keeps the full timestamp. Two measurements with the same
          // name and the same DateTime therefore share one abstract point.
          string abstractPointKey = pointName + "_" + m.DateTime.ToString("o");
          AbstractPoint abstractPoint = abstractPoints.GetOrAdd(abstractPointKey, static k => new AbstractPoint(k));
          // A read-only point from the cache is swapped for a writable clone. The dictionary entry
          // is replaced so later measurements reuse that same clone.
          if(abstractPoint.IsReadOnly) {
            abstractPoint = operationUnit.GetWritableClone(abstractPoint);
            abstractPoints[abstractPointKey] = abstractPoint;
          }
          IDataSource dataSource = gnssChain.Track.DataSource;

          // Technical point
          TechnicalPoint technicalPoint = new();
          technicalPoint.AbstractPoint = abstractPoint;
          technicalPoint.DateTime = m.DateTime;
          technicalPoint.PointRole = m.EstablishPostProcessedPointRole();
          technicalPoint.Position = position;
          technicalPoint.PointFlags = TechnicalPointFlags.ExtractedFromKinematicTrack;
          technicalPoint.DataSource = dataSource;

          // Instrument setup
          GNSSInstrumentSetup setup = new();
          setup.TechnicalPoint = technicalPoint;
          setup.Interval = interval;
          setup.StartOfOccupation = m.StartOfOccupation;
          setup.OccupationKind = OccupationKind.Moving;
          setup.OccupationMode = OccupationMode.Manually;
          setup.PositionReferenceKind = PositionReferenceKind.AntennaReferencePoint;
          setup.DataSource = dataSource;

          baseline = new GNSSBaseline(m);
          baseline.Source = gnssChain.Reference;
          baseline.Target = setup;
          baseline.DataSource = dataSource;
          // The setup takes the baseline's DateTime, so source measurement, baseline and target
          // setup share one time.
          baseline.Target.DateTime = baseline.DateTime;
        } else {
          // An existing baseline is cloned with its setup and technical point, and only the target
          // position is refreshed.
          baseline = operationUnit.GetWritableClone(baseline);
          // Each level of baseline, setup and technical point is cloned and reattached in turn.
          // This ensures the new position lands on a writable technical point linked from the
          // writable baseline.
          baseline.Target = operationUnit.GetWritableClone(baseline.Target);
          baseline.Target.TechnicalPoint = operationUnit.GetWritableClone(baseline.Target.TechnicalPoint);
          baseline.Target.TechnicalPoint.Position = position;
        }

        // New and refreshed baselines are both handed to the unit here.
        operationUnit.Put(baseline, true);
      }
    }

    /// <see cref="IOperation.Prepare(OperationUnit)"/>
    protected override void Prepare(OperationUnit operationUnit) {
      // Registers the types that Execute reads from QueryCache, so they are loaded in one batch
      // beforehand.
      QueryCache.AppendBatchQueryTypes(typeof(AbstractPoint), typeof(GNSSBaseline), typeof(TechnicalPoint), typeof(GNSSInterval), typeof(IGNSSMeasurement));
    }
  }
}
