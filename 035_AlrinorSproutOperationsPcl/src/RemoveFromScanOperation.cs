namespace Alrinor.Sprout.Operations.Pcl
{
  using System;
  using System.Collections.Generic;
  using Core.Modularity;
  using Operations.Contracts;
  using Persistence.Contracts;
  using System.Globalization;
  using System.Runtime.Serialization;
  using Dom;
  using Dom.Features;
  using Geometry;
  using Alrinor.Sprout.Pcl.Contracts;
  using Alrinor.Sprout.Pcl.Shapes;

  /// <summary>
  /// Scan-related operations.
  /// </summary>
  [Serializable]
  public sealed class RemoveFromScanOperation : Operation
  {
    /// <summary>
    /// Serialized under a short contract name; renaming the key breaks reading of operations
    /// already stored.
    /// </summary>
    [DataMember(Name = "pcf")]
    private readonly RegionFilter pointCloudFilter;

    [DataMember(Name = "sid")]
    private readonly string scanId;

    [NonSerialized]
    private OperationTelemetryData telemetryData;

    /// <summary>
    /// Removes the points of the scan that the filter selects.
    /// </summary>
    public RemoveFromScanOperation(IScan scan, RegionFilter pointCloudFilter)
    {
      if (scan == null)
        throw new ArgumentNullException(nameof(scan));

      this.scanId = Model.MetadataProviderExtensions.Id(scan);
      this.pointCloudFilter = pointCloudFilter ?? throw new ArgumentNullException(nameof(pointCloudFilter));
    }

    /// <summary>
    /// gets the audit log entry type.
    /// </summary>
    public override string AuditLogEntryKind =>
      "PointCloud.RemoveFromScan";

    /// <summary>
    /// Gets the operation live update flags.
    /// </summary>
    public override OperationLiveUpdateFlags LiveUpdateFlags =>
      OperationLiveUpdateFlags.None;

    /// <summary>
    /// Gets the specific region to be reduced from the scan with membership based on the given filter.
    /// </summary>
    public RegionFilter PointCloudFilter => this.pointCloudFilter;

    /// <summary>
    /// Gets the telemetry data.
    /// </summary>
    /// <returns>The telemetry data.</returns>
    public override OperationTelemetryData GetTelemetryData() => this.telemetryData;

    /// <inheritdoc />
    public override AuditLogEntry ToAuditLogEntry()
    {
      var auditLogEntry = this.CreateAuditLogEntry();
      auditLogEntry.Properties = new Dictionary<string, object>
      {
        { "scanId", this.scanId }
      };
      return auditLogEntry;
    }

    /// <inheritdoc />
    protected override void Execute(OperationUnit operationUnit)
    {
      // Validate parameters.
      if (operationUnit == null)
        throw new ArgumentNullException("operationUnit");

      // Retrieve scan.
      var scan = operationUnit.Get<Scan, string>(this.scanId);
      // A missing scan means the stored operation refers to an entity no longer in the unit, so it
      // fails rather than silently succeeding.
      if (scan == null)
        throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture,
          "scan with id '{0}' not found", this.scanId));

      var pointCloud = scan.Shape as PointCloud;
      // Scans whose shape is not a point cloud have nothing to remove from, so the operation is a
      // no-op.
      if (pointCloud == null)
        return;

      var pointCloudFilterer = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
      if (pointCloudFilterer == null)
        throw new InvalidOperationException("Point cloud filtering service not available");

      // With no revision or at most one point there is nothing meaningful to exclude.
      if (pointCloud.CurrentRevision == null || pointCloud.CurrentRevision.PointCount <= 1)
        return;

      int deletedPointCount;
      var newCurrentRevision = pointCloudFilterer.Exclude(operationUnit, pointCloud.CurrentRevision,
                                                          this.pointCloudFilter, true,
                                                          out deletedPointCount); // defer revision tesselation to client
      // A null or unchanged revision means nothing was removed; returning here avoids an empty
      // revision and a needless update.
      if (newCurrentRevision == null || newCurrentRevision == pointCloud.CurrentRevision)
        return;

      // The revision becomes both current and displayed, so later edits start from the reduced
      // cloud.
      pointCloud.AddRevision(newCurrentRevision, true); // true - use clone to prevent back reference
      pointCloud.DisplayRevision = newCurrentRevision;
      operationUnit.Update<Scan>(scan);

      // Set only when points were actually removed, so telemetry stays null on every early return.
      this.telemetryData = new OperationTelemetryData("deletedPointCount", deletedPointCount);
    }
  }
}
