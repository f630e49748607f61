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
  using Model;
  using Alrinor.Sprout.Pcl.Contracts;
  using Alrinor.Sprout.Pcl.Shapes;

  /// <summary>
  /// Scan-related operations.
  /// </summary>
  [Serializable]
  public sealed class ReduceScanOperation : Operation
  {
    /// <summary>
    /// Each field uses a short serialized name; changing any of these breaks stored operations.
    /// </summary>
    [DataMember(Name = "do")]
    private readonly bool displayOnly;

    [DataMember(Name = "maxd")]
    private readonly float maxDistance;

    [DataMember(Name = "mind")]
    private readonly float minDistance;

    [DataMember(Name = "pc")]
    private readonly int pointCount;

    [DataMember(Name = "rf")]
    private readonly int reductionFactor;

    [DataMember(Name = "sid")]
    private readonly string scanId;

    /// <summary>
    /// Intitializes a new instance of the <see cref="ReduceScanOperation"/> class for reduction
    /// based on a reduction factor.
    /// </summary>
    /// <param name="scan">The scan to be reduced.</param>
    /// <param name="reductionFactor">
    /// The percentage scan reduction (must be in the range {0, 100}).
    /// </param>
    /// <param name="displayOnly">
    /// A flag indicating whether we should only change the display settings of the scan.
    /// </param>
    public ReduceScanOperation(IScan scan, int reductionFactor, bool displayOnly)
    {
      if (scan == null)
        throw new ArgumentNullException("scan");
      if (reductionFactor <= 0 || reductionFactor > 100)
        throw new ArgumentException("reductionFactor");

      this.scanId = scan.Id();
      this.reductionFactor = reductionFactor;
      this.displayOnly = displayOnly;
      // Unused criteria are set to -1 so Execute can tell which constructor was used by checking
      // which value is positive.
      this.minDistance = -1;
      this.maxDistance = -1;
      this.pointCount = -1;
    }

    /// <summary>
    /// Intitializes a new instance of the <see cref="ReduceScanOperation"/> class for reduction
    /// based on min/max distences from the scanner.
    /// </summary>
    /// <param name="scan">The scan to be reduced.</param>
    /// <param name="minDistance">
    /// A value indicating the minimum distance from the scanner.
    /// </param>
    /// <param name="maxDistance">
    /// A value indicating the maximum distance from the scanner.
    /// </param>
    public ReduceScanOperation(IScan scan, float minDistance, float maxDistance)
    {
      if (scan == null)
        throw new ArgumentNullException("scan");
      // A zero minimum is rejected because Execute treats a minimum at or below double.Epsilon as
      // "no distance band" and would fall through to the point-count branch.
      if (minDistance <= 0.0f)
        throw new ArgumentException("minDistance");
      // Unlike the minimum, a maximum of zero passes this check.
      if (maxDistance < 0.0f)
        throw new ArgumentException("maxDistance");

      this.scanId = scan.Id();
      this.minDistance = minDistance;
      this.maxDistance = maxDistance;
      // The reduction factor is -1 here, so Execute skips the percentage branch and reaches the
      // distance branch.
      this.reductionFactor = -1;
      this.pointCount = -1;
    }

    /// <summary>
    /// Intitializes a new instance of the <see cref="ReduceScanOperation"/> class for reduction
    /// based on a point count.
    /// </summary>
    /// <param name="scan">The scan to be reduced.</param>
    /// <param name="pointCount">
    /// A value indicating the resulting point count.
    /// </param>
    public ReduceScanOperation(IScan scan, int pointCount)
    {
      if (scan == null)
        throw new ArgumentNullException("scan");
      if (pointCount <= 0)
        throw new ArgumentException("pointCount");

      this.scanId = scan.Id();
      this.pointCount = pointCount;
      this.minDistance = -1;
      this.maxDistance = -1;
      this.reductionFactor = -1;
    }

    /// <summary>
    /// gets the audit log entry type.
    /// </summary>
    public override string AuditLogEntryKind => "PointCloud.Reduce";

    /// <summary>
    /// Gets the operation live update flags.
    /// </summary>
    public override OperationLiveUpdateFlags LiveUpdateFlags =>
      OperationLiveUpdateFlags.None;

    /// <summary>
    /// Gets the maximum distance.
    /// </summary>
    public float MaxDistance =>
      this.maxDistance;

    /// <summary>
    /// Gets the minimum distance.
    /// </summary>
    public float MinDistance =>
      this.minDistance;

    /// <summary>
    /// Gets the resulting point count.
    /// </summary>
    public int PointCount =>
      this.pointCount;

    /// <summary>
    /// Gets the reduction factor in terms of percentage sample points that must remain after
    /// the reduction has completed.
    /// </summary>
    public int ReductionFactor =>
      this.reductionFactor;

    /// <summary>
    /// Gets the id of the scan to be reduced.
    /// </summary>
    public string ScanId =>
      this.scanId;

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
      if (scan == null)
        throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture,
                                                          "scan with id '{0}' not found",
                                                          this.scanId));

      var pointCloud = scan.Shape as PointCloud;
      if (pointCloud == null || pointCloud.CurrentRevision == null)
        return;

      // Percentage mode takes precedence; the other modes are reached only when the factor is -1.
      if (this.reductionFactor > 0 && this.reductionFactor <= 100)
      {
        // A factor of 100 keeps every point, so no filtering runs; it only resets the display to
        // the current revision.
        if (this.reductionFactor == 100)
        {
          // The display is cleared only in display-only mode and only when it differs from the
          // current revision, which avoids a redundant update.
          if (this.displayOnly && pointCloud.DisplayRevision != null &&
              pointCloud.DisplayRevision != pointCloud.CurrentRevision)
          {
            pointCloud.DisplayRevision = null;
            operationUnit.Update(scan.Entity());
          }
          return;
        }

        var pointCloudReducer = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
        if (pointCloudReducer == null)
          throw new InvalidOperationException("Point cloud filtering service not available");

        // The percentage is passed as a fraction, e.g. 25 becomes 0.25f.
        var replacementDisplayRevision = pointCloudReducer.Reduce(operationUnit,
                                                                  pointCloud.CurrentRevision,
                                                                  this.reductionFactor / 100.0f);
        if (replacementDisplayRevision == null ||
            replacementDisplayRevision == pointCloud.CurrentRevision)
          return;

        // The second argument follows displayOnly, so a display-only reduction is added
        // differently from a real one, unlike the fixed true used in the other branches.
        pointCloud.AddRevision(replacementDisplayRevision, !this.displayOnly);
        pointCloud.DisplayRevision = replacementDisplayRevision;
        operationUnit.Update(scan.Entity());
        return;
      }

      // Reached with neither a distance band nor a point count set; there is nothing to reduce.
      if (this.minDistance <= double.Epsilon && this.pointCount <= 0)
        return;

      var pointCloudFilterer = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
      if (pointCloudFilterer == null)
        throw new InvalidOperationException("Point cloud filtering service not available");

      PointCloudRevision newDisplayRevision;

      // The distance band wins over the point count, although the constructors never set both.
      if (this.minDistance > double.Epsilon)
        newDisplayRevision = pointCloudFilterer.Reduce(operationUnit,
                                                       pointCloud.CurrentRevision,
                                                       this.minDistance, this.maxDistance);
      else
        newDisplayRevision = pointCloudFilterer.Reduce(operationUnit,
                                                       pointCloud.CurrentRevision,
                                                       this.pointCount);

      // A null or unchanged revision means the reduction had no effect, so no revision is added
      // and the scan is not updated.
      if (newDisplayRevision == null || newDisplayRevision == pointCloud.CurrentRevision)
        return;

      pointCloud.AddRevision(newDisplayRevision, true); // true - use clone to prevent back reference
      pointCloud.DisplayRevision = newDisplayRevision;
      operationUnit.Update(scan.Entity());
    }
  }
}
