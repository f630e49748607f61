/*
 * Adapts entities passed as a general metadata provider to the type-specific representation
 * builders, and looks up the technical points of an abstract point. Each adapter takes an
 * IMetadataProvider, casts it to one entity interface and forwards it to the typed overload,
 * returning that cache item unchanged. The technical point lookup reads the queryCache mapping
 * directly, so the cache must already hold an entry for the point.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace
{
  public sealed partial class EntityRepresentationProvider
  {

    /// <summary>
    /// The explicit cast throws InvalidCastException when m does not implement IPoint2, so callers
    /// must route only point metadata here; each adapter below works the same way with its own
    /// interface.
    /// </summary>
    private EntityRepresentationProvider.EntityRepresentationCacheItem GetPoint2RepresentationFromMetadata(
      IMetadataProvider m)
    {
      return this.GetPoint2Representation((IPoint2) m);
    }

    private EntityRepresentationProvider.EntityRepresentationCacheItem GetOperationAuditLogEntryRepresentation(
      IMetadataProvider m)
    {
      return this.GetOperationAuditLogEntryRepresentation((IOperationAuditLogEntry) m);
    }

    private EntityRepresentationProvider.EntityRepresentationCacheItem GetTimeSeriesPointResultRepresentation(
      IMetadataProvider m)
    {
      return this.GetTimeSeriesPointResultRepresentation((ITimeSeriesPointResult) m);
    }

    private EntityRepresentationProvider.EntityRepresentationCacheItem GetComparisonMapReferenceRepresentation(
      IMetadataProvider m)
    {
      return this.GetComparisonMapReferenceRepresentation((IComparisonMapReference) m);
    }

    private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSObstructionRepresentation(
      IMetadataProvider m)
    {
      return this.GetGNSSObstructionRepresentation((IGNSSObstruction) m);
    }

    private EntityRepresentationProvider.EntityRepresentationCacheItem GetTPSCorrectionRepresentation(
      IMetadataProvider m)
    {
      return this.GetTPSCorrectionRepresentation((ITPSCorrection) m);
    }

    private IEnumerable<TechnicalPoint> GetTechnicalPoints(IAbstractPoint ap)
    {
      // Reading through the IDictionary indexer throws KeyNotFoundException when ap has no entry,
      // rather than returning an empty sequence; the stored set itself is returned, not a copy.
      return ((IDictionary<IAbstractPoint, ISet<TechnicalPoint>>) this.queryCache.AbstractPointToTechnicalPoints)[ap];
    }
  }
}
